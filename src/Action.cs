using System;
using System.Globalization;
using System.Windows.Forms;

namespace DecisionTableCreator
{
    /// <summary>
    /// Action derived from the TextBox class to build the single action cell.
    /// </summary>
	public class Action : TextBox
	{
        private ContextMenuStrip contextMenu;    // Popup menu
        private ToolStripMenuItem contextMenuAdd, contextMenuDelete, contextMenuMoveDown, contextMenuMoveUp;// Collection of Popup menu items.
        private Table tableLocal;

        // Constructor

        /// <summary>
        /// Initializes a new instance of the Action with the popup menu assigned.
        /// </summary>
        /// <param name="table">Table is the reference in which the matrix and its cells are stored.</param>
		public Action(Table table)
        {
            tableLocal = table;
            contextMenu = new ContextMenuStrip();
            contextMenuMoveUp = new ToolStripMenuItem();
            contextMenuMoveDown = new ToolStripMenuItem();
            contextMenuAdd = new ToolStripMenuItem();
            contextMenuDelete = new ToolStripMenuItem();
            contextMenu.Items.AddRange(new ToolStripItem[] { contextMenuMoveUp, contextMenuMoveDown, contextMenuAdd, contextMenuDelete });
            contextMenuMoveUp.Text = "Move Up";
            contextMenuMoveDown.Text = "Move Down";
            contextMenuAdd.Text = "Add Action";
            contextMenuDelete.Text = "Delete Action";
            this.Size = new System.Drawing.Size(table.LengthText, table.CellHeight);
            // The new cell takes the current action count as its index, so it must be built before
            // the table increments TotalActions.
            this.Name = table.TotalActions.ToString(CultureInfo.InvariantCulture);
            this.ContextMenuStrip = contextMenu;
            // Mono gives a TextBox its own edit menu, which would be shown in place of this one.
            this.ContextMenu = null;
            contextMenu.MouseLeave += new EventHandler(ContextMenuLeave);
            contextMenu.MouseEnter += new EventHandler(ContextMenuEnter);
            contextMenuMoveUp.Click += new EventHandler(MoveUpMenuItemClick);
            contextMenuMoveDown.Click += new EventHandler(MoveDownMenuItemClick);
            contextMenuAdd.Click += new EventHandler(AddMenuItemClick);
            contextMenuDelete.Click += new EventHandler(DeleteMenuItemClick);
        }

        // Private events

        /// <summary>
        /// Sets the color to selected when the pop menu is shown.
        /// </summary>
        private void ContextMenuEnter(object sender, EventArgs e)
        {
            int index;
            // Row highlighting covers this header and the matching action cell in every test case.
            int row = Convert.ToInt16(this.Name, CultureInfo.InvariantCulture);
            Setting setting = Setting.Instance;

            this.BackColor = setting.ColorBackgroundItemSelected;
            this.ForeColor = setting.ColorForegroundItemSelected;
            for (index = 0; index < tableLocal.TotalTestCases; index++)
            {
                tableLocal.TestCases[index].CellAction[row].BackColor = setting.ColorBackgroundItemSelected;
                tableLocal.TestCases[index].CellAction[row].ForeColor = setting.ColorForegroundItemSelected;
            }
        }

        /// <summary>
        /// Sets the color to normal when the pop menu is closed.
        /// </summary>
        private void ContextMenuLeave(object sender, EventArgs e)
        {
            int index;
            int row = Convert.ToInt16(this.Name, CultureInfo.InvariantCulture);

            for (index = 0; index < tableLocal.TotalTestCases; index++)
            {
                // Cells can be null here, so each one is checked before it is reset.
                if (tableLocal.TestCases[index].CellAction[row] != null)
                {
                    tableLocal.TestCases[index].CellAction[row].UpdateCell();
                }
            }
            // The whole table is refreshed last so that the analysis colouring is reapplied over
            // the selection colours.
            tableLocal.UpdateTable();
        }

        /// <summary>
        /// Adds a new action into the table instance.
        /// </summary>
        private void AddMenuItemClick(object sender, EventArgs e)
        {
            // A click on any row adds an action. The row it was clicked on is not passed to the
            // table.
            tableLocal.AddAction();
            tableLocal.UpdateTable();
        }

        /// <summary>
        /// Deletes the associated action from the table instance.
        /// </summary>
        private void DeleteMenuItemClick(object sender, EventArgs e)
        {
            tableLocal.DeleteAction(Convert.ToInt16(this.Name, CultureInfo.InvariantCulture));
            tableLocal.UpdateTable();
        }

        /// <summary>
        /// Moves up an item with its text to the upper position in the row.
        /// </summary>
        private void MoveUpMenuItemClick(object sender, EventArgs e)
        {
            int index;
            int row = Convert.ToInt16(this.Name, CultureInfo.InvariantCulture);
            String text = tableLocal.Actions[row - 1].Text;

            tableLocal.Actions[row - 1].Text = tableLocal.Actions[row].Text;
            tableLocal.Actions[row].Text = text;
            for (index = 0; index < tableLocal.TotalTestCases; index++)
            {
                text = tableLocal.TestCases[index].CellAction[row - 1].Text;
                tableLocal.TestCases[index].CellAction[row - 1].Text = tableLocal.TestCases[index].CellAction[row].Text;
                tableLocal.TestCases[index].CellAction[row].Text = text;
            }
            tableLocal.UpdateTable();
        }

        /// <summary>
        /// Moves down an item with its text to the lower position in the row.
        /// </summary>
        private void MoveDownMenuItemClick(object sender, EventArgs e)
        {
            int index;
            int row = Convert.ToInt16(this.Name, CultureInfo.InvariantCulture);
            String text = tableLocal.Actions[row + 1].Text;

            tableLocal.Actions[row + 1].Text = tableLocal.Actions[row].Text;
            tableLocal.Actions[row].Text = text;
            for (index = 0; index < tableLocal.TotalTestCases; index++)
            {
                text = tableLocal.TestCases[index].CellAction[row + 1].Text;
                tableLocal.TestCases[index].CellAction[row + 1].Text = tableLocal.TestCases[index].CellAction[row].Text;
                tableLocal.TestCases[index].CellAction[row].Text = text;
            }
            tableLocal.UpdateTable();
        }

        // Public procedures

        /// <summary>
        /// Updates the popup menu items either they are enabled or disabled.
        /// </summary>
        public void UpdatePopupMenu()
        {
            // Adding is disabled once the table holds MaxAction actions.
            if (tableLocal.TotalActions == tableLocal.MaxAction)
            {
                contextMenuAdd.Enabled = false;
            }
            else
            {
                contextMenuAdd.Enabled = true;
            }
            contextMenuMoveDown.Enabled = false;
            contextMenuMoveUp.Enabled = false;
            contextMenuDelete.Enabled = false;
            // With a single action, delete and both moves stay disabled, so the table always keeps
            // at least one action.
            if (tableLocal.TotalActions > 1)
            {
                contextMenuDelete.Enabled = true;
                // Row 0 can only move down. The last row can only move up. A middle row can move
                // either way.
                if (this.Name == Convert.ToString(0, CultureInfo.InvariantCulture))
                {
                    contextMenuMoveDown.Enabled = true;
                }
                else if (this.Name == Convert.ToString(tableLocal.TotalActions - 1, CultureInfo.InvariantCulture))
                {
                    contextMenuMoveUp.Enabled = true;
                }
                else
                {
                    contextMenuMoveDown.Enabled = true;
                    contextMenuMoveUp.Enabled = true;
                }
            }
        }
	}
}
