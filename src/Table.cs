/*
 * Builds and lays out a decision table on the main form from pools of controls: a fixed number of
 * condition rows, action rows and test case columns are created once, hidden, then revealed or
 * hidden by the Add, Insert and Delete methods. The used entries are always the first ones in each
 * array, counted by the total counters, and deleting copies later texts forward and resets the
 * freed last slot instead of removing a control. Those methods only show, hide and copy text;
 * positions, colors and coverage figures are set only by UpdateTable, so callers run it after a
 * change, as the label handlers do. Table is a singleton reached through Instance and is handed to
 * Analysis, Missing and every row and column it creates.
 */
namespace DecisionTableCreator {
    using System;
    using System.Drawing;
    using System.Globalization;
    using System.Windows.Forms;

    public class Table {
        /// <summary>
        /// Gap in pixels between the label column and the first test case column, and the extra gap
        /// after any column whose Split entry is nonzero.
        /// </summary>
        private const int SPACING = 5;
        private const int TABLE_X = 5;
        /// <summary>
        /// Top of the table; the Conditions label and every test case column header sit at this y.
        /// </summary>
        private const int TABLE_Y = 30;
        private Action[] actions;
        private Analysis analysis;
        private Condition[] conditions;
        private Label labelActions;
        private Label labelConditions;
        private Label labelCoverage;
        private Missing missingTestCase;
        /// <summary>
        /// One entry per test case column; a nonzero value adds a SPACING gap after that column in
        /// UpdateTable. All zero after construction and after Remove.
        /// </summary>
        private int[] split;
        private TestCase[] testCases;
        private Label textBoxTotalCoverage;
        /// <summary>
        /// Number of entries at the front of actions that are in use and visible; totalConditions
        /// and totalTestCases follow the same rule, and entries at or past the count are hidden
        /// spares.
        /// </summary>
        private int totalActions;
        private int totalConditions;
        private int totalTestCases;

        public static Table Instance => instance;

        /// <summary>
        /// Layout sizes in pixels; the labels take their size from these once in the constructor,
        /// while UpdateTable reads them on every layout.
        /// </summary>
        private int cellHeight = 20;
        private int cellWidth = 33;
        private int lengthText = 150;
        /// <summary>
        /// Pool capacities. The arrays are sized from these once in the constructor, so the setters
        /// change only the limits checked by the Add methods, not the array lengths.
        /// </summary>
        private int maxAction = 10;
        private int maxCondition = 10;
        private int maxSplit = 32;
        private int maxTestCase = 32;

