using System;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Microsoft.Win32;
using GalriTo.Framework;
using GalriTo.Framework.Services;

namespace GalriTo.Upgrader
{
    /// <summary>
    /// Settings are fetched, merged and written to the common registry and to the user registry.
    /// Every failure is logged and never rethrown to the caller.
    /// </summary>
    public class cParamManager
    {
        private DownloadManager oFileDownloader;

        public cParamManager()
        {
            oFileDownloader = new DownloadManager();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetCountryCodeAndPhoneFromWeb()
        {
            try
            {
                // Fallback used when the download fails or the answer is empty or longer than 4
                // characters.
                string defaultCode = "us";
                string sCountryCode = string.Empty;
                if (oFileDownloader.DownloadWebPage(GlobalObjects.GetCountryCodeUrl(), out sCountryCode))
                {
                    // The answer may come back as a JSON string, so quotes are stripped and the
                    // code lowercased before any comparison.
                    sCountryCode = sCountryCode.Replace("\"", "").ToLower();

                    // Two codes are remapped before storing: "ukie" becomes "gb" and "xks" becomes
                    // "us".
                    if (sCountryCode == "ukie")
                        sCountryCode = "gb";
                    if (sCountryCode == "xks")
                        sCountryCode = "us"; 

                    GlobalObjects.SetCommonRegValue<string>(CLogConstants.S_REG_CLIENT_COUNTRY_CODE,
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
                // The lookup key is the versioned format prefix plus the code, e.g. prefix + "gb".
                // The stored format is copied even when empty.
                string key = CLogConstants.S_REG_CLIENT_COUNTRY_FORMAT_WITH_VERSION +
                             sCountryCode;
                string sCountryFormat = GlobalObjects.GetCommonRegValue<string>(key, "");
                GlobalObjects.SetCommonRegValue<string>(CLogConstants.S_REG_CLIENT_COUNTRY_FORMAT_VERSION,
                    sCountryFormat, RegistryValueKind.String);

                // With no stored format for this code, the code-version value is cleared and its
                // time reset to 0.
                if (!string.IsNullOrEmpty(sCountryFormat))
                {
                    GlobalObjects.SetCommonRegValue<string>(CLogConstants.S_REG_CLIENT_COUNTRY_CODE_VERSION,
                        sCountryCode, RegistryValueKind.String);
                }
                else
                {
                    GlobalObjects.SetCommonRegValue<string>(CLogConstants.S_REG_CLIENT_COUNTRY_CODE_VERSION, "",
                        RegistryValueKind.String);
                    GlobalObjects.SetCommonRegValue<int>(CLogConstants.S_REG_CLIENT_COUNTRY_FORMAT_VERSION_TIME, 0,
                        RegistryValueKind.DWord);
                }
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("Error in SetCountryCodeAndPhoneFromWeb", ex);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DownloadAllRuntimeParams()
        {
            // Declared outside the try so the finally block can write them on every path. Values
            // left empty overwrite what the registry held before.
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
                    if (oFileDownloader.DownloadWebPage(GlobalObjects.GetIpAddressFinderUrl(),
                        out sIPAddressWithPort))
                    {
                        //Get IP address pair as well
                        sIPAddress = sIPAddressWithPort.Replace("\"", "");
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
                            // an empty timestamp and marks the run with S_VAL_DONE.
                            return;
                        }
                        // The response is saved to disk first because cIniReader parses a file,
                        // not a string.
                        GlobalObjects.AppLogger.WriteToFile(sWebSource, GlobalObjects.GetParamSaveFile(), false);
                        cIniReader oReader = new cIniReader(GlobalObjects.GetParamSaveFile());
                        List<string> oSections = oReader.GetAllSections();

                        foreach (string sSection in oSections)
                        {
                            try
                            {
                                // Within one section GroupBy keeps the first entry per key. Union
                                // compares whole key-value pairs, so a key repeated in a later
                                // section with a different value makes ToDictionary throw. The
                                // catch then skips that section and keeps the values merged so
                                // far. Keys are lowercased here, so the lookups below match only
                                // lowercase names.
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
                        // Each flag counts only when its registry value is exactly 1; a missing
                        // value reads as 0.
                        bool bUpdateCampaign = GlobalObjects.GetCommonRegValue<int>(
                            CLogConstants.S_REG_SAVE_FO_CAMPAIGN, 0) == 1;
                        bool bUpdateSource = GlobalObjects.GetCommonRegValue<int>(CLogConstants.S_REG_SAVE_FO_SOURCE,
                            0) == 1;
                        bool bUpdatePixel = GlobalObjects.GetCommonRegValue<int>(CLogConstants.S_REG_SAVE_FO_PIXEL,
                            0) == 1;

                        oParams = new cParams()
                        {
                            Source = dicCombinedValue.GetValueOrDefault(CLogConstants.S_REG_UTM_SOURCE, ""),
                            Campaign = dicCombinedValue.GetValueOrDefault(CLogConstants.S_REG_UTM_CAMPAIGN, ""),
                            Publisher = dicCombinedValue.GetValueOrDefault(CLogConstants.S_REG_UTM_PUBLISHER, ""),
                            Medium = dicCombinedValue.GetValueOrDefault(CLogConstants.S_REG_UTM_MEDIUM, ""),
                            X_at = dicCombinedValue.GetValueOrDefault(CLogConstants.S_REG_VAR_X_AT, ""),
                            X_context = dicCombinedValue.GetValueOrDefault(CLogConstants.S_REG_VAR_X_CONTEXT, ""),
                            X_Plt = dicCombinedValue.GetValueOrDefault(CLogConstants.S_REG_VAR_X_PLT, ""),
                            X_Var1 = dicCombinedValue.GetValueOrDefault(CLogConstants.S_REG_VAR_X_VAR1, ""),
                            Pixel = dicCombinedValue.GetValueOrDefault(CLogConstants.S_REG_UTM_PIXEL, ""),
                        };

                        //If param should be updated from JSON from server, do it here
                        if (!string.IsNullOrEmpty(oParams.Campaign) && bUpdateCampaign)
                        {
                            GlobalObjects.SetCommonRegValue<string>(CLogConstants.S_REG_UTM_CAMPAIGN, oParams.Campaign,
                                RegistryValueKind.String);
                        }

                        if (!string.IsNullOrEmpty(oParams.Source) && bUpdateSource)
                        {
                            GlobalObjects.SetCommonRegValue<string>(CLogConstants.S_REG_UTM_SOURCE, oParams.Source,
                                RegistryValueKind.String);
                        }

                        if (!string.IsNullOrEmpty(oParams.Pixel) && bUpdatePixel)
                        {
                            GlobalObjects.SetCommonRegValue<string>(CLogConstants.S_REG_UTM_PIXEL, oParams.Pixel,
                                RegistryValueKind.String);
                        }
                        // Medium, publisher and the X_ values are always written, even when empty,
                        // replacing earlier values.
                        GlobalObjects.SetCommonRegValue<string>(CLogConstants.S_REG_UTM_MEDIUM, oParams.Medium,
                            RegistryValueKind.String);
                        GlobalObjects.SetCommonRegValue<string>(CLogConstants.S_REG_UTM_PUBLISHER, oParams.Publisher,
                            RegistryValueKind.String);
                        GlobalObjects.SetCommonRegValue<string>(CLogConstants.S_REG_VAR_X_AT, oParams.X_at,
                            RegistryValueKind.String);
                        GlobalObjects.SetCommonRegValue<string>(CLogConstants.S_REG_VAR_X_CONTEXT, oParams.X_context,
                            RegistryValueKind.String);
                        GlobalObjects.SetCommonRegValue<string>(CLogConstants.S_REG_VAR_X_PLT, oParams.X_Plt,
                            RegistryValueKind.String);
                        GlobalObjects.SetCommonRegValue<string>(CLogConstants.S_REG_VAR_X_VAR1, oParams.X_Var1,
                            RegistryValueKind.String);

                        // The same rules apply to the user registry, so both hives end up with the
                        // same values.
                        if (!string.IsNullOrEmpty(oParams.Campaign) && bUpdateCampaign)
                        {
                            GlobalObjects.SetUserRegValue<string>(CLogConstants.S_REG_UTM_CAMPAIGN, oParams.Campaign,
                                RegistryValueKind.String);
                        }

                        if (!string.IsNullOrEmpty(oParams.Source) && bUpdateSource)
                        {
                            GlobalObjects.SetUserRegValue<string>(CLogConstants.S_REG_UTM_SOURCE, oParams.Source,
                                RegistryValueKind.String);
                        }

                        if (!string.IsNullOrEmpty(oParams.Pixel) && bUpdatePixel)
                        {
                            GlobalObjects.SetUserRegValue<string>(CLogConstants.S_REG_UTM_PIXEL, oParams.Pixel,
                                RegistryValueKind.String);
                        }

                        GlobalObjects.SetUserRegValue<string>(CLogConstants.S_REG_UTM_MEDIUM, oParams.Medium,
                            RegistryValueKind.String);
                        GlobalObjects.SetUserRegValue<string>(CLogConstants.S_REG_UTM_PUBLISHER, oParams.Publisher,
                            RegistryValueKind.String);
                        GlobalObjects.SetUserRegValue<string>(CLogConstants.S_REG_VAR_X_AT, oParams.X_at,
                            RegistryValueKind.String);
                        GlobalObjects.SetUserRegValue<string>(CLogConstants.S_REG_VAR_X_CONTEXT, oParams.X_context,
                            RegistryValueKind.String);
                        GlobalObjects.SetUserRegValue<string>(CLogConstants.S_REG_VAR_X_PLT, oParams.X_Plt,
                            RegistryValueKind.String);
                        GlobalObjects.SetUserRegValue<string>(CLogConstants.S_REG_VAR_X_VAR1, oParams.X_Var1,
                            RegistryValueKind.String);

                        // Set only after every value is stored. The finally block then writes
                        // S_VAL_DEFAULT, and S_VAL_DONE on any other path.
                        bDefaultUsed = true;
                    }

                    // Reached when the IP download fails too, so that case still gets a timestamp
                    // but no parameters.
                    DateTime dt = DateTime.UtcNow;
                    sCurrentDataTime = dt.ToString("ddd, dd MMM yyyy HH:mm:ss zz");
                }
                catch (Exception ex)
                {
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
                // Own try so a registry failure here cannot escape the finally block.
                try
                {
                    GlobalObjects.SetCommonRegValue<string>(CLogConstants.S_REG_CLIENT_IP_ADDRESS, sIPAddress,
                        RegistryValueKind.String);
                    GlobalObjects.SetCommonRegValue<string>(CLogConstants.S_REG_TIME_ZONE_VERSION, sCurrentDataTime,
                        RegistryValueKind.String);
                    GlobalObjects.SetCommonRegValue<string>(CLogConstants.S_REG_USED_DEFAULT_UTM_PARAMS,
                        ((bDefaultUsed == false) ? CLogConstants.S_VAL_DONE : CLogConstants.S_VAL_DEFAULT),
                        RegistryValueKind.String);
                    //saving to used
                    GlobalObjects.SetUserRegValue<string>(CLogConstants.S_REG_CLIENT_IP_ADDRESS, sIPAddress,
                        RegistryValueKind.String);
                    GlobalObjects.SetUserRegValue<string>(CLogConstants.S_REG_TIME_ZONE_VERSION, sCurrentDataTime,
                        RegistryValueKind.String);
                    GlobalObjects.SetUserRegValue<string>(CLogConstants.S_REG_USED_DEFAULT_UTM_PARAMS,
                        ((bDefaultUsed == false) ? CLogConstants.S_VAL_DONE : CLogConstants.S_VAL_DEFAULT),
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
