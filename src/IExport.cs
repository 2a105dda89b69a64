namespace DecisionTableCreator
{
    /// <summary>
    /// Provides functionality for exporting the decision table matrix.
    /// </summary>
	interface IExport
    {
        bool ExportToClipboard();
        bool ExportToHTML();
	}
}