        private Table() {
            analysis = new Analysis(this);

            var mf = MainForm.Instance;
            var setting = Setting.Instance;

            labelConditions = new Label {
                Font = new Font("Microsoft Sans Serif", 10, FontStyle.Bold, GraphicsUnit.Point, ((byte) (0))),
                ForeColor = setting.ColorForegroundLabel,
                Name = "labelConditions",
                Size = new Size(lengthText, this.cellHeight),
                Text = "Conditions",
                TextAlign = ContentAlignment.MiddleLeft
            };
            // Double-clicking the Conditions label adds a condition row and lays the table out
            // again.
            labelConditions.DoubleClick +=
                new EventHandler(this.LabelConditionsClick);
            mf.Controls.Add(this.labelConditions);

            labelActions = new Label {
                Font = new Font("Microsoft Sans Serif", 10, FontStyle.Bold, GraphicsUnit.Point, ((byte) (0))),
                ForeColor = setting.ColorForegroundLabel,
                Name = "labelActions",
                Size = new Size(lengthText, this.cellHeight),
                Text = "Actions",
                TextAlign = ContentAlignment.MiddleLeft
            };
            labelActions.DoubleClick +=
                new EventHandler(this.LabelActionsClick);
            mf.Controls.Add(this.labelActions);

            labelCoverage = new Label {
                Font = new Font("Microsoft Sans Serif", 10, FontStyle.Bold, GraphicsUnit.Point, ((byte) (0))),
                ForeColor = setting.ColorForegroundLabel,
                Name = "labelCoverage",
                Size = new Size(lengthText, cellHeight),
                Text = "Coverage",
                TextAlign = ContentAlignment.TopRight
            };
            mf.Controls.Add(labelCoverage);

            // Shows the total coverage; UpdateTable sets its text, width and background.
            textBoxTotalCoverage = new Label {
                Name = "textBoxCoverage",
                Size = new Size(2 * this.cellWidth, this.cellHeight),
                TextAlign = ContentAlignment.MiddleCenter
            };
            mf.Controls.Add(textBoxTotalCoverage);

            // Every condition row is created up front, hidden and added to the form; AddCondition
            // later reveals them in order. The counter is reset after the loop, so the table
            // starts with no rows in use.
            conditions = new Condition[maxCondition];
            for (int i = 0; i < this.maxCondition; i++) {
                conditions[i] = new Condition(this);
                conditions[i].Visible = false;
                mf.Controls.Add(conditions[i]);
                totalConditions++;
            }
            totalConditions = 0;

            actions = new Action[maxAction];
            for (int i = 0; i < this.maxAction; i++) {
                actions[i] = new Action(this);
                actions[i].Visible = false;
                mf.Controls.Add(actions[i]);
                totalActions++;
            }
            totalActions = 0;

            // Same pooling for test case columns; each TestCase gets the form and this table.
            testCases = new TestCase[maxTestCase];
            for (int i = 0; i < this.maxTestCase; i++) {
                testCases[i] = new TestCase(mf, this);
                totalTestCases++;
                testCases[i].Visible = false;
                mf.Controls.Add(testCases[i]);
            }
            totalTestCases = 0;

            // A single extra column that UpdateTable may show to the right of the test cases.
            this.missingTestCase = new Missing(mf, this);
            mf.Controls.Add(this.missingTestCase);

            this.split = new int[maxSplit];
            for (int i = 0; i < this.maxSplit; i++) {
                this.split[i] = 0;
            }
        }

        /// <summary>
        /// The setter replaces the array as a whole and changes no counter.
        /// </summary>
        public Action[] Actions {
            get {
                return actions;
            }
            set {
                actions = value;
            }
        }

        public Condition[] Conditions {
            get {
                return conditions;
            }
            set {
                conditions = value;
            }
        }

        /// <summary>
        /// UpdateTable reads split[i] for each used test case column, so the array needs at least
        /// TotalTestCases entries; its default length of 32 matches maxTestCase.
        /// </summary>
        public int[] Split {
            get {
                return split;
            }
            set {
                split = value;
            }
        }

        public int CellHeight {
            get {
                return cellHeight;
            }
            set {
                cellHeight = value;
            }
        }

        public int CellWidth {
            get {
                return cellWidth;
            }
            set {
                cellWidth = value;
            }
        }

        public int LengthText {
            get {
                return lengthText;
            }
            set {
                lengthText = value;
            }
        }

        public int MaxAction {
            get {
                return maxAction;
            }
            set {
                maxAction = value;
            }
        }

        public int MaxCondition {
            get {
                return maxCondition;
            }
            set {
                maxCondition = value;
            }
        }

        public int MaxSplit => this.maxSplit;

        public int MaxTestCase {
            get {
                return maxTestCase;
            }
            set {
                maxTestCase = value;
            }
        }

        public TestCase[] TestCases {
            get {
                return testCases;
            }
            set {
                testCases = value;
            }
        }

        /// <summary>
        /// Read-only from outside; only the constructor and the Add and Delete methods change these
        /// counts.
        /// </summary>
        public int TotalActions => this.totalActions;

        public int TotalConditions => this.totalConditions;

        public int TotalTestCases => this.totalTestCases;

        /// <summary>
        /// The bool from AddCondition is not checked; at capacity nothing is added but the table is
        /// still laid out again.
        /// </summary>
        private void LabelConditionsClick(object sender, EventArgs e) {
            this.AddCondition();
            this.UpdateTable();
        }

