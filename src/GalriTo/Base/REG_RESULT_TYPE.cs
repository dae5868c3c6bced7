namespace GalriTo
{
    /// <summary>
    /// Kind of a registry scan result, as MainScanner's MatchItem and LabelChange report it and
    /// Scan_Type_Results.eRegscnType records it. This product's scan has no registry part, so
    /// only None is used.
    /// </summary>
    public enum REG_RESULT_TYPE
    {
        None
    }
}
