/*
 * Checks a list of configured URLs for an update manifest in XML and decides which application or
 * browser-extension updates are newer than what is installed. It then downloads them through a
 * DownloadManager and installs each one by its type. CheckForUpdates fills LsUpdatesToDownload,
 * and both DownloadUpdates and InstallUpdates read that list, so they only have work after a
 * successful check. Download events from the DownloadManager are passed on through this class's
 * own events, and the stop and pause flags are copied into the downloader. CheckPhoneNo reads the
 * manifest file that CheckForUpdates saved to disk.
 */
using GalriTo.Base;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Data;
using System.Diagnostics;
using GalriTo.Base.BrowserBase;
using System.ServiceModel;

namespace GalriTo.Upgrader
{
    public class UpgradeManager
    {
        //Events
        public delegate void delCheckUpgradeInitiated(bool bResult);
        public event delCheckUpgradeInitiated CheckUpgradeInitiated;

        public delegate void delCheckUpdateCompleted(bool bResult);
        public event delCheckUpdateCompleted CheckUpgradeCompleted;

        //Raised when TotalDownloadinfo is initiated
        public delegate void delTotalUpdatedDownloadInitiated(int updateCount);
        public event delTotalUpdatedDownloadInitiated TotalDownloadInitiated;

        //Raised when TotalDownloadinfo is in progress
        public delegate void delTotalUpdatedDownloadProgress(cProgressArgs CurrProgress);
        public event delTotalUpdatedDownloadProgress TotalDownloadProgress;

        //Raised when TotalDownloadinfo is completed
        public delegate void delTotalUpdatedDownloadCompleted(bool bSuccess);
        public event delTotalUpdatedDownloadCompleted TotalDownloadComplete;

        //Raised when DownloadInfo is initiated
        public event DownloadManager.delDownloadInitiated DownloadInitiated;

        //Raised when DownloadInfo is in progress
        public event DownloadManager.delDownloadProgress DownloadProgress;

        //Raised when DownloadInfo is completed
        public event DownloadManager.delDownloadCompleted DownloadCompleted;

        //Raised when Installation is initiated
        public delegate void delUpdateInstallInitated();
        public event delUpdateInstallInitated InstallInitiated;

        //Raised when Installation is Completed
        public delegate void delUpdateInstallComplete(bool bSucess);
        public event delUpdateInstallComplete InstallComplete;

        //Events
        #region PstrPrivateMembers

        private bool _StopDownload = false;
        private bool _PauseDownload = false;

        /// <summary>
        /// Cleared at the start of every CheckForUpdates call and refilled with the updates found
        /// to be newer; each entry gets its LocalSavePath set before it is added, and the download
        /// and install steps rely on that path.
        /// </summary>
        public List<cUpgrade> LsUpdatesToDownload;       
        public DownloadManager fileDownloader;  
        #endregion    

        /// <summary>
        /// The downloader's three events are subscribed once here, so a single DownloadManager
        /// instance serves every check, download and install done by this manager.
        /// </summary>
        public UpgradeManager()
        {
            LsUpdatesToDownload = new List<cUpgrade>();
            fileDownloader = new DownloadManager();

            fileDownloader.DownloadInitiated += new DownloadManager.delDownloadInitiated(fileDownloader_DownloadInitiated);
            fileDownloader.DownloadProgress += new DownloadManager.delDownloadProgress(fileDownloader_DownloadProgress);
            fileDownloader.DownloadCompleted += new DownloadManager.delDownloadCompleted(fileDownloader_DownloadCompleted);
        }

        #region PstrPropterties

        /// <summary>
        /// The setter pushes the value into fileDownloader so that a running download sees it; the
        /// getter returns only the local copy.
        /// </summary>
        public bool StopDownload
        {
            get { return _StopDownload; }
            set
            {
                _StopDownload = value;
                fileDownloader.StopDownload = value;
            }
        }

