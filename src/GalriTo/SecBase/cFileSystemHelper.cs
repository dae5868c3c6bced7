using GalriTo.Helper;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace GalriTo.SecBase
{
    public static class cFileSystemHelper
    {
        // EXPOSED PROPERTIES
        private static List<string> lst_MozillaProfile = null;
        /// <summary>
        /// Gets all mozilla profiles current machine
        /// </summary>
        public static List<string> MozillaProfiles
        {
            // The result is not stored in the field, so every read without a prior set rescans the
            // disk.
            get
            {
                List<string> profiles = cFileSystemHelper.lst_MozillaProfile;
                if (profiles == null)
                {
                    profiles = cFileSystemHelper.GetMozillaProfiles();

                }
                return profiles;
            }
            set { lst_MozillaProfile = value; }
        }
        private static List<string> lst_ChromeProfile = null;
        /// <summary>
        /// Gets all Chrome profiles current machine
        /// </summary>
        public static List<string> ChromeProfiles
        {
            // Same as MozillaProfiles: without a set value, each read rescans the disk.
            get
            {
                List<string> profiles = cFileSystemHelper.lst_ChromeProfile;
                if (profiles == null)
                {
                    profiles = cFileSystemHelper.GetChromeProfiles();
                }
                return profiles;
            }
            set { lst_ChromeProfile = value; }
        }

        private static string _userName = null;

        public static string userName
        {
            // Unless set, each read recomputes the profile folder name. This can differ from the
            // logon name in Environment.UserName.
            get
            {
                string name = _userName;
                if (null == name)
                {
                    name = cFileSystemHelper.GetCurrentUserName();
                }
                return name;
            }
            set { _userName = value; }
        }
        public static bool IsNewContent = false;
        private static List<string> _SystemUsers;

        /// <summary>
        /// Null until GetSystemUsers has run. The profile methods fill it on first use.
        /// </summary>
        public static List<string> SystemUsers
        {
            get { return _SystemUsers; }
            set { _SystemUsers = value; }
        }

        public static string GetCurrentUserName()
        {
            string sUserName = Environment.UserName;
            try
            {
                string x =  Environment.GetEnvironmentVariable("USERPROFILE");
                DirectoryInfo di = new DirectoryInfo(x);
                sUserName = di.Name;
                
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("GetCurrentUserName", ex);
            }
            return sUserName;
        }

        public static void GetSystemUsers()
        {
            try
            {
                string UserProfileDir = Environment.GetEnvironmentVariable("USERPROFILE").Replace(userName, "");
                string[] DirEntries = Directory.GetDirectories(UserProfileDir);
                // Skips reparse-point entries so linked folders are not listed as accounts. If
                // anything here throws, _SystemUsers keeps its previous value, which may be null.
                _SystemUsers = DirEntries.Select(x => Path.GetFileName(x)).Where(x => !(File.GetAttributes(String.Format(@"{0}{1}", UserProfileDir, x)).ToString().Contains("ReparsePoint"))).ToList<string>();
                _SystemUsers.ForEach(x => GlobalObjects.AppLogger.WriteLogVerbose("FYI: usr : " + x));
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("GetMozillaProfiles", ex);
            }
        }

        public static List<string> GetChromeProfiles()
        {
            // Stays null only if something throws before the list is created. Otherwise the result
            // holds only cache folders that exist.
            List<string> RetValue = null;
            try
            {
                if (null == cFileSystemHelper._SystemUsers)
                {
                    cFileSystemHelper.GetSystemUsers();
                }
                RetValue = new List<string>();
                string sUserName = Environment.UserName;
                string sProfile;

                foreach (string chUserName in _SystemUsers)
                {
                    // Builds the running user's Chrome cache path, then swaps Environment.UserName
                    // for each listed account. The key here is Environment.UserName, not userName.
                    sProfile = string.Format(@"{0}{1}", Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), @"\Google\Chrome\User Data\Default\Cache").Replace(sUserName, chUserName);
                    if (Directory.Exists(sProfile))
                    {

                        RetValue.Add(sProfile);
                    }
                    GlobalObjects.AppLogger.WriteLogVerbose("GetChromeProfiles sProfile = ." + sProfile);

                }
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("GetChromeProfiles", ex);
            }
            return RetValue;
        }

        public static List<string> GetMozillaProfiles()
        {
            // Never null. If the users cannot be enumerated, the list comes back empty.
            List<string> RetValue = new List<string>();
            try
            {
                if (null == cFileSystemHelper._SystemUsers)
                {
                    cFileSystemHelper.GetSystemUsers();
                }
                string profileDir = string.Empty;
                foreach (string MozUser in _SystemUsers)
                {
                    List<string> Profiles = new List<string>();
                    // The per-user try means one unreadable account does not stop the scan of the
                    // others.
                    try
                    {
                        profileDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),@"Mozilla\Firefox\Profiles\").Replace(userName, MozUser);
                        if (Directory.Exists(profileDir))
                        {
                            Profiles = Directory.GetDirectories(profileDir).ToList<string>();
                        }
                    }
                    catch (Exception ex)
                    {
                        GlobalObjects.AppLogger.LogException("GetMozillaProfiles", ex);
                    }

                    if (Profiles.Count > 0)
                    {
                        RetValue.AddRange(Profiles);
                    }
                    Profiles = null;
                }
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("GetMozillaProfiles", ex);
            }
            return RetValue;
        }


        /// <summary>
        /// This function takes a optional parameter
        /// </summary>
        /// <param name="fillBrowserProfiles"></param>
        /// <returns></returns>
        public static List<string> GetSearchDirectoryList(Boolean fillBrowserProfiles = false)
        {
            List<string> RetValue = null;
            try
            {
                RetValue = new List<string>();

                string DLRoot = Environment.GetEnvironmentVariable("USERPROFILE") + @"\Downloads";
                string CommonDesktop = NativeWin32Calls.GetShFolderPath(cEnumsAll.CSIDL.CSIDL_COMMON_DESKTOPDIRECTORY);
                string Favaritesdir = NativeWin32Calls.GetShFolderPath(cEnumsAll.CSIDL.CSIDL_FAVORITES);
                string AppData = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                string Programs = NativeWin32Calls.GetShFolderPath(cEnumsAll.CSIDL.CSIDL_COMMON_PROGRAMS);
                string Startup = NativeWin32Calls.GetShFolderPath(cEnumsAll.CSIDL.CSIDL_COMMON_STARTUP);
                string ProgramFiles = NativeWin32Calls.GetShFolderPath(cEnumsAll.CSIDL.CSIDL_PROGRAM_FILES);
                string CProgramFiles = NativeWin32Calls.GetShFolderPath(cEnumsAll.CSIDL.CSIDL_PROGRAM_FILES_COMMON);
                string Windows = NativeWin32Calls.GetShFolderPath(cEnumsAll.CSIDL.CSIDL_WINDOWS);
                string System = NativeWin32Calls.GetShFolderPath(cEnumsAll.CSIDL.CSIDL_SYSTEM);
                RetValue.Add(DLRoot);
                RetValue.Add(CommonDesktop);
                RetValue.Add(Favaritesdir);
                RetValue.Add(AppData);
                RetValue.Add(Programs);
                RetValue.Add(Startup);
                RetValue.Add(ProgramFiles);
                RetValue.Add(CProgramFiles);
                RetValue.Add(Windows);
                RetValue.Add(System);
                string SysDrive = string.Empty;
                // On x64 the 32-bit Program Files and system folders are added too. Otherwise the
                // drivers folder under the system directory is used.
                if (cEnumsAll.Platform.x64 == NativeWin32Calls.GetPlatform())
                {
                    RetValue.Add(NativeWin32Calls.GetShFolderPath(cEnumsAll.CSIDL.CSIDL_PROGRAM_FILESX86));//x86
                    RetValue.Add(NativeWin32Calls.GetShFolderPath(cEnumsAll.CSIDL.CSIDL_SYSTEMX86));//x86
                    SysDrive = Path.Combine(Windows, @"SYSWOW64");
                }
                else
                {
                    SysDrive = Path.Combine(Environment.SystemDirectory, @"drivers");
                }
                RetValue.Add(SysDrive);
                //let us get users path
                if (null == cFileSystemHelper._SystemUsers)
                {
                    cFileSystemHelper.GetSystemUsers();
                }
                foreach (string chUserName in _SystemUsers)
                {
                    // Each per-user path is derived from the running user's path by text
                    // replacement. Every occurrence of the name in the path is replaced.
                    RetValue.Add(Environment.GetEnvironmentVariable("USERPROFILE").Replace(userName, chUserName));
                    GlobalObjects.AppLogger.WriteLogVerbose("Before : " + Environment.GetEnvironmentVariable("USERPROFILE").Replace(userName, chUserName));
                    RetValue.Add(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData).Replace(userName, chUserName));
                    // GetTempPath ends with a separator. Dropping it keeps the form consistent
                    // with the other entries for Distinct, e.g. "...\Local\Temp\" becomes
                    // "...\Local\Temp".
                    RetValue.Add(Path.GetTempPath().Remove(Path.GetTempPath().Length - 1).Replace(userName, chUserName));
                    RetValue.Add(string.Format(@"{0}\Downloads", Environment.GetEnvironmentVariable("USERPROFILE")).Replace(userName, chUserName));
                    RetValue.Add(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData).Replace(userName, chUserName));
                    RetValue.Add(string.Format(@"{0}\Microsoft\Windows\Recent", Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData)).Replace(userName, chUserName));
                    RetValue.Add(string.Format(@"{0}\Microsoft\Internet Explorer\Quick Launch\User Pinned\StartMenu", Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData)).Replace(userName, chUserName));
                    RetValue.Add(string.Format(@"{0}\\Microsoft\Internet Explorer\Quick Launch\User Pinned\TaskBar", Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData)).Replace(userName, chUserName));
                    RetValue.Add(Environment.GetFolderPath(Environment.SpecialFolder.Favorites).Replace(userName, chUserName));
                    RetValue.Add(Environment.GetFolderPath(Environment.SpecialFolder.StartMenu).Replace(userName, chUserName));
                    RetValue.Add(Environment.GetFolderPath(Environment.SpecialFolder.Programs).Replace(userName, chUserName));
                    RetValue.Add(Environment.GetFolderPath(Environment.SpecialFolder.Startup).Replace(userName, chUserName));
                    RetValue.Add(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory).Replace(userName, chUserName));
                    RetValue.Add(Environment.GetFolderPath(Environment.SpecialFolder.Personal).Replace(userName, chUserName));

                }

                if (fillBrowserProfiles)
                {
                    // Only Firefox profile folders are added. They go through the same dedupe and
                    // filters.
                    RetValue.AddRange(cFileSystemHelper.MozillaProfiles);
                }
                // The order matters. Duplicates are removed first so each path is checked once,
                // and missing folders are dropped before the access check runs. If an exception
                // occurs earlier, the partly built list is returned without this filtering.
                RetValue = RetValue.Distinct().ToList<string>();
                RetValue.RemoveAll(x => !Directory.Exists(x));
                RetValue.RemoveAll(x => !hasWriteAccessToFolder(x));
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("GetProfiles", ex);
            }
            return RetValue;
        }

        /// <summary>
        /// A folder is kept only when it is both readable and writable.
        /// </summary>
        private static bool hasWriteAccessToFolder(string folderPath)
        {
            UserFileAccessRights ufa = new UserFileAccessRights(folderPath);

            if ((ufa.canWrite() && ufa.canRead()))
            {
                return true;
            }
            GlobalObjects.AppLogger.WriteLogVerbose(folderPath + "not having any access");
            return false;


        }
        /// <summary>
        /// Subdirs list
        /// </summary>
        /// <param name="sDir"></param>
        /// <returns></returns>
        private static List<string> DirRecursiveScan(String sDir)
        {
            List<string> dirs = new List<string>();
            try
            {
                foreach (String d in Directory.GetDirectories(sDir))
                {
                    dirs.Add(d);
                }
                foreach (String d in Directory.GetDirectories(sDir))
                {
                    dirs.AddRange(DirRecursiveScan(d));
                }
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("DirRecursiveScan", ex);

            }


            return dirs;
        }

        /// <summary>
        /// Appends to the caller's list and returns that same list. A folder that does not exist
        /// leaves it unchanged. Files of a folder are added before its subfolders are walked.
        /// </summary>
        public static List<string> GetFilesList(string sDir, ref List<string> files)
        {
            try
            {
                if (Directory.Exists(sDir))
                {
                    try
                    {
                        foreach (String f in Directory.GetFiles(sDir))
                        {
                            try
                            {
                                files.Add(f);
                            }
                            catch (Exception) { }
                        }

                        foreach (String d in Directory.GetDirectories(sDir))
                        {
                            // An unreadable subfolder is skipped and the walk continues with its
                            // siblings.
                            try
                            {
                                GetFilesList(d, ref files);
                            }
                            catch (Exception) { }
                        }
                    }
                    catch (Exception ex)
                    {
                        GlobalObjects.AppLogger.LogException("SearchDirList", ex);
                    }

                }
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("SearchDirList", ex);
            }
            return files;
        }


        public static bool FileExists(string File)
        {

            bool retValue = false;
            // Any result other than -1 counts as present.
            retValue = !(NativeWin32Calls.GetFileAttributes(File) == -1);
            return retValue;

        }

        /// <summary>
        /// Checks if a directory Exists.
        /// </summary>
        /// <param name="path">   Path</param> 
        /// <code>
        /// if (!DirectoryExists(@"c:\test") )
        /// {
        ///     DirectoryCreate(@"c:\test");
        /// }
        /// </code>
        public static bool DirectoryExists(string path)
        {
            // Only a result of exactly 1 counts as existing.
            return NativeWin32Calls.PathFileExists(path) == 1;
        }
    }
}
