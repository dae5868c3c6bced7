/*
 * Hosts a settings page, rendered in an embedded WebBrowser, that lists saved scan logs and lets
 * the user clear or export the selected ones. After the page loads, the control injects styles and
 * script and passes localized strings into it. LoadScanLogDetails reads the backed-up logs, sorts
 * them newest first and adds one row per log through script calls. The list lstScanLogs holds each
 * log's checked flag, which mirrors the page's checkboxes and decides which logs the clear and
 * export actions use. Export is only offered to registered users; everyone else is routed to a
 * promotion or purchase path.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using FenvoTo.Properties;
using FenvoTo.UIClass;
using GalriTo;
using GalriTo.Base;


namespace FenvoTo.UC
{
    /// <summary>
    /// Demands full trust under code access security; ComVisible is what WebBrowser requires of any
    /// object set as its ObjectForScripting, so the public Htmf_ methods can be reached through
    /// COM.
    /// </summary>
    [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
    [ComVisible(true)]
    public class ucSettingLogs : UserControl
    {
        /// <summary>
        /// Logs currently shown on the page; each item's bIsChecked flag is the selection that
        /// clear and export act on. The field has no initializer and is first assigned at the end
        /// of the constructor.
        /// </summary>
        List<ScanLogDetails> lstScanLogs;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ucSettingLogs()
        {
            // Runs before InitializeComponent, so it precedes any control creation.
            LOES243EbYKmKmg9PG.GnrIWmdSCJyrvlrpKd.RDnbSsLz5CpKw();
            InitializeComponent();
            // InitControl must follow InitializeComponent because it uses webLogs, which is
            // created there.
            InitControl();
            lstScanLogs = new List<ScanLogDetails>();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void InitControl()
        {
            // The handler is attached before the content is set, so the completion event for this
            // content is not missed.
            webLogs.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(webLogs_DocumentCompleted);
            UIGlobalObjects.oUIHelper.SetBrowserContent(ref webLogs, Resources.SettingsLogs, this);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void webLogs_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            WebBrowser oWebBrowser = sender as WebBrowser;
            // Injection happens before InvokeScript, so whatever it adds to the page is in place
            // when the script function is called with the strings.
            UIGlobalObjects.oUIHelper.InsertStyleSheetAndJavaScript(ref oWebBrowser);

            oWebBrowser.Document.InvokeScript(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(77848), GetlocalizedStrings());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        string[] GetlocalizedStrings()
        {
            // The list is created as the first step inside the try, so ToArray below has a list to
            // work on even if a string lookup throws; it then returns only the strings added
            // before the failure.
            List<string> listStrings = null;
            try
            {
                listStrings = new List<string>();
                listStrings.AddRange(new string[] {
                    StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(167604)),
                    StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(167640)),
                    StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(20342)),
                    StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(20380)),
                    StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(167670)),
                    StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(19692)),
                    });
            }
            catch (Exception e)
            {
                GlobalObjects.AppLogger.LogException(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(167702), e);
            }
            return listStrings.ToArray();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Htmf_ClearLogs()
        {
            try
            {
                ClearLog();
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(167774), ex);
            }
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Htmf_ExportLog()
        {
            try
            {
                // At least one log must be checked, or the user only sees a message.
                if (lstScanLogs.Count(X => X.bIsChecked == true) > 0)
                {
                    if (GlobalObjects.LicManager.regDetails.RegStatus == eRegStats.Registered)
                    {
                        ExportLog();
                    }
                    else
                    {
                        // Collection runs here and again in the finally block, bracketing the
                        // promotion path whatever its outcome.
                        GC.Collect();
                        // Playservices Upselling - Trial and Paid user
                        try
                        {
                            // Three-way choice for unregistered users: if the CTA status is set,
                            // the CTA nag is shown; otherwise the trial nag if ShowTrialNag says
                            // so; otherwise the buy-now URL opens with no discount or content
                            // type.
                            if (GlobalObjects.GetCTAStatus())
                            {
                                UIGlobalObjects.oNotificationManager.ShowNag(UIClass.cNotificationManager.eNagType.CTA);
                            }
                            else
                            {
                                // Play service - Product upselling - Trial days over
                                if (GlobalObjects.ShowTrialNag())
                                {
                                    UIGlobalObjects.oNotificationManager.ShowNag(UIClass.cNotificationManager.eNagType.Trial);
                                }
                                else
                                {
                                    // Buy now
                                    UIGlobalObjects.OpenBuyNowUrl("", eDiscount.None, eUtmContentType.None);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // This inner catch logs and swallows errors from the promotion path,
                            // so the outer catch only sees failures from the selection check and
                            // the registration lookup.
                            GlobalObjects.AppLogger.LogException(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(167836), ex);
                        }
                        finally
                        {
                            GC.Collect();
                        }
                    }
                }
                else
                {
                    MessageBox.Show(this, StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(167898)), GlobalObjects.GetProductNameDesc(), MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(167836), ex);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void LoadScanLogDetails()
        {
            try
            {
                webLogs.UIThread(delegate
                {
                    // The page is reset with a single-string script call before any rows are
                    // added, so a reload after a clear does not keep stale rows.
                    webLogs.Document.InvokeScript(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(115282), new object[] { PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(168364) });
                });
                lstScanLogs = GlobalObjects.oScanLogBackup.GetScanResultBackup();
                if (lstScanLogs != null && lstScanLogs.Count > 0)
                {
                    // Sorts descending by date: logs from 1 May and 3 May appear with 3 May first.
                    lstScanLogs.Sort((X, Y) => Y.LogsDate.CompareTo(X.LogsDate));

                    lstScanLogs.ForEach(X =>
                        {
                            webLogs.UIThread(delegate
                            {
                                webLogs.Document.InvokeScript(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(182784), new object[] {    X.LogsGuid, 
                                                                                                                        string.Format(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(182816), X.LogsDate.Day, X.LogsDate.Month, X.LogsDate.Year, X.LogsDate.Hour, X.LogsDate.Minute, X.LogsDate.Second),
                                                                                                                        X.ErroeCount });
                            });
                        });
                }
                // Runs even when there are no logs, so the select-all box is set to unchecked for
                // an empty list.
                SetToCheckBoxStatus();
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(167930), ex);
            }


        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void ClearLog()
        {
            try
            {
                if (lstScanLogs.Count(X => X.bIsChecked == true) > 0)
                {
                    // Checked logs are deleted first, then the unchecked remainder is saved as the
                    // new backup.
                    GlobalObjects.oScanLogBackup.DeleteSavedLogs(lstScanLogs.Where(X => X.bIsChecked == true).ToList());

                    // The page is rebuilt only when the save reports success; if it returns false,
                    // lstScanLogs and the page still show the deleted entries.
                    if (GlobalObjects.oScanLogBackup.SaveScanResultLog(lstScanLogs.Where(X => X.bIsChecked == false).ToList()))
                    {
                        // Load result from saved backup 
                        LoadScanLogDetails();
                    }
                }
                else
                {
                    MessageBox.Show(this, StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(167898)), GlobalObjects.GetProductNameDesc(), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(168000), ex);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void ExportLog()
        {
            try
            {
                // Export needs a positive user ID and a non-empty master password, which is passed
                // to APMExportLog along with the checked logs. Without them the sign-in dialog
                // opens instead. The selection is not checked again here, since Htmf_ExportLog
                // checks it before calling.
                if (GlobalObjects.LicManager.regDetails.nUserID > 0 && !string.IsNullOrEmpty(GlobalObjects.LicManager.regDetails.sMasterPw))
                {
                    GlobalObjects.oScanLogBackup.APMExportLog(lstScanLogs.Where(X => X.bIsChecked == true).ToList(), GlobalObjects.LicManager.regDetails.sMasterPw);
                }
                else
                {
                    // Paid User sign in window
                    FenvoTo.PS.frmSignInUp frmSignIn = new FenvoTo.PS.frmSignInUp();
                    Program.oMainfrmRef.SHOW_DIALOG_FADED_BG(frmSignIn, true);
                }
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(168050), ex);
            }
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        void ExportLogForTesting()
        {
            try
            {
                // Same selection rule as the other actions, but it hands the checked logs to
                // ExportLogForTesting with no registration or password check.
                if (lstScanLogs.Count(X => X.bIsChecked == true) > 0)
                {
                    GlobalObjects.oScanLogBackup.ExportLogForTesting(lstScanLogs.Where(X => X.bIsChecked == true).ToList());
                }
                else
                {
                    MessageBox.Show(this, StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(167898)), GlobalObjects.GetProductNameDesc(), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(168050), ex);
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Htmf_CheckAllLog(bool bIsChecked)
        {
            try
            {
                if (lstScanLogs.Count > 0)
                {
                  
                    // All stops at the first false result, so the lambda returns true to make sure
                    // every item is visited. Only the flags in the list change; the page's
                    // select-all box is not updated here.
                    lstScanLogs.All(X =>
                        {
                            X.bIsChecked = bIsChecked;
                            return true;
                        });
                }
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(168102), ex);
            }
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Htmf_ClickLogCheckBox(Object obj)
        {
            try
            {
                // The argument is the log's GUID, which is also the id of its checkbox element on
                // the page.
                string sGuid = Convert.ToString(obj);
                // The checked state is read back from the page element's attribute. A missing
                // element or a value that is not a boolean string throws, and the catch below logs
                // it, leaving the list unchanged.
                bool bStatus = Convert.ToBoolean(webLogs.Document.GetElementById(sGuid).GetAttribute(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(85552)));

                // Every entry with this GUID gets the new state, so duplicates stay in step.
                lstScanLogs.Where(X => X.LogsGuid == sGuid).All(X =>
                    {
                        X.bIsChecked = bStatus;
                        return true;
                    });

                // Recomputed after each click, so ticking the last unchecked box also ticks
                // select-all.
                SetToCheckBoxStatus();
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(168168), ex);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void SetToCheckBoxStatus()
        {
            try
            {
                bool bStatus = false;               
                // Select-all is true only for a non-empty list with every item checked: 3 of 3
                // gives true, 2 of 3 gives false, and 0 logs gives false.
                if (lstScanLogs.Count > 0 && lstScanLogs.Count == lstScanLogs.Count(X => X.bIsChecked == true))
                {
                    bStatus = true;
                }

                webLogs.UIThread(delegate
                {
                    webLogs.Document.InvokeScript(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(182470), new object[] { bStatus });
                });

            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(168244), ex);
            }
        }

        /// <summary>
        /// Docked to fill the control, with context menu, browser shortcuts and scroll bars turned
        /// off, so the hosted page alone provides interaction and layout.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            this.webLogs = new System.Windows.Forms.WebBrowser();
            this.SuspendLayout();
            // 
            // webLogs
            // 
            this.webLogs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webLogs.IsWebBrowserContextMenuEnabled = false;
            this.webLogs.Location = new System.Drawing.Point(0, 0);
            this.webLogs.MinimumSize = new System.Drawing.Size(20, 20);
            this.webLogs.Name = PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(168316);
            this.webLogs.ScrollBarsEnabled = false;
            this.webLogs.Size = new System.Drawing.Size(773, 406);
            this.webLogs.TabIndex = 2;
            this.webLogs.WebBrowserShortcutsEnabled = false;
            // 
            // ucSettingLogs
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.webLogs);
            this.Name = PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(168334);
            this.Size = new System.Drawing.Size(773, 406);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Public so other code can reach the browser that hosts the logs page.
        /// </summary>
        public WebBrowser webLogs;

        /// <summary>
        /// Never assigned in this class, so Dispose below only passes the call on to the base
        /// class.
        /// </summary>
        private IContainer components = null;

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // Follows the standard dispose pattern: owned components are released only on an
            // explicit dispose, not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
