using System.Diagnostics;

namespace GalriTo.Helper
{
    /// <summary>
    /// Starts programs and documents for cHelper.RunPrc.
    /// </summary>
    public static class cPrcExc
    {
        /// <summary>
        /// Starts FleName with Args. Returns the exit code when waitforexit is set, else 0; -1 when
        /// the start fails (the failure is logged).
        /// </summary>
        public static int RunPrc(string FleName, string Args, bool waitforexit, bool ShellExecute, bool createNoWindow)
        {
            try
            {
                ProcessStartInfo oInfo = new ProcessStartInfo(FleName, Args);
                oInfo.UseShellExecute = ShellExecute;
                oInfo.CreateNoWindow = createNoWindow;
                using (Process oProcess = Process.Start(oInfo))
                {
                    if (waitforexit && oProcess != null)
                    {
                        oProcess.WaitForExit();
                        return oProcess.ExitCode;
                    }
                }
                return 0;
            }
            catch (System.Exception ex)
            {
                GlobalObjects.AppLogger.LogException("RunPrc " + FleName, ex);
                return -1;
            }
        }
    }
}
