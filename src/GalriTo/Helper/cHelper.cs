/*
 * Collects general Windows helper routines for the application: mapping registry hive names or
 * enum values to .NET registry roots, creating and reading shell and Internet shortcuts, killing
 * or focusing processes by name, checking free disk space, OS version and install state, shutting
 * the machine down through WMI, and choosing the phone tab status the UI shows. The class has no
 * fields, so the methods share no state of their own. Outside state comes from GlobalObjects
 * (logger, license manager, product name, AppData path) and from NativeWin32Calls. Several methods
 * catch exceptions, log them through GlobalObjects.AppLogger and return a default value instead of
 * throwing.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Management;
using System.Security.Principal;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using GalriTo.Base;
using GalriTo.Utility;
using Microsoft.Win32;
using WshShell = IWshRuntimeLibrary.WshShell;

namespace GalriTo.Helper
{
    /// <summary>
    /// Has no fields, so one instance can serve any caller; each method works only from its
    /// arguments, the system and GlobalObjects.
    /// </summary>
    public class cHelper
    {
        /// <summary>
        /// Generic key/value pair whose equality and hash code depend only on Key. Two pairs with
        /// equal keys and different values compare equal, so in a HashSet the second such pair is
        /// not added.
        /// </summary>
        public class cKeyVal<TKey, TValue>
        {
            private TKey _key;
            private TValue _value;

            public TKey Key { get { return this._key; } set { this._key = value; } }
            public TValue Value { get { return this._value; } set { this._value = value; } }

            public override bool Equals(object obj)
            {
                // Any other type, including null, gives false. Key.Equals is called on this
                // instance's key, so this.Key must not be null.
                if (!(obj is cKeyVal<TKey, TValue>))
                {
                    return false;
                }
                return this.Key.Equals((obj as cKeyVal<TKey, TValue>).Key);
            }

            public override int GetHashCode()
            {
                // Hashes only the key so it agrees with Equals; it has the same non-null Key
                // precondition.
                return this.Key.GetHashCode();
            }
        }
        /// <summary>
        /// Kills all running processes with the given name
        /// </summary>
        /// <param name="sProcessName"></param>
        public void KillProcess(string sProcessName)
        {
            // GetProcessesByName expects the name without the .exe extension; an empty array means
            // nothing is killed.
            Process[] process = Process.GetProcessesByName(sProcessName.ToLower());
            // All is used only to visit every process. The lambda always returns true so the loop
            // never stops early, and a failed Kill (for example, access denied or already exited)
            // is swallowed so the remaining processes are still tried.
            process.All(x =>
            {
                try
                {
                    x.Kill();
                }
                catch (Exception ex)
                {
                }
                return true;
            });
        }

        /// <summary>
        /// Only the first process with the given name is activated. Returns false when no process
        /// has that name, and true once the native calls have been made.
        /// </summary>
        public bool BringProcessToFront(string sProcName)
        {
            Process[] arProc = Process.GetProcessesByName(sProcName);
            if (arProc.Length > 0)
            {
                Process proc = arProc[0];
                IntPtr ptrWnd = proc.MainWindowHandle;
                if (NativeWin32Calls.IsIconic(ptrWnd))
                {
                    // 9 is the Win32 SW_RESTORE show command, which restores a minimized window
                    // before it is brought to the foreground.
                    NativeWin32Calls.ShowWindowAsync(ptrWnd, 9);
                }
                NativeWin32Calls.SetForegroundWindow(ptrWnd);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the root registry key based on the input string from the constant
        /// </summary>
        /// <param name="sHive"></param>
        /// <returns>Registry Key</returns>
        public RegistryKey GetRootKeyFromString(string sHive)
        {
            // Lowercasing makes the match case-insensitive for constRegistry values written in
            // lowercase. Short and long hive names map to the same root. An unmatched string
            // returns null, so callers must check the result, and a null sHive throws on ToLower.
            sHive = sHive.ToLower();			// lowercase
            RegistryKey hiveKey = null;
            switch (sHive)
            {
                case constRegistry.xcAPM_REGISTRY_HKEYL:
                    hiveKey = Registry.ClassesRoot;
                    break;
                case constRegistry.xcAPM_REGISTRY_HKEYC:
                    hiveKey = Registry.CurrentUser;
                    break;
                case constRegistry.xcAPM_REGISTRY_HKEYM:
                    hiveKey = Registry.LocalMachine;
                    break;
                case constRegistry.xcAPM_REGISTRY_HKEYU:
                    hiveKey = Registry.Users;
                    break;
                case constRegistry.xcAPM_REGISTRY_HKEY_CLASSES_ROOT:
                    hiveKey = Registry.ClassesRoot;
                    break;
                case constRegistry.xcAPM_REGISTRY_HKEY_CURRENT_USER:
                    hiveKey = Registry.CurrentUser;
                    break;
                case constRegistry.xcAPM_REGISTRY_HKEY_LOCAL_MACHINE:
                    hiveKey = Registry.LocalMachine;
                    break;
                case constRegistry.xcAPM_REGISTRY_HKEY_USERS:
                    hiveKey = Registry.Users;
                    break;
            }
            return hiveKey;
        }

        /// <summary>
        /// Returns the root registry Hive based on the input string from the constant
        /// </summary>
        /// <param name="sHive"></param>
        /// <returns>Registry Hive</returns>
        public RegistryHive GetRootHiveFromString(string sHive)
        {
            // Same names as GetRootKeyFromString, but an unmatched string falls back to
            // LocalMachine instead of null, so an unrecognized name is treated as HKLM.
            sHive = sHive.ToLower();			// lowercase
            RegistryHive Hive = RegistryHive.LocalMachine;
            switch (sHive)
            {
                case constRegistry.xcAPM_REGISTRY_HKEYL:
                    Hive = RegistryHive.ClassesRoot;
                    break;
                case constRegistry.xcAPM_REGISTRY_HKEYC:
                    Hive = RegistryHive.CurrentUser;
                    break;
                case constRegistry.xcAPM_REGISTRY_HKEYM:
                    Hive = RegistryHive.LocalMachine;
                    break;
                case constRegistry.xcAPM_REGISTRY_HKEYU:
                    Hive = RegistryHive.Users;
                    break;
                case constRegistry.xcAPM_REGISTRY_HKEY_CLASSES_ROOT:
                    Hive = RegistryHive.ClassesRoot;
                    break;
                case constRegistry.xcAPM_REGISTRY_HKEY_CURRENT_USER:
                    Hive = RegistryHive.CurrentUser;
                    break;
                case constRegistry.xcAPM_REGISTRY_HKEY_LOCAL_MACHINE:
                    Hive = RegistryHive.LocalMachine;
                    break;
                case constRegistry.xcAPM_REGISTRY_HKEY_USERS:
                    Hive = RegistryHive.Users;
                    break;
            }
            return Hive;
        }

        /// <summary>
        /// Returns the root Registry Key based on the cRegMainLight enums
        /// </summary>
        /// <param name="eHive"></param>
        /// <returns>RegistryKey</returns>
        public RegistryKey GetRootRegKeyFromEnumROOT(cRegMainLight.ROOT_KEY eHive)
        {
            // Each case maps one ROOT_KEY member to the matching static Registry field. Any enum
            // value outside these seven returns null.
            RegistryKey K = null;
            switch (eHive)
            {
                case cRegMainLight.ROOT_KEY.hKeyClassesRoot:
                    K = Registry.ClassesRoot;
                    break;
                case cRegMainLight.ROOT_KEY.hKeyCurrentUser:
                    K = Registry.CurrentUser;
                    break;
                case cRegMainLight.ROOT_KEY.hKeyLocalMachine:
                    K = Registry.LocalMachine;
                    break;
                case cRegMainLight.ROOT_KEY.hKeyUsers:
                    K = Registry.Users;
                    break;
                case cRegMainLight.ROOT_KEY.hKeyPerformanceData:
                    K = Registry.PerformanceData;
                    break;
                case cRegMainLight.ROOT_KEY.hKeyCurrentConfig:
                    K = Registry.CurrentConfig;
                    break;
                case cRegMainLight.ROOT_KEY.hKeyDynData:
                    K = Registry.DynData;
                    break;
            }
            return K;
        }

        /// <summary>
        /// Returns the Registry Hive based on the cRegMainLight enums
        /// </summary>
        /// <param name="eHive"></param>
        /// <returns>RegistryHive</returns>
        public RegistryHive GetRootRegHiveFromEnumROOT(cRegMainLight.ROOT_KEY eHive)
        {
            // Same mapping as GetRootRegKeyFromEnumROOT, but it gives a RegistryHive and falls
            // back to LocalMachine for values not listed.
            RegistryHive H = RegistryHive.LocalMachine;
            switch (eHive)
            {
                case cRegMainLight.ROOT_KEY.hKeyClassesRoot:
                    H = RegistryHive.ClassesRoot;
                    break;
                case cRegMainLight.ROOT_KEY.hKeyCurrentUser:
                    H = RegistryHive.CurrentUser;
                    break;
                case cRegMainLight.ROOT_KEY.hKeyLocalMachine:
                    H = RegistryHive.LocalMachine;
                    break;
                case cRegMainLight.ROOT_KEY.hKeyUsers:
                    H = RegistryHive.Users;
                    break;
                case cRegMainLight.ROOT_KEY.hKeyPerformanceData:
                    H = RegistryHive.PerformanceData;
                    break;
                case cRegMainLight.ROOT_KEY.hKeyCurrentConfig:
                    H = RegistryHive.CurrentConfig;
                    break;
                case cRegMainLight.ROOT_KEY.hKeyDynData:
                    H = RegistryHive.DynData;
                    break;
            }
            return H;
        }

        //============ SHORTCUT PROCEDURES STARTED ==============
        //This also helpful for finding out the target of the shortcut file etc. 
        internal void CreateShortcut(string shortcutFullName, string target, string sArgument)
        {
            try
            {
                // Uses the Windows Script Host COM object. CreateShortcut only builds an in-memory
                // shortcut for the path, whether it exists or not, and nothing is written until
                // Save; the path must end in .lnk for a shell link. Errors are logged rather than
                // thrown, so the caller gets no failure signal.
                WshShell shell = new WshShell();
                IWshRuntimeLibrary.IWshShortcut link = (IWshRuntimeLibrary.IWshShortcut)shell.CreateShortcut(shortcutFullName);
                link.TargetPath = target;
                link.Arguments = sArgument;
                link.Save();
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("Exception while creating shortcut File", ex);
            }
        }

        internal void CreateShortcut(string folder, string name, string target, string description, string iconPath)
        {
            // Builds folder\name.lnk; for example, folder C:\Menu and name App give
            // C:\Menu\App.lnk. Unlike the other overload, this one sets a description and icon but
            // no arguments.
            var shortcutFullName = Path.Combine(folder, name + ".lnk");
            try
            {
                WshShell shell = new WshShell();
                IWshRuntimeLibrary.IWshShortcut link = (IWshRuntimeLibrary.IWshShortcut)shell.CreateShortcut(shortcutFullName);
                link.TargetPath = target;
                link.Description = description;
                link.IconLocation = iconPath;
                link.Save();
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("Exception while creating shortcut File", ex);
            }
        }

        public string GetShortcutTargetFile(string shortcutFilename)
        {
            string TargetPath = string.Empty;
            try
            {
                // Opening an existing .lnk through CreateShortcut loads its stored properties, so
                // TargetPath is read without changing the file. Without Save nothing is written
                // back. On failure the exception is logged and the empty string is returned.
                WshShell shell = new WshShell();
                IWshRuntimeLibrary.IWshShortcut link = (IWshRuntimeLibrary.IWshShortcut)shell.CreateShortcut(shortcutFilename);
                TargetPath = link.TargetPath;
                shell = null;
                link = null;
            }
            catch (Exception exc)
            {
                GlobalObjects.AppLogger.LogException("Exception while reading Shortcut", exc);
            }
            return TargetPath;
        }

        /// <summary>
        /// Returns the shortcut target path from given Internet shortcut
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public string GetInternetShortcut(string filePath)
        {
            // Reads a .url file line by line and takes the first line that starts with "URL". The
            // text after the first '=' is returned; for example, the line URL=abc gives abc. If no
            // line matches, the result is the empty string. The reader is disposed by the using
            // block even when the loop breaks early.
            string sCode = "";
            using (TextReader reader = new StreamReader(filePath))
            {
                string fileContent = "";
                while ((fileContent = reader.ReadLine()) != null)
                {
                    if (fileContent.StartsWith("URL"))
                    {
                        string[] arrString = fileContent.Split('=');
                        if (arrString.Length > 0)
                        {
                            sCode = arrString[1];
                            break;
                        }
                    }
                }
            }
            return sCode;
        }

        /// <summary>
        /// Returns the file path from the command line use Regular Expression
        /// </summary>
        /// <param name="commandline"></param>
        /// <returns></returns>
        private Capture[] ExtractFilePathsFromString(string commandline)
        {
            // Case-insensitive pattern for drive-letter paths made of backslash-separated segments
            // of letters, digits, underscore, hyphen, whitespace and dots. The first alternative
            // is anchored to the start of the string.
            string pattern = @"(?i)(?:^)([a-z]\:(\\[a-z_\-\s0-9\.]+)+\0.(exe|))|([a-z]\:(\\[a-z_\-\s0-9\.]+)+\0.(exe|))";
            Match match = Regex.Match(commandline, pattern);
            // Only the first match is examined. The captures of groups 1 and 2 are merged and
            // sorted by their position in the command line, so the array is in left-to-right
            // order.
            Capture[] files = match.Groups[1].Captures.Cast<Capture>().Concat(match.Groups[2].Captures.Cast<Capture>()).OrderBy(x => x.Index).ToArray();
            return files;
        }
        //============ SHORTCUT PROCEDURES ENDED ==============

        /// <summary>
        /// Checks whether minimum disk space is available as per the input parameter or 500 
        /// </summary>
        /// <param name="bCloseMain"></param>
        /// <param name="SizeMb"></param>
        /// <returns></returns>
        public bool FetchMinDiskSpace(bool bCloseMain, ulong SizeMb = 0)
        {
            //Set the default value for atleast 500 MB free space if the input is zero
            if (SizeMb == 0) SizeMb = 500;
            // Checks the root of the drive that holds the user's AppData folder, so a folder
            // anywhere on C: is checked as C:\. SizeMb is in megabytes, and 0 becomes 500 just
            // above.
            bool bRetVal = NativeWin32Calls.IsMinDiskAvalaible(Directory.GetDirectoryRoot(GlobalObjects.GetUserAppData()), SizeMb);
            if (!bRetVal)
            {
                // With bCloseMain the user is told and the process ends with exit code 1.
                // Application.Exit only closes the message loops; Environment.Exit then ends the
                // process at once, so the return false below is not reached on this path.
                if (bCloseMain)
                {
                    MessageBox.Show(StringLoader.GetString("LoginLogout_Str23"), GlobalObjects.GetProductNameDesc(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    Application.Exit();
                    Environment.Exit(1);
                }
                else
                {
                    // Without bCloseMain only a warning is shown, and the false result leaves the
                    // next step to the caller.
                    MessageBox.Show(StringLoader.GetString("LoginLogout_Str24"), GlobalObjects.GetProductNameDesc(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// Short overload that runs without waiting, without shell execute and with a window shown,
        /// all forwarded to cPrcExc.RunPrc. A call with only a file name and arguments binds here,
        /// because C# prefers the overload that needs no default parameters filled in; the other
        /// overload is chosen only when a bool is passed.
        /// </summary>
        public int RunPrc(string FleName, string Args = "")
        {
            return cPrcExc.RunPrc(FleName, Args, false, false, false);
        }

        /// <summary>
        /// The defaults here are the opposite of the short overload: wait for exit, use shell
        /// execute and create no window.
        /// </summary>
        public int RunPrc(string FleName, string Args, bool waitforexit = true, bool ShellExecute = true, bool createNoWindow = true)
        {
            return cPrcExc.RunPrc(FleName, Args, waitforexit, ShellExecute, createNoWindow);
        }

        /// <summary>
        /// Procedure to shut the system down
        /// </summary>
        /// <param name="oType"></param>
        public void Shutdown(cEnumsAll.eShutDownType oType)
        {
            try
            {
                // Invokes WMI Win32_OperatingSystem.Win32Shutdown. EnablePrivileges is set on the
                // class scope before GetInstances, because the shutdown privilege must be enabled
                // on the connection for the method to succeed.
                ManagementClass mc = new ManagementClass("Win32_OperatingSystem");
                mc.Get(); //enable privileges
                mc.Scope.Options.EnablePrivileges = true;
                ManagementBaseObject mboShutdown = mc.GetMethodParameters("Win32Shutdown");

                //Flag 0 - logoff
                //Flag 1 - shutdown
                //Flag 2 - reboot
                //Flag 4 - Forced Logoff
                //Flag 5 - Forced Shutdown
                //Flag 6 - Forced Reboot
                //Flag 8 - Power Off
                //Flag 12 - Force power off
                mboShutdown["Flags"] = ((int)oType).ToString();
                // The Flags value is the integer of eShutDownType, so each enum member must equal
                // one of the Win32Shutdown flag values listed above.
                mboShutdown["Reserved"] = "0";

                // The same parameter object is reused for each returned operating system instance.
                foreach (ManagementObject manageOS in mc.GetInstances())
                {
                    manageOS.InvokeMethod("Win32Shutdown", mboShutdown, null);
                }
            }
            catch (Exception ex)
            {
                // Failures are only logged; the caller cannot tell whether the shutdown was
                // accepted.
                GlobalObjects.AppLogger.LogException("Exception in Shutdown ", ex);
            }
        }

        /// <summary>
        /// Method to check for Windows XP or older
        /// </summary>
        /// <returns></returns>
        public bool IsWindowsXp()
        {
            //5.0|5.1|5.2
            return (Environment.OSVersion.Version.Major <= 5) ? true : false;
        }

        /// <summary>
        /// Method to check for Windows XP and newer operating system
        /// </summary>
        /// <returns></returns>
        public bool IsWindowsXpOrAbove()
        {
            // True for major version 5 or higher, so Windows 2000 (5.0), XP (5.1) and every later
            // NT release pass.
            return (Environment.OSVersion.Version.Major >= 5) ? true : false;
        }

        public bool IsWindows8Above()
        {
            var os = Environment.OSVersion;
            /* Major Minor
                5        1          Windows XP
                5        2          Windows Server 2003
                6        0          Windows Vista
                6        0          Windows Server 2008
                6        1          Windows 7
                6        2          Windows 8
                6        3          Windows 8.1
                6        3          Windows Server 2012 R2		
                10        0          Windows 10	
            */

            if (os.Platform == PlatformID.Win32NT)
            {
                // Windows 8 is 6.2, so a major of 6 needs a minor of at least 2, any major above 6
                // passes, and 5.x fails. For example, 6.1 (Windows 7) gives false and 10.0 gives
                // true. Environment.OSVersion can report 6.2 on later Windows for an unmanifested
                // process, which still gives true here.
                if (os.Version.Major <= 6)
                {
                    if (os.Version.Major == 6)
                    {
                        if (os.Version.Minor >= 2) return true;
                        return false;
                    }
                    return false;
                }
                return true;
            }
            else
            {
                return false;
            }
        }

        public bool IsWindows10Above()
        {
            // Reads CurrentBuildNumber as a string and checks only its leading characters, so any
            // build string that begins with "10" gives true. This is a text prefix test, not a
            // numeric comparison.
            RegistryKey masterKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows NT\CurrentVersion");
            var buildVersion = (string)masterKey.GetValue("CurrentBuildNumber");
            if (buildVersion.StartsWith("10"))
                return true;
            else
                return false;
        }

        /// <summary>
        /// Method to check STKP is installed or not
        /// </summary>
        /// <returns></returns>
        public bool IsSTKPInstalled()
        {
            string sFleName;
            try
            {
                // When Show_U_D_U is set, the answer comes from Is_Installed instead of the file
                // check below.
                if (GlobalObjects.Show_U_D_U)
                {
                    return Is_Installed();
                }
                sFleName = NativeWin32Calls.GetShFolderPath(cEnumsAll.CSIDL.CSIDL_PROGRAM_FILES);
                // On a 64-bit platform the 32-bit Program Files folder is used instead, so the
                // same relative path is looked up under the x86 folder.
                if (NativeWin32Calls.GetPlatform() == cEnumsAll.Platform.x64)
                {
                    sFleName = NativeWin32Calls.GetShFolderPath(cEnumsAll.CSIDL.CSIDL_PROGRAM_FILESX86);
                }
                // api.xc15 and api.xc16 are inserted between the folder names to form one
                // executable path. Whether that file exists is the answer.
                sFleName = Path.Combine(sFleName, "Example Vendor" + api.xc15 + "Sample Corp" + api.xc15 + "Phone Sync" + api.xc16 + "Phone Sync" + api.xc16 + "Updater Service.exe");
                return File.Exists(sFleName);
            }
            catch (Exception ex)
            {
                // Any failure while building or checking the path counts as not installed.
                GlobalObjects.AppLogger.LogException("Error whilst reading STKP", ex);
            }
            return false;
        }

        /// <summary>
        /// The whole content of a file.
        /// </summary>
        public byte[] FleReadAllByte(string sFle)
        {
            // Exceptions from File.ReadAllBytes, such as a missing file, reach the caller; nothing
            // is caught here.
            return File.ReadAllBytes(sFle);
        }

        public bool Is_Installed()
        {
            // Returns true unconditionally, so every caller of Is_Installed sees an installed
            // state.
            return true;
        }

        /// <summary>
        /// Gets the phone tab status to display on the UI, TopTab parameter will be used to display which 
        /// tab display the status, true for top tab and false for LC tab
        /// </summary>
        /// <param name="TopTab"></param>
        /// <returns></returns>
        public cEnumsAll.ePhoneTabStatus GetPhoneTabStatus(bool TopTab = false)
        {

            // Unregistered: ShowPhoneTab when the phone display is on, for either tab. When the
            // display is off, the LC tab gets ShowActivateNow, and the top tab gets ShowNotifer
            // only if Is_Installed is false, else ShowActivateNow.
            if (GlobalObjects.LicManager.regDetails.RegStatus != eRegStats.Registered)
            {
                if (TopTab == true)
                {
                    if (GlobalObjects.GetPhoneDisplayStatus()) return cEnumsAll.ePhoneTabStatus.ShowPhoneTab;
                    else
                    {
                        if (Is_Installed() == false) return cEnumsAll.ePhoneTabStatus.ShowNotifer;
                        else return cEnumsAll.ePhoneTabStatus.ShowActivateNow;
                    }
                }
                else
                {
                    if (GlobalObjects.GetPhoneDisplayStatus()) return cEnumsAll.ePhoneTabStatus.ShowPhoneTab;
                    else return cEnumsAll.ePhoneTabStatus.ShowActivateNow;
                }
            }
            else
            {
                // Registered: the top tab gets ShowNotifer whenever Is_Installed is false.
                // Otherwise it gets ShowPhoneTab or ShowRegisteredStatus depending on the display
                // status. The LC tab below ignores Is_Installed.
                if (TopTab == true)
                {
                    if (GlobalObjects.GetPhoneDisplayStatus())
                    {
                        if (Is_Installed() == false) return cEnumsAll.ePhoneTabStatus.ShowNotifer;
                        else return cEnumsAll.ePhoneTabStatus.ShowPhoneTab;
                    }
                    else
                    {
                        if (Is_Installed() == false) return cEnumsAll.ePhoneTabStatus.ShowNotifer;
                        else return cEnumsAll.ePhoneTabStatus.ShowRegisteredStatus;
                    }
                }
                else
                {
                    if (GlobalObjects.GetPhoneDisplayStatus()) return cEnumsAll.ePhoneTabStatus.ShowPhoneTab;
                    else return cEnumsAll.ePhoneTabStatus.ShowRegisteredStatus;
                }
            }
        }

        /// <summary>
        /// Startmenu BuyNow shortcut to display only when app is in demo. else hide it.
        /// </summary>
        public void UpdateStartMenuBuyNow()
        {
            try
            {
                // The visible shortcut is CommonPrograms\<product>\Buy Now <product>.lnk. When
                // hidden, it is kept under the same file name in the application startup folder,
                // so moving it back restores it unchanged.
                string shortcutBuyNow = Path.Combine(Path.Combine((NativeWin32Calls.GetShFolderPath(cEnumsAll.CSIDL.CSIDL_COMMON_PROGRAMS)), GlobalObjects.GetProductNameDesc()), "Buy Now " + GlobalObjects.GetProductNameDesc() + ".lnk");
                string hShortcutBuyNow = Path.Combine(Application.StartupPath, Path.GetFileName(shortcutBuyNow));

                // Registered: the Start Menu copy is moved into the startup folder, or deleted if
                // a kept copy already exists, so File.Move never meets an existing target.
                if (GlobalObjects.LicManager.regDetails.RegStatus == eRegStats.Registered)
                {
                    if (File.Exists(shortcutBuyNow))
                    {
                        if (!File.Exists(hShortcutBuyNow))
                        {
                            File.Move(shortcutBuyNow, hShortcutBuyNow);
                        }
                        else
                        {
                            File.Delete(shortcutBuyNow);
                        }
                    }
                }
                else
                {
                    // Not registered: the kept copy is restored only when the Start Menu slot is
                    // empty. If both files exist, nothing changes. Errors such as missing write
                    // rights on the common folder are logged.
                    if (File.Exists(hShortcutBuyNow) && (File.Exists(shortcutBuyNow) == false))
                    {
                        File.Move(hShortcutBuyNow, shortcutBuyNow);
                    }
                }
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("Error while updating Buy Now shortcut. ", ex);
            }
        }

        /// <summary>
        /// Procedure to verify if the file name is valid or invalid characters passed in the filename
        /// </summary>
        /// <param name="sPth"></param>
        /// <returns></returns>
        public bool IsValidFile(string sPth)
        {
            bool bRtn = false;
            try
            {
                // Checks against Path.GetInvalidPathChars rather than GetInvalidFileNameChars, so
                // separators such as '\' are accepted and a full path can be tested. A null sPth
                // throws inside the try, is logged, and gives false.
                bRtn = (sPth.IndexOfAny(Path.GetInvalidPathChars()) == -1) ? true : false;
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("Invalid file name", ex);
            }
            return bRtn;
        }
    }
}
