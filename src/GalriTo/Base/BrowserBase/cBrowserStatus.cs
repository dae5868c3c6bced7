/*
 * Detects and closes Internet Explorer, Chrome and Firefox by process name, and reports or changes
 * whether the browser add-on is installed and enabled. For IE, a machine-wide HKLM key decides
 * installation, and per-user HKCU "Flags" values under the extension and toolbar keys decide
 * enabled or disabled. For Chrome, Local State names the last used profile, and that profile's
 * Preferences (or Secure Preferences) JSON holds the extension's state. Firefox status comes from
 * cInstallFirefoxExtension. Most methods log exceptions through GlobalObjects.AppLogger and return
 * a default value instead of throwing.
 */
namespace GalriTo.Base.BrowserBase
{
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Microsoft.Win32;
using Newtonsoft.Json.Linq;

public class cBrowserStatus
{
    string sInternetExplorerProcessName;
    string sGoogleChromeProcessName;
    string sFirefoxProcessName;

    /// <summary>
    /// The LM and CU names hold the same registry path. They are opened under HKLM and HKCU
    /// respectively, and the same pairing holds for the two toolbar keys.
    /// </summary>
    string sLM_IEAddonKey;
    string sCU_IEAddonKey;
    string sLM_IEAddonLocationKey;
    string sCU_Toolbar_IEAddonLocationKey;

    /// <summary>
    /// Constructor
    /// </summary>
    public cBrowserStatus()
    {
        // Fields are set to empty strings first so they hold a value even if the try block below
        // is left early.
        sInternetExplorerProcessName = "";
        sGoogleChromeProcessName = "";
        sFirefoxProcessName = "";

        sLM_IEAddonKey = "";
        sCU_IEAddonKey = "";
        sLM_IEAddonLocationKey = "";
        sCU_Toolbar_IEAddonLocationKey = "";

        try
        {
            // Process names carry no ".exe" suffix, which is the form Process.GetProcessesByName
            // matches against.
            sInternetExplorerProcessName = "iexplore";
            sGoogleChromeProcessName = "chrome";
            sFirefoxProcessName = "firefox";

            sLM_IEAddonKey = @"SOFTWARE\Microsoft\Internet Explorer\Extensions\{e5ae567c-6981-4eec-8d47-2ff0d09f0c72}";
            sCU_IEAddonKey = @"SOFTWARE\Microsoft\Internet Explorer\Extensions\{e5ae567c-6981-4eec-8d47-2ff0d09f0c72}";
            sLM_IEAddonLocationKey = @"SOFTWARE\Microsoft\Internet Explorer\Toolbar\{f8dd1b54-c751-4833-bf77-da7d63099acf}";
            sCU_Toolbar_IEAddonLocationKey = @"SOFTWARE\Microsoft\Internet Explorer\Toolbar\{f8dd1b54-c751-4833-bf77-da7d63099acf}";
        }
        catch (Exception ex)
        {
            GlobalObjects.AppLogger.LogException("cBrowserStatus()", ex);
        }
    }
    /// <summary>
    ///  IsAnyBrowserRunning process name sInternetExplorerProcessName
    /// </summary>
    public bool IsAnyBrowserRunning()
    {
        bool bRet = false;
        try
        {
            // Checking stops at the first running browser, in the order IE, Chrome, Firefox.
            // IsBrowserRunning catches its own errors, so a failed check counts as not running.
            if (IsBrowserRunning(sInternetExplorerProcessName) == true)
            {
                bRet = true;
            }
            else if (IsBrowserRunning(sGoogleChromeProcessName) == true)
            {
                bRet = true;
            }
            else if (IsBrowserRunning(sFirefoxProcessName) == true)
            {
                bRet = true;
            }
        }
        catch (Exception ex)
        {
            GlobalObjects.AppLogger.LogException("IsAnyBrowserRunning()", ex);
        }
        return bRet;
    }
    /// <summary>
    /// Close All browser sInternetExplorerProcessName, sGoogleChromeProcessName, sFirefoxProcessName
    /// </summary>
    public bool CloseAllOpenBrowser()
    {
        // Returns true unless a KillProcess call throws. An exception while closing IE also skips
        // the Chrome and Firefox calls.
        bool bRet = true;
        try
        {
            //Close Internet Explorer
            GlobalObjects.oHelper.KillProcess(sInternetExplorerProcessName);

            //Close Google Chrome
            GlobalObjects.oHelper.KillProcess(sGoogleChromeProcessName);

            //Close Firefox
            GlobalObjects.oHelper.KillProcess(sFirefoxProcessName);
        }
        catch (Exception ex)
        {
            bRet = false;
            GlobalObjects.AppLogger.LogException("CloseAllOpenBrowser()", ex);
        }
        return bRet;
    }
    /// <summary>
    /// Close sInternetExplorerProcessName
    /// </summary>
    public bool CloseInternetExplorer()
    {
        // The result turns false only when KillProcess throws; whether any IE process existed is
        // not checked.
        bool bRet = true;
        try
        {
            //Close Internet Explorer
            GlobalObjects.oHelper.KillProcess(sInternetExplorerProcessName);
        }
        catch (Exception ex)
        {
            bRet = false;
            GlobalObjects.AppLogger.LogException("CloseInternetExplorer()", ex);
        }
        return bRet;
    }
    /// <summary>
    /// Close sGoogleChromeProcessName
    /// </summary>
    public bool CloseGoogleChrome()
    {
        bool bRet = true;
        try
        {
            //Close Google Chrome
            GlobalObjects.oHelper.KillProcess(sGoogleChromeProcessName);
        }
        catch (Exception ex)
        {
            bRet = false;
            GlobalObjects.AppLogger.LogException("CloseGoogleChrome()", ex);
        }
        return bRet;
    }
    /// <summary>
    /// Close sFirefoxProcessName
    /// </summary>
    public bool CloseFirefox()
    {
        bool bRet = true;
        try
        {
            //Close Firefox
            GlobalObjects.oHelper.KillProcess(sFirefoxProcessName);
        }
        catch (Exception ex)
        {
            bRet = false;
            GlobalObjects.AppLogger.LogException("CloseFirefox()", ex);
        }
        return bRet;
    }
    /// <summary>
    /// Check Browser is open sInternetExplorerProcessName
    /// </summary>
    public bool IsInternetExplorerRunning()
    {
        return IsBrowserRunning(sInternetExplorerProcessName);
    }
    public bool IsGoogleChromeRunning()
    {
        return IsBrowserRunning(sGoogleChromeProcessName);
    }
    public bool IsFirefoxRunning()
    {
        return IsBrowserRunning(sFirefoxProcessName);
    }

