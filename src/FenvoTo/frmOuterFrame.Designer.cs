using System;
using System.ComponentModel;
using System.Data;
using System.Security.Permissions;
using System.Text;
using System.Windows.Forms;

using Newtonsoft.Json;

using GalriTo;
using GalriTo.SecBase;
using GalriTo.Settings;


namespace FenvoTo
{
    public partial class frmOuterFrame : Form
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void bgCleaner_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {

            try
            {
                GlobalObjects.AppLogger.WriteLogVerbose("bgCleaner_DoWork() - Started Cleanup", new object[] { });

                GlobalObjects.APP_BUSY = true;
                MAINSCANNER.oSecurityScanner.PauseClean = MAINSCANNER.PauseClean = false;
                MAINSCANNER.oSecurityScanner.StopClean = MAINSCANNER.StopClean = false;

                //Set Clean progress to visible
                Htmf_ChangeScreens(2, 4, false, false);
                this.oFixerUC.webCleaner.UIThread(new Action(() => oFixerUC.webCleaner.Visible = true));
                this.webMainContainer.UIThread(new Action(() => this.webMainContainer.Refresh())); //Forced refresh for webCleaner
                EnableDisableTabs("tabRemoveTrace", false);

                try
                {
                    cLastScanSettings lastScan = GlobalObjects.GENERAL_SETTINGS.GetLastScanDetails();
                    lastScan.nSelectedTraces = MAINSCANNER.oSecurityScanner.GetAllSelectedTracesCount();
                    GlobalObjects.GENERAL_SETTINGS.SetLastScanDetails(lastScan);
                }
                catch (Exception ex)
                {
                    GlobalObjects.AppLogger.LogException("bgCleaner_DoWork - Failed get nSelectedTraces", ex);
                }

                switch (oCleanType)
                {
                    case cEnumsAll.eCleanType.DataGeneratedID:

                        this.oFixerUC.webCleaner.UIThread(new Action(() => this.oFixerUC.webCleaner.DocumentText = Properties.Resources.ResourceManager.GetString("ui_dynamic_clean_id")));
                        bool case1ExitStatus = UploadIdentityToVault();
                        this.oFixerUC.webCleaner.UIThread(new Action(() => this.oFixerUC.webCleaner.DocumentText = Properties.Resources.clean_processing_html));
                        MAINSCANNER.oSecurityScanner.DownloadAndConfigurePlugin();
                        if (case1ExitStatus) //if sync is completed only then clean identity traces 
                            MAINSCANNER.oSecurityScanner.CleanIdentityTraces(true);
                        break;
                    case cEnumsAll.eCleanType.ManualScanID:
                        this.oFixerUC.webCleaner.UIThread(new Action(() => this.oFixerUC.webCleaner.DocumentText = Properties.Resources.ResourceManager.GetString("ui_dynamic_clean_ias")));
                        UploadIdentityToVault();
                        this.oFixerUC.webCleaner.UIThread(new Action(() => this.oFixerUC.webCleaner.DocumentText = Properties.Resources.clean_processing_html));
                        MAINSCANNER.oSecurityScanner.DownloadAndConfigurePlugin();
                        break;
                    case cEnumsAll.eCleanType.DesktopAppScanID:
                        this.oFixerUC.webCleaner.UIThread(new Action(() => this.oFixerUC.webCleaner.DocumentText = Properties.Resources.ResourceManager.GetString("ui_dynamic_clean_singular")));
                        MAINSCANNER.oSecurityScanner.CleanIdentityTraces(false);
                        break;
                }
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("bgCleaner_DoWork - Catched Exception ", ex);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void bgCleaner_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            try
            {
                cEnumsAll.eCleanStatus oLastCleanStatus;


                this.oFixerUC.webCleaner.UIThread(new Action(() => this.oFixerUC.webCleaner.Visible = false));

                oLastCleanStatus = cEnumsAll.eCleanStatus.CleanComplete;
                if (MAINSCANNER.StopClean)
                {
                    oLastCleanStatus = cEnumsAll.eCleanStatus.CompletePending;
                }
                else
                {
                    switch (this.oCleanType)
                    {
                        case cEnumsAll.eCleanType.DataGeneratedID:
                        case cEnumsAll.eCleanType.DesktopAppScanID:
                            oLastCleanStatus = cEnumsAll.eCleanStatus.CleanComplete;
                            break;
                        case cEnumsAll.eCleanType.ManualScanID:
                            oLastCleanStatus = cEnumsAll.eCleanStatus.SecureComplete;
                            break;
                        default:
                            break;
                    }
                }
                MAINSCANNER.oSecurityScanner.SetLastCleanStatus(oLastCleanStatus);

                Htmf_ChangeScreens(2, 5, false, false); //screen - 5 is id for clean complete
                GlobalObjects.APP_BUSY = false;

                EnableDisableTabs("tabRemoveTrace", true);
                MAINSCANNER.oSecurityScanner.oCleaner.oSecureOutlook.LogoffOutlookSession();
                GlobalObjects.AppLogger.WriteLogVerbose("bgCleaner_RunWorkerCompleted() - Completed Cleanup", new object[] { });
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("bgCleaner_RunWorkerCompleted - Catched Exception ", ex);
            }
        }
    }
}
