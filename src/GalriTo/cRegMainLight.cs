namespace GalriTo
{
    /// <summary>
    /// Registry scanning helpers; ROOT_KEY names the hive a registry item lives in.
    /// </summary>
    public class cRegMainLight
    {
        public enum ROOT_KEY
        {
            hKeyClassesRoot,
            hKeyCurrentUser,
            hKeyLocalMachine,
            hKeyUsers,
            hKeyPerformanceData,
            hKeyCurrentConfig,
            hKeyDynData
        }
    }
}
