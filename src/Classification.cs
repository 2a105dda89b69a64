namespace DecisionTableCreator
{
    /// <summary>
    /// Contains the classifications of the cells: a condition cell or an action cell.
    /// </summary>
    public enum Classification
    {
        CONDITION = 0,
        ACTION = 1
    }
}