        public bool PauseDownload
        {
            get { return _PauseDownload; }
            set
            {
                _PauseDownload = value;
                fileDownloader.PauseDownload = value;
            }
        }
        #endregion

		
        #region PstrEventListeners

        /// <summary>
        /// Each forwarding handler passes the downloader's arguments on unchanged; the null check
        /// skips the call when nobody has subscribed to this class's event.
        /// </summary>
        private void fileDownloader_DownloadCompleted(cUpgrade oUpdate, eDownloadStatus DownloadStatus)
        {
            if (DownloadCompleted != null)
                DownloadCompleted(oUpdate, DownloadStatus);
        }

        private void fileDownloader_DownloadProgress(long totalFileSize, long downloadFileSize)
        {
            if (DownloadProgress != null)
            {
                DownloadProgress(totalFileSize, downloadFileSize);
            }
        }

        private void fileDownloader_DownloadInitiated(cUpgrade oUpdate)
        {
            if (DownloadInitiated != null)
            {
                DownloadInitiated(oUpdate);
            }
        }
        #endregion
        #region PstrUpgradeSetup
        /// <summary>
        /// Reads URL_COUNT and then keys UPDATE_CHECK_URL_1 through UPDATE_CHECK_URL_N in order, so
        /// a count of 2 reads keys _1 and _2. A missing count converts to 0 and gives an empty
        /// list. A non-numeric count throws before any URL is added, so the error is logged and an
        /// empty list is returned. The list is created first, so callers get an empty list rather
        /// than null.
        /// </summary>
        public List<string> GetUpdateUrlList()
        {
            List<string> _LsUpdateUrl = null;
            try
            {
                _LsUpdateUrl = new List<string>();
                if (System.Configuration.ConfigurationManager.AppSettings.HasKeys())
                {
                    int count = Convert.ToInt32(ConfigurationManager.AppSettings["URL_COUNT"]);
                    for (int i = 1; i <= count; i++)
                    {
                        _LsUpdateUrl.Add(ConfigurationManager.AppSettings["UPDATE_CHECK_URL_" + i]);
                    }
                    // Each configured URL is rewritten to point at a language- and
                    // country-specific manifest, and list order is kept so CheckForUpdates tries
                    // them in configuration order.
                    _LsUpdateUrl = _LsUpdateUrl.Select(x => FormatPatternUrl(x)).ToList();
                }
            }
            catch (Exception Ex)
            {
                GlobalObjects.AppLogger.LogException("UpgradeManager:GetUpdateUrlList()", Ex);
            }
            return _LsUpdateUrl;
        }

        //Format url with required language and country code
        private static string FormatPatternUrl(string x)
        {
            // Example: a URL ending in /updates/update.xml with language "en" and country "US"
            // becomes .../updates/XMLFiles/update_en_US.xml. Resolving "XMLFiles/" against the URL
            // replaces its last segment. Language comes before country, and an empty part is
            // dropped along with its underscore. On any exception, such as a null or malformed
            // URL, the input is returned unchanged.
            try
            {
                Uri baseUri = new Uri(new Uri(x), "XMLFiles/");
                string BasePath = baseUri.AbsoluteUri;
                string filename = Path.GetFileNameWithoutExtension(x);
                string ext = Path.GetExtension(x);
                string country = GlobalObjects.GetCountryCode();
                country = (string.IsNullOrEmpty(country) ? "" : "_" + country);
                string language = GlobalObjects.GENERAL_SETTINGS.CurrentLanguage.ShortNameAbv;
                language = (string.IsNullOrEmpty(language) ? "" : "_" + language);

                string FileName = string.Format("{0}{1}{2}{3}", filename, language, country, ext);
                x = new Uri(baseUri, FileName).AbsoluteUri;
                Trace.WriteLine(x);
            }
            catch (Exception Ex)
            {
                GlobalObjects.AppLogger.LogException("FormatPatternUrl", Ex);
            }
            return x;
        }
        #endregion

        #region PstrUpgradeMethods