        private void LabelActionsClick(object sender, EventArgs e) {
            this.AddAction();
            this.UpdateTable();
        }

        /// <summary>
        /// Returns the table to zero rows and columns. Missing cells are reset first while
        /// totalConditions still counts them; test cases go before conditions so DeleteCondition's
        /// auto-delete and auto-fill steps find no columns; each loop deletes the last entry, so
        /// the delete methods have nothing to shift.
        /// </summary>
        public void Remove() {
            int i;

            this.DeleteMissingTestCase();
            for (i = this.totalTestCases; i > 0; i--) {
                this.DeleteTestCase(i - 1);
            }
            for (i = this.totalConditions; i > 0; i--) {
                this.DeleteCondition(i - 1);
            }
            for (i = this.totalActions; i > 0; i--) {
                this.DeleteAction(i - 1);
            }
            for (i = 0; i < this.maxSplit; i++) {
                this.split[i] = 0;
            }
        }

        /// <summary>
        /// Places every visible control and refreshes colors and coverage between SuspendLayout and
        /// PerformLayout. With default sizes and two conditions, the Conditions label is at y 30,
        /// its rows at 50 and 70, the Actions label at 93 with action rows from 113, and test case
        /// columns start at x 160, each 33 wide.
        /// </summary>
        public void UpdateTable() {
            var x = SPACING;
            var y = TABLE_Y;
            Setting set = Setting.Instance;
            var mf = MainForm.Instance;

            mf.SuspendLayout();

            // Update pop up menus
            for (var i = 0; i < totalActions; i++) {
                actions[i].UpdatePopupMenu();
            }
            for (var i = 0; i < totalConditions; i++) {
                conditions[i].UpdatePopupMenu();
            }
            for (var i = 0; i < totalTestCases; i++) {
                testCases[i].UpdatePopupMenu();
            }

            // Conditions
            this.labelConditions.Location = new Point(x, y);
            // Each condition row sits one cellHeight below the previous; with coloring on, the
            // row's coloring is left to Analysis.ConditionsEqual(i), otherwise the defined-cell
            // colors are set.
            for (var i = 0; i < totalConditions; i++) {
                y += cellHeight;
                conditions[i].Location = new Point(x, y);
                if (set.ColoringConditions) {
                    this.analysis.ConditionsEqual(i);
                } else {
                    conditions[i].ForeColor = set.ColorForegroundCellDefined;
                    conditions[i].BackColor = set.ColorBackgroundCellDefined;
                }
            }

            // Actions
            y += this.cellHeight + 3;
            this.labelActions.Location = new Point(x, y);
            for (var i = 0; i < totalActions; i++) {
                y += cellHeight;
                actions[i].Location = new Point(x, y);
                if (set.ColoringActions) {
                    this.analysis.ActionsEqual(i);
                } else {
                    actions[i].ForeColor = set.ColorForegroundCellDefined;
                    actions[i].BackColor = set.ColorBackgroundCellDefined;
                }
            }

            // Test cases
            x = SPACING + lengthText + SPACING;
            for (var i = 0; i < totalTestCases; i++) {
                testCases[i].Location = new Point(x, TABLE_Y);
                x += cellWidth;
                if (split[i] != 0) {
                    x += SPACING;
                }
            }

            // Missing test case
            if (set.DisplayMissingTestCase && this.missingTestCase.UpdateMissing()) {
                // Puts the column five pixels past the right edge of the last test case column:
                // with three columns and no splits the last starts at 226 and ends at 259, and
                // this gives 165 + 99 = 264.
                x = SPACING + this.lengthText + 10 + this.totalTestCases * this.cellWidth;
                for (var i = 0; i < this.totalTestCases; i++) {
                    if (this.split[i] != 0) {
                        x += SPACING;
                    }
                }
                y = TABLE_Y;
                this.missingTestCase.Location = new Point(x, y);
                for (var i = 0; i < this.totalConditions; i++) {
                    y += this.cellHeight;
                    this.missingTestCase.CellCondition[i].Location = new Point(x, y);
                    this.missingTestCase.CellCondition[i].Visible = true;
                }
                this.missingTestCase.Visible = true;
            } else {
                this.missingTestCase.Visible = false;
                // Only the cells for used conditions are hidden here.
                for (var i = 0; i < this.totalConditions; i++) {
                    this.missingTestCase.CellCondition[i].Visible = false;
                }
            }

            // Test case conditions
            x = SPACING + this.lengthText + SPACING;
            // Each column's condition cells take the y of the condition rows, so cell i lines up
            // with conditions[i].
            for (var e = 0; e < this.totalTestCases; e++) {
                y = TABLE_Y;
                for (var i = 0; i < this.totalConditions; i++) {
                    y += this.cellHeight;
                    this.testCases[e].CellCondition[i].Location = new Point(x, y);
                    this.testCases[e].CellCondition[i].UpdateCell();
                }
                x += this.cellWidth;
                if (this.split[e] != 0) {
                    x += SPACING;
                }
            }
            // The test case comparison runs only after every condition cell has been placed and
            // updated.
            if (set.EqualTestCases) {
                this.analysis.TestCasesEqual();
            }

            // Test case actions
            x = SPACING + this.lengthText + SPACING;
            // The loop below resets y for each column, so this increment carries into the coverage
            // row only when there are no test case columns.
            y += this.cellHeight;
            for (var e = 0; e < this.totalTestCases; e++) {
                // Equals the Actions label's y, 30 + (conditions + 1) * 20 + 3 by default, so the
                // first action cell lands on the first action row.
                y = TABLE_Y + (this.totalConditions + 1) * this.cellHeight + 3;
                for (var i = 0; i < this.totalActions; i++) {
                    y += this.cellHeight;
                    this.testCases[e].CellAction[i].Location = new Point(x, y);
                    this.testCases[e].CellAction[i].UpdateCell();
                }
                x += this.cellWidth;
                if (this.split[e] != 0) {
                    x += SPACING;
                }
            }

            // Test case coverage
            x = SPACING + this.lengthText + SPACING;
            // Leaves one empty row below the last y before the coverage row.
            y += 2 * this.cellHeight;
            this.labelCoverage.Location = new Point(5, y);
            for (var e = 0; e < this.totalTestCases; e++) {
                this.testCases[e].TextBoxCoverage.Location = new Point(x, y);
                this.testCases[e].TextBoxCoverage.Text = this.testCases[e].GetCoverage().ToString(CultureInfo.InvariantCulture);
                x += this.cellWidth;
                if (this.split[e] != 0) {
                    x += SPACING;
                }
            }

            // Total test coverage
            this.textBoxTotalCoverage.Location = new Point(x + SPACING, y);
            // The total is shown against 2^n, the count treated as full coverage; with the default
            // maximum of 10 conditions that is at most 1024, which fits the Int16 conversion.
            this.textBoxTotalCoverage.Text = "=  " + this.TotalCoverage() + " of " +
                                             Convert.ToInt16(Math.Pow(2, this.totalConditions));
            // Width is estimated as text length times the font's point size, minus 25, rounded to
            // Int16; for "=  5 of 8", 9 characters at 8.25 points give 74.25 - 25, about 49
            // pixels.
            this.textBoxTotalCoverage.Size =
                new Size(
                    Convert.ToInt16(this.textBoxTotalCoverage.Text.Length *
                                    this.textBoxTotalCoverage.Font.SizeInPoints) - 25, cellHeight);
            // Below 2^n keeps the default control color, exactly 2^n is light green, above it is
            // yellow; 3 conditions with a total of 9 gives yellow.
            if (this.TotalCoverage() < Convert.ToInt16(Math.Pow(2, this.totalConditions))) {
                this.textBoxTotalCoverage.BackColor = SystemColors.Control;
            } else if (this.TotalCoverage() == Convert.ToInt16(Math.Pow(2, totalConditions))) {
                this.textBoxTotalCoverage.BackColor = Color.LightGreen;
            } else {
                this.textBoxTotalCoverage.BackColor = Color.Yellow;
            }

            mf.PerformLayout();
        }