    /// <summary>
    /// Check Browser is open given name of browser
    /// </summary>
    private bool IsBrowserRunning(string sProcessName)
    {
        bool bRet = false;
        Process[] myProcesses;
        try
        {
            //From managed code, get the Process array from 
            //calling the static System.Diagnostics.Process.GetProcessesByName() method.
            myProcesses = Process.GetProcessesByName(sProcessName);
            // A single matching process is enough to count as running; any error returns false.
            if (myProcesses.Length > 0)
            {
                //If we received any Processes, that means the browser is running.
                bRet = true;
            }
        }
        catch (Exception ex)
        {
            GlobalObjects.AppLogger.LogException("IsBrowserRunning()", ex);
        }
        return bRet;
    }

    /// <summary>
    /// Check for IE Extension is install or not
    /// </summary>
    public bool IsInternetExplrerExtensionInstalled()
    {
        RegistryKey oCU_RegKey = null;
        bool bRet = false;
        try
        {
            // Installation is judged only by the HKLM extension key existing; none of its values
            // are read.
            oCU_RegKey = Registry.LocalMachine.OpenSubKey(sLM_IEAddonKey);
            if (oCU_RegKey != null)
            {
                bRet = true;
            }
        }
        catch (Exception ex)
        {
            GlobalObjects.AppLogger.LogException("IsInternetExplrerExtensionInstalled()", ex);
        }
        finally
        {
            if (oCU_RegKey != null)
            {
                oCU_RegKey = null;
            }
        }
        return bRet;
    }
    /// <summary>
    /// Check if Internet Explorer extension is installed, then get install status of Extension
    /// </summary>
    public cEnumsAll.eExtensionStatus GetIEExtensionInstallStatus()
    {
        cEnumsAll.eExtensionStatus oStatus = cEnumsAll.eExtensionStatus.None;
        RegistryKey oCU_RegKey;
        int iStatus;
        int iToolbarStatus;

        try
        {
            // NotInstalled comes only from a missing HKLM key. If the HKCU key is missing, the
            // result stays None.
            if (IsInternetExplrerExtensionInstalled() == false)
            {
                return cEnumsAll.eExtensionStatus.NotInstalled;
            }

            oCU_RegKey = null;
            oCU_RegKey = Registry.CurrentUser.OpenSubKey(sCU_IEAddonKey);
            if (oCU_RegKey != null)
            {
                // A missing Flags value reads as -1. Flags 0 or 1024 mean enabled; 1, -1 and every
                // other value mean disabled.
                iStatus = Convert.ToInt32(oCU_RegKey.GetValue("Flags", -1));
                oCU_RegKey.Close();
                switch (iStatus)
                {
                    case 0:
                        oStatus = cEnumsAll.eExtensionStatus.InstalledEnable;
                        break;
                    case 1:
                        oStatus = cEnumsAll.eExtensionStatus.InstalledDisable;
                        break;
                    case 1024:
                        oStatus = cEnumsAll.eExtensionStatus.InstalledEnable;
                        break;
                    default:
                        oStatus = cEnumsAll.eExtensionStatus.InstalledDisable;
                        break;
                }
            }

            // The toolbar key can only downgrade an enabled extension. For example, extension
            // Flags 1024 with toolbar Flags 1 gives InstalledDisable, while a missing toolbar key
            // leaves InstalledEnable.
            if (oStatus == cEnumsAll.eExtensionStatus.InstalledEnable)
            {
                //IE Extension is enable then check for Toolbar is enable or not
                oCU_RegKey = Registry.CurrentUser.OpenSubKey(sCU_Toolbar_IEAddonLocationKey);
                if (oCU_RegKey != null)
                {
                    iToolbarStatus = Convert.ToInt32(oCU_RegKey.GetValue("Flags", -1));
                    oCU_RegKey.Close();
                    switch (iToolbarStatus)
                    {
                        case 0:
                            oStatus = cEnumsAll.eExtensionStatus.InstalledEnable;
                            break;
                        case 1:
                            oStatus = cEnumsAll.eExtensionStatus.InstalledDisable;
                            break;
                        case 1024:
                            oStatus = cEnumsAll.eExtensionStatus.InstalledEnable;
                            break;
                        default:
                            oStatus = cEnumsAll.eExtensionStatus.InstalledDisable;
                            break;
                    }
                }
            }
        }
        catch (Exception ex)
        {
            // A non-numeric Flags value makes Convert.ToInt32 throw, and the status reached so far
            // (None or the extension's own status) is returned.
            GlobalObjects.AppLogger.LogException("GetIEExtensionInstallStatus()", ex);
        }

        return oStatus;
    }
    /// <summary>
    /// Set Extension status
    /// </summary>
    public bool SetIEExtensionInstallStatus(cEnumsAll.eExtensionStatus oStatus)
    {
        bool bRet = false;
        RegistryKey oCU_RegKey;

        try
        {
            // When the HKLM key is missing, nothing is written and the call reports failure.
            if (IsInternetExplrerExtensionInstalled() == false)
            {
                return false;
            }

            oCU_RegKey = null;
            // Opened writable; OpenSubKey creates nothing, so a missing per-user key is simply
            // skipped.
            oCU_RegKey = Registry.CurrentUser.OpenSubKey(sCU_IEAddonKey, true);
            if (oCU_RegKey != null)
            {
                // Enable writes Flags 0 and disable writes 1, the values
                // GetIEExtensionInstallStatus reads back as enabled and disabled. Any other status
                // writes nothing but still counts as success.
                switch (oStatus)
                {
                    case cEnumsAll.eExtensionStatus.InstalledEnable:
                        oCU_RegKey.SetValue("Flags", 0);
                        break;
                    case cEnumsAll.eExtensionStatus.InstalledDisable:
                        oCU_RegKey.SetValue("Flags", 1);
                        break;
                }
                bRet = true;
            }

            // The toolbar key receives the same value. The method returns true when either HKCU
            // key could be opened for writing.
            oCU_RegKey = Registry.CurrentUser.OpenSubKey(sCU_Toolbar_IEAddonLocationKey, true);
            if (oCU_RegKey != null)
            {
                switch (oStatus)
                {
                    case cEnumsAll.eExtensionStatus.InstalledEnable:
                        oCU_RegKey.SetValue("Flags", 0);
                        break;
                    case cEnumsAll.eExtensionStatus.InstalledDisable:
                        oCU_RegKey.SetValue("Flags", 1);
                        break;
                }
                bRet = true;
            }
        }
        catch (Exception ex)
        {
            GlobalObjects.AppLogger.LogException("SetIEExtensionInstallStatus()", ex);
        }
        return bRet;
    }

