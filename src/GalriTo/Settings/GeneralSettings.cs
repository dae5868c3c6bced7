/*
 * Keeps the application's general options and its last-scan summary in memory and moves them to
 * and from the registry, while the list of scan types goes to an XML file at the settings path
 * instead. GetAllSettings loads in three steps: the general options, then the scan-type list, then
 * the last-scan counts and dates. Each save method writes the same encoded value name ids that its
 * load method reads, so a Get/Set pair must be changed together or values will stop
 * round-tripping. Every load and save catches its own exceptions and none of them rethrows; the
 * registry methods log the exception, while the scan-list methods drop it without logging.
 */
using System;
using System.Collections.Generic;
using GalriTo.Base;
using Microsoft.Win32;
using System.Windows.Forms;


namespace GalriTo.Settings
{
    public class GeneralSettings
    {
        /// <summary>
        /// Stays null after construction until LoadScanSettings succeeds, so readers must allow for
        /// null.
        /// </summary>
        private List<Scan_Type_Results> _lsScanSettings;

        /// <summary>
        /// The setter replaces the list reference; LoadScanSettings assigns a fresh copy through it
        /// after each read.
        /// </summary>
        public List<Scan_Type_Results> LsScanSettings
        {
            get
            {
                return _lsScanSettings;
            }

            set
            {
                _lsScanSettings = value;
            }
        }

        /// <summary>
        /// AutoUpdate, ScanRegistry, ScanStartup and ScanSecurity are not read or written by any
        /// load or save method in this class, so they hold only what callers set during the
        /// session.
        /// </summary>
        private bool _bAutoLaunch;
        private bool _bAutoUpdate;
        private bool _bAutoScan;
        private bool _bCloseOnExist;
        private bool _bScanRegistry;
        private bool _bScanStartUp;
        private bool _bScanSecurity;
        private bool _bPlaySound;
        /// <summary>
        /// GetGeneralSettings fills LangID and LangAbv, but SetGeneralSettings saves the language
        /// from CurrentLanguage instead, so changing only these two is never written back.
        /// </summary>
        private int _nLangID;
        private string _sLangAbv;

        /// <summary>
        /// Must be set to the chosen language before SetGeneralSettings runs, because its
        /// ShortNameAbv and eLangId are what get saved.
        /// </summary>
        public LanguageSettings CurrentLanguage;
        /// <summary>
        /// Created empty in the constructor.
        /// </summary>
        public List<LanguageSettings> LanguageSettings;
        #region GETSET Properties
        /// <summary>
        /// The licence state as the main page shows it: 1 activated, 2 trial, 0 not activated.
        /// </summary>
        public int nRegStatus
        {
            get
            {
                // Read from the licence manager on every get; nothing is cached here, so the value
                // follows any change in the licence state.
                switch (GlobalObjects.LicManager.regDetails.RegStatus)
                {
                    case eRegStats.Registered:
                        return 1;
                    case eRegStats.Trial:
                        return 2;
                    // Every eRegStats value other than Registered and Trial maps to 0, not just
                    // one specific state.
                    default:
                        return 0;
                }
            }
        }

        public bool AutoLaunch
        {
            get
            {
                return _bAutoLaunch;
            }

            set
            {
                _bAutoLaunch = value;
            }
        }

        public bool AutoUpdate
        {
            get
            {
                return _bAutoUpdate;
            }

            set
            {
                _bAutoUpdate = value;
            }
        }

        public bool AutoScan
        {
            get
            {
                return _bAutoScan;
            }

            set
            {
                _bAutoScan = value;
            }
        }

        public bool CloseOnExist
        {
            get
            {
                return _bCloseOnExist;
            }

            set
            {
                _bCloseOnExist = value;
            }
        }

        public bool ScanRegistry
        {
            get
            {
                return _bScanRegistry;
            }

            set
            {
                _bScanRegistry = value;
            }
        }