        /// <summary>
        /// Sums GetCoverage over the used columns; the second bound keeps the index inside the
        /// array.
        /// </summary>
        private int TotalCoverage() {
            var total = 0;

            for (var i = 0; i < this.totalTestCases && i < this.maxTestCase; i++) {
                total += this.testCases[i].GetCoverage();
            }
            return total;
        }

        /// <summary>
        /// Colors only the missing column's cells for used conditions: selected colors when
        /// selected is true, idle colors otherwise.
        /// </summary>
        public void SetColorMissingTestCase(bool selected) {
            Setting set = Setting.Instance;

            if (selected) {
                for (var i = 0; i < this.TotalConditions; i++) {
                    this.missingTestCase.CellCondition[i].BackColor = set.ColorBackgroundItemSelected;
                    this.missingTestCase.CellCondition[i].ForeColor = set.ColorForegroundItemSelected;
                }
            } else {
                for (var i = 0; i < this.TotalConditions; i++) {
                    this.missingTestCase.CellCondition[i].BackColor = set.ColorBackgroundCellIdle;
                    this.missingTestCase.CellCondition[i].ForeColor = set.ColorForegroundCellIdle;
                }
            }
        }

        /// <summary>
        /// Reveals the next spare condition row and returns true, or returns false and changes
        /// nothing when maxCondition rows are in use.
        /// </summary>
        public bool AddCondition() {
            Setting set = Setting.Instance;
            var added = false;

            if (this.totalConditions < this.maxCondition) {
                this.conditions[this.totalConditions].Visible = true;
                this.conditions[this.totalConditions].Focus();

                if (set.AutoAddTestCases) {
                    // Adds columns up to 2^(n+1) minus current coverage, where n is the count
                    // before this condition. From an empty table, 2 - 0 = 2, so two columns are
                    // added. The loop counts from the old column count, so with 1 condition, 2
                    // columns and coverage 2 it gets 4 - 2 = 2 and adds none; AddTestCase ignores
                    // calls past maxTestCase.
                    var missing = Convert.ToInt16(Math.Pow(2, this.totalConditions + 1)) - this.TotalCoverage();
                    for (var i = this.totalTestCases; i < missing; i++) {
                        this.AddTestCase();
                    }
                }

                // totalConditions still holds the new row's index here, so every column, including
                // any just added, shows its cell for the new condition before the count is raised.
                for (var i = 0; i < this.totalTestCases; i++) {
                    this.testCases[i].CellCondition[this.totalConditions].Visible = true;
                }

                this.totalConditions++;
                added = true;
            }

            return added;
        }

