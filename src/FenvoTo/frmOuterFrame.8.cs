/*
 * Partial of the main form that answers calls from the hosted HTML page and handles some window
 * chores. It switches tabs by raising a URL hash change, fetches an upgrade list and shows it in a
 * modal download dialog, downloads applet and browser extension files into the offer folder,
 * changes the UI language by restarting the process, and shows a side form that follows the main
 * window. The download methods share one pattern: read a URL from config, fetch XML text, write it
 * to a local file, deserialize a list of cUpgrade entries from that file, then set each entry's
 * local save path before it is used. The side form's position is kept through childFormOffset and
 * the updatingChildPosition flag, which child_Move and ParentForm_Move both use. Most methods
 * catch and log exceptions themselves instead of passing them to their caller.
 */
using System;
using System.Linq;
using GalriTo;

namespace FenvoTo
{
    public partial class frmOuterFrame : System.Windows.Forms.Form
    {
        /// <summary>
        /// Only a true bEnableState does anything: a delegate handed to webMainContainer.UIThread
        /// raises a hash change for the "App" target of "#tl/" plus the tab id, so tab "3" becomes
        /// "#tl/3"; false returns with no effect.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void EnableDisableTabs(string sTabId, bool bEnableState)
        {
            try
            {
                if (bEnableState)
                    webMainContainer.UIThread(() => SafeNativeMethods.MyOuterframeInfo.RaiseURLHashChange("App", "#tl/" + sTabId));
            }
            catch (Exception ex)
            {
                // Failures are logged under the name EnableDisableTabDependence, not under this
                // method's name.
                GlobalObjects.AppLogger.LogException($"{this}.EnableDisableTabDependence", ex);
            }
        }

        #region Upgradation Methods from HTML

        /// <summary>
        /// Fetches the upgrade list and shows it in a modal upgrader dialog. It returns with only a
        /// verbose log line when the config URL is missing, the downloaded text is empty or the XML
        /// cannot be deserialized, and it ends with no log at all when DownloadWebPage itself
        /// returns false.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Htmf_Install_U_D_U()
        {
            GalriTo.Upgrader.UpgradeManager upgrader = null;
            System.Collections.Generic.List<GalriTo.Upgrader.cUpgrade> upgrades = null;
            try
            {
                upgrader = new GalriTo.Upgrader.UpgradeManager();

                // The URL comes from the application config under UPGRADE_XML_URL; a null or empty
                // value stops the method before anything is downloaded.
                string xmlPath = GlobalObjects.GetKeyFromConfig<string>(GlobalConstants.GLOBAL_CONSTANTS.UPGRADE_XML_URL);

                if (string.IsNullOrEmpty(xmlPath))
                {
                    GlobalObjects.AppLogger.WriteLogVerbose("Upgrade download URL is null or empty will not proceed");
                    return;
                }

                string upgradeXml = "";
                if (upgrader.fileDownloader.DownloadWebPage(xmlPath, out upgradeXml))
                {
                    if (string.IsNullOrEmpty(upgradeXml))
                    {
                        GlobalObjects.AppLogger.WriteLogVerbose("Empty upgrade xml dowloaded");
                        return;
                    }

                    // The XML is written to disk and then read back from that file by the
                    // deserializer, so the write has to come first; GetExtensionFiles passes its
                    // XML through the same file.
                    GlobalObjects.AppLogger.WriteToFile(upgradeXml, GlobalObjects.GetXml_U_D_U_File(), false);

                    if (!GlobalObjects.SERIALIZE_DATA.DeserializeObjectFromXML(ref upgrades, GlobalObjects.GetXml_U_D_U_File()))
                    {
                        GlobalObjects.AppLogger.WriteLogVerbose("Couldnt dw .. will not proceed");
                        return;
                    }

                    // Every entry is marked retryable and given its save path, as CheckForUpdates
                    // does, before it is handed to the upgrader.
                    upgrades.ForEach(uf => { uf.AllowRetry = true; uf.LocalSavePath = System.IO.Path.Combine(GlobalObjects.GetUpdateSavePath(), uf.Key); });

                    upgrader.LsUpdatesToDownload = upgrades;

                    // frmUpgrader is built around this upgrader, so it works on the list assigned
                    // just above; the dialog is shown modally through SHOW_DIALOG_FADED_BG on this
                    // form.
                    PS.frmUpgrader downloadForm = new PS.frmUpgrader(upgrader);
                    this.SHOW_DIALOG_FADED_BG(downloadForm, true);
                }
            }
            catch (System.Exception ex)
            {
                GlobalObjects.AppLogger.LogException($"Excetion in {this}.Htmf_Install_U_D_U ", ex);
            }
            finally
            {
                upgrader = null;
                upgrades = null;
            }
        }