        /// <summary>
        /// Returns UptoDate when no manifest could be fetched, UnknownError when the saved manifest
        /// cannot be deserialized, AppAvailable when the application itself is newer, or an
        /// extension result. An exception is logged and returns whatever result had been reached,
        /// which is UptoDate until an extension was found.
        /// </summary>
        public eUpgradeStats CheckForUpdates(bool bRaiseEvents = true)
        {
            eUpgradeStats _eUpgradeResult = eUpgradeStats.UptoDate;
            try
            {
                bool _bResult = false;
                List<string> _lsUpdateCheckUrl = GetUpdateUrlList();
                string _XMlString = string.Empty;

                // _bResult is still false here, so this clears any stop or pause left over from an
                // earlier download before the manifest is fetched.
                StopDownload = _bResult;
                PauseDownload = _bResult;
                LsUpdatesToDownload.Clear();

                // URLs are tried in order, and the first one that DownloadWebPage reports as
                // successful ends the loop.
                foreach (string _UpdateUrl in _lsUpdateCheckUrl)
                {
                    if (fileDownloader.DownloadWebPage(_UpdateUrl, out _XMlString))
                    {
                        break;
                    }
                }

                // An unreachable manifest is reported as UptoDate, not as an error.
                if (string.IsNullOrEmpty(_XMlString))
                    return _eUpgradeResult;
                else
                {
                    // The manifest is written to disk and read back from that file, which leaves a
                    // copy that CheckPhoneNo later reads.
                    GlobalObjects.AppLogger.WriteToFile(_XMlString, GlobalObjects.GetUpdateXMlPath(), false);
                }

                List<cUpgrade> lsUpgrades = null;
                if (!GlobalObjects.SERIALIZE_DATA.DeserializeObjectFromXML(ref lsUpgrades, GlobalObjects.GetUpdateXMlPath()))
                    return _eUpgradeResult = eUpgradeStats.UnknownError;

                // The first application-type entry wins, and a newer application version returns
                // AppAvailable straight away. In that case the extension checks and the saving of
                // notifications are skipped.
                cUpgrade _oUpgrade = lsUpgrades.FirstOrDefault(x => (x.UpdateType == eUpgradeType.ApplicationUpdate ||
                    x.UpdateType == eUpgradeType.AppMandatoryUpdate || x.UpdateType == eUpgradeType.AppOpenInUrl));

                if (_oUpgrade != null)
                {
                    Version _CurrentVesion = new Version(GlobalObjects.GetApplicationVersion());
                    Version _AppVersion = new Version(string.IsNullOrEmpty(_oUpgrade.UpdateVersion) ? "0.0.0.0" : _oUpgrade.UpdateVersion);
                    if (_AppVersion > _CurrentVesion)
                    {
                        _oUpgrade.LocalSavePath = Path.Combine(GlobalObjects.GetUpdateSavePath(), _oUpgrade.Key);
                        LsUpdatesToDownload.Add(_oUpgrade);
                        return _eUpgradeResult = eUpgradeStats.AppAvailable;
                    }
                }

                cUpgrade _oIEUpgrade = lsUpgrades.FirstOrDefault(x => x.UpdateType == eUpgradeType.IEExtensionUpdate);

                // The IE extension is only considered when the IE major version is at least 11 and
                // the extension is already installed; updates are never offered as new installs.
                if (_oIEUpgrade != null && GlobalObjects.IEVerion.Major >= 11)
                {
                    cBrowserStatus _objBrowserStatus = new cBrowserStatus();
                    if (_objBrowserStatus.IsInternetExplrerExtensionInstalled())
                    {
                        Version _CurrentIEExtensionVesion = _objBrowserStatus.GetIEToolbarVersion();
                        Version _IEExtensionVersion = new Version(string.IsNullOrEmpty(_oIEUpgrade.UpdateVersion) ? "0.0.0.0" : _oIEUpgrade.UpdateVersion);
                        if (_IEExtensionVersion > _CurrentIEExtensionVesion)
                        {
                            _oIEUpgrade.LocalSavePath = Path.Combine(GlobalObjects.GetUpdateSavePath(), _oIEUpgrade.Key);
                            LsUpdatesToDownload.Add(_oIEUpgrade);
                            _eUpgradeResult = eUpgradeStats.IEExtensionUpdate;
                        }
                    }
                }


                cUpgrade _oFirefoxUpgrade = lsUpgrades.FirstOrDefault(x => x.UpdateType == eUpgradeType.FirefoxExtensionUpdate);

                if (_oFirefoxUpgrade != null)
                {
                    cBrowserStatus _objBrowserStatus = new cBrowserStatus();
                    if (_objBrowserStatus.IsFirefoxExtensionInstalled())
                    {
                        cInstallFirefoxExtension _objFirefoxExtension = new cInstallFirefoxExtension();
                        Version _CurrentFirefoxExtensionVesion = _objFirefoxExtension.GetExtensioVersion();
                        Version _FirefoxExtensionVersion = new Version(string.IsNullOrEmpty(_oFirefoxUpgrade.UpdateVersion) ? "0.0.0.0" : _oFirefoxUpgrade.UpdateVersion);
                        if (_FirefoxExtensionVersion > _CurrentFirefoxExtensionVesion)
                        {
                            _oFirefoxUpgrade.LocalSavePath = Path.Combine(GlobalObjects.GetUpdateSavePath(), _oFirefoxUpgrade.Key);
                            LsUpdatesToDownload.Add(_oFirefoxUpgrade);
                            // When both extensions need updating, the IE result set above is
                            // upgraded to IEAndFirefoxExtensionUpdate.
                            if (_eUpgradeResult == eUpgradeStats.IEExtensionUpdate)
                                _eUpgradeResult = eUpgradeStats.IEAndFirefoxExtensionUpdate;
                            else
                                _eUpgradeResult = eUpgradeStats.FirefoxExtensionUpdate;
                        }
                    }
                }
                // Where(...).ToList() yields a list even when no entry matches, so the
                // notification file is rewritten on each check that reaches this line, possibly
                // with an empty list.
                List<cUpgrade> LsNotification = lsUpgrades.Where(x => x.UpdateType == eUpgradeType.OfferNotification).ToList();
                if (LsNotification != null)
                {
                    GlobalObjects.SERIALIZE_DATA.SerializeObjToXML<List<cUpgrade>>(LsNotification, GlobalObjects.GetAppPathNotificationPath());
                }

                return _eUpgradeResult;
            }
            catch (System.Exception Ex)
            {
                GlobalObjects.AppLogger.LogException("UpgradeManager:CheckForUpdates()", Ex);
            }
            return _eUpgradeResult;
        }

