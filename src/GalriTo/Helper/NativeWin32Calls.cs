using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;

namespace GalriTo.Helper
{
    /// <summary>
    /// Shell, file, network and window calls. Portable .NET calls where one does the job; user32
    /// only for the window calls that have no .NET counterpart.
    /// </summary>
    public static class NativeWin32Calls
    {
        /// <summary>
        /// Message that a second start sends to the running main window (WM_APP + 1).
        /// </summary>
        public const int WM_MAININSTANCESHOW = 0x8001;

        // Keeps the last region alive until the caller has copied it with Region.FromHrgn.
        private static Region oLastRegion;

        public static string GetShFolderPath(cEnumsAll.CSIDL csidl)
        {
            Environment.SpecialFolder folder;
            switch (csidl)
            {
                case cEnumsAll.CSIDL.CSIDL_COMMON_DESKTOPDIRECTORY: folder = Environment.SpecialFolder.CommonDesktopDirectory; break;
                case cEnumsAll.CSIDL.CSIDL_COMMON_PROGRAMS: folder = Environment.SpecialFolder.CommonPrograms; break;
                case cEnumsAll.CSIDL.CSIDL_COMMON_STARTUP: folder = Environment.SpecialFolder.CommonStartup; break;
                case cEnumsAll.CSIDL.CSIDL_FAVORITES: folder = Environment.SpecialFolder.Favorites; break;
                case cEnumsAll.CSIDL.CSIDL_PROGRAM_FILES: folder = Environment.SpecialFolder.ProgramFiles; break;
                case cEnumsAll.CSIDL.CSIDL_PROGRAM_FILESX86: folder = Environment.SpecialFolder.ProgramFilesX86; break;
                case cEnumsAll.CSIDL.CSIDL_PROGRAM_FILES_COMMON: folder = Environment.SpecialFolder.CommonProgramFiles; break;
                case cEnumsAll.CSIDL.CSIDL_SYSTEM: folder = Environment.SpecialFolder.System; break;
                case cEnumsAll.CSIDL.CSIDL_SYSTEMX86: folder = Environment.SpecialFolder.SystemX86; break;
                case cEnumsAll.CSIDL.CSIDL_WINDOWS: folder = Environment.SpecialFolder.Windows; break;
                default: return string.Empty;
            }
            return Environment.GetFolderPath(folder);
        }

        public static bool IsConnectionAvailable()
        {
            return NetworkInterface.GetIsNetworkAvailable();
        }

        public static cEnumsAll.Platform GetPlatform()
        {
            return Environment.Is64BitOperatingSystem ? cEnumsAll.Platform.x64 : cEnumsAll.Platform.X86;
        }

        /// <summary>
        /// Hardware address of the first working network card that is not a loopback, as hex
        /// digits; empty when there is none.
        /// </summary>
        public static string GetMACAddress()
        {
            NetworkInterface oNic = NetworkInterface.GetAllNetworkInterfaces().FirstOrDefault(x =>
                x.NetworkInterfaceType != NetworkInterfaceType.Loopback && x.OperationalStatus == OperationalStatus.Up);
            return oNic == null ? string.Empty : oNic.GetPhysicalAddress().ToString();
        }

        /// <summary>
        /// True when the drive with this root has at least SizeMb megabytes free.
        /// </summary>
        public static bool IsMinDiskAvalaible(string sDriveRoot, ulong SizeMb)
        {
            return (ulong)new DriveInfo(sDriveRoot).AvailableFreeSpace >= SizeMb * 1024 * 1024;
        }

        public static bool CreateDirectory(string lpPathName, IntPtr lpSecurityAttributes)
        {
            return Directory.CreateDirectory(lpPathName).Exists;
        }

        public static bool CopyFile(string lpExistingFileName, string lpNewFileName, bool bFailIfExists)
        {
            try
            {
                File.Copy(lpExistingFileName, lpNewFileName, !bFailIfExists);
                return true;
            }
            catch (IOException)
            {
                return false;
            }
        }

