using System;

namespace DecisionTableCreator
{
    /// <summary>
    /// Actions, conditions, and test cases analyses.
    /// </summary>
	public class Analysis
	{
        private Table tableLocal;

        // Constructor
        /// <summary>
        /// Initializes a new instance of the Analysis class.
        /// </summary>
        /// <param name="table">Table is the reference in which the matrix and its cells are stored.</param>
		public Analysis(Table table)
		{
           tableLocal = table;
        }

        // Evaluation

        /// <summary>
        /// Evaluates the contents of each cell in such an action row.
        /// </summary>
        /// <param name="index">Index is the row's index number which the actions will be evaluated.</param>
        /// <returns>Return value indicates whether each cell value in the row is different.</returns>
        public bool ActionsEqual(int index)
        {
            String item;
            bool existsAllDefined, existsEqual;
            int checker;
            bool isDifferent;
            Setting setting = Setting.Instance;

            existsAllDefined = true;
            existsEqual = false;
            // Test case 0 must exist. With a single test case the loop never runs, existsEqual
            // stays false and the row is reported as different.
            item = tableLocal.TestCases[0].CellAction[index].Text;
            // A "?" marks an undefined cell. An undefined first cell ends the check at once,
            // without scanning the other columns.
            if (item == "?")
            {
                existsAllDefined = false;
            }
            else
            {
                // The scan does not stop early: one "?" anywhere clears existsAllDefined, even
                // after a match has already been found.
                for (checker = 1; checker < tableLocal.TotalTestCases; checker++)
                {
                    if (tableLocal.TestCases[checker].CellAction[index].Text == "?")
                    {
                        existsAllDefined = false;
                    }
                    if (item == tableLocal.TestCases[checker].CellAction[index].Text)
                    {
                        existsEqual = true;
                    }
                }
            }
            // The whole row header is recoloured on both outcomes, so an earlier highlight is
            // always replaced.
            if (existsAllDefined && existsEqual)
            {
                tableLocal.Actions[index].ForeColor = setting.ColorForegroundCellDefined;
                tableLocal.Actions[index].BackColor = setting.ColorBackgroundCellDefined;
                isDifferent = false;
            }
            else
            {
                tableLocal.Actions[index].ForeColor = setting.ColorForegroundCellIdle;
                tableLocal.Actions[index].BackColor = setting.ColorBackgroundCellAnalysis;
                isDifferent = true;
            }
            return isDifferent;
        }

        /// <summary>
        /// Evaluates the contents of each cell in such a condition row.
        /// </summary>
        /// <param name="index">Index is the row's index number which the conditions will be evaluated.</param>
        /// <returns>Return value indicates whether each cell value in the row is different.</returns>
        public bool ConditionsEqual(int index)
        {
            String item;
            bool existsAllDefined, existsEqual;
            int checker;
            bool isDifferent;
            Setting setting = Setting.Instance;

            existsAllDefined = true;
            existsEqual = false;
            item = tableLocal.TestCases[0].CellCondition[index].Text;
            if (item == "?")
            {
                existsAllDefined = false;
            }
            else
            {
                for (checker = 1; checker < tableLocal.TotalTestCases; checker++)
                {
                    if (tableLocal.TestCases[checker].CellCondition[index].Text == "?")
                    {
                        existsAllDefined = false;
                    }
                    if (item == tableLocal.TestCases[checker].CellCondition[index].Text)
                    {
                        existsEqual = true;
                    }
                }
            }
            if (existsAllDefined && existsEqual)
            {
                tableLocal.Conditions[index].ForeColor = setting.ColorForegroundCellDefined;
                tableLocal.Conditions[index].BackColor = setting.ColorBackgroundCellDefined;
                isDifferent = false;
            }
            else
            {
                tableLocal.Conditions[index].ForeColor = setting.ColorForegroundCellIdle;
                tableLocal.Conditions[index].BackColor = setting.ColorBackgroundCellAnalysis;
                isDifferent = true;
            }
            return isDifferent;
        }

        /// <summary>
        /// Evaluates the contents of each condition cell in the same test cases.
        /// </summary>
        /// <returns>Return value indicates whether test cases are similar.</returns>
        public bool TestCasesEqual()
        {
            bool isIdentical, existsConflict;
            int column, columnChecker, row;
            bool isSimilar;
            Setting setting = Setting.Instance;

            isSimilar = false;
            existsConflict = false;
            for (column = 0; column < tableLocal.TotalTestCases - 1 && !isSimilar; column++)
            {
                for (columnChecker = column + 1; columnChecker < tableLocal.TotalTestCases && !isSimilar; columnChecker++)
                {
                    // Both flags are reset for every pair, so a result from an earlier pair never
                    // carries into the next one.
                    isIdentical = true;
                    existsConflict = false;
                    for (row = 0; row < tableLocal.TotalConditions && isIdentical; row++)
                    {
                        // Only "0", "1" and "X" are comparable, and any other text on either side
                        // breaks the match. "X" matches anything, so "0" against "X" still counts
                        // as a match. A "0"/"1" conflict does not break the match; it sets
                        // existsConflict instead.
                        switch (tableLocal.TestCases[column].CellCondition[row].Text)
                        {
                            case "0":
                                switch (tableLocal.TestCases[columnChecker].CellCondition[row].Text)
                                {
                                    case "0":
                                        break;
                                    case "1":
                                        existsConflict = true;
                                        break;
                                    case "X":
                                        break;
                                    default:
                                        isIdentical = false;
                                        break;
                                }
                                break;
                            case "1":
                                switch (tableLocal.TestCases[columnChecker].CellCondition[row].Text)
                                {
                                    case "0":
                                        existsConflict = true;
                                        break;
                                    case "1":
                                        break;
                                    case "X":
                                        break;
                                    default:
                                        isIdentical = false;
                                        break;
                                }
                                break;
                            case "X":
                                switch (tableLocal.TestCases[columnChecker].CellCondition[row].Text)
                                {
                                    case "0":
                                        break;
                                    case "1":
                                        break;
                                    case "X":
                                        break;
                                    default:
                                        isIdentical = false;
                                        break;
                                }
                                break;
                            default:
                                isIdentical = false;
                                break;
                        }
                    }
                    // A pair counts as similar only when no "0"/"1" conflict was found in any
                    // condition row.
                    if (!existsConflict && isIdentical)
                    {
                        isSimilar = true;
                        // Every condition cell of both columns is recoloured, not just the rows
                        // that matched.
                        for (row = 0; row < tableLocal.TotalConditions; row++)
                        {
                            tableLocal.TestCases[column].CellCondition[row].BackColor = setting.ColorBackgroundCellAnalysis;
                            tableLocal.TestCases[columnChecker].CellCondition[row].BackColor = setting.ColorBackgroundCellAnalysis;
                            tableLocal.TestCases[column].CellCondition[row].ForeColor = setting.ColorForegroundCellIdle;
                            tableLocal.TestCases[columnChecker].CellCondition[row].ForeColor = setting.ColorForegroundCellIdle;
                        }
                    }
                }
            }
            return isSimilar;
        }
	}
}