        /// <summary>
        /// Runs the same steps as Htmf_Install_U_D_U and differs only in the method name written to
        /// the exception log, so a change to one flow usually has to be made in both.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Install_U_D_U()
        {
            GalriTo.Upgrader.UpgradeManager upgrader = null;
            System.Collections.Generic.List<GalriTo.Upgrader.cUpgrade> upgrades = null;
            try
            {
                upgrader = new GalriTo.Upgrader.UpgradeManager();

                string xmlPath = GlobalObjects.GetKeyFromConfig<string>(GlobalConstants.GLOBAL_CONSTANTS.UPGRADE_XML_URL);

                if (string.IsNullOrEmpty(xmlPath))
                {
                    GlobalObjects.AppLogger.WriteLogVerbose("Upgrade download URL is null or empty will not proceed");
                    return;
                }

                string upgradeXml = "";
                if (upgrader.fileDownloader.DownloadWebPage(xmlPath, out upgradeXml))
                {
                    if (string.IsNullOrEmpty(upgradeXml))
                    {
                        GlobalObjects.AppLogger.WriteLogVerbose("Empty upgrade xml dowloaded");
                        return;
                    }

                    GlobalObjects.AppLogger.WriteToFile(upgradeXml, GlobalObjects.GetXml_U_D_U_File(), false);

                    if (!GlobalObjects.SERIALIZE_DATA.DeserializeObjectFromXML(ref upgrades, GlobalObjects.GetXml_U_D_U_File()))
                    {
                        GlobalObjects.AppLogger.WriteLogVerbose("Couldnt dw .. will not proceed");
                        return;
                    }

                    // Every entry is marked retryable and given its save path, as CheckForUpdates
                    // does, before it is handed to the upgrader.
                    upgrades.ForEach(uf => { uf.AllowRetry = true; uf.LocalSavePath = System.IO.Path.Combine(GlobalObjects.GetUpdateSavePath(), uf.Key); });

                    upgrader.LsUpdatesToDownload = upgrades;

                    PS.frmUpgrader downloadForm = new PS.frmUpgrader(upgrader);
                    this.SHOW_DIALOG_FADED_BG(downloadForm, true);
                }
            }
            catch (System.Exception ex)
            {
                GlobalObjects.AppLogger.LogException($"Excetion in {this}.Install_U_D_U ", ex);
            }
            finally
            {
                upgrader = null;
                upgrades = null;
            }
        }
        #endregion

        #region Download LMI

