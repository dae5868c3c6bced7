/*
 * Builds a list of InstalledBrowser records from the machine's StartMenuInternet registry entries,
 * reading each entry's launch command, file version, browser kind and default flag. When the
 * registry gives no Chrome or no Internet Explorer entry, GetInstalledBrowsers adds one through
 * the two Check...Details helpers, which set the default flag with IsSystemDefaultBrowser.
 * CanInstallAnyExtension builds a fresh list and asks cBrowserStatus whether any found browser
 * still lacks its extension. GetDefaultBrowser reads the current user's chosen http handler
 * instead and maps it to a scan type. Errors are logged and swallowed, so callers get partial
 * lists or false rather than exceptions.
 */
using System;
using System.Collections.Generic;
using Microsoft.Win32;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;

namespace GalriTo.Base.BrowserBase
{
    public class cInstalledBrowsers
    {

        #region Public Methods

        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<InstalledBrowser> GetInstalledBrowsers()
        {
            List<InstalledBrowser> lstBrowsers = new List<InstalledBrowser>();

            try
            {

                // Tries the native registry view first and falls back to the Wow6432Node view only
                // when that key is missing.
                RegistryKey regKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Clients\StartMenuInternet");
                if (regKey == null)
                {
                    regKey = Registry.LocalMachine.OpenSubKey(@"Software\Wow6432Node\Clients\StartMenuInternet");
                }


                // If neither key exists, regKey is null and this call throws. The outer catch then
                // logs the error and returns the list as built so far, which is empty.
                string[] subkeynames = regKey.GetSubKeyNames();

                // Read once before the loop and compared against every entry's executable name
                // further down.
                string sDefaultBrowserName = GetDefaultBrowserName();

                for (int i = 0; i < subkeynames.Length; i++)
                {

                    // A per-entry try means one broken subkey, such as one with no
                    // shell\open\command key, is logged and skipped without dropping the browsers
                    // already found.
                    try
                    {
                        InstalledBrowser InstalledBrowserEntry = new InstalledBrowser();

                        RegistryKey subkey = regKey.OpenSubKey(subkeynames[i]);
                        // GetValue(null) reads the key's default value, which holds the display
                        // name.
                        InstalledBrowserEntry.Name = (string)subkey.GetValue(null);
                        RegistryKey skey = subkey.OpenSubKey(@"shell\open\command");

                        // Only a command wrapped entirely in quotes is unwrapped. A command with
                        // trailing arguments, such as "C:\b\x.exe" -arg, is kept as is and will
                        // then fail the File.Exists test below.
                        InstalledBrowserEntry.Path = StripQuotes(skey.GetValue(null).ToString());

                        if (InstalledBrowserEntry.Path != null)
                        {
                            // Only these two branches add the entry to the list. Because the list
                            // holds a reference, the type and default flags set further down still
                            // reach entries that were added.
                            if (File.Exists(InstalledBrowserEntry.Path))
                            {
                                FileVersionInfo myFileVersionInfo = FileVersionInfo.GetVersionInfo(InstalledBrowserEntry.Path);
                                InstalledBrowserEntry.MajorVersion = myFileVersionInfo.FileMajorPart;
                                InstalledBrowserEntry.Version = string.Format("{0}.{1}", myFileVersionInfo.FileMajorPart, myFileVersionInfo.FileMinorPart);
                                lstBrowsers.Add(InstalledBrowserEntry);
                            }
                            else if (InstalledBrowserEntry.Path.Contains(GlobalObjects.IEExeName() ))
                            {             
                                // This branch covers an IE command whose path cannot be found on
                                // disk. The version then comes from GlobalObjects instead of from
                                // file metadata.
                                var version = GlobalObjects.IEVerion;

                                InstalledBrowserEntry.MajorVersion = version.Major;
                                InstalledBrowserEntry.Version = string.Format("{0}.{1}", version.Major, version.MajorRevision);
                                lstBrowsers.Add(InstalledBrowserEntry);


                            }
                            

                            // The first matching executable name wins, so a path is tested for IE,
                            // then Chrome, then Firefox. A path that matches none keeps the enum's
                            // default value.
                            if (InstalledBrowserEntry.Path.Contains(GlobalObjects.IEExeName()))
                            {
                                InstalledBrowserEntry.BrowserType = GalriTo.cEnumsAll.eBaseScanType.InternetExplorer;
                            }
                            else if (InstalledBrowserEntry.Path.Contains(GlobalObjects.ChromeExeName()))
                            {
                                InstalledBrowserEntry.BrowserType = GalriTo.cEnumsAll.eBaseScanType.GoogleChrome;
                            }
                            else if (InstalledBrowserEntry.Path.Contains(GlobalObjects.FirefoxExeName()))
                            {
                                InstalledBrowserEntry.BrowserType = GalriTo.cEnumsAll.eBaseScanType.Firefox;
                            }

                            // Only the default name is lowercased. For a path ending in
                            // \chrome.exe, the test is whether that lowercased name contains
                            // "chrome".
                            if (sDefaultBrowserName.ToLower().Contains(Path.GetFileNameWithoutExtension(InstalledBrowserEntry.Path)) == true)
                            {
                                InstalledBrowserEntry.IsDefaultBrowser = true;
                            }
                        }


                    }
                    catch (Exception ex)
                    {
                        GlobalObjects.AppLogger.LogException("Exception of Item Install Browsers Subkey", ex);
                    }
                }


                // These fallbacks run only when the registry scan produced no matching entry, so a
                // browser is never listed twice. Firefox has no fallback and is found only through
                // the registry.
                if (lstBrowsers.Where(X => X.Path.ToLower().Contains(GlobalObjects.ChromeExeName())).FirstOrDefault() == null)
                {
                    CheckGoogleChromeDetails(lstBrowsers);
                }

                if (lstBrowsers.Where(X => X.Path.ToLower().Contains(GlobalObjects.IEExeName())).FirstOrDefault() == null)
                {
                    CheckInternetExplorerDetails(lstBrowsers);
                }

                return lstBrowsers;
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("Exception Get Installed Browsers", ex);
                return lstBrowsers;
            }
            finally
            {
                if (lstBrowsers != null)
                {
                    lstBrowsers = null;
                }
            }
        }

