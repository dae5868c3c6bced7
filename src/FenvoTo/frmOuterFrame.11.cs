using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using FenvoTo.APMCore.Utility;
using FenvoTo.UIClass;
using GalriTo;
using GalriTo.Base;

namespace FenvoTo
{
    /// <summary>
    /// Members that the other pieces and forms call and that no piece held: the help and language
    /// menus, the activation-dependent controls, the timers' and workers' handlers, the cleaner
    /// page's phase notices, the vault upload and the handlers for "/show-regpopup" and
    /// "/autoupdate".
    /// </summary>
    public partial class frmOuterFrame : Form
    {
        /// <summary>
        /// One item per help menu kind, ahead of the designer's separator. Each item's text is the
        /// string-table entry named after its kind, and its Tag is the cMenuItem that
        /// ctHelpMenu_ItemClicked reads.
        /// </summary>
        private void CreateHelpMenu()
        {
            try
            {
                int nIndex = 0;
                foreach (cEnumsAll.eHelpMenu oMenuType in Enum.GetValues(typeof(cEnumsAll.eHelpMenu)))
                {
                    cMenuItem oMenuItem = new cMenuItem { oMenuType = oMenuType, MenuText = StringLoader.GetString(oMenuType.ToString()) };
                    ctHelpMenu.Items.Insert(nIndex++, new ToolStripMenuItem(oMenuItem.MenuText, oMenuItem.ImageToShow) { Name = oMenuType.ToString(), Tag = oMenuItem });
                }
                SetSignInOutMenu();
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("CreateHelpMenu :", ex);
            }
        }

        /// <summary>
        /// The help menu offers LogoutDevice only while a user is signed in (nUserID above 0).
        /// </summary>
        public void SetSignInOutMenu()
        {
            this.UIThread(() =>
            {
                foreach (ToolStripItem oItem in ctHelpMenu.Items.Find(cEnumsAll.eHelpMenu.LogoutDevice.ToString(), false))
                {
                    oItem.Available = GlobalObjects.LicManager.regDetails.nUserID > 0;
                }
            });
        }

        /// <summary>
        /// One item per language, flag as image and the LanguageSettings as Tag for
        /// ctLangs_ItemClicked; the current language is checked.
        /// </summary>
        private void CreateLangsMenu()
        {
            int nIndex = 0;
            foreach (LanguageSettings oLang in GlobalObjects.GENERAL_SETTINGS.LanguageSettings)
            {
                ctLangs.Items.Insert(nIndex++, new ToolStripMenuItem(oLang.FullName, oLang.Flag) { Tag = oLang, Checked = IsCurrentLanguage(oLang) });
            }
        }

        /// <summary>
        /// The main page shows its activation controls (activate now or version) as the licence
        /// state asks. Hide takes them away while the update notice is up.
        /// </summary>
        internal void ShowControlsAccordingToActivationStatus()
        {
            webMainContainer.Document.InvokeScript("ShowActivationControls", new object[] { true, GlobalObjects.LicManager.regDetails.RegStatus == eRegStats.Registered });
        }

        internal void HideControlsAccordingToActivationStatus()
        {
            webMainContainer.Document.InvokeScript("ShowActivationControls", new object[] { false, GlobalObjects.LicManager.regDetails.RegStatus == eRegStats.Registered });
        }

        internal void HideUpdateDialog()
        {
            webMainContainer.Document.InvokeScript("HideUpdateDialog");
        }

        /// <summary>
        /// Sends the selected identity items of the file and folder results to the signed-in
        /// user's vault, one sub-scan type at a time, showing each type's count on the cleaner
        /// page. True only when every type went through; false without a signed-in user.
        /// </summary>
        private bool UploadIdentityToVault()
        {
            bool bResult = false;
            try
            {
                if (GlobalObjects.LicManager.regDetails.nUserID <= 0)
                {
                    return false;
                }
                UploadInitiated(true);
                APMServiceManager oServiceManager = new APMServiceManager();
                bResult = true;
                foreach (KeyValuePair<cEnumsAll.eBaseSubScanType, List<object>> oResult in MAINSCANNER.oSecurityScanner.dicFileFolderResult)
                {
                    List<object> lstSelected;
                    switch (oResult.Key)
                    {
                        case cEnumsAll.eBaseSubScanType.Passwords:
                            lstSelected = oResult.Value.Cast<cPassword>().Where(IsPasswordSelected).Cast<object>().ToList();
                            break;
                        case cEnumsAll.eBaseSubScanType.CreditCard:
                            lstSelected = oResult.Value.Cast<cCreditCard>().Where(IsCreditCardSelected).Cast<object>().ToList();
                            break;
                        case cEnumsAll.eBaseSubScanType.SocialSecurity:
                            lstSelected = oResult.Value.Cast<cSocialSecurity>().Where(IsSocialSecuritySelected).Cast<object>().ToList();
                            break;
                        case cEnumsAll.eBaseSubScanType.Telephone:
                            lstSelected = oResult.Value.Cast<cTelephone>().Where(IsTelephoneSelected).Cast<object>().ToList();
                            break;
                        default:
                            continue;
                    }
                    if (lstSelected.Count == 0)
                    {
                        continue;
                    }
                    bResult &= oServiceManager.UploadToVault(GlobalObjects.LicManager.regDetails.nUserID, oResult.Key, lstSelected);
                    UploadProgress(oResult.Key, lstSelected.Count);
                }
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("UploadIdentityToVault :", ex);
                bResult = false;
            }
            return bResult;
        }

