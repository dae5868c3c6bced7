using System;

namespace GalriTo
{
    /// <summary>
    /// Hands memory that large scans and result lists leave behind back to the system.
    /// </summary>
    public static class MemoryManagement
    {
        public static void FlushMemory()
        {
            GC.Collect();
            GC.WaitForPendingFinalizers();
            GC.Collect();
        }
    }
}
