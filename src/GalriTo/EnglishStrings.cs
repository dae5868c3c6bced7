namespace GalriTo
{
    /// <summary>
    /// Fixed English texts of log entries.
    /// </summary>
    public static class EnglishStrings
    {
        public const string AppLog = "AppLog: ";

        public const string AddItemtoExclusionList = "AddItemtoExclusionList";

        public const string RemoveItemFromEclusionList = "RemoveItemFromEclusionList";
    }
}