        /// <summary>
        /// Automatic update check; the up-to-date confirmation stays for checks started from the
        /// UI.
        /// </summary>
        private void TimerCheckForUpdate_Tick(object sender, EventArgs e)
        {
            try
            {
                bCalledUpdateFromUI = false;
                CheckForUpdate();
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("TimerCheckForUpdate_Tick :", ex);
            }
        }

        private void TimerShowNotification_Tick(object sender, EventArgs e)
        {
            try
            {
                // Stopped first so the work starts once, as TimerShowBkpDownload_Tick does.
                TimerShowNotification.Stop();
                bgShowNotification.RunWorkerAsync();
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("TimerShowNotification_Tick :", ex);
            }
        }

        /// <summary>
        /// The tray notifier for an unregistered install, never over a busy app or another open
        /// window.
        /// </summary>
        private void bgShowNotification_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                if (GlobalObjects.IsAppBusy() || OtherWindowsOpened(null))
                {
                    return;
                }
                if (GlobalObjects.LicManager.regDetails.RegStatus != eRegStats.Registered)
                {
                    UIGlobalObjects.oNotificationManager.ShowPopup(cNotificationManager.ePopupType.TrayNotifier);
                }
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("bgShowNotification_DoWork :", ex);
            }
        }

        private void bgShowBkpDownload_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                if (GlobalObjects.IsAppBusy() || OtherWindowsOpened(null))
                {
                    return;
                }
                UIGlobalObjects.oNotificationManager.ShowPopup(cNotificationManager.ePopupType.TrayNotifierBkp);
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("bgShowBkpDownload_DoWork :", ex);
            }
        }

        /// <summary>
        /// The cleaner page's phase notices: each calls the page script of its own name, with
        /// bIsComplete false when the phase starts and true when it has ended.
        /// </summary>
        private void ShowUploadInitiated(bool bIsComplete)
        {
            oFixerUC.webCleaner.Document.InvokeScript("ShowUploadInitiated", new object[] { bIsComplete });
        }

        private void ShowFinalizeProgress(bool bIsComplete)
        {
            oFixerUC.webCleaner.Document.InvokeScript("ShowFinalizeProgress", new object[] { bIsComplete });
        }

        private void ShowCleanProgress(bool bIsComplete)
        {
            oFixerUC.webCleaner.Document.InvokeScript("ShowCleanProgress", new object[] { bIsComplete });
        }

        private void ShowRemoveInitiated(bool bIsComplete)
        {
            oFixerUC.webCleaner.Document.InvokeScript("ShowRemoveInitiated", new object[] { bIsComplete });
        }

        private void ShowRegistryCount(bool bIsComplete)
        {
            oFixerUC.webCleaner.Document.InvokeScript("ShowRegistryCount", new object[] { bIsComplete });
        }

        /// <summary>
        /// Htmf_ChangeScreens' Home and Dashboard screens: the child tab's control is filled and
        /// laid over the main page (overview with the last scan's status, scan and results,
        /// cleaning from its start, finish with its summary and extension offers).
        /// </summary>
        private void BringChildTabToFront(eChildTabs oChildTab)
        {
            switch (oChildTab)
            {
                case eChildTabs.APM_Home:
                    oOverviewUC.SetStatusScreen();
                    oOverviewUC.UIThread(oOverviewUC.BringToFront);
                    break;
                case eChildTabs.APM_Scan:
                case eChildTabs.APM_Results:
                case eChildTabs.APM_ScanResult:
                    oAnalysisUC.UIThread(oAnalysisUC.BringToFront);
                    break;
                case eChildTabs.APM_Cleaner:
                    oFixerUC.ResetCleanState();
                    oFixerUC.UIThread(oFixerUC.BringToFront);
                    break;
                case eChildTabs.APM_Finish:
                    oFinishUC.SetCount();
                    oFinishUC.UIThread(oFinishUC.BringToFront);
                    break;
            }
        }

        /// <summary>
        /// "/show-regpopup": the register-key nag.
        /// </summary>
        private void fnShow_Regpopup()
        {
            UIGlobalObjects.oNotificationManager.ShowNag(cNotificationManager.eNagType.RegisterKey);
        }

        /// <summary>
        /// "/autoupdate" before the page has loaded: loads the main window's page and shows it.
        /// </summary>
        internal void OpenStartupWindow()
        {
            LoadMainDlg();
            ShowMainWindow();
        }
    }
}
