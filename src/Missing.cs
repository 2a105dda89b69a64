/*
 * A label shown as an extra test-case column that proposes the first combination of 0/1 condition
 * values no existing test case covers. UpdateMissing enumerates all 2^n combinations in order and
 * checks each one against the test cases' condition cells, where "X" matches either value. It
 * writes the first uncovered combination into this object's own hidden cell array. Double-clicking
 * the label or choosing the menu's add item creates a real test case and copies those values into
 * it. Hovering over the menu highlights the label and asks the table to color the missing test
 * case.
 */
using System.Windows.Forms;
using System.Globalization;
using System.Drawing;
using System;

namespace DecisionTableCreator
{
    public class Missing : Label
    {
        #region Variables

        Cell[] cellCondition;
        ContextMenuStrip contextMenu;
        ToolStripMenuItem contextMenuAdd;
        Table tableLocal;

        #endregion

        #region Constructor

        public Missing(Form form, Table table)
        {
            int i;
            Setting cSetting = Setting.Instance;

            this.tableLocal = table;

            this.contextMenu = new ContextMenuStrip();
            this.contextMenuAdd = new ToolStripMenuItem();

            this.contextMenu.MouseLeave += new System.EventHandler(this.ContextMenuLeave);
            this.contextMenu.MouseEnter += new System.EventHandler(this.ContextMenuEnter);
            this.contextMenuAdd.Click += new System.EventHandler(this.ContextMenuAddClick);

            this.contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
							this.contextMenuAdd});

            this.contextMenuAdd.Text = "Add testcase";

            this.BackColor = cSetting.ColorBackgroundTestCase;
            this.DoubleClick += new System.EventHandler(this.ContextMenuAddClick);

            // Named after the test-case count at construction, following the same numbering scheme
            // as the test cases.
            this.Name = table.TotalTestCases.ToString(CultureInfo.InvariantCulture);

            this.Size = new Size(table.CellWidth, table.CellHeight);

            this.ContextMenuStrip = this.contextMenu;

            // One cell is made for every possible condition, not just the current ones, so the
            // array never has to grow when conditions are added. The cells start hidden and belong
            // to the given form's controls.
            this.cellCondition = new Cell[table.MaxCondition];
            for (i = 0; i < table.MaxCondition; i++)
            {
                this.cellCondition[i] = new Cell(table, (int)Classification.CONDITION);
                this.cellCondition[i].Visible = false;
                form.Controls.Add(this.cellCondition[i]);
            }
        }

        #endregion

        #region Properties

        public Cell[] CellCondition
        {
            get
            {
                return this.cellCondition;
            }
            set
            {
                this.cellCondition = value;
            }
        }

        #endregion

        #region Methods

        private void ContextMenuEnter(Object sender, EventArgs e)
        {
            Setting cSetting = Setting.Instance;

            this.BackColor = cSetting.ColorBackgroundItemSelected;
            this.ForeColor = cSetting.ColorForegroundItemSelected;
            this.tableLocal.SetColorMissingTestCase(true);
        }

        private void ContextMenuLeave(Object sender, EventArgs e)
        {
            Setting cSetting = Setting.Instance;

            this.BackColor = cSetting.ColorBackgroundTestCase;
            this.ForeColor = cSetting.ColorForegroundTestCase;
            this.tableLocal.SetColorMissingTestCase(false);
        }

        /// <summary>
        /// Shared by the menu item and DoubleClick. It relies on AddTestCase leaving the new test
        /// case at index TotalTestCases - 1, and it copies only the first TotalConditions proposed
        /// values.
        /// </summary>
        private void ContextMenuAddClick(Object sender, EventArgs e)
        {
            int i;

            this.tableLocal.AddTestCase();
            for (i = 0; i < this.tableLocal.TotalConditions; i++)
            {
                this.tableLocal.TestCases[this.tableLocal.TotalTestCases - 1].CellCondition[i].Text = this.cellCondition[i].Text;
            }
            this.tableLocal.UpdateTable();
        }

        /// <summary>
        /// Does nothing and returns false once the table already holds MaxTestCase test cases.
        /// </summary>
        public Boolean UpdateMissing()
        {
            int i, q, testCase, combination;
            int[] test = new int[this.tableLocal.TotalConditions];
            Boolean status = false, exitLoops = false;

            if (this.tableLocal.TotalTestCases < this.tableLocal.MaxTestCase)
            {
                exitLoops = false;
                // Each i from 0 to 2^n - 1 is one candidate combination, and exitLoops stops the
                // scan right after the first uncovered one.
                for (i = 0; (i < System.Convert.ToInt16(Math.Pow(2, this.tableLocal.TotalConditions)) && exitLoops == false); i++)
                {
                    for (q = 0; q < this.tableLocal.TotalConditions; q++)
                    {
                        test[q] = 0;
                    }
                    // Decodes i into bits with the most significant bit at condition 0. For n = 3
                    // and i = 5, q = 2 gets 1, q = 1 gets 0 and q = 0 gets 1, giving {1,0,1}.
                    combination = i;
                    for (q = this.tableLocal.TotalConditions - 1; q >= 0; q--)
                    {
                        test[q] = (combination % 2);
                        combination /= 2;
                    }
                    status = false;
                    for (testCase = 0; testCase < this.tableLocal.TotalTestCases; testCase++)
                    {
                        int ok = 0;

                        // A test case covers the candidate only if every condition matches: "0"
                        // and "1" must equal the bit, "X" matches either, and any other text
                        // counts as no match. With two conditions, a test case "1","X" covers
                        // {1,0} and {1,1} but not {0,1}.
                        for (q = 0; q < this.tableLocal.TotalConditions; q++)
                        {
                            switch (this.tableLocal.TestCases[testCase].CellCondition[q].Text)
                            {
                                case "0":
                                    if (test[q] == 0)
                                    {
                                        ok++;
                                    }
                                    break;
                                case "1":
                                    if (test[q] == 1)
                                    {
                                        ok++;
                                    }
                                    break;
                                case "X":
                                    ok++;
                                    break;
                            }
                        }
                        if (ok == this.tableLocal.TotalConditions)
                        {
                            status = true;
                        }
                    }
                    // No test case matched, so this is the first uncovered combination; it is
                    // written as "0"/"1" text into the hidden cells. With no test cases at all,
                    // combination 0 (all zeros) is chosen.
                    if (status == false)
                    {
                        exitLoops = true;
                        for (q = 0; q < this.tableLocal.TotalConditions; q++)
                        {
                            this.cellCondition[q].Text = test[q].ToString(CultureInfo.InvariantCulture);
                        }
                    }
                }


                if (status == false)
                {
                    exitLoops = true;
                    for (q = 0; q < this.tableLocal.TotalConditions; q++)
                    {
                        this.cellCondition[q].Text = test[q].ToString(CultureInfo.InvariantCulture);
                    }
                }
            }
            // True means a missing combination was written. False means the table is full or every
            // combination is covered, and in that case the cells keep their previous text.
            return exitLoops;
        }

        #endregion
    }
}