        public bool ScanStartup
        {
            get
            {
                return _bScanStartUp;
            }

            set
            {
                _bScanStartUp = value;
            }
        }

        public bool ScanSecurity
        {
            get
            {
                return _bScanSecurity;
            }

            set
            {
                _bScanSecurity = value;
            }
        }

        public bool PlaySound
        {
            get
            {
                return _bPlaySound;
            }

            set
            {
                _bPlaySound = value;
            }
        }

        public int LangID
        {
            get
            {
                return _nLangID;
            }

            set
            {
                _nLangID = value;
            }
        }

        public string LangAbv
        {
            get
            {
                return _sLangAbv;
            }

            set
            {
                _sLangAbv = value;
            }
        }
        #endregion

        /// <summary>
        /// Creating CurrentLanguage up front lets SetGeneralSettings read its members without a
        /// null check even when no language has been chosen yet.
        /// </summary>
        public GeneralSettings()
        {
            CurrentLanguage = new Base.LanguageSettings();
            LanguageSettings = new List<Base.LanguageSettings>();
        }

        /// <summary>
        /// The three loads are independent and each catches its own exceptions, so a failure in the
        /// first does not stop the second or third from running.
        /// </summary>
        public void GetAllSettings()
        {
            this.GetGeneralSettings();
            this.LoadScanSettings();
            this.GetLastScanDetails();
        }

        /// <summary>
        /// Returns the deserializer's result; if an exception is thrown, LsScanSettings keeps its
        /// previous value because the assignment is never reached.
        /// </summary>
        public bool LoadScanSettings()
        {
            bool bstats = false;

            try
            {
                List<Scan_Type_Results> lsScanTypes = new List<Scan_Type_Results>();
                // The list is passed by ref, so the deserializer can fill or replace the empty
                // instance created above.
                bstats = GlobalObjects.SERIALIZE_DATA.DeserializeObjectFromXML<List<Scan_Type_Results>>(ref lsScanTypes, GlobalObjects.GetAppPathSettingsPath());
                // Copying into a new list keeps LsScanSettings from holding the instance the
                // deserializer worked on; the copy is shallow, so the Scan_Type_Results items
                // themselves are shared.
                this.LsScanSettings = new List<Scan_Type_Results>(lsScanTypes);
                lsScanTypes = null;
            }
            catch (Exception)
            {
            }

            return bstats;
        }

        public bool SetScanSettings()
        {
            bool bstats = false;
            try
            {
                if (bstats)
                {
                    LoadScanSettings();
                }
            }
            catch (Exception)
            {
            }

            return bstats;
        }