    /// <summary>
    /// Check for Firefox extension installation status
    /// </summary>
    public bool IsFirefoxExtensionInstalled()
    {
        bool bRet = false;

        // Created outside the try, so an exception from its constructor reaches the caller instead
        // of being logged.
        cInstallFirefoxExtension oinstallExt = new cInstallFirefoxExtension();


        try
        {
            cEnumsAll.eExtensionStatus oRet = oinstallExt.GetExtensioStatus();
            // Enabled and disabled both count as installed; NotInstalled, None and any other value
            // give false.
            switch (oRet)
            {
                case cEnumsAll.eExtensionStatus.NotInstalled:
                    bRet = false;
                    break;
                case cEnumsAll.eExtensionStatus.InstalledEnable:
                    bRet = true;
                    break;
                case cEnumsAll.eExtensionStatus.InstalledDisable:
                    bRet = true;
                    break;
                default:
                    break;
            }
        }
        catch (Exception ex)
        {
            GlobalObjects.AppLogger.LogException("IsFirefoxExtensionInstalled()", ex);
        }
        finally
        {
            if (oinstallExt != null)
            {
                oinstallExt = null;
            }
        }
        return bRet;
    }
    /// <summary>
    /// Check for Google Chrome Extension is installed or not
    /// </summary>
    public bool IsGoogleChromeExtensionInstalled()
    {
        cInstallChromeExtension oInstallChromeExts = new cInstallChromeExtension();
        bool bRet = false;
        string sFileData, sFileNm;

        JToken oProfileData;
        string sPrfllNm;

        try
        {
            sPrfllNm = "";
            //store prefrence data in "sFileData" by reading preference files.            
            try
            {
                // A missing file, bad JSON or a missing "profile" object is logged here and leaves
                // the profile name empty. The directory check below still runs.
                sFileData = File.ReadAllText(String.Format(@"{0}\{1}", GlobalObjects.GetGoogleCromeDatabasePath(), @"Local State"));
                oProfileData = JToken.Parse(sFileData);
                sPrfllNm = Convert.ToString(oProfileData.SelectToken("profile").SelectToken("last_used"));
            }
            catch (Exception exx) { GlobalObjects.AppLogger.LogException("IsGoogleChromeExtensionInstalled() Profile Error", exx); }
            if(string.IsNullOrEmpty(sPrfllNm))
            {
                // With no profile name, the extension directory name is appended straight to the
                // Chrome data path, with no separator added.
                if(Directory.Exists(GlobalObjects.GetGoogleCromeDatabasePath() + GlobalObjects.GetGoogleChromeExtensionDirectoryName()))
                    bRet = true;
            }
            else
            {
                // Otherwise this looks for the data path, then the last used profile, then the
                // extension name; only the directory's existence is tested.
                sFileNm = String.Format(@"{0}\{1}\{2}", GlobalObjects.GetGoogleCromeDatabasePath(), sPrfllNm, GlobalObjects.GetGoogleChromeExtensionName());
                if (Directory.Exists(sFileNm))
                {
                    bRet = true;
                }
            }
        }
        catch (Exception ex)
        {
            GlobalObjects.AppLogger.LogException("IsGoogleChromeExtensionInstalled()", ex);
        }
        finally
        {
            if (oInstallChromeExts != null)
            {
                oInstallChromeExts = null;
            }
        }


        return bRet;
    }

