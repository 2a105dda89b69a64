/*
 * Checks the clipboard export. The table has two conditions and three test cases, has a split
 * after the first test case and excludes the third. The export must give two HTML tables, keep TC1
 * and TC2, drop TC3 and show the named condition "c".
 */
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xunit;

namespace DecisionTableCreator.Tests
{
    public class ExportTests : TableTest
    {
        [Fact]
        public void TheClipboardGetsOneTableEachSplitWithoutExcludedColumnsAndEmptyConditions()
        {
            Menu(this.table.Conditions[0], "Add Condition");
            Menu(this.table.TestCases[0], "Add Test Case");
            this.table.Conditions[0].Text = "c";
            this.table.Actions[0].Text = "a";
            SetConditions(0, "01");
            Menu(this.table.TestCases[0], "Split table");
            // After the insert there are three test cases, so this excludes the last one, which
            // appears as TC3.
            Menu(this.table.TestCases[2], "Exclude Test Case");

            MainMenu("&Copy to Clipboard");

            // The HTML clipboard format comes back as a MemoryStream holding UTF-8 bytes.
            var html = Encoding.UTF8.GetString(((MemoryStream)Clipboard.GetData(DataFormats.Html)).ToArray());
            Assert.Equal(2, Regex.Matches(html, "<TABLE").Count);
            Assert.Contains("TC1", html);
            Assert.Contains("TC2", html);
            Assert.DoesNotContain("TC3", html);
            Assert.Equal(10, Regex.Matches(html, "<TR>").Count);
            Assert.Contains(">c</TD>", html);
        }
    }
}
