/*
 * A TextBox that labels one condition row of a Table and offers a context menu to move the row up
 * or down, add a row or delete it. Its Name holds the row index as an invariant-culture number,
 * and the handlers parse it back to index Table.Conditions and each test case's CellCondition
 * array. While the mouse is over the open menu, the row is highlighted across all test cases;
 * leaving the menu restores the cells and refreshes the table. UpdatePopupMenu must be called
 * after rows change so the enabled items match this row's position and the table's limits.
 */
using System.Windows.Forms;
using System.Drawing;
using System;
using System.Globalization;

namespace DecisionTableCreator
{
    public class Condition : TextBox
    {
        #region Variables

        ContextMenuStrip contextMenu;
        ToolStripMenuItem contextMenuAdd;
        ToolStripMenuItem contextMenuDelete;
        ToolStripMenuItem contextMenuMoveDown;
        ToolStripMenuItem contextMenuMoveUp;
        Table tableLocal;

        #endregion

        #region Constructor

        public Condition(Table table)
        {
            this.tableLocal = table;

            this.contextMenu = new ContextMenuStrip();
            this.contextMenuMoveUp = new ToolStripMenuItem();
            this.contextMenuMoveDown = new ToolStripMenuItem();
            this.contextMenuAdd = new ToolStripMenuItem();
            this.contextMenuDelete = new ToolStripMenuItem();
            this.contextMenu.Items.AddRange(new ToolStripItem[] {
							this.contextMenuMoveUp,
							this.contextMenuMoveDown,
							this.contextMenuAdd,
							this.contextMenuDelete});
            this.contextMenu.Name = "contextMenu";
            this.contextMenuMoveUp.Text = "Move Up";
            this.contextMenuMoveDown.Text = "Move Down";
            this.contextMenuAdd.Text = "Add Condition";
            this.contextMenuDelete.Text = "Delete Condition";

            // Width comes from the table's text length and height from its cell height, so the box
            // lines up with the grid rows.
            this.Size = new Size(table.LengthText, table.CellHeight);
            // The row index is the condition count at construction time; with 3 existing
            // conditions the new box becomes row "3".
            this.Name = table.TotalConditions.ToString(CultureInfo.InvariantCulture);
            this.ContextMenuStrip = this.contextMenu;
            // Mono gives a TextBox its own edit menu, which would be shown in place of this one.
            this.ContextMenu = null;

            this.contextMenu.MouseLeave += new System.EventHandler(this.ContextMenuLeave);
            this.contextMenu.MouseEnter += new System.EventHandler(this.ContextMenuEnter);
            this.contextMenuMoveUp.Click += new System.EventHandler(this.MoveUpMenuItemClick);
            this.contextMenuMoveDown.Click += new System.EventHandler(this.MoveDownMenuItemClick);
            this.contextMenuAdd.Click += new System.EventHandler(this.AddMenuItemClick);
            this.contextMenuDelete.Click += new System.EventHandler(this.DeleteMenuItemClick);
        }

        #endregion

        #region Methods

        private void ContextMenuEnter(Object sender, EventArgs e)
        {
            int q;
            Setting cSetting = Setting.Instance;
            // The row index is kept only in Name, so it is parsed back here as in the other
            // handlers.
            int row = System.Convert.ToInt16(this.Name, CultureInfo.InvariantCulture);

            this.BackColor = cSetting.ColorBackgroundItemSelected;
            this.ForeColor = cSetting.ColorForegroundItemSelected;
            // Paints this row's cell in every test case with the selected colors so the whole row
            // stands out while the menu is hovered.
            for (q = 0; q < this.tableLocal.TotalTestCases; q++)
            {
                this.tableLocal.TestCases[q].CellCondition[row].BackColor = cSetting.ColorBackgroundItemSelected;
                this.tableLocal.TestCases[q].CellCondition[row].ForeColor = cSetting.ColorForegroundItemSelected;
            }
        }

        private void ContextMenuLeave(Object sender, EventArgs e)
        {
            int q;
            int row = System.Convert.ToInt16(this.Name, CultureInfo.InvariantCulture);

            // Each non-null cell of the row recolors itself through UpdateCell, then UpdateTable
            // refreshes the whole table.
            for (q = 0; q < this.tableLocal.TotalTestCases; q++)
            {
                if (this.tableLocal.TestCases[q].CellCondition[row] != null)
                {
                    this.tableLocal.TestCases[q].CellCondition[row].UpdateCell();
                }
            }
            this.tableLocal.UpdateTable();
        }

