namespace GalriTo
{
    /// <summary>
    /// Display settings of the main window, saved by GlobalObjects.UpdateAppConfig.
    /// </summary>
    public class cAppConfig
    {
        public bool bIsButtonAnimation { get; set; }
    }
}