    /// <summary>
    /// Get install extension enable disable  
    /// </summary>
    public cEnumsAll.eExtensionStatus GetChromeExtensionInstallStatus()
    {

        // None is also what comes back if an exception occurs after the install check.
        cEnumsAll.eExtensionStatus oStatus = cEnumsAll.eExtensionStatus.None;
        try
        {
            // Check For Chrome installation
            if (IsGoogleChromeExtensionInstalled() == false)
            {
                return cEnumsAll.eExtensionStatus.NotInstalled;
            }


            string sPrefData = "";
            // Falls back to "Default" when Local State names no profile. This can differ from the
            // install check above, which uses the bare data path in that case.
            string sPrfllNm = GetGoogleChromeActivProfileName();
            string sFileNm = String.Format(@"{0}\{1}\Preferences", GlobalObjects.GetGoogleCromeDatabasePath(), sPrfllNm);

            // An empty state from Preferences triggers a second read from Secure Preferences in
            // the same profile folder.
            sPrefData = GetChromeState(sFileNm);
            if (string.IsNullOrEmpty(sPrefData))
            {
                sFileNm = String.Format(@"{0}\{1}\Secure Preferences", GlobalObjects.GetGoogleCromeDatabasePath(), sPrfllNm);
                sPrefData = GetChromeState(sFileNm);
            }
            if (sPrefData != null)
            {

                // GetChromeState returns "" rather than null when nothing is found, so an empty
                // string fails TryParse and leaves iState 0. Only state 1 means enabled; for
                // example "0" or a missing state both give InstalledDisable.
                int iState = 0;
                int.TryParse(sPrefData, out iState);//Code to Parse 'sPrefData' to int
                //Convert to string value to cEnumsAll.eExtensionStatus. 
                switch (iState)
                {
                    case 1:
                        oStatus = cEnumsAll.eExtensionStatus.InstalledEnable;
                        break;
                    default:
                        oStatus = cEnumsAll.eExtensionStatus.InstalledDisable;
                        break;
                }
            }
        }
        catch (Exception ex)
        {
            GlobalObjects.AppLogger.LogException("GetChromeExtensionInstallStatus()", ex);
        }
        return oStatus;
    }

