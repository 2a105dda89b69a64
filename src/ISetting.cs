namespace DecisionTableCreator
{
    /// <summary>
    /// Provides functionality for setting the class to be modified by the user.
    /// </summary>
	interface ISetting
    {
        void ReadSettingsFile();
        void WriteSettingsFile();
    }
}