        /// <summary>
        /// Downloads the files listed in the LMI XML into the offer folder, one entry after
        /// another, and only when no file exists yet at the applet location.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void DownloadLMI()
        {
            GalriTo.Upgrader.DownloadManager fileDownloader = null;
            try
            {
                // Only file existence is tested: any file at the path returned by
                // GetLMIAppletLocation, whatever its content, stops the download.
                if (System.IO.File.Exists(GlobalObjects.GetLMIAppletLocation()))
                {
                    GlobalObjects.AppLogger.WriteLogVerbose("LMI Applet has already been installed, will not procced with download");
                    return;
                }

                fileDownloader = new GalriTo.Upgrader.DownloadManager();

                string xmlPath = GlobalObjects.GetKeyFromConfig<string>(GlobalConstants.GLOBAL_CONSTANTS.LMI_XML_URL);

                if (string.IsNullOrEmpty(xmlPath))
                {
                    GlobalObjects.AppLogger.WriteLogVerbose("LMI download URL is null or empty will not proceed");
                    return;
                }

                // lmiDownloadUrl receives the downloaded XML text, which is written to the LMI
                // file and then deserialized from that file.
                string lmiDownloadUrl = "";
                if (fileDownloader.DownloadWebPage(xmlPath, out lmiDownloadUrl))
                {
                    if (string.IsNullOrEmpty(lmiDownloadUrl))
                    {
                        GlobalObjects.AppLogger.WriteLogVerbose("Empty LMI xml dowloaded");
                        return;
                    }

                    GlobalObjects.AppLogger.WriteToFile(lmiDownloadUrl, GlobalObjects.GetLMIFile(), false);

                    System.Collections.Generic.List<GalriTo.Upgrader.cUpgrade> upgrades = null;
                    if (!GlobalObjects.SERIALIZE_DATA.DeserializeObjectFromXML(ref upgrades, GlobalObjects.GetLMIFile()))
                    {
                        GlobalObjects.AppLogger.WriteLogVerbose("Downloaded xml is not valid, will not proceed");
                        return;
                    }

                    // Each entry has its own try block, so a bad key or a failed download is
                    // logged and the loop goes on to the next entry.
                    upgrades.ForEach(uf =>
                    {
                        try
                        {
                            string offerFolder = GlobalObjects.GetOfferSavePath();
                            string savePath = System.IO.Path.Combine(offerFolder, uf.Key);
                            // Keys come from the downloaded XML, so the combined path is checked
                            // before use; a key such as ..\x.exe or an absolute path resolves
                            // outside the offer folder and that entry is skipped.
                            if (!IsPathInsideFolder(offerFolder, savePath))
                            {
                                GlobalObjects.AppLogger.WriteLogVerbose("Save path is outside the offer folder, will not download :" + uf.Key);
                                // This return leaves only the lambda for the current entry; the
                                // remaining entries are still processed.
                                return;
                            }

                            uf.LocalSavePath = savePath;

                            fileDownloader.DownloadResumableFile(uf, false, true);
                        }
                        catch (System.Exception ex)
                        {
                            GlobalObjects.AppLogger.LogException("Exception in downloading the xml for :" + uf.Key, ex);
                        }
                    });
                }
            }
            catch (System.Exception ex)
            {
                GlobalObjects.AppLogger.LogException("Error in checking,downloading or executing the LMI applet", ex);
            }
        }

        /// <summary>
        /// Handles a pick in the language menu. Each item's Tag holds its LanguageSettings, and
        /// picking the language already in use does nothing. Once the user confirms, the new
        /// language is saved and the process restarts itself.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ctLangs_ItemClicked(object sender, System.Windows.Forms.ToolStripItemClickedEventArgs e)
        {
            try
            {
                ctLangs.Close();

                System.Windows.Forms.ToolStripItem lang = e.ClickedItem;
                GalriTo.Base.LanguageSettings set = lang.Tag as GalriTo.Base.LanguageSettings;

                if (set.eLangId == GlobalObjects.GENERAL_SETTINGS.CurrentLanguage.eLangId)
                {
                    return;
                }

                if (System.Windows.Forms.DialogResult.Yes == System.Windows.Forms.MessageBox.Show(this, StringLoader.GetString("frmMain_LanguageChangeMsg"), GlobalObjects.GetProductNameDesc(), System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Warning))
                {
                    GlobalObjects.GENERAL_SETTINGS.LangID = (int)set.eLangId;
                    // First throws if the settings list has no entry with this id; the exception
                    // is caught and logged below, after LangID has been changed in memory but
                    // before SetGeneralSettings saves anything.
                    GlobalObjects.GENERAL_SETTINGS.CurrentLanguage = GlobalObjects.GENERAL_SETTINGS.LanguageSettings.First(l => l.eLangId == set.eLangId);
                    GlobalObjects.GENERAL_SETTINGS.SetGeneralSettings();

                    // The LanguageChanged registry value is written as a DWORD of 1 before the
                    // restart, so it is already in place when the new process starts.
                    GlobalObjects.SetCommonRegValue<int>("LanguageChanged", 1, Microsoft.Win32.RegistryValueKind.DWord);

                    // The new instance is started from the same executable before this one is
                    // killed; Kill ends the process at once, so form closing handlers and pending
                    // finally blocks in this process do not run.
                    System.Diagnostics.Process.Start(System.Windows.Forms.Application.ExecutablePath);
                    System.Diagnostics.Process.GetCurrentProcess().Kill();
                }
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("Exception in changing frmMain Language to :", ex);
            }
        }