        /// <summary>
        /// Writes the given list to the same settings path that LoadScanSettings reads, so the two
        /// must keep using GetAppPathSettingsPath.
        /// </summary>
        public bool SetScanSettings(List<Scan_Type_Results> lsSettings)
        {
            bool bstats = false;
            try
            {
                bstats = GlobalObjects.SERIALIZE_DATA.SerializeObjToXML<List<Scan_Type_Results>>(lsSettings, GlobalObjects.GetAppPathSettingsPath());
                // Reloading after a successful write makes LsScanSettings reflect what the file
                // now holds rather than the caller's list instance; the returned value is the
                // write result alone.
                if (bstats)
                {
                    LoadScanSettings();
                }
            }
            catch (Exception)
            {
            }

            return bstats;
        }

        
        /// <summary>
        /// Reads thirteen registry values into a new cLastScanSettings; the second argument of each
        /// read is the value passed for a missing entry, 0 for counts and an empty string for
        /// dates. Returns null only when an exception is thrown, after logging it.
        /// </summary>
        public cLastScanSettings GetLastScanDetails()
        {
            cLastScanSettings lastScanDetails = null;
            try
            {
                cLastScanSettings lsSettings = new cLastScanSettings();
                lsSettings.TotalTraceCount = GlobalObjects.GetCommonRegValue<int>(EncodedStrings.Get(58214), 0);
                // The stored int is cast to the enum without a range check, so an int that matches
                // no defined member still becomes a CleanStatus value.
                lsSettings.CleanStatus = (cEnumsAll.eCleanStatus)GlobalObjects.GetCommonRegValue<int>(EncodedStrings.Get(58252), 0);
                lsSettings.CleanCount = GlobalObjects.GetCommonRegValue<int>(EncodedStrings.Get(58278), 0);
                lsSettings.SecureCount = GlobalObjects.GetCommonRegValue<int>(EncodedStrings.Get(58308), 0);
                lsSettings.PasswordTraceCount = GlobalObjects.GetCommonRegValue<int>(EncodedStrings.Get(58340), 0);
                lsSettings.CreditCardCount = GlobalObjects.GetCommonRegValue<int>(EncodedStrings.Get(58366), 0);
                lsSettings.SocialSecuritCount = GlobalObjects.GetCommonRegValue<int>(EncodedStrings.Get(58392), 0);
                lsSettings.TelephoneCount = GlobalObjects.GetCommonRegValue<int>(EncodedStrings.Get(58418), 0);
                lsSettings.nVaultStatus = GlobalObjects.GetCommonRegValue<int>(EncodedStrings.Get(58444), 0);
                lsSettings.nSelectedTraces = GlobalObjects.GetCommonRegValue<int>(EncodedStrings.Get(58476), 0);
                lsSettings.LastScanTraceCount = GlobalObjects.GetCommonRegValue<int>(EncodedStrings.Get(58514), 0);
                // Dates are kept as strings in the registry and turned back into DateTime? here,
                // mirroring GetDateTimeToString in SetLastScanDetails.
                lsSettings.ScanDate = GlobalObjects.GetCommonRegValue<string>(EncodedStrings.Get(58552), string.Empty).GetStringToDateTime();
                lsSettings.CleanDate = GlobalObjects.GetCommonRegValue<string>(EncodedStrings.Get(58578), string.Empty).GetStringToDateTime();
                // Assigned only after all thirteen reads finish, so a caller never receives a
                // half-filled object.
                lastScanDetails = lsSettings;
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException(EncodedStrings.Get(58606), ex);
            }


            return lastScanDetails;
        }

