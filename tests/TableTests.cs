/*
 * Exercises table editing the way a user reaches it: stepping cells, adding, moving and deleting
 * rows and columns, splits and exclusion, analysis colouring, the missing test case and the auto
 * options.
 */
using System.Drawing;
using System.Linq;
using Xunit;

namespace DecisionTableCreator.Tests
{
    public class TableTests : TableTest
    {
        [Fact]
        public void ClicksStepTheCellsAndTheCoverageFollows()
        {
            var setting = Setting.Instance;
            var condition = this.table.TestCases[0].CellCondition[0];
            var action = this.table.TestCases[0].CellAction[0];
            var total = Find("textBoxCoverage");

            // One click turns "?" into "0". Test case 0 now covers 1 of the 2 combinations a
            // single condition has, and the total keeps the plain control colour.
            Click(condition);
            Assert.Equal("0", condition.Text);
            Assert.Equal(setting.ColorBackgroundCellDefined, condition.BackColor);
            Assert.Equal("1", this.table.TestCases[0].TextBoxCoverage.Text);
            Assert.Equal("=  1 of 2", total.Text);
            Assert.Equal(SystemColors.Control, total.BackColor);

            // Two clicks take test case 1 to "1". Both combinations are now covered, so the total
            // reads 2 of 2 and turns light green.
            Click(this.table.TestCases[1].CellCondition[0], 2);
            Assert.Equal("1", this.table.TestCases[1].CellCondition[0].Text);
            Assert.Equal("=  2 of 2", total.Text);
            Assert.Equal(Color.LightGreen, total.BackColor);

            // Two more clicks take test case 0 from "0" to "X", which covers both values. Its own
            // coverage becomes 2, and the sum of 3 exceeds the 2 combinations, which shows in
            // yellow.
            Click(condition, 2);
            Assert.Equal("X", condition.Text);
            Assert.Equal("2", this.table.TestCases[0].TextBoxCoverage.Text);
            Assert.Equal("=  3 of 2", total.Text);
            Assert.Equal(Color.Yellow, total.BackColor);

            // A fourth click returns the cell to "?" and to the idle colours.
            Click(condition);
            Assert.Equal("?", condition.Text);
            Assert.Equal(setting.ColorBackgroundCellIdle, condition.BackColor);

            // Three clicks on an action cell walk the full action cycle back to "?".
            Assert.Equal(new[] { "X", "-", "?" }, Enumerable.Range(0, 3).Select(i =>
            {
                Click(action);
                return action.Text;
            }));
        }

        [Fact]
        public void ConditionsAreAddedMovedAndDeleted()
        {
            // Double-clicking the conditions label adds one condition, and the menu on condition 1
            // adds a third.
            Raise(Find("labelConditions"), "OnDoubleClick");
            Menu(this.table.Conditions[1], "Add Condition");
            Assert.Equal(3, this.table.TotalConditions);
            Assert.True(this.table.TestCases[1].CellCondition[2].Visible);
            this.table.Conditions[0].Text = "a";
            this.table.Conditions[1].Text = "b";
            // Only test case 0 gets values, so each move can be traced in its column.
            SetConditions(0, "01X");

            // Moving row 0 down swaps the names a and b and the first two cells: 01X becomes 10X.
            Menu(this.table.Conditions[0], "Move Down");
            Assert.Equal("b", this.table.Conditions[0].Text);
            Assert.Equal("10X", Conditions(0));
            // Moving row 2 up swaps the last two cells: 10X becomes 1X0.
            Menu(this.table.Conditions[2], "Move Up");
            Assert.Equal("1X0", Conditions(0));

            // Deleting row 0 drops b and its "1" and shifts the rest up to X0. The freed third
            // cell is hidden and reset to "?".
            Menu(this.table.Conditions[0], "Delete Condition");
            Assert.Equal(2, this.table.TotalConditions);
            Assert.Equal("a", this.table.Conditions[1].Text);
            Assert.Equal("X0", Conditions(0));
            Assert.False(this.table.TestCases[0].CellCondition[2].Visible);
            Assert.Equal("?", this.table.TestCases[0].CellCondition[2].Text);
        }