    /// <summary>
    /// Get install extension enable disable 
    /// </summary>
    public cEnumsAll.eExtensionStatus GetChromeExtensionInstallStatus(string sPrfllNm)
    {
        // Unlike the parameterless overload, no installation check is made and the caller's
        // profile name is used as given. The result is never NotInstalled, and None appears only
        // when an exception occurs.
        cEnumsAll.eExtensionStatus oStatus = cEnumsAll.eExtensionStatus.None;
        try
        {

            string sPrefData = "";
            string sFileNm = String.Format(@"{0}\{1}\Preferences", GlobalObjects.GetGoogleCromeDatabasePath(), sPrfllNm);

            sPrefData = GetChromeState(sFileNm);
            if (string.IsNullOrEmpty(sPrefData))
            {
                sFileNm = String.Format(@"{0}\{1}\Secure Preferences", GlobalObjects.GetGoogleCromeDatabasePath(), sPrfllNm);
                sPrefData = GetChromeState(sFileNm);
            }
            if (sPrefData != null)
            {

                int iState = 0;
                int.TryParse(sPrefData, out iState);//Code to Parse 'sPrefData' to int
                //Convert to string value to cEnumsAll.eExtensionStatus. 
                switch (iState)
                {
                    case 1:
                        oStatus = cEnumsAll.eExtensionStatus.InstalledEnable;
                        break;
                    default:
                        oStatus = cEnumsAll.eExtensionStatus.InstalledDisable;
                        break;
                }
            }
        }
        catch (Exception ex)
        {
            GlobalObjects.AppLogger.LogException("GetChromeExtensionInstallStatus()", ex);
        }
        return oStatus;
    }