        /// <summary>
        /// Writes the same thirteen names GetLastScanDetails reads: counts and the status as DWord,
        /// the two dates as String. A null argument writes nothing.
        /// </summary>
        public bool SetLastScanDetails(cLastScanSettings oLastScanDetails)
        {
            bool bStatus = false;

            try
            {
                if (oLastScanDetails != null)
                {
                    // If one write throws, the values written before it stay in the registry and
                    // the rest are skipped.
                    GlobalObjects.SetCommonRegValue<int>(EncodedStrings.Get(58214), oLastScanDetails.TotalTraceCount, RegistryValueKind.DWord);
                    // The enum is cast to int so it can be stored as a DWord, matching the cast
                    // back on read.
                    GlobalObjects.SetCommonRegValue<int>(EncodedStrings.Get(58252), (int)oLastScanDetails.CleanStatus, RegistryValueKind.DWord);
                    GlobalObjects.SetCommonRegValue<int>(EncodedStrings.Get(58278), oLastScanDetails.CleanCount, RegistryValueKind.DWord);
                    GlobalObjects.SetCommonRegValue<int>(EncodedStrings.Get(58308), oLastScanDetails.SecureCount, RegistryValueKind.DWord);
                    GlobalObjects.SetCommonRegValue<int>(EncodedStrings.Get(58340), oLastScanDetails.PasswordTraceCount, RegistryValueKind.DWord);
                    GlobalObjects.SetCommonRegValue<int>(EncodedStrings.Get(58366), oLastScanDetails.CreditCardCount, RegistryValueKind.DWord);
                    GlobalObjects.SetCommonRegValue<int>(EncodedStrings.Get(58392), oLastScanDetails.SocialSecuritCount, RegistryValueKind.DWord);
                    GlobalObjects.SetCommonRegValue<int>(EncodedStrings.Get(58418), oLastScanDetails.TelephoneCount, RegistryValueKind.DWord);
                    GlobalObjects.SetCommonRegValue<int>(EncodedStrings.Get(58444), oLastScanDetails.nVaultStatus, RegistryValueKind.DWord);
                    GlobalObjects.SetCommonRegValue<int>(EncodedStrings.Get(58476), oLastScanDetails.nSelectedTraces, RegistryValueKind.DWord);
                    GlobalObjects.SetCommonRegValue<int>(EncodedStrings.Get(58514), oLastScanDetails.LastScanTraceCount, RegistryValueKind.DWord);
                    GlobalObjects.SetCommonRegValue<string>(EncodedStrings.Get(58552), oLastScanDetails.ScanDate.GetDateTimeToString(), RegistryValueKind.String);
                    GlobalObjects.SetCommonRegValue<string>(EncodedStrings.Get(58578), oLastScanDetails.CleanDate.GetDateTimeToString(), RegistryValueKind.String);
                }
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException(EncodedStrings.Get(58680), ex);
            }


            return bStatus;
        }

        
        /// <summary>
        /// Reads six values: the four booleans are stored as ints, and the language as an id and an
        /// abbreviation.
        /// </summary>
        public bool GetGeneralSettings()
        {
            bool bStatus = false;
            try
            {
                // Convert.ToBoolean treats any non-zero int as true, so a stored 2 loads as true
                // and is saved back as 1.
                AutoLaunch = Convert.ToBoolean(GlobalObjects.GetCommonRegValue<int>(EncodedStrings.Get(58754), 1));
                AutoScan = Convert.ToBoolean(GlobalObjects.GetCommonRegValue<int>(EncodedStrings.Get(58778), 0));
                LangID = GlobalObjects.GetCommonRegValue<int>(EncodedStrings.Get(58798), 33);
                LangAbv = GlobalObjects.GetCommonRegValue<string>(EncodedStrings.Get(58814), EncodedStrings.Get(58834));
                // An exception on any read stops the rest, so properties assigned before it hold
                // the new values and later ones keep their old values.
                CloseOnExist = Convert.ToBoolean(GlobalObjects.GetCommonRegValue<int>(EncodedStrings.Get(58842), 0));
                PlaySound = Convert.ToBoolean(GlobalObjects.GetCommonRegValue<int>(EncodedStrings.Get(58868), 1));
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException(EncodedStrings.Get(58890), ex);
            }
            return bStatus;
        }

        /// <summary>
        /// Returns true only when every write has completed; an exception partway leaves the
        /// earlier writes in place and returns false after logging.
        /// </summary>
        public bool SetGeneralSettings()
        {
            bool bStatus = false;
            try
            {
                // Convert.ToInt32 turns true into 1 and false into 0 for the DWord value.
                GlobalObjects.SetCommonRegValue<int>(EncodedStrings.Get(58754), Convert.ToInt32(AutoLaunch), RegistryValueKind.DWord);
                GlobalObjects.SetCommonRegValue<int>(EncodedStrings.Get(58778), Convert.ToInt32(AutoScan), RegistryValueKind.DWord);
                GlobalObjects.SetCommonRegValue<int>(EncodedStrings.Get(58842), Convert.ToInt32(CloseOnExist), RegistryValueKind.DWord);
                GlobalObjects.SetCommonRegValue<int>(EncodedStrings.Get(58868), Convert.ToInt32(PlaySound), RegistryValueKind.DWord);
                // The language is taken from CurrentLanguage, not from the LangAbv and LangID
                // properties that GetGeneralSettings fills.
                GlobalObjects.SetCommonRegValue<string>(EncodedStrings.Get(58814), CurrentLanguage.ShortNameAbv, RegistryValueKind.String);
                GlobalObjects.SetCommonRegValue<int>(EncodedStrings.Get(58798), Convert.ToInt32(CurrentLanguage.eLangId), RegistryValueKind.DWord);
                // Writes the abbreviation a second time, under the same value name, to the key
                // from GetCommonVARAppDataKey, calling Registry.SetValue directly instead of
                // SetCommonRegValue; Registry.SetValue creates that key if it does not exist.
                Registry.SetValue(GlobalObjects.GetCommonVARAppDataKey(), EncodedStrings.Get(58814), CurrentLanguage.ShortNameAbv,RegistryValueKind.String);
                // Placed after the last write so that any exception above leaves this false.
                bStatus = true;
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException(EncodedStrings.Get(58930), ex);
            }
            return bStatus;
        }
    }