        [Fact]
        public void ActionsAreAddedMovedAndDeleted()
        {
            // cells is the action array of test case 1; the later asserts read it after each move
            // and delete.
            var cells = this.table.TestCases[1].CellAction;
            Raise(Find("labelActions"), "OnDoubleClick");
            Menu(this.table.Actions[0], "Add Action");
            Assert.Equal(3, this.table.TotalActions);
            Assert.True(cells[2].Visible);
            this.table.Actions[1].Text = "b";
            // One click puts "X" in the second action cell, on the row named b.
            Click(cells[1]);

            // Moving action 1 down carries both the name b and its "X" to row 2; moving it up
            // again returns them to row 1.
            Menu(this.table.Actions[1], "Move Down");
            Assert.Equal("b", this.table.Actions[2].Text);
            Assert.Equal("X", cells[2].Text);
            Menu(this.table.Actions[2], "Move Up");
            Assert.Equal("X", cells[1].Text);

            // Deleting action 0 shifts b and its "X" up to row 0 and hides the freed third cell.
            Menu(this.table.Actions[0], "Delete Action");
            Assert.Equal(2, this.table.TotalActions);
            Assert.Equal("b", this.table.Actions[0].Text);
            Assert.Equal("X", cells[0].Text);
            Assert.False(cells[2].Visible);
        }

        [Fact]
        public void TestCasesAreInsertedDuplicatedMovedAndDeleted()
        {
            SetConditions(0, "0");
            SetConditions(1, "1");

            // Inserting at column 1 puts a new "?" column before the one holding "1".
            Menu(this.table.TestCases[1], "Add Test Case");
            Assert.Equal(new[] { "0", "?", "1" }, Enumerable.Range(0, 3).Select(Conditions));
            // Duplicate copies column 0 next to itself. Double-clicking column 0 then adds a "?"
            // column at the end, giving 0, 0, ?, 1, ?.
            Menu(this.table.TestCases[0], "Duplicate Test Case");
            Raise(this.table.TestCases[0], "OnDoubleClick");
            Assert.Equal(new[] { "0", "0", "?", "1", "?" }, Enumerable.Range(0, 5).Select(Conditions));

            // Moving column 3 left swaps "?" and "1". Moving column 0 right swaps two equal "0"
            // columns, so the order becomes 0, 0, 1, ?, ?.
            Menu(this.table.TestCases[3], "Move Left");
            Menu(this.table.TestCases[0], "Move Right");
            Assert.Equal(new[] { "0", "0", "1", "?", "?" }, Enumerable.Range(0, 5).Select(Conditions));

            // Deleting column 1 leaves four columns and hides the fifth. Coverage stays 2 of 2
            // because "0" and "1" are both still present.
            Menu(this.table.TestCases[1], "Delete Test Case");
            Assert.Equal(new[] { "0", "1", "?", "?" }, Enumerable.Range(0, 4).Select(Conditions));
            Assert.False(this.table.TestCases[4].Visible);
            Assert.Equal("=  2 of 2", Find("textBoxCoverage").Text);

            // With every slot in use, inserting or duplicating changes no column.
            while (this.table.TotalTestCases < this.table.MaxTestCase)
            {
                // Fills every slot, so the insert and duplicate below have no free column.
                this.table.AddTestCase();
            }
            // The first column holds "0" and the last holds "1". Both are unchanged afterwards, so
            // neither operation shifted a column.
            SetConditions(this.table.MaxTestCase - 1, "1");
            this.table.InsertTestCase(0);
            this.table.DuplicateTestCase(this.table.MaxTestCase - 1);
            Assert.Equal("0", Conditions(0));
            Assert.Equal("1", Conditions(this.table.MaxTestCase - 1));
        }

        [Fact]
        public void MoveAndDeleteAreOnlyOfferedWhereTheyApply()
        {
            // In the minimum table of two columns, one condition and one action, these five items
            // are expected to be disabled.
            Assert.False(Item(this.table.TestCases[0], "Move Left").Enabled);
            Assert.False(Item(this.table.TestCases[1], "Move Right").Enabled);
            Assert.False(Item(this.table.TestCases[1], "Delete Test Case").Enabled);
            Assert.False(Item(this.table.Conditions[0], "Delete Condition").Enabled);
            Assert.False(Item(this.table.Actions[0], "Move Down").Enabled);
        }

        [Fact]
        public void ASplitMovesTheFollowingColumnsAndAnExcludedTestCaseIsMarked()
        {
            // The position of column 1 before the split. A split after column 0 shifts its action
            // cell 5 pixels right, and removing the split puts the column back at x.
            var x = this.table.TestCases[1].Location.X;

            Menu(this.table.TestCases[0], "Split table");
            Assert.Equal((int)SPLIT.ON, this.table.Split[0]);
            Assert.Equal(x + 5, this.table.TestCases[1].CellAction[0].Location.X);
            Menu(this.table.TestCases[0], "Remove split");
            Assert.Equal(x, this.table.TestCases[1].Location.X);

            // Exclude and Include replace each other in the menu and toggle the Excluded flag.
            Menu(this.table.TestCases[1], "Exclude Test Case");
            Assert.True(this.table.TestCases[1].Excluded);
            Menu(this.table.TestCases[1], "Include Test Case");
            Assert.False(this.table.TestCases[1].Excluded);
        }