        /// <summary>
        /// Clears the stop and pause flags, then downloads the queued updates one after another. It
        /// returns Failed only when nothing is queued or the outer code throws. An exception from
        /// one item is logged and the loop moves on to the next, so Success is returned even if
        /// single items failed; per-item results reach callers through the forwarded
        /// DownloadCompleted event. The finally block also runs on the early Failed return.
        /// </summary>
        public eDownloadStatus DownloadUpdates(bool verifyHash = true)
        {
            bool _bResult = false;
            StopDownload = _bResult;
            PauseDownload = _bResult;
            try
            {
                if (LsUpdatesToDownload == null || LsUpdatesToDownload.Count == 0)
                    return eDownloadStatus.Failed;

                //Raise Events
                if (TotalDownloadInitiated != null)
                    TotalDownloadInitiated(LsUpdatesToDownload.Count);

                // ForEach runs synchronously on the caller's thread, so this method blocks until
                // every queued file has been attempted.
                LsUpdatesToDownload.ForEach(oUpdate =>
                {
                    try
                    {
                        fileDownloader.DownloadResumableFile(oUpdate, bRaiseEvents: true, bVerifyHash: verifyHash);
                    }
                    catch (Exception Ex)
                    {
                        GlobalObjects.AppLogger.LogException("UpgradeManager:DownloadUpdates() InnerLoop", Ex);
                    }
                });
                

                return eDownloadStatus.Success;
            }
            catch (Exception Ex)
            {
                GlobalObjects.AppLogger.LogException("UpgradeManager:DownloadUpdates()", Ex);
                return eDownloadStatus.Failed;
            }
            finally
            {
                // Make sure that this is raised.
                if (InstallComplete != null)
                    InstallComplete(true);
            }
        }