        private void AddMenuItemClick(Object sender, EventArgs e)
        {
            // Adding is delegated to the table, and UpdateTable then refreshes the display.
            this.tableLocal.AddCondition();
            this.tableLocal.UpdateTable();
        }

        private void DeleteMenuItemClick(Object sender, EventArgs e)
        {
            // Deletes the row whose index this box holds in its Name.
            this.tableLocal.DeleteCondition(Convert.ToInt16(this.Name, CultureInfo.InvariantCulture));
            this.tableLocal.UpdateTable();
        }

        /// <summary>
        /// Moves a row by swapping texts, not controls: each control keeps its index and only the
        /// contents change. For row 2, the texts of Conditions[1] and [2] are swapped, and so are
        /// CellCondition[1] and [2] in every test case. Row 0 would index -1; UpdatePopupMenu
        /// leaves Move Up disabled there.
        /// </summary>
        private void MoveUpMenuItemClick(Object sender, EventArgs e)
        {
            int q;
            int condition = Convert.ToInt16(this.Name, CultureInfo.InvariantCulture);
            String text;

            text = this.tableLocal.Conditions[condition - 1].Text;
            this.tableLocal.Conditions[condition - 1].Text = this.tableLocal.Conditions[condition].Text;
            this.tableLocal.Conditions[condition].Text = text;
            for (q = 0; q < this.tableLocal.TotalTestCases; q++)
            {
                text = this.tableLocal.TestCases[q].CellCondition[condition - 1].Text;
                this.tableLocal.TestCases[q].CellCondition[condition - 1].Text = this.tableLocal.TestCases[q].CellCondition[condition].Text;
                this.tableLocal.TestCases[q].CellCondition[condition].Text = text;
            }
            this.tableLocal.UpdateTable();
        }

        /// <summary>
        /// Mirror of MoveUp, swapping with index condition + 1. UpdatePopupMenu disables Move Down
        /// on the last row, which keeps that index in range.
        /// </summary>
        private void MoveDownMenuItemClick(Object sender, EventArgs e)
        {
            int q;
            int condition = Convert.ToInt16(this.Name, CultureInfo.InvariantCulture);
            String text;

            text = this.tableLocal.Conditions[condition + 1].Text;
            this.tableLocal.Conditions[condition + 1].Text = this.tableLocal.Conditions[condition].Text;
            this.tableLocal.Conditions[condition].Text = text;
            for (q = 0; q < this.tableLocal.TotalTestCases; q++)
            {
                text = this.tableLocal.TestCases[q].CellCondition[condition + 1].Text;
                this.tableLocal.TestCases[q].CellCondition[condition + 1].Text = this.tableLocal.TestCases[q].CellCondition[condition].Text;
                this.tableLocal.TestCases[q].CellCondition[condition].Text = text;
            }
            this.tableLocal.UpdateTable();
        }

        /// <summary>
        /// Add is enabled only below MaxCondition. Delete and the move items need at least two
        /// conditions. With 3 conditions, row "0" gets Move Down only, row "2" gets Move Up only,
        /// and row "1" gets both. With a single condition, all three items stay disabled.
        /// </summary>
        public void UpdatePopupMenu()
        {
            if (this.tableLocal.TotalConditions == this.tableLocal.MaxCondition)
            {
                this.contextMenuAdd.Enabled = false;
            }
            else
            {
                this.contextMenuAdd.Enabled = true;
            }
            this.contextMenuMoveDown.Enabled = false;
            this.contextMenuMoveUp.Enabled = false;
            this.contextMenuDelete.Enabled = false;
            if (this.tableLocal.TotalConditions > 1)
            {
                this.contextMenuDelete.Enabled = true;
                // Name is compared as a string against invariant-culture formatting, which matches
                // how the constructor set it.
                if (this.Name == "0")
                {
                    this.contextMenuMoveDown.Enabled = true;
                }
                else
                {
                    if (this.Name == (this.tableLocal.TotalConditions - 1).ToString(CultureInfo.InvariantCulture))
                    {
                        this.contextMenuMoveUp.Enabled = true;
                    }
                    else
                    {
                        this.contextMenuMoveDown.Enabled = true;
                        this.contextMenuMoveUp.Enabled = true;
                    }
                }
            }
        }
        #endregion
    }
}