        /// <summary>
        /// Removes row index (0 to TotalConditions - 1, with at least one row in use) by copying
        /// each later row's text and test case cells one row up, then clearing and hiding the freed
        /// last row.
        /// </summary>
        public void DeleteCondition(int index) {
            Setting set = Setting.Instance;

            for (var i = index; i < this.totalConditions - 1; i++) {
                this.conditions[i].Text = this.conditions[i + 1].Text;
                for (var e = 0; e < this.totalTestCases; e++) {
                    this.testCases[e].CellCondition[i].Text = this.testCases[e].CellCondition[i + 1].Text;
                }
            }

            this.totalConditions--;
            this.conditions[this.totalConditions].Text = "";
            this.conditions[this.totalConditions].Visible = false;

            for (var e = 0; e < this.totalTestCases; e++) {
                // Freed cells go back to "?" and are hidden, so a later AddCondition reveals a
                // blank cell.
                this.testCases[e].CellCondition[this.totalConditions].Text = "?";
                this.testCases[e].CellCondition[this.totalConditions].Visible = false;
            }
            this.missingTestCase.CellCondition[this.totalConditions].Visible = false;

            if (set.AutoDeleteTestCases) {
                if (this.totalTestCases > Convert.ToInt16(Math.Pow(2, this.totalConditions))) {
                    // Walks from the last column toward the first, deleting only columns whose
                    // Defined() is false, until at most 2^n remain; defined columns are kept, so
                    // the count can stay above 2^n. With 5 columns after dropping to 2 conditions,
                    // undefined columns from the end go until 4 remain.
                    for (var i = this.totalTestCases - 1; i >= 0 && this.totalTestCases > Convert.ToInt16(Math.Pow(2, this.totalConditions)); i--) {
                        if (!this.testCases[i].Defined()) {
                            this.DeleteTestCase(i);
                        }
                    }
                }
            }

            // Refills each column's cells with SetPattern, passing its column index.
            if (set.AutoFillCells) {
                for (var e = 0; e < this.totalTestCases; e++) {
                    this.testCases[e].SetPattern(e);
                }
            }
        }