        public static bool DeleteFile(string lpFileName)
        {
            try
            {
                File.Delete(lpFileName);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// The attributes as a number, -1 when nothing stands at the path.
        /// </summary>
        public static int GetFileAttributes(string lpFileName)
        {
            return PathFileExists(lpFileName) == 1 ? (int)File.GetAttributes(lpFileName) : -1;
        }

        /// <summary>
        /// 1 when a file or folder stands at the path, else 0.
        /// </summary>
        public static int PathFileExists(string pszPath)
        {
            return (File.Exists(pszPath) || Directory.Exists(pszPath)) ? 1 : 0;
        }

        /// <summary>
        /// A rectangle with rounded corners, right and bottom edges excluded, handed back as a
        /// handle for Region.FromHrgn.
        /// </summary>
        public static IntPtr CreateRoundRectRgn(int nLeftRect, int nTopRect, int nRightRect, int nBottomRect, int nWidthEllipse, int nHeightEllipse)
        {
            GraphicsPath oPath = new GraphicsPath();
            oPath.AddArc(nLeftRect, nTopRect, nWidthEllipse, nHeightEllipse, 180, 90);
            oPath.AddArc(nRightRect - nWidthEllipse - 1, nTopRect, nWidthEllipse, nHeightEllipse, 270, 90);
            oPath.AddArc(nRightRect - nWidthEllipse - 1, nBottomRect - nHeightEllipse - 1, nWidthEllipse, nHeightEllipse, 0, 90);
            oPath.AddArc(nLeftRect, nBottomRect - nHeightEllipse - 1, nWidthEllipse, nHeightEllipse, 90, 90);
            oPath.CloseFigure();
            oLastRegion = new Region(oPath);
            using (Bitmap oBitmap = new Bitmap(1, 1))
            using (Graphics oGraphics = Graphics.FromImage(oBitmap))
            {
                return oLastRegion.GetHrgn(oGraphics);
            }
        }

        /// <summary>
        /// Moves the pointer over the notification area so that icons of ended programs go away.
        /// There is no such area to refresh off Windows.
        /// </summary>
        public static void RefreshTaskbarArea()
        {
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
            {
                return;
            }
            IntPtr hTray = FindWindowEx(IntPtr.Zero, IntPtr.Zero, "Shell_TrayWnd", null);
            hTray = FindWindowEx(hTray, IntPtr.Zero, "TrayNotifyWnd", null);
            hTray = FindWindowEx(hTray, IntPtr.Zero, "SysPager", null);
            hTray = FindWindowEx(hTray, IntPtr.Zero, "ToolbarWindow32", null);
            RECT oRect;
            GetClientRect(hTray, out oRect);
            const int WM_MOUSEMOVE = 0x0200;
            for (int x = 0; x < oRect.right; x += 5)
            {
                for (int y = 0; y < oRect.bottom; y += 5)
                {
                    SendMessage(hTray, WM_MOUSEMOVE, 0, (y << 16) + x);
                }
            }
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct RECT
        {
            public int left;
            public int top;
            public int right;
            public int bottom;
        }

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern IntPtr FindWindowEx(IntPtr hwndParent, IntPtr hwndChildAfter, string lpszClass, string lpszWindow);

        [DllImport("user32.dll")]
        private static extern bool GetClientRect(IntPtr hWnd, out RECT lpRect);

        [DllImport("user32.dll")]
        public static extern bool ReleaseCapture();

        [DllImport("user32.dll")]
        public static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);

        [DllImport("user32.dll")]
        public static extern bool IsIconic(IntPtr hWnd);

        [DllImport("user32.dll")]
        public static extern bool ShowWindowAsync(IntPtr hWnd, int nCmdShow);

        [DllImport("user32.dll")]
        public static extern bool SetForegroundWindow(IntPtr hWnd);
    }
}
