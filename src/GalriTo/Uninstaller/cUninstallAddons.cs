/*
 * Detects and removes this program's browser extension from Internet Explorer, Firefox and Chrome
 * during uninstall. IsAnyAddonInstalled and UninstallAllAddon both start from the
 * installed-browser list and pick each browser by a substring of its executable path. They then
 * call per-browser helpers that enumerate profiles, reading Firefox profiles from an INI file and
 * Chrome profiles from a JSON local-state file. Removal works per browser: IE launches a setup
 * file, Firefox edits each profile's extension JSON and deletes matching files, and Chrome
 * launches the browser and per-profile shortcuts. Each method catches and logs its own exceptions
 * and falls back to a default result, and no state is kept between calls.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using GalriTo.SecBase;
using GalriTo.Utility;
using GalriTo.Base.BrowserBase;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Diagnostics;

namespace GalriTo.Uninstaller
{
    /// <summary>
    /// Has no fields; every method creates the helper objects it needs, so an instance carries
    /// nothing from one call to the next.
    /// </summary>
    public class cUninstallAddons
    {
        /// <summary>
        /// Check wether any browser extension is installed in system or not.
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool IsAnyAddonInstalled()
        {
            // Stays false unless one of the three browser checks succeeds, and is returned as
            // reached so far if an exception is logged.
            bool bIsInstalled = false;
            List<InstalledBrowser> oInstalledBrowsersList = null;
            cBrowserStatus oBrowserStatusObj = null;
            InstalledBrowser oInstalledBrowser = null;
            try
            {
                oBrowserStatusObj = new cBrowserStatus();
                oInstalledBrowser = new InstalledBrowser();
                // The list is not null-checked here, so a null list makes the Where call throw;
                // the catch logs it and the method returns false.
                oInstalledBrowsersList = new cInstalledBrowsers().GetInstalledBrowsers();
                // Only the path is lowered before Contains, so the name from IEExeName matches
                // only in its lower-case form; FirstOrDefault yields null when no browser matches.
                oInstalledBrowser = oInstalledBrowsersList.Where(X => X.Path.ToLower().Contains(GlobalObjects.IEExeName())).FirstOrDefault();
                if (oInstalledBrowser != null)
                {
                    // IE counts as having the extension only when the browser is present and the
                    // status object also reports the extension as installed.
                    if (oBrowserStatusObj.IsInternetExplrerExtensionInstalled())
                        bIsInstalled = true;
                }

                // The checks run in the order IE, Firefox, Chrome, and each later check is skipped
                // once an earlier one returns true.
                if (!bIsInstalled)
                {
                    oInstalledBrowser = null;
                    // A null result is passed on as it is, because IsInstallInFirefox returns
                    // false for a null browser.
                    oInstalledBrowser = oInstalledBrowsersList.Where(X => X.Path.ToLower().Contains(GlobalObjects.FirefoxExeName())).FirstOrDefault();
                    bIsInstalled = IsInstallInFirefox(oInstalledBrowser);
                }

                if (!bIsInstalled)
                {
                    // Unlike the other two browsers, Chrome is not looked up in the installed
                    // list; only the extension folders inside its profiles are checked.
                    bIsInstalled = IsInstallInChrome();
                }
            }
            catch (Exception Ex)
            {
                GlobalObjects.AppLogger.LogException(UXA.GetCultureString(59902), Ex);
            }
            finally
            {
                // Clearing the locals has no effect on the value returned below.
                oInstalledBrowsersList = null;
                oBrowserStatusObj = null;
                oInstalledBrowser = null;
            }
            return bIsInstalled;
        }

        /// <summary>
        /// Uninstall all installed extension.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void UninstallAllAddon()
        {
            List<InstalledBrowser> oInstalledBrowsersList = null;
            cBrowserStatus oBrowserStatusObj = null;
            InstalledBrowser oInstalledBrowser = null;
            try
            {
                oBrowserStatusObj = new cBrowserStatus();
                oInstalledBrowsersList = new cInstalledBrowsers().GetInstalledBrowsers();
                // A null list skips every browser step, so nothing is removed.
                if (oInstalledBrowsersList != null)
                {
                    oInstalledBrowser = oInstalledBrowsersList.Where(X => X.Path.ToLower().Contains(GlobalObjects.IEExeName())).FirstOrDefault();
                    // IE removal runs whenever IE is present, without first asking whether the
                    // extension is installed.
                    if (oInstalledBrowser != null)
                        InternetExplorerExtension();

                    oInstalledBrowser = null;
                    oInstalledBrowser = oInstalledBrowsersList.Where(X => X.Path.ToLower().Contains(GlobalObjects.FirefoxExeName())).FirstOrDefault();
                    if (oInstalledBrowser != null)
                    {
                        if (IsInstallInFirefox(oInstalledBrowser))
                        {
                            // Firefox is closed before its profile files are rewritten and
                            // deleted, so the edits happen while the browser is not running.
                            oBrowserStatusObj.CloseFirefox();
                            FirefoxExtension();
                        }
                    }

                    oInstalledBrowser = null;
                    oInstalledBrowser = oInstalledBrowsersList.Where(X => X.Path.ToLower().Contains(GlobalObjects.ChromeExeName())).FirstOrDefault();
                    if (oInstalledBrowser != null)
                    {
                        if (IsInstallInChrome())
                        {
                            // Empty when the local-state file is missing or cannot be read, and in
                            // that case ChromeExtension skips no profile.
                            string sDefaultProfile = GetChromeDefaultProfileName();
                            // The browser is started with the formatted argument only when the
                            // extension is reported installed and its status in the default
                            // profile is InstalledEnable, followed by a 100 ms pause.
                            if (oBrowserStatusObj.IsGoogleChromeExtensionInstalled() &&
                                oBrowserStatusObj.GetChromeExtensionInstallStatus(sDefaultProfile) == cEnumsAll.eExtensionStatus.InstalledEnable)
                            {
                                GlobalObjects.oHelper.RunPrc(oInstalledBrowser.Path, String.Format(UXA.GetCultureString(59980), GlobalObjects.GetGoogleChromeExtensionName()));
                                Thread.Sleep(100);
                            }

                            // Handles every other profile; the default profile is skipped there
                            // because it was handled above.
                            ChromeExtension(oInstalledBrowser.Path, sDefaultProfile);
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                // Only exceptions that escape the per-browser helpers reach this point, and they
                // end the remaining browser steps.
                GlobalObjects.AppLogger.LogException(UXA.GetCultureString(60062), Ex);
            }
            finally
            {
                oBrowserStatusObj = null;
            }
        }

        /// <summary>
        /// This function is used for uninstall internet explorer extension.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InternetExplorerExtension()
        {
            try
            {
                // Built by appending several culture strings directly to the startup path, so any
                // separators must come from those strings.
                string sFolderPathForSetup = GlobalObjects.GetStartupPath() + UXA.GetCultureString(60136) + UXA.GetCultureString(60146) + UXA.GetCultureString(42390) + UXA.GetCultureString(42390) + UXA.GetCultureString(42334) + UXA.GetCultureString(42470);
                if (Directory.Exists(sFolderPathForSetup))
                {
                    // Takes only the first file matching the search pattern; FirstOrDefault
                    // returns null when nothing matches, and File.Exists(null) is false, so
                    // nothing is launched.
                    string strSetupFile = Directory.GetFiles(sFolderPathForSetup, UXA.GetCultureString(60154) + UXA.GetCultureString(42346) + UXA.GetCultureString(42396) + UXA.GetCultureString(42346)).FirstOrDefault();
                    if (File.Exists(strSetupFile))
                    {
                        // Launches the file without waiting for it to finish, so the uninstall
                        // continues at once.
                        InstallApplicationUpdate(strSetupFile);
                    }
                }
            }
            catch (Exception Ex)
            {
                GlobalObjects.AppLogger.LogException(UXA.GetCultureString(60162), Ex);
            }
        }

        /// <summary>
        /// This function is used for uninstall firefox extension.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FirefoxExtension()
        {

            Extensions oFireFoxExtensions = null;

            try
            {
                // Without the profile root nothing is done, even if the INI file lists profiles.
                if (Directory.Exists(GlobalObjects.GetFirefoxProfilePath()))
                {
                    foreach (var sFirefoxProfileFolderName in GetAllFirefoxProfileName())
                    {
                        // A per-profile try lets one unreadable or malformed profile be logged
                        // while the loop moves on to the rest.
                        try
                        {
                            string sJsonFile = Path.Combine(GlobalObjects.GetFirefoxProfilePath(), Path.Combine(sFirefoxProfileFolderName, UXA.GetCultureString(8352)));
                            if (File.Exists(sJsonFile))
                            {
                                oFireFoxExtensions = JsonConvert.DeserializeObject<Extensions>(File.ReadAllText(sJsonFile));

                                if (oFireFoxExtensions != null)
                                {
                                    // Only the addon id is lowered before Contains, unlike the
                                    // file-name match below where both sides are lowered; only the
                                    // first matching addon is removed.
                                    Addon oAddon = oFireFoxExtensions.addons.Where(X => X.id.ToLower().Contains(GlobalObjects.GetFirefoxExtensionId())).FirstOrDefault();
                                    if (oAddon != null)
                                    {
                                        string sDescriptor = oAddon.descriptor;
                                        // The descriptor file is deleted before the entry is
                                        // dropped from the list, and the JSON is rewritten only
                                        // when a matching addon was found.
                                        DeleteFile(sDescriptor);

                                        oFireFoxExtensions.addons.Remove(oAddon);
                                        string newJson = JsonConvert.SerializeObject(oFireFoxExtensions);
                                        // Encoding.UTF8 writes a byte order mark at the start of
                                        // the rewritten file.
                                        File.WriteAllText(sJsonFile, newJson, Encoding.UTF8);
                                    }
                                }
                            }

                            string sXpiFilePath = Path.Combine(GlobalObjects.GetFirefoxProfilePath(), Path.Combine(sFirefoxProfileFolderName, UXA.GetCultureString(2666)));

                            // With SearchOption.AllDirectories, subfolders are searched too; if
                            // this folder is missing, GetFiles throws and the per-profile catch
                            // logs it.
                            var sFiles = Directory.GetFiles(sXpiFilePath, UXA.GetCultureString(46326), SearchOption.AllDirectories).ToList();
                            sFiles.ForEach(sFile =>
                            {
                                if (Path.GetFileName(sFile).ToLower().Contains(GlobalObjects.GetFirefoxExtensionId().ToLower()))
                                {
                                    DeleteFile(sFile);
                                }
                            });
                        }
                        catch (Exception Ex)
                        {
                            GlobalObjects.AppLogger.LogException(UXA.GetCultureString(60252), Ex);
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                GlobalObjects.AppLogger.LogException(UXA.GetCultureString(60356), Ex);
            }
            finally
            {
                oFireFoxExtensions = null;
            }
        }

        /// <summary>
        /// This function is used for uninstall chrome extension.
        /// </summary>
        /// <param name="sExePath">Give a value of chrome path</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ChromeExtension(string sExePath, string sGetDefaultProfile)
        {
            cBrowserStatus oBrowserStatusObj = null;
            try
            {
                oBrowserStatusObj = new cBrowserStatus();
                if (Directory.Exists(GlobalObjects.GetGoogleCromeDatabasePath()))
                {
                    foreach (var sChromeProfileFolderName in GetAllChromeProfileNames())
                    {
                        try
                        {
                            // The comparison ignores case, and an empty default name skips
                            // nothing, so every profile is then processed.
                            if (!String.IsNullOrEmpty(sGetDefaultProfile) && sGetDefaultProfile.ToLower() == sChromeProfileFolderName.ToLower()) continue;

                            // Uses the same extension-folder path as IsInstallInChrome, built
                            // under each profile folder.
                            string sPath = Path.Combine(Path.Combine(GlobalObjects.GetGoogleCromeDatabasePath(), sChromeProfileFolderName), UXA.GetCultureString(60428) + UXA.GetCultureString(42396) + UXA.GetCultureString(21704) + UXA.GetCultureString(42346) + UXA.GetCultureString(42470)
                                                        + UXA.GetCultureString(42358) + UXA.GetCultureString(25938) + UXA.GetCultureString(42334) + UXA.GetCultureString(42470) + UXA.GetCultureString(42358));

                            sPath = Path.Combine(sPath, GlobalObjects.GetGoogleChromeExtensionName());
                            if (Directory.Exists(sPath))
                            {
                                // Only profiles where the extension is enabled get a shortcut;
                                // installed but disabled copies are left alone here.
                                if (oBrowserStatusObj.GetChromeExtensionInstallStatus(sChromeProfileFolderName) == cEnumsAll.eExtensionStatus.InstalledEnable)
                                {
                                    string FileContent = sExePath;
                                    // The shortcut goes to the common application data folder,
                                    // named after the profile plus a fixed suffix, and points at
                                    // the Chrome executable passed in.
                                    string sFilePath = Path.Combine(GlobalObjects.GetCommonAppData(), sChromeProfileFolderName + UXA.GetCultureString(60434));
                                    string sDescription = String.Format(UXA.GetCultureString(60446), sChromeProfileFolderName, GlobalObjects.GetGoogleChromeExtensionName());
                                    GlobalObjects.oHelper.CreateShortcut(sFilePath, FileContent, sDescription);

                                    // Each handled profile adds about 2.1 s of sleeps, so three
                                    // enabled profiles add about 6.3 s; the 2000 ms wait comes
                                    // after each launch, before the next profile.
                                    Thread.Sleep(100);
                                    // Rebuilds the same path as sFilePath and runs the shortcut
                                    // created just above with no arguments.
                                    GlobalObjects.oHelper.RunPrc(Path.Combine(GlobalObjects.GetCommonAppData(), sChromeProfileFolderName + UXA.GetCultureString(60434)), "");
                                    Thread.Sleep(2000);
                                }
                            }
                        }
                        catch (Exception Ex)
                        {
                            GlobalObjects.AppLogger.LogException(UXA.GetCultureString(60580), Ex);
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                GlobalObjects.AppLogger.LogException(UXA.GetCultureString(60356), Ex);
            }
            finally
            {
                oBrowserStatusObj = null;
            }
        }

        /// <summary>
        /// This function is used for install Setup.
        /// </summary>
        /// <param name="sFilePath">String  value file path for send in setup.exe</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InstallApplicationUpdate(string sFilePath)
        {
            try
            {
                // The process is started and not waited on, so the caller cannot tell whether the
                // setup succeeded.
                var lStartUpProcess = new Process();
                lStartUpProcess.StartInfo.FileName = sFilePath;
                lStartUpProcess.StartInfo.Arguments = UXA.GetCultureString(36498);
                // A major version above 5 means Windows Vista or later, and only there is the verb
                // set; a verb takes effect only when UseShellExecute is true.
                if (Environment.OSVersion.Version.Major > 5)
                {
                    lStartUpProcess.StartInfo.Verb = UXA.GetCultureString(36524);
                }
                lStartUpProcess.Start();
            }
            catch (Exception Ex)
            {
                GlobalObjects.AppLogger.LogException(UXA.GetCultureString(60682), Ex);
            }
        }

        /// <summary>
        /// This function is used for get all chrome profile.
        /// </summary>
        /// <returns>return all chrome profile name in string array </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private List<string> GetAllChromeProfileNames()
        {
            List<string> sProfileName = null;
            try
            {
                // Created before any reading, so every path out of this method returns a non-null
                // list, which is empty when the file is missing or parsing fails.
                sProfileName = new List<string>();
                if (File.Exists(GlobalObjects.GetGoogleLocalStatePath()))
                {
                    string jsonText = File.ReadAllText(GlobalObjects.GetGoogleLocalStatePath());
                    var oJsonDecode = cJSONParser.JsonDecode(jsonText);
                    if (oJsonDecode != null)
                    {
                        // If the decoded top level is not a Hashtable, the cast throws and the
                        // catch returns the empty list.
                        Hashtable hash = (Hashtable)oJsonDecode;
                        if (hash != null)
                        {
                            // Descends two levels, first the key also used by
                            // GetChromeDefaultProfileName and then a second key; the profile names
                            // are the keys of the inner table.
                            hash = HashTableValueOfKey(hash, UXA.GetCultureString(1930));
                            if (hash != null)
                            {
                                hash = HashTableValueOfKey(hash, UXA.GetCultureString(60770));
                                if (hash != null)
                                    sProfileName.AddRange(hash.Keys.Cast<string>());
                            }
                        }
                    }
                }
                return sProfileName;
            }
            catch (Exception Ex)
            {
                GlobalObjects.AppLogger.LogException(UXA.GetCultureString(60794), Ex);
                return sProfileName;
            }
            finally
            {
                // The return value is already fixed when finally runs, so clearing the local does
                // not change what the caller receives.
                sProfileName = null;
            }
        }

        /// <summary>
        /// This function is used for get all firefox profile.
        /// </summary>
        /// <returns>return all firefox profile name in string array </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private List<string> GetAllFirefoxProfileName()
        {
            List<string> sProfileName = null;
            Dictionary<string, string> dct = null;
            cIniReader inireader = null;
            try
            {
                sProfileName = new List<string>();
                // The INI file is read from the Firefox data path; when it is missing, an empty
                // list is returned.
                string sFirefoxIniPath = Path.Combine(GlobalObjects.GetFirefoxPath(), UXA.GetCultureString(60882));
                if (File.Exists(sFirefoxIniPath))
                {
                    inireader = new cIniReader(sFirefoxIniPath);
                    dct = new Dictionary<string, string>();
                    foreach (var Section in inireader.GetAllSections())
                    {
                        try
                        {
                            // Within a section, duplicate keys keep their first value, and keys
                            // are upper-cased. Two keys that differ only by case make ToDictionary
                            // throw, which skips that section through the catch below.
                            dct = dct.Union(inireader.GetSectionKeyValList(Section).GroupBy(x => x.Key)
                                                       .Select(y => y.First()))
                                                       .ToDictionary(item => item.Key.ToUpper(), item => item.Value);
                            // The lookup key must be in upper-case form to match, because all keys
                            // were upper-cased above.
                            if (dct.ContainsKey(UXA.GetCultureString(11206)))
                            {
                                var sProfilePath = dct[UXA.GetCultureString(11206)];
                                if (sProfilePath.Contains(UXA.GetCultureString(2480)))
                                {
                                    // Keeps only the text after the last separator: for a value
                                    // A<sep>B<sep>C only C is kept; the +1 skips exactly one
                                    // character past the match start.
                                    sProfilePath = sProfilePath.Substring(sProfilePath.LastIndexOf(UXA.GetCultureString(2480)) + 1);
                                }
                                sProfileName.Add(sProfilePath);
                            }
                            // Emptied after each section, so the Union above only ever merges with
                            // an empty dictionary and each section's keys stay separate.
                            dct.Clear();
                        }
                        catch (Exception Ex)
                        {
                            GlobalObjects.AppLogger.LogException(UXA.GetCultureString(60910), Ex);
                        }
                    }
                }
                return sProfileName;
            }
            catch (Exception Ex)
            {
                GlobalObjects.AppLogger.LogException(UXA.GetCultureString(61014), Ex);
                return sProfileName;
            }
            finally
            {
                inireader = null;
                dct = null;
                sProfileName = null;
            }
        }

        /// <summary>
        /// This fucntion is used for get a value from hash table.
        /// </summary>
        /// <param name="htInput">hash table</param>
        /// <param name="sKey"> key of hash table</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Hashtable HashTableValueOfKey(Hashtable htInput, string sKey)
        {
            Hashtable htResult = null;
            try
            {
                // Returns null when the input is null or the key is missing. A value that is not a
                // Hashtable makes the cast throw, which is logged with the key before null is
                // returned.
                if (htInput != null && htInput[sKey] != null)
                    htResult = (Hashtable)htInput[sKey];
                return htResult;
            }
            catch (Exception Ex)
            {
                GlobalObjects.AppLogger.LogException(UXA.GetCultureString(61102) + sKey + UXA.GetCultureString(10380), Ex);
                return htResult;
            }
            finally
            {
                htResult = null;
            }
        }

        /// <summary>
        /// This function is used for delete file
        /// </summary>
        /// <param name="sFilePath">File path for delete</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DeleteFile(string sFilePath)
        {
            try
            {
                if (cFileSystemHelper.FileExists(sFilePath))
                {
                    GlobalObjects.oHelper.KillProcess(sFilePath);
                    try
                    {
                        // File.Delete throws UnauthorizedAccessException for a read-only file, so
                        // the catch resets the attributes to Normal and retries once; a second
                        // failure goes to the outer catch and is logged.
                        File.Delete(sFilePath);
                    }
                    catch (UnauthorizedAccessException)
                    {
                        File.SetAttributes(sFilePath, System.IO.FileAttributes.Normal);
                        File.Delete(sFilePath);
                    }
                }
            }
            catch (Exception Ex)
            {
                GlobalObjects.AppLogger.LogException(UXA.GetCultureString(61180), Ex);
            }
        }

        /// <summary>
        /// This function is used for delete directory.
        /// </summary>
        /// <param name="sDirectoryPath">Directory path for delete</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DeleteDirectory(string sDirectoryPath)
        {
            try
            {
                if (cFileSystemHelper.DirectoryExists(sDirectoryPath))
                {
                    try
                    {
                        // The non-recursive Delete fails on a non-empty folder, and that
                        // IOException is logged by the outer catch; only an access error gets the
                        // one attribute reset and retry.
                        Directory.Delete(sDirectoryPath);
                    }
                    catch (UnauthorizedAccessException)
                    {
                        File.SetAttributes(sDirectoryPath, System.IO.FileAttributes.Normal);
                        Directory.Delete(sDirectoryPath);
                    }
                }
            }
            catch (Exception Ex)
            {
                GlobalObjects.AppLogger.LogException(UXA.GetCultureString(61240), Ex);
            }
        }

        /// <summary>
        /// This function is used for check installation in chrome
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool IsInstallInChrome()
        {
            bool isInstall = false;
            try
            {
                if (Directory.Exists(GlobalObjects.GetGoogleCromeDatabasePath()))
                {
                    foreach (var sChromeProfileFolderName in GetAllChromeProfileNames())
                    {
                        try
                        {
                            // Unlike ChromeExtension, this check includes the default profile and
                            // ignores whether the extension is enabled; the mere presence of the
                            // folder counts.
                            string sPath = Path.Combine(Path.Combine(GlobalObjects.GetGoogleCromeDatabasePath(), sChromeProfileFolderName), UXA.GetCultureString(60428) + UXA.GetCultureString(42396) + UXA.GetCultureString(21704) + UXA.GetCultureString(42346) + UXA.GetCultureString(42470)
                                                       + UXA.GetCultureString(42358) + UXA.GetCultureString(25938) + UXA.GetCultureString(42334) + UXA.GetCultureString(42470) + UXA.GetCultureString(42358));

                            sPath = Path.Combine(sPath, GlobalObjects.GetGoogleChromeExtensionName());
                            if (Directory.Exists(sPath))
                            {
                                isInstall = true;
                                // Stops at the first profile that has the extension folder.
                                break;
                            }
                        }
                        catch (Exception Ex)
                        {
                            GlobalObjects.AppLogger.LogException(UXA.GetCultureString(61310), Ex);
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                GlobalObjects.AppLogger.LogException(UXA.GetCultureString(61430), Ex);
            }
            return isInstall;
        }

        /// <summary>
        /// This function is used for get chrome default profile name.
        /// </summary>
        /// <returns>Get chrome default profile name</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetChromeDefaultProfileName()
        {
            string sResult = "";
            try
            {
                // The file path is produced by formatting one culture string with the Chrome data
                // path and a second culture string.
                string sFilePath = String.Format(UXA.GetCultureString(1886), GlobalObjects.GetGoogleCromeDatabasePath(), UXA.GetCultureString(1904));
                if (File.Exists(sFilePath))
                {
                    string sFileValue = File.ReadAllText(sFilePath);
                    var oJsonObj = JToken.Parse(sFileValue);
                    // If the outer token is missing, SelectToken returns null and the second call
                    // throws; the catch then leaves the result empty. Convert.ToString gives an
                    // empty string for a null inner token.
                    sResult = Convert.ToString(oJsonObj.SelectToken(UXA.GetCultureString(1930)).SelectToken(UXA.GetCultureString(1948)));
                }
            }
            catch (Exception Ex)
            {
                GlobalObjects.AppLogger.LogException(UXA.GetCultureString(61504), Ex);
            }
            return sResult;
        }

        /// <summary>
        /// This function is used for check installation in firefox
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool IsInstallInFirefox(InstalledBrowser oInstalledBrowser)
        {
            bool IsInstallExtension = false;
            try
            {
                // A null browser, as passed from IsAnyAddonInstalled when Firefox is not found,
                // returns false without reading any profile.
                if (oInstalledBrowser != null)
                {
                    cInstallFirefoxExtension oFirefoxExtension = new cInstallFirefoxExtension();
                    if (Directory.Exists(GlobalObjects.GetFirefoxProfilePath()))
                    {
                        foreach (var sFirefoxProfileFolderName in GetAllFirefoxProfileName())
                        {
                            try
                            {
                                string sFirefoxProfileFolderPath = Path.Combine(GlobalObjects.GetFirefoxProfilePath(), sFirefoxProfileFolderName);
                                // The per-profile check is delegated to cInstallFirefoxExtension,
                                // and the loop stops at the first profile that reports the
                                // extension.
                                if (oFirefoxExtension.IsExtensionInstalled(sFirefoxProfileFolderPath))
                                {
                                    IsInstallExtension = true;
                                    break;
                                }
                            }
                            catch (Exception Ex)
                            {
                                GlobalObjects.AppLogger.LogException(UXA.GetCultureString(61598), Ex);
                            }
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                GlobalObjects.AppLogger.LogException(UXA.GetCultureString(61722), Ex);
            }
            return IsInstallExtension;
        }
    }
}