        /// <summary>
        /// Same as AddCondition for action rows, but it never adds test cases.
        /// </summary>
        public bool AddAction() {
            var added = false;

            if (this.totalActions < this.maxAction) {
                this.actions[this.totalActions].Visible = true;
                this.actions[this.totalActions].Focus();

                for (var i = 0; i < this.totalTestCases; i++) {
                    this.testCases[i].CellAction[this.totalActions].Visible = true;
                }

                this.totalActions++;
                added = true;
            }

            return added;
        }

        /// <summary>
        /// Same shifting as DeleteCondition for action rows, with no automatic deletion or filling
        /// afterwards.
        /// </summary>
        public void DeleteAction(int index) {
            for (var i = index; i < this.totalActions - 1; i++) {
                this.actions[i].Text = this.actions[i + 1].Text;
                for (var e = 0; e < this.totalTestCases; e++) {
                    this.testCases[e].CellAction[i].Text = this.testCases[e].CellAction[i + 1].Text;
                }
            }

            this.totalActions--;
            this.actions[this.totalActions].Text = "";
            this.actions[this.totalActions].Visible = false;

            for (var e = 0; e < this.totalTestCases; e++) {
                this.testCases[e].CellAction[this.totalActions].Text = "?";
                this.testCases[e].CellAction[this.totalActions].Visible = false;
            }
        }

        /// <summary>
        /// Does nothing when all maxTestCase columns are used. The reused slot is set not Excluded,
        /// and only cells for rows now in use are shown.
        /// </summary>
        public void AddTestCase() {
            if (this.totalTestCases < this.maxTestCase) {
                this.testCases[this.totalTestCases].Excluded = false;
                this.testCases[this.totalTestCases].Visible = true;
                this.testCases[this.totalTestCases].TextBoxCoverage.Visible = true;
                for (var i = 0; i < this.totalConditions; i++) {
                    this.testCases[this.totalTestCases].CellCondition[i].Visible = true;
                }
                for (var i = 0; i < this.totalActions; i++) {
                    this.testCases[this.totalTestCases].CellAction[i].Visible = true;
                }
                this.totalTestCases++;
            }
        }

        /// <summary>
        /// index ranges from 0 to TotalTestCases before the insert; an index equal to that count
        /// appends a blank column. Only cell texts move: each slot keeps its own Excluded flag and
        /// Text.
        /// </summary>
        public void InsertTestCase(int index) {
            // At full capacity no column is added, so none is shifted or cleared.
            if (this.totalTestCases >= this.maxTestCase) {
                return;
            }
            this.AddTestCase();

            // Shifts columns right from the end so no text is overwritten before it is copied.
            for (var e = this.totalTestCases - 1; e > index; e--) {
                for (var i = 0; i < this.TotalConditions; i++) {
                    this.testCases[e].CellCondition[i].Text = this.testCases[e - 1].CellCondition[i].Text;
                }
                for (var i = 0; i < this.TotalActions; i++) {
                    this.testCases[e].CellAction[i].Text = this.testCases[e - 1].CellAction[i].Text;
                }
            }
            // The inserted column gets "?" in every used cell: columns A, B, C inserted at 1
            // become A, ?, B, C.
            for (var i = 0; i < this.TotalConditions; i++) {
                this.testCases[index].CellCondition[i].Text = "?";
            }
            for (var i = 0; i < this.TotalActions; i++) {
                this.testCases[index].CellAction[i].Text = "?";
            }
        }