        /// <summary>
        /// With an argument, only that update is installed; with null, every entry in
        /// LsUpdatesToDownload is installed in list order, and an empty list returns false. The
        /// lambda captures bRes, so each case that assigns it overwrites the earlier value. For a
        /// list of [IE extension, database update] the result comes from InstallDBUpdate, while a
        /// list holding only an extension returns false because those cases never set bRes. An
        /// exception stops the remaining items and returns false.
        /// </summary>
        public bool InstallUpdates(cUpgrade oUpgrade = null)
        {
            bool bRes = false;
            try
            {
                //Raise Events
                if (InstallInitiated != null)
                    InstallInitiated();

                Action<cUpgrade> InstallUpdate = (x) =>
                {
                    switch (x.UpdateType)
                    {
                        // An application update that is not an offer kills the current process
                        // inside InstallApplicationUpdate. Any items after it in the list are
                        // therefore never installed, and this method does not return.
                        case eUpgradeType.AppMandatoryUpdate:
                        case eUpgradeType.ApplicationUpdate:
                        case eUpgradeType.AppOfferUpdate:
                            InstallApplicationUpdate(x);
                            break;
                        case eUpgradeType.AppOpenInUrl:
                            // The browser or handler opens UpgradeUrl instead of a downloaded file
                            // being run, so the install counts as done as soon as RunPrc returns.
                            GlobalObjects.oHelper.RunPrc(x.UpgradeUrl, "");
                            bRes = true;
                            break;
                        case eUpgradeType.DataBaseUpdate:
                            bRes = InstallDBUpdate(x);
                            break;
                        case eUpgradeType.OfferNotification:
                            bRes = true;
                            break;
                        case eUpgradeType.IEExtensionUpdate:
                            InstallInternetExplorerExtension(x);
                            break;
                        case eUpgradeType.FirefoxExtensionUpdate:
                            InstallFirefoxExtension(x);
                            break;
                    }
                };

                if (oUpgrade != null)
                    InstallUpdate(oUpgrade);
                else
                    LsUpdatesToDownload.ForEach(x => InstallUpdate(x));
            }
            catch (Exception Ex)
            {
                GlobalObjects.AppLogger.LogException("UpgradeManager:InstallUpdates()", Ex);
                bRes = false;
            }
            return bRes;
        }

        /// <summary>
        /// Overwrites the security database with the downloaded file. Copy errors are not caught
        /// here but by InstallUpdates, which then returns false.
        /// </summary>
        private bool InstallDBUpdate(cUpgrade oUpdate)
        {
            File.Copy(oUpdate.LocalSavePath, GlobalObjects.GetSecurityDBPath(), true);
            return true;
        }

        /// <summary>
        /// Runs the downloaded installer with silent, no-cancel switches. On Windows versions with
        /// major number above 5 it asks for elevation through the runas verb. If Start throws, for
        /// example when the elevation prompt is declined, the catch logs it and the kill below is
        /// never reached, so the app keeps running.
        /// </summary>
        public void InstallApplicationUpdate(cUpgrade oUpdate)
        {
            try
            {
                Process _Process = new Process();
                _Process.StartInfo.FileName = oUpdate.LocalSavePath;
                _Process.StartInfo.Arguments = "/SILENT /NOCANCEL";
                if (System.Environment.OSVersion.Version.Major > 5)
                {
                    _Process.StartInfo.Verb = "runas"; //To support UAC
                }
                _Process.Start();
                //Kill currently executing process
                if(oUpdate.UpdateType != eUpgradeType.AppOfferUpdate)
                Process.GetCurrentProcess().Kill();
            }
            catch (Exception Ex)
            {
                GlobalObjects.AppLogger.LogException("UpgradeManager:InstallApplicationUpdate()", Ex);
            }
        }

