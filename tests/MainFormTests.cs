/*
 * Drives the main window's load, close, New and Options handlers through the events WinForms
 * raises, then checks the resulting table and settings. RaiseForm reaches the protected
 * Form.OnLoad and Form.OnFormClosed by reflection, and these raise the Load and FormClosed events
 * the form handles. The settings test deletes DTC.ini in a finally block, so later runs start
 * without saved options.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace DecisionTableCreator.Tests
{
    public class MainFormTests : TableTest
    {
        /// <summary>
        /// GetMethod looks up the protected instance method on Form by name; an unknown name
        /// returns null and the Invoke then throws.
        /// </summary>
        private static void RaiseForm(string onEvent, EventArgs e)
        {
            typeof(Form).GetMethod(onEvent, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(MainForm.Instance, new object[] { e });
        }

        [Fact]
        public void LoadingTheWindowGivesTheMinimumTable()
        {
            // Emptying the table first makes the assertions depend on the load handler alone.
            this.table.Remove();
            RaiseForm("OnLoad", EventArgs.Empty);

            Assert.Equal(1, this.table.TotalConditions);
            Assert.Equal(1, this.table.TotalActions);
            Assert.Equal(2, this.table.TotalTestCases);
            Assert.Equal("?", this.table.TestCases[1].CellAction[0].Text);
            // Two test cases with nothing defined cover none of the two combinations of one
            // condition.
            Assert.Equal("=  0 of 2", Find("textBoxCoverage").Text);
        }

        [Fact]
        public void NewBringsAnEditedTableBack()
        {
            Menu(this.table.Conditions[0], "Add Condition");
            Menu(this.table.TestCases[0], "Add Test Case");
            Menu(this.table.TestCases[0], "Split table");
            this.table.Conditions[0].Text = "c";
            SetConditions(1, "01");

            MainMenu("&New");

            Assert.Equal(1, this.table.TotalConditions);
            Assert.Equal(2, this.table.TotalTestCases);
            Assert.Equal("", this.table.Conditions[0].Text);
            Assert.Equal("?", Conditions(1));
            // The split flag of column 0 is back to 0, the OFF value.
            Assert.Equal(0, this.table.Split[0]);
        }

        [Fact]
        public void AnOptionItemFlipsItsFlagAndTheTableFollows()
        {
            var setting = Setting.Instance;
            SetConditions(0, "0");
            SetConditions(1, "1");

            // The click checks the item through CheckOnClick, and the shared handler copies that
            // state into the settings and redraws the table.
            MainMenu("Coloring conditions");
            Assert.True(setting.ColoringConditions);
            Assert.Equal(setting.ColorBackgroundCellAnalysis, this.table.Conditions[0].BackColor);

            MainMenu("Coloring conditions");
            Assert.False(setting.ColoringConditions);
            Assert.Equal(setting.ColorBackgroundCellDefined, this.table.Conditions[0].BackColor);
        }

        [Fact]
        public void OptionsAreWrittenOnCloseAndReadOnLoad()
        {
            try
            {
                // Both flags are switched on, saved by the close handler, then switched off again,
                // so only the file can bring them back on load.
                MainMenu("Equal test cases");
                MainMenu("Auto fill cells");
                RaiseForm("OnFormClosed", new FormClosedEventArgs(CloseReason.UserClosing));
                MainMenu("Equal test cases");
                MainMenu("Auto fill cells");

                this.table.Remove();
                RaiseForm("OnLoad", EventArgs.Empty);

                Assert.True(Setting.Instance.EqualTestCases);
                Assert.True(Setting.Instance.AutoFillCells);
                Assert.False(Setting.Instance.ColoringActions);
                // These are the check states of the seven Options items in menu order. Only the
                // third (Equal test cases) and the seventh (Auto fill cells) are expected to be
                // checked.
                Assert.Equal(new[] { false, false, true, false, false, false, true },
                    OptionItems().Select(item => item.Checked));
            }
            finally
            {
                File.Delete("DTC.ini");
            }
        }
    }
}