    /// <summary>
    /// Carries the last scan's counts, status and dates between the registry and callers;
    /// GeneralSettings fills it in GetLastScanDetails and saves it in SetLastScanDetails.
    /// </summary>
    public class cLastScanSettings
    {
        private int _nTotalTraceCount;
        private int _nLastScanTraceCount;
        private int _nPasswordTraceCount;
        private int _nCreditCardCount;
        private int _nSocialSecuritCount;
        private int _nTelephoneCount;
        /// <summary>
        /// Nullable so that a scan or clean date can be absent; both dates pass through the string
        /// conversions in GeneralSettings.
        /// </summary>
        private DateTime? _ScanDate;
        /// <summary>
        /// Until set, this holds the enum's zero value, the same value GetLastScanDetails casts
        /// from a missing entry read as 0.
        /// </summary>
        private cEnumsAll.eCleanStatus _eCleanStatus;
        private int _nCleanCount;
        private int _nSecureCount;
        private DateTime? _CleanDate;
        private int _nVaultStatus;
        private int _nSelectedTraces;

        public int TotalTraceCount
        {
            get
            {
                return _nTotalTraceCount;
            }

            set
            {
                _nTotalTraceCount = value;
            }
        }

        public int LastScanTraceCount
        {
            get
            {
                return _nLastScanTraceCount;
            }

            set
            {
                _nLastScanTraceCount = value;
            }
        }

        public int PasswordTraceCount
        {
            get
            {
                return _nPasswordTraceCount;
            }

            set
            {
                _nPasswordTraceCount = value;
            }
        }

        public int CreditCardCount
        {
            get
            {
                return _nCreditCardCount;
            }

            set
            {
                _nCreditCardCount = value;
            }
        }

        public int SocialSecuritCount
        {
            get
            {
                return _nSocialSecuritCount;
            }

            set
            {
                _nSocialSecuritCount = value;
            }
        }

        public int TelephoneCount
        {
            get
            {
                return _nTelephoneCount;
            }

            set
            {
                _nTelephoneCount = value;
            }
        }

        public DateTime? ScanDate
        {
            get
            {
                return _ScanDate;
            }

            set
            {
                _ScanDate = value;
            }
        }

        public cEnumsAll.eCleanStatus CleanStatus
        {
            get
            {
                return _eCleanStatus;
            }

            set
            {
                _eCleanStatus = value;
            }
        }

        public int CleanCount
        {
            get
            {
                return _nCleanCount;
            }

            set
            {
                _nCleanCount = value;
            }
        }

        public int SecureCount
        {
            get
            {
                return _nSecureCount;
            }

            set
            {
                _nSecureCount = value;
            }
        }

        public DateTime? CleanDate
        {
            get
            {
                return _CleanDate;
            }

            set
            {
                _CleanDate = value;
            }
        }

        public int nVaultStatus
        {
            get
            {
                return _nVaultStatus;
            }

            set
            {
                _nVaultStatus = value;
            }
        }

        public int nSelectedTraces
        {
            get
            {
                return _nSelectedTraces;
            }

            set
            {
                _nSelectedTraces = value;
            }
        }
    }

}