        /// <summary>
        /// Starts the extension installer the same way as an application update, but the current
        /// process keeps running, and a failure to start is only logged.
        /// </summary>
        public void InstallInternetExplorerExtension(cUpgrade oUpdate)
        {
            try
            {
                Process _Process = new Process();
                _Process.StartInfo.FileName = oUpdate.LocalSavePath;
                _Process.StartInfo.Arguments = "/SILENT /NOCANCEL";
                if (System.Environment.OSVersion.Version.Major > 5)
                {
                    _Process.StartInfo.Verb = "runas"; //To support UAC
                }
                _Process.Start();
            }
            catch (Exception Ex)
            {
                GlobalObjects.AppLogger.LogException("UpgradeManager:InstallInternetExplorerExtension()", Ex);
            }
        }

        /// <summary>
        /// Delegates the install of the downloaded file to cInstallFirefoxExtension; failures are
        /// logged and not reported to InstallUpdates.
        /// </summary>
        public void InstallFirefoxExtension(cUpgrade oUpdate)
        {
            cInstallFirefoxExtension _cInstallFF = null;
            try
            {
                _cInstallFF = new cInstallFirefoxExtension();
                _cInstallFF.InstallExtension2(oUpdate.LocalSavePath, true, true);
            }
            catch (Exception Ex)
            {
                GlobalObjects.AppLogger.LogException("UpgradeManager:InstallFirefoxExtension()", Ex);
            }
        }

        /// <summary>
        /// Reads the manifest saved by the last CheckForUpdates and returns a phone number only
        /// when it differs from the locally stored one. It returns an empty string when the file
        /// cannot be read or has no Phone entry. The default phone is checked first, and a phone
        /// for the current source then overrides it. Example: local A, default B and a
        /// current-source phone C gives C; if the source phone were A, the result stays B.
        /// </summary>
        public string CheckPhoneNo()
        {
            string _sPhoneNo = string.Empty;
            try
            {
                List<cUpgrade> lsUpgrades = null;
                if (!GlobalObjects.SERIALIZE_DATA.DeserializeObjectFromXML(ref lsUpgrades, GlobalObjects.GetUpdateXMlPath()))
                    return _sPhoneNo;

                if (lsUpgrades != null)
                {
                    cUpgrade _oUpgrade = lsUpgrades.FirstOrDefault(x => x.UpdateType == eUpgradeType.Phone);
                    if (_oUpgrade == null)
                        return _sPhoneNo;

                    string _sLocalPhone = GlobalObjects.GetPhoneNo();
                    string _sDefaultPhone = _oUpgrade.DefaultPhone;
                    // The source is lower-cased here and each entry's Source is lower-cased below,
                    // so matching ignores case. A null source throws, and the catch then returns
                    // whatever number had been chosen so far.
                    var sCurrentSource = GlobalObjects.GetUTMSource().ToLower();

                    if (!string.IsNullOrEmpty(_sDefaultPhone) && _sLocalPhone != _sDefaultPhone)
                    {
                        _sPhoneNo = _sDefaultPhone;
                    }

                    if (_oUpgrade.SourcePhones != null && _oUpgrade.SourcePhones.Count > 0)
                    {
                        Phone ph =  _oUpgrade.SourcePhones.FirstOrDefault(x => x.Source.ToLower() == sCurrentSource);
                        if (ph != null && ph.phone != _sLocalPhone)
                        {
                            _sPhoneNo = ph.phone;
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                GlobalObjects.AppLogger.LogException("UpgradeManager:CheckPhoneNo()", Ex);
            }
            return _sPhoneNo;
        }
        #endregion
    }
}