        public void DuplicateTestCase(int index) {
            // Checked here as well: if InsertTestCase returned early, the copy below would
            // overwrite column index with its right neighbour.
            if (this.totalTestCases >= this.maxTestCase) {
                return;
            }
            this.InsertTestCase(index);

            // After the insert the source column sits at index + 1, so copying it back fills the
            // blank: A, B, C duplicated at 1 become A, B, B, C.
            for (var i = 0; i < this.TotalConditions; i++) {
                this.testCases[index].CellCondition[i].Text = this.testCases[index + 1].CellCondition[i].Text;
            }
            for (var i = 0; i < this.TotalActions; i++) {
                this.testCases[index].CellAction[i].Text = this.testCases[index + 1].CellAction[i].Text;
            }
        }

        /// <summary>
        /// Removes column index (at least one column in use) by moving each later column one to the
        /// left, Excluded flag included, and naming each moved slot by its 1-based position i + 1.
        /// Deleting column 1 of 4 names slots 1 and 2 "2" and "3"; slot 3 is cleared, hidden and
        /// kept for reuse.
        /// </summary>
        public void DeleteTestCase(int index) {
            for (var i = index; i < this.totalTestCases - 1; i++) {
                this.testCases[i].Text = (i + 1).ToString(CultureInfo.InvariantCulture);
                this.testCases[i].Excluded = this.testCases[i + 1].Excluded;
                for (var e = 0; e < this.totalConditions; e++) {
                    this.testCases[i].CellCondition[e].Text = this.testCases[i + 1].CellCondition[e].Text;
                }
                for (var e = 0; e < this.totalActions; e++) {
                    this.testCases[i].CellAction[e].Text = this.testCases[i + 1].CellAction[e].Text;
                }
            }

            this.totalTestCases--;
            this.testCases[this.totalTestCases].Excluded = false;

            for (var i = 0; i < this.totalConditions; i++) {
                this.testCases[this.totalTestCases].CellCondition[i].Text = "?";
                this.testCases[this.totalTestCases].CellCondition[i].Visible = false;
            }
            for (var i = 0; i < this.totalActions; i++) {
                this.testCases[this.totalTestCases].CellAction[i].Text = "?";
                this.testCases[this.totalTestCases].CellAction[i].Visible = false;
            }

            this.testCases[this.totalTestCases].TextBoxCoverage.Visible = false;
            this.testCases[this.totalTestCases].Visible = false;
        }

        /// <summary>
        /// Resets and hides the missing column's cells for used conditions; the column itself is
        /// shown or hidden by UpdateTable.
        /// </summary>
        public void DeleteMissingTestCase() {
            for (var i = 0; i < this.totalConditions; i++) {
                this.missingTestCase.CellCondition[i].Text = "?";
                this.missingTestCase.CellCondition[i].Visible = false;
            }
        }

        /// <summary>
        /// From an empty table this gives one condition, one action and two columns: with auto-add
        /// on, AddCondition adds them (2 - 0 = 2), otherwise they are added here. AddAction runs
        /// after the columns exist, so it shows an action cell in each.
        /// </summary>
        public void MinimumTable() {
            Setting set = Setting.Instance;

            this.AddCondition();
            this.AddAction();
            if (!set.AutoAddTestCases) {
                this.AddTestCase();
                this.AddTestCase();
            }
        }

        /// <summary>
        /// Created when Table is first used; the constructor reads MainForm.Instance and
        /// Setting.Instance and adds controls to the form, so both must be ready by then.
        /// </summary>
        private static Table instance = new Table();
    }
}
