/*
 * Gives every UI test the same starting point. The constructor shows the single main window,
 * unchecks each checked Options item by clicking it, and rebuilds the minimum table, whatever the
 * previous test left behind. The window, table and settings are single shared instances, so the
 * assembly attribute turns off parallel test runs. The helpers find menu items by their displayed
 * text, raise protected Control events by reflection, and read or write condition cells directly.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DecisionTableCreator.Tests
{
    /// <summary>
    /// Every test starts from the table the program starts with, all options off, and reaches the
    /// program the way a user does: clicks on cells and labels, and menu items.
    /// </summary>
    public abstract class TableTest
    {
        protected readonly Table table = Table.Instance;

        protected TableTest()
        {
            // The first Show raises Load, which reads the settings and builds the table; later
            // tests skip it.
            if (!MainForm.Instance.Visible)
            {
                MainForm.Instance.Show();
            }
            // PerformClick unchecks the item through CheckOnClick and also runs the option
            // handler, so the settings follow.
            foreach (var item in OptionItems().Where(item => item.Checked))
            {
                item.PerformClick();
            }
            // Same order as the New menu item: clear, rebuild, redraw.
            this.table.Remove();
            this.table.MinimumTable();
            this.table.UpdateTable();
        }

        protected static ToolStripMenuItem[] OptionItems()
        {
            // Items[1] is Options, given the bar order File, Options, Help.
            var options = (ToolStripMenuItem)MainForm.Instance.MainMenuStrip.Items[1];
            return options.DropDownItems.Cast<ToolStripMenuItem>().ToArray();
        }

        protected static void MainMenu(string text)
        {
            // Single throws unless exactly one drop-down item across all top-level menus has this
            // text, so these texts must stay unique.
            MainForm.Instance.MainMenuStrip.Items.Cast<ToolStripMenuItem>()
                .SelectMany(menu => menu.DropDownItems.Cast<ToolStripItem>())
                .Single(item => item.Text == text).PerformClick();
        }

        protected static ToolStripItem Item(Control control, string text)
        {
            return control.ContextMenuStrip.Items.Cast<ToolStripItem>().Single(item => item.Text == text);
        }

        /// <summary>
        /// The enabled check comes first because PerformClick does nothing on a disabled item, and
        /// the test would otherwise go on silently.
        /// </summary>
        protected static void Menu(Control control, string text)
        {
            var item = Item(control, text);
            Assert.True(item.Enabled, text + " is disabled");
            item.PerformClick();
        }

        protected static void Raise(Control control, string onEvent)
        {
            typeof(Control).GetMethod(onEvent, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(control, new object[] { EventArgs.Empty });
        }

        /// <summary>
        /// Each pass raises Click once, so times steps a cell that many places through its cycle.
        /// </summary>
        protected static void Click(Control control, int times = 1)
        {
            for (var i = 0; i < times; i++)
            {
                Raise(control, "OnClick");
            }
        }

        /// <summary>
        /// Searches only the form's direct children by name and returns null when none matches.
        /// </summary>
        protected static Control Find(string name)
        {
            return MainForm.Instance.Controls[name];
        }

        /// <summary>The condition cells of a test case, read top down, e.g. "01".</summary>
        protected string Conditions(int testCase)
        {
            // Reads only the first TotalConditions cells, so hidden cells past that count are
            // ignored.
            return string.Concat(Enumerable.Range(0, this.table.TotalConditions)
                .Select(i => this.table.TestCases[testCase].CellCondition[i].Text));
        }

        /// <summary>
        /// Character i goes to condition row i. The text is written directly, bypassing the click
        /// cycle, and a single UpdateTable then refreshes colours and coverage.
        /// </summary>
        protected void SetConditions(int testCase, string values)
        {
            for (var i = 0; i < values.Length; i++)
            {
                this.table.TestCases[testCase].CellCondition[i].Text = values[i].ToString();
            }
            this.table.UpdateTable();
        }
    }
}
