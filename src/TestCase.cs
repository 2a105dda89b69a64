/*
 * A TestCase is the clickable caption label of one test-case column in the decision-table form.
 * Its constructor creates the column's full stock of hidden condition and action Cells and a
 * coverage label, adds them to the form, and wires up a context menu. The menu handlers edit the
 * shared Table and then call UpdateTable so the form is laid out again. Most handlers find the
 * column's 0-based index by parsing the label's Text, the 1-based column number, and subtracting
 * one. UpdatePopupMenu decides which menu items the column's position allows, and GetCoverage and
 * SetPattern read and write the condition cells as 0, 1 and X values.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Globalization;

namespace DecisionTableCreator
{
    /// <summary>
    /// An excluded column keeps its cells but is left out of the tables produced by
    /// Export.DrawTable.
    /// </summary>
    public class TestCase : Label
    {
        #region Member

        /// <summary>
        /// Sized once to the table's MaxAction and MaxCondition; the methods here read only the
        /// first TotalActions or TotalConditions entries.
        /// </summary>
        Cell[]
            cellAction,
            cellCondition;

        private ContextMenuStrip
            contextMenu;

        private ToolStripMenuItem
            contextMenuAdd,
            contextMenuDelete,
            contextMenuDuplicate,
            contextMenuMoveLeft,
            contextMenuMoveRight,
            contextMenuAddSplit,
            contextMenuRemoveSplit,
            contextMenuEnable,
            contextMenuDisable;

        /// <summary>
        /// The Table given to the constructor; every edit goes through this reference rather than
        /// through Table.Instance.
        /// </summary>
        private Table
            tableLocal;

        /// <summary>
        /// Created hidden in the constructor and added to the form; nothing in this class sets its
        /// text or position.
        /// </summary>
        private Label
            textBoxCoverage;
        #endregion

        #region Properties

        public Cell[] CellAction
        {
            get
            {
                return cellAction;
            }
            set
            {
                cellAction = value;
            }
        }
        public Cell[] CellCondition
        {
            get
            {
                return cellCondition;
            }
            set
            {
                cellCondition = value;
            }
        }
        public Label TextBoxCoverage
        {
            get
            {
                return textBoxCoverage;
            }
            set
            {
                textBoxCoverage = value;
            }
        }
        /// <summary>
        /// Changed by the Include and Exclude menu items and read for caption colours, menu state
        /// and the HTML export.
        /// </summary>
        public bool Excluded
        {
            get;
            set;
        }

        #endregion

        #region Constructor

        public TestCase(Form form, Table table)
        {

            Setting
                setting = Setting.Instance;

            this.tableLocal = table;

            // Create context menu

            contextMenu = new ContextMenuStrip();

            contextMenuMoveLeft = new ToolStripMenuItem();
            contextMenuMoveRight = new ToolStripMenuItem();
            contextMenuDelete = new ToolStripMenuItem();
            contextMenuAdd = new ToolStripMenuItem();
            contextMenuDuplicate = new ToolStripMenuItem();
            contextMenuAddSplit = new ToolStripMenuItem();
            contextMenuRemoveSplit = new ToolStripMenuItem();
            contextMenuEnable = new ToolStripMenuItem();
            contextMenuDisable = new ToolStripMenuItem();


            // The highlight is tied to the menu's MouseEnter and MouseLeave, so the column is
            // coloured while the pointer is over its open context menu, not over the label.
            contextMenu.MouseLeave += new EventHandler(ContextMenuLeave);
            contextMenu.MouseEnter += new EventHandler(ContextMenuEnter);
            contextMenuMoveLeft.Click += new EventHandler(ContextMenuMoveLeftClick);
            contextMenuMoveRight.Click += new EventHandler(ContextMenuMoveRightClick);
            contextMenuAdd.Click += new EventHandler(ContextMenuAddClick);
            contextMenuDuplicate.Click += new EventHandler(ContextMenuDuplicateClick);
            contextMenuDelete.Click += new EventHandler(ContextMenuDeleteClick);
            contextMenuAddSplit.Click += new EventHandler(ContextMenuAddSplitClick);
            contextMenuRemoveSplit.Click += new EventHandler(ContextMenuRemoveSplitClick);
            contextMenuEnable.Click += new EventHandler(ContextMenuEnableClick);
            contextMenuDisable.Click += new EventHandler(ContextMenuDisableClick);

            // The order of this array sets the order of the menu items, with Delete last.
            contextMenu.Items.AddRange(new ToolStripItem[] {
                contextMenuMoveLeft,
                contextMenuMoveRight,
                contextMenuAdd,
                contextMenuDuplicate,
                contextMenuAddSplit,
                contextMenuRemoveSplit,
                contextMenuEnable,
                contextMenuDisable,
                contextMenuDelete
            });


            contextMenuMoveLeft.Text = "Move Left";
            contextMenuMoveRight.Text = "Move Right";
            contextMenuAdd.Text = "Add Test Case";
            contextMenuDuplicate.Text = "Duplicate Test Case";
            contextMenuDelete.Text = "Delete Test Case";
            contextMenuAddSplit.Text = "Split table";
            contextMenuRemoveSplit.Text = "Remove split";
            contextMenuEnable.Text = "Include Test Case";
            contextMenuDisable.Text = "Exclude Test Case";

            // Create textBox

            this.Size = new Size(
                table.CellWidth,
                table.CellHeight);

            // Both values come from TotalTestCases as it stands now, so a column built while the
            // table holds 3 test cases gets Name "3" and Text "4", the next position.
            this.Name = table.TotalTestCases.ToString(CultureInfo.InvariantCulture);
            this.Text = (table.TotalTestCases + 1).ToString(CultureInfo.InvariantCulture);

            this.BackColor = setting.ColorBackgroundTestCase;
            this.ForeColor = setting.ColorForegroundTestCase;

            this.Font = new Font("Microsoft Sans Serif", 10.0F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));

            this.TextAlign = ContentAlignment.MiddleCenter;

            // Double-clicking the caption calls AddTestCase on the table, while the menu's Add
            // item inserts at this column.
            this.DoubleClick += new EventHandler(ContextMenuInsertClick);

            this.ContextMenuStrip = contextMenu;

            Excluded = false;

            // Each Cell is created hidden and added to form.Controls, so the form holds and
            // displays them and this object keeps references.
            cellAction = new Cell[table.MaxAction];

            for (int i = 0; i < table.MaxAction; i++)
            {
                cellAction[i] = new Cell(table, (int)Classification.ACTION);

                cellAction[i].Visible = false;
                form.Controls.Add(cellAction[i]);
            }

            cellCondition = new Cell[table.MaxCondition];

            for (int i = 0; i < table.MaxCondition; i++)
            {
                cellCondition[i] = new Cell(table, (int)Classification.CONDITION);

                cellCondition[i].Visible = false;
                form.Controls.Add(cellCondition[i]);
            }

            textBoxCoverage = new Label();

            textBoxCoverage.Visible = false;
            textBoxCoverage.Size = new Size(
                table.CellWidth,
                table.CellHeight);
            textBoxCoverage.TextAlign = ContentAlignment.MiddleCenter;

            form.Controls.Add(textBoxCoverage);

        }
        #endregion

        #region Methods

        /// <summary>
        /// True when any of the first TotalConditions conditions of this column holds text other
        /// than "?"; with no conditions it is false. It reads through tableLocal.TestCases, indexed
        /// by this label's number, rather than its own cellCondition array.
        /// </summary>
        public bool Defined()
        {
            bool
                returnValue = false;

            // Convert.ToInt16 needs Text to be a plain integer and throws a FormatException
            // otherwise; the same holds in every handler that parses Text.
            int
                testCase = Convert.ToInt16(this.Text, CultureInfo.InvariantCulture) - 1;

            for (int i = 0; i < tableLocal.TotalConditions; i++)
            {
                if (tableLocal.TestCases[testCase].CellCondition[i].Text != "?")
                {
                    returnValue = true;
                }
            }

            return (returnValue);
        }
        public void SetPattern(int value)
        {

            // Example: with 3 conditions and value 5, binary 101, cell 0 tests mask 4 and gets
            // "1", cell 1 tests mask 2 and gets "0", cell 2 tests mask 1 and gets "1". Each mask
            // goes through Convert.ToInt16, so the largest, 2 to the power TotalConditions minus
            // 1, must stay within 32767.
            for (int i = 0; i < tableLocal.TotalConditions; i++)
            {
                // Condition 0 takes the most significant of the TotalConditions bits of value.
                if ((value & Convert.ToInt16(Math.Pow(2, tableLocal.TotalConditions - 1 - i))) != 0)
                {
                    cellCondition[i].Text = "1";
                }
                else
                {
                    cellCondition[i].Text = "0";
                }
            }
        }
        #endregion
        #region EventHandlers

        // event: on mouse enter
        // action: change colour and set all the cells for that test case to the selected colour
        private void ContextMenuEnter(object sender, EventArgs e)
        {
            // Unlike the other handlers, this one takes the index from Name, the 0-based number
            // set in the constructor.
            int
                testCase = Convert.ToInt16(this.Name, CultureInfo.InvariantCulture);

            Setting
                setting = Setting.Instance;

            this.BackColor = setting.ColorBackgroundItemSelected;
            this.ForeColor = setting.ColorForegroundItemSelected;

            for (int i = 0; i < tableLocal.TotalConditions; i++)
            {
                tableLocal.TestCases[testCase].CellCondition[i].BackColor = setting.ColorBackgroundItemSelected;
                tableLocal.TestCases[testCase].CellCondition[i].ForeColor = setting.ColorForegroundItemSelected;
            }

            for (int i = 0; i < tableLocal.TotalActions; i++)
            {
                tableLocal.TestCases[testCase].CellAction[i].BackColor = setting.ColorBackgroundItemSelected;
                tableLocal.TestCases[testCase].CellAction[i].ForeColor = setting.ColorForegroundItemSelected;
            }
        }

        // event: on mouse exit
        // action: restore the colour of the textbox and theoretically all the cell that belong to that textbox
        private void ContextMenuLeave(object sender, EventArgs e)
        {
            Setting
                setting = Setting.Instance;

            if (Excluded)
            {
                this.BackColor = setting.ColorBackgroundTestCaseExcluded;
                this.ForeColor = setting.ColorForegroundTestCaseExcluded;
            }
            else
            {
                this.BackColor = setting.ColorBackgroundTestCase;
                this.ForeColor = setting.ColorForegroundTestCase;
            }

            // The cells get no fixed colours here; each one is passed to UpdateCell instead.
            for (int i = 0; i < tableLocal.TotalConditions; i++)
            {
                if (cellCondition[i] != null)
                {
                    cellCondition[i].UpdateCell();
                }
            }

            for (int i = 0; i < tableLocal.TotalActions; i++)
            {
                if (cellAction[i] != null)
                {
                    cellAction[i].UpdateCell();
                }
            }

        }

        /// <summary>
        /// Inserts at this column's 0-based index through InsertTestCase.
        /// </summary>
        private void ContextMenuAddClick(object sender, EventArgs e)
        {
            tableLocal.InsertTestCase(
                Convert.ToInt16(this.Text, CultureInfo.InvariantCulture) - 1);

            tableLocal.UpdateTable();
        }

        private void ContextMenuInsertClick(object sender, EventArgs e)
        {
            tableLocal.AddTestCase();

            tableLocal.UpdateTable();
        }

        /// <summary>
        /// Removes this column; UpdatePopupMenu keeps this item disabled while fewer than three
        /// test cases exist.
        /// </summary>
        private void ContextMenuDeleteClick(object sender, EventArgs e)
        {
            tableLocal.DeleteTestCase(
                Convert.ToInt16(this.Text, CultureInfo.InvariantCulture) - 1);

            tableLocal.UpdateTable();
        }

        /// <summary>
        /// Swaps the text of every condition and action cell with the column to the left, while
        /// Excluded flags and Split entries stay with their positions. testCase must be at least 1,
        /// and UpdatePopupMenu enables Move Left only on columns other than column 1.
        /// </summary>
        private void ContextMenuMoveLeftClick(object sender, EventArgs e)
        {
            int
                testCase = Convert.ToInt16(this.Text, CultureInfo.InvariantCulture) - 1;

            for (int i = 0; i < tableLocal.TotalConditions; i++)
            {
                string
                    temp;

                temp = tableLocal.TestCases[testCase - 1].CellCondition[i].Text;

                tableLocal.TestCases[testCase - 1].CellCondition[i].Text = tableLocal.TestCases[testCase].CellCondition[i].Text;
                tableLocal.TestCases[testCase].CellCondition[i].Text = temp;
            }
            for (int i = 0; i < tableLocal.TotalActions; i++)
            {
                string
                    temp;

                temp = tableLocal.TestCases[testCase - 1].CellAction[i].Text;

                tableLocal.TestCases[testCase - 1].CellAction[i].Text = tableLocal.TestCases[testCase].CellAction[i].Text;
                tableLocal.TestCases[testCase].CellAction[i].Text = temp;
            }

            tableLocal.UpdateTable();

        }
        /// <summary>
        /// Mirror of the move left: swaps with the column to the right, which exists because Move
        /// Right is enabled only on columns other than the last.
        /// </summary>
        private void ContextMenuMoveRightClick(object sender, EventArgs e)
        {
            int
                testCase = Convert.ToInt16(this.Text, CultureInfo.InvariantCulture) - 1;

            for (int i = 0; i < tableLocal.TotalConditions; i++)
            {
                string
                    temp;

                temp = tableLocal.TestCases[testCase + 1].CellCondition[i].Text;

                tableLocal.TestCases[testCase + 1].CellCondition[i].Text = tableLocal.TestCases[testCase].CellCondition[i].Text;
                tableLocal.TestCases[testCase].CellCondition[i].Text = temp;
            }
            for (int i = 0; i < tableLocal.TotalActions; i++)
            {
                string
                    temp;

                temp = tableLocal.TestCases[testCase + 1].CellAction[i].Text;

                tableLocal.TestCases[testCase + 1].CellAction[i].Text = tableLocal.TestCases[testCase].CellAction[i].Text;
                tableLocal.TestCases[testCase].CellAction[i].Text = temp;
            }

            tableLocal.UpdateTable();
        }

        private void ContextMenuDuplicateClick(object sender, EventArgs e)
        {
            int
                testCase = Convert.ToInt16(this.Text, CultureInfo.InvariantCulture) - 1;

            tableLocal.DuplicateTestCase(testCase);

            tableLocal.UpdateTable();
        }

        /// <summary>
        /// Split set to ON for column k makes the HTML export close a table after column k; indices
        /// at or above MaxSplit are ignored.
        /// </summary>
        private void ContextMenuAddSplitClick(object sender, EventArgs e)
        {
            int
                testCase = Convert.ToInt16(this.Text, CultureInfo.InvariantCulture) - 1;

            if (testCase < tableLocal.MaxSplit)
            {
                tableLocal.Split[testCase] = (int)SPLIT.ON;
                tableLocal.UpdateTable();
            }
        }

        private void ContextMenuRemoveSplitClick(object sender, EventArgs e)
        {
            int
                testCase = Convert.ToInt16(this.Text, CultureInfo.InvariantCulture) - 1;

            if (testCase < tableLocal.MaxSplit)
            {
                tableLocal.Split[testCase] = (int)SPLIT.OFF;
                tableLocal.UpdateTable();
            }
        }

        /// <summary>
        /// Changes only the flag and the menu state, with no UpdateTable call; the caption colours
        /// follow Excluded when ContextMenuLeave runs.
        /// </summary>
        private void ContextMenuEnableClick(object sender, EventArgs e)
        {
            int
                testCase = Convert.ToInt16(this.Text, CultureInfo.InvariantCulture) - 1;

            tableLocal.TestCases[testCase].Excluded = false;
            UpdatePopupMenu();
        }

        private void ContextMenuDisableClick(object sender, EventArgs e)
        {
            int
                testCase = Convert.ToInt16(this.Text, CultureInfo.InvariantCulture) - 1;

            tableLocal.TestCases[testCase].Excluded = true;
            UpdatePopupMenu();
        }

        /// <summary>
        /// Counts how many fully specified 0/1 condition combinations the column stands for. Each
        /// "X" doubles the count, "0" and "1" leave it as is, and any other text such as "?" sets
        /// it to 0, where later X values keep it. Example: "1","X","X" gives 4; "X","?","X" gives
        /// 0; no conditions gives 1.
        /// </summary>
        public int GetCoverage()
        {
            int
                coverage = 1;

            for (int i = 0; i < tableLocal.TotalConditions; i++)
            {
                switch (cellCondition[i].Text)
                {
                    case "0":
                    case "1":
                        break;
                    case "X":
                        coverage *= 2;
                        break;
                    default:
                        coverage = 0;
                        break;
                }
            }

            return coverage;
        }

        #endregion

        /// <summary>
        /// Sets each menu item's Enabled state from the column's position and the table's size. Add
        /// and Duplicate turn off once TotalTestCases reaches MaxTestCase.
        /// </summary>
        public void UpdatePopupMenu()
        {
            int
                testCase = Convert.ToInt16(this.Text, CultureInfo.InvariantCulture) - 1;

            if (tableLocal.TotalTestCases == tableLocal.MaxTestCase)
            {
                contextMenuAdd.Enabled = false;
                contextMenuDuplicate.Enabled = false;
            }
            else
            {
                contextMenuAdd.Enabled = true;
                contextMenuDuplicate.Enabled = true;
            }

            if (tableLocal.TotalTestCases < 3)
            {
                contextMenuDelete.Enabled = false;
            }
            else
            {
                contextMenuDelete.Enabled = true;
            }

            // Both moves start disabled and are enabled below only when more than one test case
            // exists.
            contextMenuMoveLeft.Enabled = false;
            contextMenuMoveRight.Enabled = false;

            // Split table and Remove split exclude each other, following this column's Split
            // entry.
            if (tableLocal.Split[testCase] == (int)SPLIT.OFF)
            {
                contextMenuAddSplit.Enabled = true;
                contextMenuRemoveSplit.Enabled = false;
            }
            else
            {
                contextMenuAddSplit.Enabled = false;
                contextMenuRemoveSplit.Enabled = true;
            }

            // With a single test case, Include and Exclude keep the state they had before.
            if (tableLocal.TotalTestCases > 1)
            {
                if (Excluded)
                {
                    contextMenuDisable.Enabled = false;
                    contextMenuEnable.Enabled = true;
                }
                else
                {
                    contextMenuDisable.Enabled = true;
                    contextMenuEnable.Enabled = false;
                }

                if (this.Text == "1")
                {
                    contextMenuMoveRight.Enabled = true;

                    if (tableLocal.Split[testCase] == (int)SPLIT.OFF)
                    {
                        contextMenuAddSplit.Enabled = true;
                        contextMenuRemoveSplit.Enabled = false;
                    }
                    else
                    {
                        contextMenuAddSplit.Enabled = false;
                        contextMenuRemoveSplit.Enabled = true;
                    }
                }
                else if (this.Text == tableLocal.TotalTestCases.ToString(CultureInfo.InvariantCulture))
                {
                    contextMenuMoveLeft.Enabled = true;
                    contextMenuAddSplit.Enabled = false;
                }
                else
                {
                    contextMenuMoveLeft.Enabled = true;
                    contextMenuMoveRight.Enabled = true;
                }
            }
        }






    }
}