        /// <summary>
        /// Shows or focuses the side form under lockObject. If child reports itself open, it only
        /// gets focus. If it is hidden and has been shown before, it is shown with its animation.
        /// In every other case, including the first call and a visible child that is not marked
        /// open, it is shown with this form as owner and DisplayedOnce is set. Unlike its
        /// neighbours this method has no try block, so exceptions reach the caller.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Htmf_ShowSlider()
        {
            lock (lockObject)
            {
                if (child.isOpned)
                {
                    child.Focus();
                }
                else
                {
                    if (!child.Visible && DisplayedOnce)
                    {
                        child.ShowAnimated();
                    }
                    else
                    {
                        DisplayedOnce = true;
                        child.Show(this);
                    }
                }
            }
        }

        /// <summary>
        /// Whenever the side form is moved, its offset from this form is recomputed, except while
        /// ParentForm_Move is repositioning it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void child_Move(object sender, System.EventArgs e)
        {
            this.UpdateChildFormOffset();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void UpdateChildFormOffset()
        {
            try
            {
                // updatingChildPosition is true only while ParentForm_Move sets child.Location;
                // without this check the Move event raised by that assignment would overwrite the
                // stored offset.
                if (!updatingChildPosition)
                {
                    // The offset uses this form's width and fixed adjustments of -3 and +30; any
                    // exception, such as one from a null child, is swallowed and the previous
                    // offset stays.
                    this.childFormOffset = new System.Drawing.Point(((this.child.Location.X - this.Location.X - 3) + this.Width), ((this.child.Location.Y - this.Location.Y) + 30));
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Moves the side form along with this form using the stored childFormOffset, raising the
        /// flag around the assignment so the resulting child_Move leaves the offset alone; a null
        /// child is skipped.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ParentForm_Move(object sender, System.EventArgs e)
        {
            try
            {
                this.updatingChildPosition = true;
                if (this.child != null)
                {
                    this.child.Location = new System.Drawing.Point(((this.Location.X + this.childFormOffset.X) - 3) + this.Width, (this.Location.Y + this.childFormOffset.Y) + 30);
                }
                this.updatingChildPosition = false;
            }
            catch (Exception)
            {
            }
        }
        #endregion

        #region Methods from HTML
        /// <summary>
        /// Opens the recommended URL with an empty first argument and no discount or content type;
        /// any exception is dropped without a log entry.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Htmf_GetSTKPW()
        {
            try
            {
                FenvoTo.UIClass.UIGlobalObjects.OpenRecommendedUrl("", FenvoTo.UIClass.eDiscount.None, FenvoTo.UIClass.eUtmContentType.None);
            }
            catch (Exception)
            {
            }
        }


        /// <summary>
        /// bCalledUpdateFromUI is set before the busy check, so a call made while bgCheckForUpdate
        /// is running only sets the flag and does not start a second run, which RunWorkerAsync
        /// would reject with an exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Htmf_CheckForUpdate()
        {
            try
            {
                bCalledUpdateFromUI = true;
                if (bgCheckForUpdate.IsBusy != true)
                {
                    bgCheckForUpdate.RunWorkerAsync();
                }
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("Exception in Htmf_CheckForUpdate()", ex);
            }
        }

        /// <summary>
        /// Opens the identity theft learn-more page with the AppMain source only when
        /// GlobalObjects.IsAppBusy returns false; otherwise the call does nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Htmf_OpenAPMSite()
        {
            try
            {
                if (!GlobalObjects.IsAppBusy())
                {
                    UIClass.UIGlobalObjects.OpenIDTheftLearnMoreURL(GalriTo.cEnumsAll.eIdentityBlog.AppMain);
                }
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("Exception in Htmf_OpenAPMSite()", ex);
            }
        }

        /// <summary>
        /// Opens the feedback page and logs any exception instead of letting it reach the HTML
        /// caller.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Htmf_SubmitFeedback()
        {
            try
            {
                FenvoTo.UIClass.UIGlobalObjects.OpenSubmitFeedbackURL();
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("Exception in Htmf_SubmitFeedback()", ex);
            }
        }

        /// <summary>
        /// Opens the secure-site link through UIGlobalObjects and logs any failure.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Htmf_OpenMcAfeeSecureLink()
        {
            try
            {
                FenvoTo.UIClass.UIGlobalObjects.OpenMcAfeeSecureLink();
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("Exception in Htmf_OpenMcAfeeSecureLink()", ex);
            }
        }

        /// <summary>
        /// Opens the second secure-site link through UIGlobalObjects and logs any failure.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Htmf_OpenNortonSecureLink()
        {
            try
            {
                FenvoTo.UIClass.UIGlobalObjects.OpenNortonSecureLink();
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("Exception in Htmf_OpenNortonSecureLink()", ex);
            }
        }

        #endregion

        /// <summary>
        /// For each selected browser, this reads an extension XML URL from config, downloads and
        /// deserializes the XML, and downloads only the first listed file into the offer folder.
        /// Each URL runs in its own try block, and every failed step uses continue, so a problem
        /// with the IE extension does not stop the Firefox one.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void GetExtensionFiles(bool bDownloadIEExtension, bool bDownloadFirefoxExtension)
        {
            GalriTo.Upgrader.UpgradeManager upgrader = null;
            System.Collections.Generic.List<GalriTo.Upgrader.cUpgrade> upgrades = null;
            GalriTo.Upgrader.DownloadManager downloadManager = null;
            System.Collections.Generic.List<string> lsextensionpath = null;
            try
            {
                lsextensionpath = new System.Collections.Generic.List<string>();
                // The list holds zero, one or two URLs; with both flags false the loop below never
                // runs.
                if (bDownloadIEExtension)
                {
                    lsextensionpath.Add(GlobalObjects.GetKeyFromConfig<string>(GlobalConstants.GLOBAL_CONSTANTS.APM_IE_EXTENSION_XML_PATH));
                }
                if (bDownloadFirefoxExtension)
                {
                    lsextensionpath.Add(GlobalObjects.GetKeyFromConfig<string>(GlobalConstants.GLOBAL_CONSTANTS.APM_FIREFOX_EXTENSION_XML_PATH));
                }

                foreach (string xmlpath in lsextensionpath)
                {
                    try
                    {
                        upgrader = new GalriTo.Upgrader.UpgradeManager();

                        if (System.String.IsNullOrEmpty(xmlpath))
                        {
                            GlobalObjects.AppLogger.WriteLogVerbose("Extension download URL is null or empty will not proceed", xmlpath);
                            continue;
                        }

                        string upgradeXml = "";
                        if (upgrader.fileDownloader.DownloadWebPage(xmlpath, out upgradeXml))
                        {
                            if (System.String.IsNullOrEmpty(upgradeXml))
                            {
                                GlobalObjects.AppLogger.WriteLogVerbose("Empty extension xml dowloaded", xmlpath);
                                continue;
                            }

                            // Both extension XMLs pass through the same file used by the upgrade
                            // methods, one after the other.
                            GlobalObjects.AppLogger.WriteToFile(upgradeXml, GlobalObjects.GetXml_U_D_U_File(), false);

                            if (!GlobalObjects.SERIALIZE_DATA.DeserializeObjectFromXML(ref upgrades, GlobalObjects.GetXml_U_D_U_File()))
                            {
                                GlobalObjects.AppLogger.WriteLogVerbose("Couldnt dw .. will not proceed", xmlpath);
                                continue;
                            }

                            downloadManager = new GalriTo.Upgrader.DownloadManager();

                            // Only the first entry is used. An empty list gives null here, and
                            // reading Key on the save path line then throws, which the per-URL
                            // catch logs before moving to the next URL.
                            GalriTo.Upgrader.cUpgrade upgradeObj = upgrades.FirstOrDefault< GalriTo.Upgrader.cUpgrade >();

                            string offerFolder = GlobalObjects.GetOfferSavePath();
                            string savePath = System.IO.Path.Combine(offerFolder, upgrades.FirstOrDefault< GalriTo.Upgrader.cUpgrade >().Key);
                            if (!IsPathInsideFolder(offerFolder, savePath))
                            {
                                GlobalObjects.AppLogger.WriteLogVerbose("Extension save path is outside the offer folder, will not proceed", xmlpath);
                                continue;
                            }

                            upgradeObj.LocalSavePath = savePath;

                            var downloadStatus = downloadManager.DownloadResumableFile(upgradeObj, false, true);
                            // NotStarted and Success keep whatever is on disk. Failed,
                            // PartialDownload and DownloadAborted delete the file at the save path
                            // so no incomplete file stays there, and a failed delete is only
                            // logged.
                            switch (downloadStatus)
                            {
                                case GalriTo.Upgrader.eDownloadStatus.NotStarted:
                                    break;
                                case GalriTo.Upgrader.eDownloadStatus.Success:
                                    break;
                                case GalriTo.Upgrader.eDownloadStatus.Failed:
                                case GalriTo.Upgrader.eDownloadStatus.PartialDownload:
                                case GalriTo.Upgrader.eDownloadStatus.DownloadAborted:
                                    {
                                        try
                                        {
                                            if (System.IO.File.Exists(upgradeObj.LocalSavePath))
                                                System.IO.File.Delete(upgradeObj.LocalSavePath);
                                        }
                                        catch (Exception ex)
                                        {
                                            GlobalObjects.AppLogger.LogException("Unable to delete file at format : " + upgradeObj.LocalSavePath + ":", ex);
                                        }
                                        break;
                                    }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        GlobalObjects.AppLogger.LogException("Excetion in downloading extension file from" + xmlpath + ":", ex);
                    }
                }

            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("Excetion in downloading extension file from", ex);
            }
            finally
            {
                upgrader = null;
                upgrades = null;
                downloadManager = null;
                lsextensionpath = null;
            }
        }
        /// <summary>
        /// Both paths are resolved with GetFullPath, and the folder gets exactly one trailing
        /// separator before a case-insensitive prefix test. With folder C:\Offers, key a.exe gives
        /// C:\Offers\a.exe and passes, and ..\a.exe gives C:\a.exe and fails. C:\OffersX\a.exe also
        /// fails, because the prefix is C:\Offers\. An empty folder stands for the current
        /// directory, and GetFullPath can throw on malformed input, which the callers' catch blocks
        /// log.
        /// </summary>
        private static bool IsPathInsideFolder(string baseFolder, string path)
        {
            string root = System.IO.Path.GetFullPath(string.IsNullOrEmpty(baseFolder) ? "." : baseFolder);
            root = root.TrimEnd(System.IO.Path.DirectorySeparatorChar, System.IO.Path.AltDirectorySeparatorChar) + System.IO.Path.DirectorySeparatorChar;
            string full = System.IO.Path.GetFullPath(path);
            return full.StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Follows the designer dispose pattern: the components container is disposed only on an
        /// explicit dispose, then the base Form releases its own resources.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
	}
}
