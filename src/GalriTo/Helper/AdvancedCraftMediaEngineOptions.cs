namespace GalriTo.Helper
{
    /// <summary>
    /// File type that FileOpener registers the product's file opener for.
    /// </summary>
    public static class AdvancedCraftMediaEngineOptions
    {
        public const string AsstExt = ".szip";
    }
}
