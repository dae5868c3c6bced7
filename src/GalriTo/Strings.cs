namespace GalriTo
{
    /// <summary>
    /// Characters that keyword exclusions are compared without.
    /// </summary>
    public static class Strings
    {
        public const string QuotationChar = "\"";

        public const string AccentuatedChar = "\u00B4";
    }
}
