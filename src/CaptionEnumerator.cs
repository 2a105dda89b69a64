namespace DecisionTableCreator
{
    /// <summary>
    /// Contains the classifications of the cell enumerators.
    /// </summary>
    public enum CaptionEnumerator
    {
        TC,
        Numeric,
        Alphabetic
    }
}
