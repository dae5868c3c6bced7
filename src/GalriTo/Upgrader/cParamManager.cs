/*
 * Fetches a country code, a public IP and a set of tracking and campaign values from web
 * endpoints, then stores them in both the common and the user registry through GlobalObjects.
 * DownloadAllRuntimeParams is the entry point: it first runs SetCountryCodeAndPhoneFromWeb, then
 * downloads the IP, uses it to query the param URL, saves the response to a file and reads it back
 * as INI sections. Both public methods catch and log their exceptions instead of passing them to
 * the caller. Its finally block writes the IP, a timestamp and a fetch marker on every path. One
 * DownloadManager instance serves every download.
 */
using System;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Microsoft.Win32;
using GalriTo.Settings;

namespace GalriTo.Upgrader
{
    public class cParamManager
    {
        /// <summary>
        /// Created once in the constructor and reused by both methods; DownloadWebPage reports
        /// success as a bool and hands the body back through its out parameter.
        /// </summary>
        private DownloadManager oFileDownloader;

        public cParamManager()
        {
            oFileDownloader = new DownloadManager();
        }

        /// <summary>
        /// NoInlining tells the JIT never to inline this method into its callers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetCountryCodeAndPhoneFromWeb()
        {
            try
            {
                string defaultCode = "us";
                string sCountryCode = string.Empty;
                if (oFileDownloader.DownloadWebPage(GlobalObjects.GetCountryCodeUrl(), out sCountryCode))
                {
                    // Quotes are stripped and the text lowercased, so a response of "GB" in quotes
                    // becomes gb before the mappings below.
                    sCountryCode = sCountryCode.Replace("\"", "").ToLower();

                    // Two fixed remappings: ukie is stored as gb, and xks as us.
                    if (sCountryCode == "ukie")
                        sCountryCode = "gb";
                    if (sCountryCode == "xks")
                        sCountryCode = "us"; 

                    // The code is stored before the length check below, so an empty value or one
                    // over four characters is saved as it is; only the format lookup further down
                    // falls back to us.
                    GlobalObjects.SetCommonRegValue<string>(RegistrySettings.REG_X_CCODE,
                        sCountryCode, RegistryValueKind.String);
                    GlobalObjects.AppLogger.WriteLogVerbose(
                        "Country code obtained from online sourcce code {0} is valid",
                        sCountryCode);
                    if (sCountryCode.Length > 4 || string.IsNullOrEmpty(sCountryCode))
                    {
                        GlobalObjects.AppLogger.WriteLogVerbose(
                            "Country code obtained from online sourcce code {0} is not valid. So deafault to us",
                            sCountryCode);
                        sCountryCode = defaultCode;
                    }
                }
                else
                {
                    GlobalObjects.AppLogger.WriteLogVerbose(
                        "Unable to download country code from online source code.");

                    sCountryCode = defaultCode;
                }
                // The format key is the prefix followed by the code, for example the prefix plus
                // us when the download failed.
                string key = RegistrySettings.REG_X_CFORMAT_PREFIX +
                             sCountryCode;
                // A missing format value reads as empty, and that empty string still overwrites
                // REG_X_CFORMAT.
                string sCountryFormat = GlobalObjects.GetCommonRegValue<string>(key, "");
                GlobalObjects.SetCommonRegValue<string>(RegistrySettings.REG_X_CFORMAT,
                    sCountryFormat, RegistryValueKind.String);

                if (!string.IsNullOrEmpty(sCountryFormat))
                {
                    // A found format records the code as REG_X_CCODE_VERSION; without one, the
                    // version is cleared and REG_X_CFORMAT_TIME is reset to zero.
                    GlobalObjects.SetCommonRegValue<string>(RegistrySettings.REG_X_CCODE_VERSION,
                        sCountryCode, RegistryValueKind.String);
                }
                else
                {
                    GlobalObjects.SetCommonRegValue<string>(RegistrySettings.REG_X_CCODE_VERSION, "",
                        RegistryValueKind.String);
                    GlobalObjects.SetCommonRegValue<int>(RegistrySettings.REG_X_CFORMAT_TIME, 0,
                        RegistryValueKind.DWord);
                }
            }
            catch (Exception ex)
            {
                // Nothing is rethrown, so registry values written before the failure stay as they
                // are.
                GlobalObjects.AppLogger.LogException("Error in SetCountryCodeAndPhoneFromWeb", ex);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DownloadAllRuntimeParams()
        {
            // Declared outside the try blocks so the finally block can read them; sIPAddress and
            // sCurrentDataTime stay empty when their steps fail or are skipped.
            cParams oParams = null;
            bool bDefaultUsed = false;
            string sIPAddress = "";
            string sCurrentDataTime = "";
            try
            {
                //Ip address + country code
                SetCountryCodeAndPhoneFromWeb();
                Dictionary<string, string> dicCombinedValue = new Dictionary<string, string>();
                string sIPAddressWithPort = string.Empty;
                string sWebSource = string.Empty;

                try
                {
                    // If the IP lookup fails, the param request is skipped and control goes
                    // straight to the timestamp, leaving bDefaultUsed false.
                    if (oFileDownloader.DownloadWebPage(GlobalObjects.GetIpAddressFinderUrl(),
                        out sIPAddressWithPort))
                    {
                        //Get IP address pair as well
                        sIPAddress = sIPAddressWithPort.Replace("\"", "");
                        // The query names the fields to return and passes the IP as ip_address,
                        // giving the param finder URL followed by ?jrn=true&s=...&ip_address= and
                        // the IP.
                        string sUrl = string.Format(
                            "{0}?jrn=true&s=general,google_ads_seller_id,utm_source,utm_medium,utm_campaign,utm_content,clickid,ip_address&ip_address={1}",
                            GlobalObjects.GetParamFinderUrl(), sIPAddress);
                        if (!oFileDownloader
                            .DownloadWebPage(
                                sUrl,
                                out sWebSource))
                        {
                            GlobalObjects.AppLogger.WriteLogVerbose("Error downloading param from server :" + sUrl);
                            // The finally block still runs on this return. It stores the IP with
                            // an empty timestamp and marks the run with VAL_X_FETCH_DONE.
                            return;
                        }
                        // The response is written to the param save file and parsed back from that
                        // file as INI sections.
                        GlobalObjects.AppLogger.WriteToFile(sWebSource, GlobalObjects.GetParamSaveFile(), false);
                        cIniReader oReader = new cIniReader(GlobalObjects.GetParamSaveFile());
                        List<string> oSections = oReader.GetAllSections();

                        foreach (string sSection in oSections)
                        {
                            try
                            {
                                // Within a section, GroupBy keeps the first pair of each exact
                                // key; Union then drops pairs equal in both key and value, and
                                // ToDictionary lowercases keys. If section one gives k=1 and a
                                // later section gives K=2, both pairs survive Union, collide as k,
                                // and ToDictionary throws. That section is then skipped and the
                                // earlier values kept.
                                dicCombinedValue = dicCombinedValue.Union(oReader.GetSectionKeyValList(sSection)
                                    .GroupBy(x => x.Key)
                                    .Select(y => y.First())).ToDictionary(item => item.Key.ToLower(),
                                    item => item.Value);
                            }
                            catch (Exception ex)
                            {
                                GlobalObjects.AppLogger.LogException("Error reading param from server :" + sSection, ex);
                            }
                        }
                        // Each flag is on only when its registry value is exactly 1; a missing
                        // value reads as 0 and leaves it off.
                        bool bUpdateCampaign = GlobalObjects.GetCommonRegValue<int>(
                            RegistrySettings.REG_RUNCAM, 0) == 1;
                        bool bUpdateSource = GlobalObjects.GetCommonRegValue<int>(RegistrySettings.REG_RUNSOURCE,
                            0) == 1;
                        bool bUpdatePixel = GlobalObjects.GetCommonRegValue<int>(RegistrySettings.REG_RUNPIXEL,
                            0) == 1;

                        // Any key absent from the response becomes an empty string. The lookups
                        // use the default case-sensitive comparer against the lowercased keys, so
                        // they match only lowercase constants.
                        oParams = new cParams()
                        {
                            Source = dicCombinedValue.GetValueOrDefault(RegistrySettings.REG_UTMSOURCE, ""),
                            Campaign = dicCombinedValue.GetValueOrDefault(RegistrySettings.REG_UTMCAM, ""),
                            Publisher = dicCombinedValue.GetValueOrDefault(RegistrySettings.REG_UTMPUBLISHER, ""),
                            Medium = dicCombinedValue.GetValueOrDefault(RegistrySettings.REG_UTMMEDIUM, ""),
                            X_at = dicCombinedValue.GetValueOrDefault(RegistrySettings.REG_UTMXAT, ""),
                            X_context = dicCombinedValue.GetValueOrDefault(RegistrySettings.REG_UTMXCONTEXT, ""),
                            X_Plt = dicCombinedValue.GetValueOrDefault(RegistrySettings.REG_UTMXPLT, ""),
                            X_Var1 = dicCombinedValue.GetValueOrDefault(RegistrySettings.REG_UTMXVAR1, ""),
                            Pixel = dicCombinedValue.GetValueOrDefault(RegistrySettings.REG_PIXEL, ""),
                        };

                        //If param should be updated from JSON from server, do it here
                        if (!string.IsNullOrEmpty(oParams.Campaign) && bUpdateCampaign)
                        {
                            // Campaign, Source and Pixel are written only when non-empty and their
                            // flag is on, so an empty or disabled value keeps the stored one.
                            GlobalObjects.SetCommonRegValue<string>(RegistrySettings.REG_UTMCAM, oParams.Campaign,
                                RegistryValueKind.String);
                        }

                        if (!string.IsNullOrEmpty(oParams.Source) && bUpdateSource)
                        {
                            GlobalObjects.SetCommonRegValue<string>(RegistrySettings.REG_UTMSOURCE, oParams.Source,
                                RegistryValueKind.String);
                        }

                        if (!string.IsNullOrEmpty(oParams.Pixel) && bUpdatePixel)
                        {
                            GlobalObjects.SetCommonRegValue<string>(RegistrySettings.REG_PIXEL, oParams.Pixel,
                                RegistryValueKind.String);
                        }
                        // The other six values are written unconditionally, so a key missing from
                        // the response overwrites the stored value with an empty string.
                        GlobalObjects.SetCommonRegValue<string>(RegistrySettings.REG_UTMMEDIUM, oParams.Medium,
                            RegistryValueKind.String);
                        GlobalObjects.SetCommonRegValue<string>(RegistrySettings.REG_UTMPUBLISHER, oParams.Publisher,
                            RegistryValueKind.String);
                        GlobalObjects.SetCommonRegValue<string>(RegistrySettings.REG_UTMXAT, oParams.X_at,
                            RegistryValueKind.String);
                        GlobalObjects.SetCommonRegValue<string>(RegistrySettings.REG_UTMXCONTEXT, oParams.X_context,
                            RegistryValueKind.String);
                        GlobalObjects.SetCommonRegValue<string>(RegistrySettings.REG_UTMXPLT, oParams.X_Plt,
                            RegistryValueKind.String);
                        GlobalObjects.SetCommonRegValue<string>(RegistrySettings.REG_UTMXVAR1, oParams.X_Var1,
                            RegistryValueKind.String);

                        // The same values go to the user registry under the same conditions,
                        // keeping the two stores matched.
                        if (!string.IsNullOrEmpty(oParams.Campaign) && bUpdateCampaign)
                        {
                            GlobalObjects.SetUserRegValue<string>(RegistrySettings.REG_UTMCAM, oParams.Campaign,
                                RegistryValueKind.String);
                        }

                        if (!string.IsNullOrEmpty(oParams.Source) && bUpdateSource)
                        {
                            GlobalObjects.SetUserRegValue<string>(RegistrySettings.REG_UTMSOURCE, oParams.Source,
                                RegistryValueKind.String);
                        }

                        if (!string.IsNullOrEmpty(oParams.Pixel) && bUpdatePixel)
                        {
                            GlobalObjects.SetUserRegValue<string>(RegistrySettings.REG_PIXEL, oParams.Pixel,
                                RegistryValueKind.String);
                        }

                        GlobalObjects.SetUserRegValue<string>(RegistrySettings.REG_UTMMEDIUM, oParams.Medium,
                            RegistryValueKind.String);
                        GlobalObjects.SetUserRegValue<string>(RegistrySettings.REG_UTMPUBLISHER, oParams.Publisher,
                            RegistryValueKind.String);
                        GlobalObjects.SetUserRegValue<string>(RegistrySettings.REG_UTMXAT, oParams.X_at,
                            RegistryValueKind.String);
                        GlobalObjects.SetUserRegValue<string>(RegistrySettings.REG_UTMXCONTEXT, oParams.X_context,
                            RegistryValueKind.String);
                        GlobalObjects.SetUserRegValue<string>(RegistrySettings.REG_UTMXPLT, oParams.X_Plt,
                            RegistryValueKind.String);
                        GlobalObjects.SetUserRegValue<string>(RegistrySettings.REG_UTMXVAR1, oParams.X_Var1,
                            RegistryValueKind.String);

                        // Set only after every value is stored. The finally block then writes
                        // VAL_X_FETCH_DEFAULT, and VAL_X_FETCH_DONE on any other path.
                        bDefaultUsed = true;
                    }

                    // Reached after a full success and also when the IP download fails; an
                    // exception inside this try skips it, leaving the timestamp empty.
                    DateTime dt = DateTime.UtcNow;
                    // No culture is passed, so day and month names follow the current culture.
                    sCurrentDataTime = dt.ToString("ddd, dd MMM yyyy HH:mm:ss zz");
                }
                catch (Exception ex)
                {
                    // Logged and swallowed, so the finally block still stores whatever IP was
                    // obtained before the failure.
                    GlobalObjects.AppLogger.LogException(
                        "Error in downloading params. Trying to use old working parameters..",
                        ex);
                }
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException(
                    "Error in downloading parameters.... Using default ENGLISH/USA parameters",
                    ex);
            }
            finally
            {
                // Wrapped in its own try so that a registry failure while saving is logged here
                // rather than thrown out of the finally block.
                try
                {
                    // The common registry is written first, then the user registry, with the same
                    // three values in the same order.
                    GlobalObjects.SetCommonRegValue<string>(RegistrySettings.REG_X_IPADDRESS, sIPAddress,
                        RegistryValueKind.String);
                    GlobalObjects.SetCommonRegValue<string>(RegistrySettings.REG_X_DATETIME, sCurrentDataTime,
                        RegistryValueKind.String);
                    GlobalObjects.SetCommonRegValue<string>(RegistrySettings.REG_X_FETCH,
                        ((bDefaultUsed == false) ? RegistrySettings.VAL_X_FETCH_DONE : RegistrySettings.VAL_X_FETCH_DEFAULT),
                        RegistryValueKind.String);
                    //saving to used
                    GlobalObjects.SetUserRegValue<string>(RegistrySettings.REG_X_IPADDRESS, sIPAddress,
                        RegistryValueKind.String);
                    GlobalObjects.SetUserRegValue<string>(RegistrySettings.REG_X_DATETIME, sCurrentDataTime,
                        RegistryValueKind.String);
                    GlobalObjects.SetUserRegValue<string>(RegistrySettings.REG_X_FETCH,
                        ((bDefaultUsed == false) ? RegistrySettings.VAL_X_FETCH_DONE : RegistrySettings.VAL_X_FETCH_DEFAULT),
                        RegistryValueKind.String);
                }
                catch (Exception ex)
                {
                    GlobalObjects.AppLogger.LogException("Error in saving to registry", ex);
                }
            }
        }
    }
}
