using System;
using GalriTo;

namespace FenvoTo
{
    internal static class Utils
    {
        /// <summary>
        /// Notes each start of the main window with its command line in the app log, so the
        /// arguments of a start that goes wrong can be found.
        /// </summary>
        internal static void AppendFrmStartLog()
        {
            GlobalObjects.AppLogger.WriteToFile(string.Format("[{0}] : frmOuterFrame start {1} \n", DateTime.Now.ToString("dd/MM/yyyy hh:mm:ss"), Environment.CommandLine), "");
        }

        /// <summary>
        /// The number in sValue, or nDefault when it is not one.
        /// </summary>
        internal static int ToInt32(this string sValue, int nDefault)
        {
            int nValue;
            return int.TryParse(sValue, out nValue) ? nValue : nDefault;
        }

        internal static uint ToUInt32(this string sValue, uint nDefault)
        {
            uint nValue;
            return uint.TryParse(sValue, out nValue) ? nValue : nDefault;
        }
    }
}
