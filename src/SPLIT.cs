namespace DecisionTableCreator
{
    /// <summary>
    /// Contains the values of a test case's split flag: no gap or a gap after its column.
    /// </summary>
    public enum SPLIT
    {
        OFF = 0,
        ON = 1
    }
}