       // Checks whether the given file path appears in the system's default HTTP handler command.
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool IsSystemDefaultBrowser(string sFilePath)
        {
            bool bRetVal = false;
            RegistryKey rootKey = null;

            try
            {
                rootKey = Registry.ClassesRoot.OpenSubKey(@"HTTP\shell\open\command", false);

                if (rootKey!=null)
                {
                    string sKeyVal = rootKey.GetValue(null).ToString();

                    if (File.Exists(sFilePath) == true)
                    {
                        if (sKeyVal.ToLower().Contains(Path.GetFileName(sFilePath.ToLower())) == true)
                        {
                            bRetVal = true;
                        }
                    }
                    else if (sKeyVal.ToLower().Contains(sFilePath.ToLower()) == true)
                    {
                        bRetVal = true;
                    }
                    rootKey.Close();
                }

            }
            catch (Exception Ex)
            {
                   GlobalObjects.AppLogger.LogException("Exception of Check is System Default", Ex);
            }
            finally
            {
                rootKey = null;
            }

            return bRetVal;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string StripQuotes(string sInput)
        {
            // Needs a string that both starts and ends with a quote. For example, "C:\a.exe" with
            // its quotes is 10 characters long, and Substring(1, 8) gives C:\a.exe. A string made
            // of one quote character alone would ask for length -1 and throw; the caller's
            // per-entry catch logs that.
            if ((sInput.EndsWith(@"""") == true) && (sInput.StartsWith(@"""") == true))
            {
                return sInput.Substring(1, sInput.Length - 2);
            }
            else
            {
                return sInput;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public GalriTo.cEnumsAll.eBaseScanType GetDefaultBrowser()
        {

            // Reads the current user's http protocol choice rather than the machine-wide
            // StartMenuInternet list that GetInstalledBrowsers uses.
            string browserPath = @"Software\Microsoft\Windows\Shell\Associations\UrlAssociations\http\UserChoice";
            string browser = null;
            using (RegistryKey key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(browserPath))
            {
                // A missing key, a missing ProgId value or any ProgId other than the three listed
                // all give None.
                if (key == null)
                    return GalriTo.cEnumsAll.eBaseScanType.None;

                Object o = key.GetValue("ProgId");
                if (o == null)
                    return GalriTo.cEnumsAll.eBaseScanType.None;

                browser = o.ToString();
                switch (browser)
                {
                    case "IE.HTTP": return GalriTo.cEnumsAll.eBaseScanType.InternetExplorer;
                    case "FirefoxURL": return GalriTo.cEnumsAll.eBaseScanType.Firefox;
                    case "ChromeHTML": return GalriTo.cEnumsAll.eBaseScanType.GoogleChrome;
                    default: return GalriTo.cEnumsAll.eBaseScanType.None;
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CheckGoogleChromeDetails(List<InstalledBrowser> lstBrowsers)
        {
            try
            {
                // The executable is looked for directly in the folder returned by
                // GetGoogleCromeApplicationPath. No entry is added if the folder or the file is
                // missing.
                if (Directory.Exists(GlobalObjects.GetGoogleCromeApplicationPath()))
                {
                   if (File.Exists(Path.Combine(GlobalObjects.GetGoogleCromeApplicationPath(), GlobalObjects.ChromeExeName())))
                    {
                        GalriTo.Base.BrowserBase.InstalledBrowser InstalledBrowserEntry = new GalriTo.Base.BrowserBase.InstalledBrowser();

                        InstalledBrowserEntry.BrowserType =  GalriTo.cEnumsAll.eBaseScanType.GoogleChrome;
                        InstalledBrowserEntry.Name = StringLoader.GetString("strGoogleChrome");
                        InstalledBrowserEntry.Path = Path.Combine(GlobalObjects.GetGoogleCromeApplicationPath(), GlobalObjects.ChromeExeName());
                        FileVersionInfo myFileVersionInfo = FileVersionInfo.GetVersionInfo(InstalledBrowserEntry.Path);
                        InstalledBrowserEntry.MajorVersion = myFileVersionInfo.FileMajorPart;
                        InstalledBrowserEntry.Version = string.Format("{0}.{1}", myFileVersionInfo.FileMajorPart, myFileVersionInfo.FileMinorPart);
                        // The default flag here comes from the HTTP handler command, not from
                        // GetDefaultBrowserName as in the registry scan.
                        InstalledBrowserEntry.IsDefaultBrowser = IsSystemDefaultBrowser(InstalledBrowserEntry.Path);

                        lstBrowsers.Add(InstalledBrowserEntry);
                        
                    }
                }

            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("Exception Get Google Chrome Details", ex);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CheckInternetExplorerDetails(List<InstalledBrowser> lstBrowsers)
        {
            try
            {

                // Unlike the Chrome fallback, this adds an IE entry without checking that any file
                // exists. The path is set to the bare value of IEExeName, so
                // IsSystemDefaultBrowser falls back to its substring test on that value.
                GalriTo.Base.BrowserBase.InstalledBrowser InstalledBrowserEntry = new GalriTo.Base.BrowserBase.InstalledBrowser();

                InstalledBrowserEntry.BrowserType =  GalriTo.cEnumsAll.eBaseScanType.InternetExplorer;
                InstalledBrowserEntry.Path = GlobalObjects.IEExeName();
                InstalledBrowserEntry.Name = StringLoader.GetString("strInternetExplorer");
                InstalledBrowserEntry.MajorVersion = GlobalObjects.IEVerion.Major;
                InstalledBrowserEntry.Version = string.Format("{0}.{1}",GlobalObjects.IEVerion.Major,GlobalObjects.IEVerion.Minor);
                InstalledBrowserEntry.IsDefaultBrowser = IsSystemDefaultBrowser( GlobalObjects.IEExeName());
               

                lstBrowsers.Add(InstalledBrowserEntry);

            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("Exception Get Google Chrome Details", ex);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool CanInstallAnyExtension()
        {
            bool bCanInstSomething = false;
            List<InstalledBrowser> lstBrowsers = null;
            InstalledBrowser objInstalledIE = null;
            InstalledBrowser objInstalledFirefox = null;
            InstalledBrowser objInstalledChrome = null;
            cBrowserStatus objBS = null;

            try
            {
                objBS = new cBrowserStatus();
                // Builds a new instance and rescans the registry on every call; no result is
                // cached between calls.
                lstBrowsers = new GalriTo.Base.BrowserBase.cInstalledBrowsers().GetInstalledBrowsers();

                if (lstBrowsers != null)
                {
               
                    objInstalledIE = lstBrowsers.Where(X => X.Path.ToLower().Contains(GlobalObjects.IEExeName())).FirstOrDefault();
                    // IE counts only from major version 11 upward. The checks run in the order IE,
                    // Chrome, Firefox, and each later check is skipped once one earlier check has
                    // found a browser without its extension.
                    if ((objInstalledIE != null)
                        && (objInstalledIE.MajorVersion >= 11)
                        && (objBS.IsInternetExplrerExtensionInstalled() == false))
                    {
                        bCanInstSomething = true;
                    }

                    if (bCanInstSomething == false)
                    {
                        objInstalledChrome = lstBrowsers.Where(X => X.Path.ToLower().Contains(GlobalObjects.ChromeExeName())).FirstOrDefault();
                        if ((objInstalledChrome != null)
                            && (objBS.IsGoogleChromeExtensionInstalled() == false))
                        {
                            bCanInstSomething = true;
                        }
                    }

                    if (bCanInstSomething == false)
                    {
                        objInstalledFirefox = lstBrowsers.Where(X => X.Path.ToLower().Contains(GlobalObjects.FirefoxExeName())).FirstOrDefault();
                        if ((objInstalledFirefox != null)
                            && (objBS.IsFirefoxExtensionInstalled() == false))
                        {
                            bCanInstSomething = true;
                        }
                    }


                }


                // Gives false when nothing was found or when an exception was logged partway
                // through. A true result found before an exception is still returned from the
                // catch.
                return bCanInstSomething;
            }
            catch (Exception Ex)
            {
                GlobalObjects.AppLogger.LogException("Exception Can Install", Ex);
                return bCanInstSomething;
            }
            finally
            {
                objInstalledIE = null;
                objInstalledFirefox = null;
                objInstalledChrome = null;
                lstBrowsers = null;
                objBS = null;
            }
        }

               


         [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetDefaultBrowserName()
        {
            // This starting value is returned unchanged when the key is missing or the read
            // throws. A key with no default value gives an empty string, because Convert.ToString
            // turns null into an empty string.
            string sRetVal = @"Software\Clients\StartMenuInternet";
            RegistryKey rootKey = null;
            
            try
            {

                // Reads from the current-user hive, under the Wow6432Node path only.
                rootKey = Registry.CurrentUser.OpenSubKey(@"Software\Wow6432Node\Clients\StartMenuInternet");

                if (rootKey != null)
                {
                    sRetVal = System.Convert.ToString( rootKey.GetValue(null)) ?? "";
                    rootKey.Close();
                }

            }
            catch (Exception Ex)
            {
                GlobalObjects.AppLogger.LogException("Exception Get Default Browser Name", Ex);
            }
            finally
            {
                rootKey = null;
            }

            return sRetVal;
        }
 
        #endregion

    }
}