    /// <summary>
    /// Get Toolbar DLL location
    /// </summary>
    public string GetIEToolbarDLLLocation()
    {
        RegistryKey oReg = null;
        string sRet = "";
        try
        {

            // Reads CodeBase from the HKLM toolbar key; a missing key or empty value returns "".
            oReg = Registry.LocalMachine.OpenSubKey(sLM_IEAddonLocationKey);
            if (oReg != null)
            {
                sRet = Convert.ToString(oReg.GetValue("CodeBase"));
                if (!string.IsNullOrEmpty(sRet))
                {
                    // The value is parsed as a URI and its path is taken, with only %20 escapes
                    // turned back into spaces. If the value is not a valid URI, the constructor
                    // throws and the raw CodeBase text, already stored in sRet, is returned.
                    Uri u = new Uri(sRet);
                    sRet = u.AbsolutePath.Replace("%20", " ");
                }
            }
        }
        catch (Exception ex)
        {
            GlobalObjects.AppLogger.LogException("IsGoogleChromeExtensionInstalled()", ex);
        }
        finally
        {
            oReg = null;
        }
        return sRet;
    }

    /// <summary>
    /// Get Version of Toolbar DLL
    /// </summary>
    public Version GetIEToolbarVersion()
    {
        Version ver = new Version("1.0.0.0");        
        string sToolbarDLLFilePath;        
        try
        {
            sToolbarDLLFilePath = GetIEToolbarDLLLocation();
            if (File.Exists(sToolbarDLLFilePath))
            {
                FileVersionInfo versionInfo = FileVersionInfo.GetVersionInfo(sToolbarDLLFilePath);
                ver = new Version(versionInfo.ProductVersion);
            }
        }
        catch (Exception ex)
        {
            GlobalObjects.AppLogger.LogException("GetIEToolbarVersion()", ex);
        }
        return ver;
    }

    /// <summary>
    /// Get Chrome extension state from reference file
    /// </summary>
    private string GetChromeState(string sflePth)
    {
        // Walks extensions, then settings, then the extension name in lower case, then state. A
        // missing file or any missing level returns "", and a parse error is logged and also
        // returns "".
        string sRet = "";
        string sData = "";
        try
        {
            if (File.Exists(sflePth) == true)
            {
                sData = File.ReadAllText(sflePth);
                JToken token = JToken.Parse(sData);
                if (token != null && token.SelectToken("extensions") != null)
                {
                    token = token.SelectToken("extensions");
                    if (token.SelectToken("settings") != null)
                    {
                        token = token.SelectToken("settings");
                        if (token.SelectToken(GlobalObjects.GetGoogleChromeExtensionName().ToLower()) != null)
                        {
                            token = token.SelectToken(GlobalObjects.GetGoogleChromeExtensionName().ToLower());
                            if (token.SelectToken("state") != null)
                            {
                                sRet = Convert.ToString(token.SelectToken("state"));
                            }
                        }
                    }
                }
            }
        }
        catch (Exception ex)
        {
            GlobalObjects.AppLogger.LogException(String.Format("GetChromeState({0})",sflePth), ex);
        }
        return sRet;
    }
    /// <summary>
    /// Get Google Chrome Active Profile in
    /// </summary>
    private string GetGoogleChromeActivProfileName()
    {
        // Returns profile.last_used from Local State, or "Default" when that value is empty or
        // reading or parsing fails.
        string sRet = "";
        //store prefrence data in "sFileData" by reading preference files.                    
        try
        {
            string sFileData = File.ReadAllText(String.Format(@"{0}\{1}", GlobalObjects.GetGoogleCromeDatabasePath(), @"Local State"));
            JToken oProfileData = JToken.Parse(sFileData);

            sRet = Convert.ToString(oProfileData.SelectToken("profile").SelectToken("last_used"));
            if (string.IsNullOrEmpty(sRet))
            {
                sRet = "Default";
            }
        }
        catch (Exception ex)
        {
            sRet = "Default";
            GlobalObjects.AppLogger.LogException(String.Format("GetGoogleChromeActivProfileName({0})", "Default"), ex);
        }
        return sRet;
    }
}
}
