using System;
using System.Collections.Specialized;
using System.Net;
using System.Text;
using GalriTo;

namespace FenvoTo
{
    /// <summary>
    /// Reports the first scan's start (OS, major version, language) to the statistics service
    /// whose address is the appSettings key ScanStatsService. sResult keeps the service's reply.
    /// </summary>
    internal class cStaticEncDecShecduleScanProt
    {
        internal string sResult;

        /// <summary>
        /// True when the service answered with a number, which nResult then holds. False, and
        /// nothing sent, when no address is set.
        /// </summary>
        internal bool SaveInitialScanDetails(string sOSInformation, int nVersion, string sISO, int nScanStatus, out int nResult)
        {
            nResult = 0;
            string sUrl = GlobalObjects.GetKeyFromConfig<string>("ScanStatsService");
            if (string.IsNullOrEmpty(sUrl))
            {
                return false;
            }
            try
            {
                using (WebClient oClient = new WebClient())
                {
                    NameValueCollection oValues = new NameValueCollection
                    {
                        { "os", sOSInformation },
                        { "version", nVersion.ToString() },
                        { "iso", sISO },
                        { "status", nScanStatus.ToString() }
                    };
                    sResult = Encoding.UTF8.GetString(oClient.UploadValues(sUrl, oValues));
                }
            }
            catch (WebException ex)
            {
                GlobalObjects.AppLogger.LogException("SaveInitialScanDetails", ex);
                return false;
            }
            return int.TryParse(sResult, out nResult);
        }
    }
}