        [Fact]
        public void AnalysisColoursRowsWithoutEqualCellsAndEqualTestCases()
        {
            var setting = Setting.Instance;
            // With both options on, the action row whose cells are both "?" gets the analysis
            // colour on its name.
            MainMenu("Coloring actions");
            MainMenu("Equal test cases");
            Assert.Equal(setting.ColorBackgroundCellAnalysis, this.table.Actions[0].BackColor);

            // Once both action cells hold "X", the action name takes the defined colour.
            Click(this.table.TestCases[0].CellAction[0]);
            Click(this.table.TestCases[1].CellAction[0]);
            Assert.Equal(setting.ColorBackgroundCellDefined, this.table.Actions[0].BackColor);

            // The values "0" and "1" in the two columns do not overlap, so the cell keeps the
            // defined colour.
            SetConditions(0, "0");
            SetConditions(1, "1");
            Assert.Equal(setting.ColorBackgroundCellDefined, this.table.TestCases[1].CellCondition[0].BackColor);
            // Stepping test case 1 from "1" to "X" makes it cover "0" as well. The two columns now
            // overlap, and both cells take the analysis colour.
            Click(this.table.TestCases[1].CellCondition[0]);
            Assert.Equal(setting.ColorBackgroundCellAnalysis, this.table.TestCases[1].CellCondition[0].BackColor);
            Assert.Equal(setting.ColorBackgroundCellAnalysis, this.table.TestCases[0].CellCondition[0].BackColor);
        }

        [Fact]
        public void TheMissingTestCaseIsShownAndAddedByDoubleClick()
        {
            // The form holds exactly one Missing control. With the option on and column 0 set to
            // "0", it shows the uncovered value "1".
            var missing = MainForm.Instance.Controls.OfType<Missing>().Single();
            MainMenu("Display missing test case");
            SetConditions(0, "0");
            Assert.True(missing.Visible);
            Assert.Equal("1", missing.CellCondition[0].Text);

            // Double-clicking adds that combination as a third column and hides the control
            // because nothing is missing any more.
            Raise(missing, "OnDoubleClick");
            Assert.Equal(3, this.table.TotalTestCases);
            Assert.Equal("1", Conditions(2));
            Assert.False(missing.Visible);
        }

        [Fact]
        public void AutoFillCellsWritesEachPositionsPatternWhenAConditionIsDeleted()
        {
            // The table gets three conditions and four columns, the last two added by
            // double-click, and column 0 is set to XXX.
            MainMenu("Auto fill cells");
            Menu(this.table.Conditions[0], "Add Condition");
            Menu(this.table.Conditions[0], "Add Condition");
            Raise(this.table.TestCases[0], "OnDoubleClick");
            Raise(this.table.TestCases[0], "OnDoubleClick");
            SetConditions(0, "XXX");

            // Deleting a condition leaves two, with 4 combinations. Auto fill rewrites the four
            // columns as 00, 01, 10 and 11, replacing XXX, and together they cover all 4.
            Menu(this.table.Conditions[2], "Delete Condition");

            Assert.Equal(new[] { "00", "01", "10", "11" }, Enumerable.Range(0, 4).Select(Conditions));
            Assert.Equal("=  4 of 4", Find("textBoxCoverage").Text);
        }

        [Fact]
        public void AutoAddAndAutoDeleteKeepTheTestCasesToTheCombinations()
        {
            MainMenu("Auto add test cases");
            MainMenu("Auto delete test cases");
            // A second condition raises the combinations to 4, and auto add grows the table from 2
            // columns to 4.
            Menu(this.table.Conditions[0], "Add Condition");
            Assert.Equal(4, this.table.TotalTestCases);

            SetConditions(3, "11");
            // With one condition left there are only 2 combinations, so auto delete cuts the table
            // back to 2 columns, and the second column keeps "1".
            Menu(this.table.Conditions[1], "Delete Condition");
            Assert.Equal(2, this.table.TotalTestCases);
            Assert.Equal("1", Conditions(1));
        }
    }
}
