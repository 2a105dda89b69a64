/*
 * Shows one test case value as a clickable label that remembers its classification and the table
 * that owns it. The constructor sizes the label from the table's cell dimensions and starts it at
 * "?" with the idle colours. Each click advances the text through the cycle for its classification
 * and then hands control to the table's update. UpdateCell reads only the current text and the
 * shared colour settings, so it also gives the right colours after the text has been set directly
 * rather than by a click.
 */
using System.Windows.Forms;
using System.Drawing;
using System;

namespace DecisionTableCreator
{
    /// <summary>
    /// One cell of a test case column. It starts undefined ("?") and a click steps its value, a
    /// condition cell through "0", "1" and "X", an action cell through "X" and "-".
    /// </summary>
    public class Cell : Label
    {
        #region Variables

        /// <summary>
        /// Compared only with CONDITION; every other value gets the action cycle.
        /// </summary>
        int classification;
        /// <summary>
        /// Updated after every click, so values elsewhere in the table follow the new text.
        /// </summary>
        Table tableLocal;

        #endregion

        #region Constructor

        public Cell(Table table, int classification)
        {
            this.tableLocal = table;
            this.classification = classification;

            this.Size = new Size(table.CellWidth, table.CellHeight);
            this.TextAlign = ContentAlignment.MiddleCenter;
            this.BorderStyle = BorderStyle.FixedSingle;
            this.Text = "?";
            this.Click += new System.EventHandler(this.CellClick);
            // The text is "?" at this point, so this applies the idle colours.
            this.UpdateCell();
        }

        #endregion

        #region Methods

        private void CellClick(Object sender, EventArgs e)
        {
            // Condition cycle: ? → 0 → 1 → X → ?. "X" and any text outside the cycle reach the
            // default branch and become "?".
            if (this.classification == (int)Classification.CONDITION)
            {
                switch (this.Text)
                {
                    case "?":
                        this.Text = "0";
                        break;
                    case "0":
                        this.Text = "1";
                        break;
                    case "1":
                        this.Text = "X";
                        break;
                    default:
                        this.Text = "?";
                        break;
                }
            }
            else
            {
                // Action cycle: ? → X → - → ?. "-" and any other text become "?".
                switch (this.Text)
                {
                    case "?":
                        this.Text = "X";
                        break;
                    case "X":
                        this.Text = "-";
                        break;
                    default:
                        this.Text = "?";
                        break;
                }
            }
            // The cell is not recoloured in this handler; the new text takes effect only through
            // the table update that follows.
            this.tableLocal.UpdateTable();
        }

        /// <summary>
        /// Colours the cell from its value: idle while undefined, defined otherwise.
        /// </summary>
        public void UpdateCell()
        {
            Setting cSetting = Setting.Instance;

            // Only "?" counts as undefined. "0", "1", "X" and "-" all take the defined colours.
            if (this.Text == "?")
            {
                this.BackColor = cSetting.ColorBackgroundCellIdle;
                this.ForeColor = cSetting.ColorForegroundCellIdle;
            }
            else
            {
                this.BackColor = cSetting.ColorBackgroundCellDefined;
                this.ForeColor = cSetting.ColorForegroundCellDefined;
            }
        }

        #endregion
    }
}
