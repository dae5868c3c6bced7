/*
 * Holds what is known about one installed browser: display name, executable path, version text,
 * major version number, whether it is the default browser, and which scan type it maps to. The
 * scanning code fills these fields through the properties, and the extension checks read them
 * back.
 */
using System;
using System.Runtime.CompilerServices;

namespace GalriTo.Base.BrowserBase
{
    public class InstalledBrowser
    {
        #region Fields
        private string m_sName;

        private string m_sPath;

        private string m_sVersion;

        private int m_iMajorVersion;

        private bool m_bDefaultBrowser;

        /// <summary>
        /// Left at the enum's default (zero) value unless the scanning code recognises the
        /// executable.
        /// </summary>
        private GalriTo.cEnumsAll.eBaseScanType m_BrowserScanType;

         #endregion

        #region Properties
        public string Name
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_sName; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_sName = value; }
        }

        public string Path
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_sPath; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_sPath = value; }
        }

        public string Version
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_sVersion; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_sVersion = value; }
        }

        public int MajorVersion
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_iMajorVersion; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_iMajorVersion = value; }
        }

        public bool IsDefaultBrowser
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_bDefaultBrowser; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_bDefaultBrowser = value; }
        }

        public GalriTo.cEnumsAll.eBaseScanType BrowserType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_BrowserScanType; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_BrowserScanType = value; }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Starts the strings as empty and the major version at 0, so callers can run string
        /// methods on an unfilled record. IsDefaultBrowser starts false, and BrowserType starts at
        /// the enum's zero value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public InstalledBrowser()
        {
            m_sName = "";
            m_sPath = "";
            m_sVersion = "";
            m_iMajorVersion = 0;
        }
        #endregion
    }
}
