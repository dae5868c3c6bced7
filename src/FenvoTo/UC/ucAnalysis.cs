/*
 * Hosts a WebBrowser that shows the scan page and links that page to the application's shared
 * security scanner. Building the control loads the page; when the document completes, styles, a
 * countdown script, localized strings and a hide flag are pushed into it through InvokeScript.
 * Htmf_StartScan copies the saved scan selections onto the scanner, clears its result
 * dictionaries, prepares the page and starts the asynchronous scan. The stop, view, per-category
 * and removal handlers read the counts and flags held on that scanner and open dialogs, nags or
 * the buy page depending on license state and activation flow. The selection helpers all read
 * GENERAL_SETTINGS.LsScanSettings and fall back to true when that list is null or empty.
 */
namespace FenvoTo.UC
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Runtime.InteropServices;
    using System.Security.Permissions;
    using System.Threading;
    using System.Windows.Forms;
    using APMCore;
    using APMCore.Utility;
    using GalriTo;
    using GalriTo.Base;
    using FenvoTo.APMCore.Utility;
    using FenvoTo.PS;
    using FenvoTo.UIClass;
    using Properties;
    using GalriTo.Settings;

    /// <summary>
    /// ComVisible exposes the public members to COM clients, which is how script inside a
    /// WebBrowser page reaches a host object, and the permission set demands full trust from
    /// callers.
    /// </summary>
    [ComVisible(true)]
    [PermissionSet(SecurityAction.Demand, Name="FullTrust")]
    public class ucAnalysis
    : UserControl
    {
        /// <summary>
        /// Designer container; Dispose releases it only when it is non-null.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// The single browser that every InvokeScript in this class targets, so its Document must
        /// be loaded before any page function is called.
        /// </summary>
        public WebBrowser webScanner;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ucAnalysis()
        {
           
            // InitializeComponent must run first because InitControl subscribes to webScanner,
            // which is still null until the designer code creates it.
            InitializeComponent();
            InitControl();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void InitControl()
        {
            // The handler is attached before content is loaded so the first DocumentCompleted is
            // not missed.
            webScanner.DocumentCompleted += webScanner_DocumentCompleted;
            // Loads the scan page resource into the browser and passes this control along with it;
            // the browser is passed by ref as the helper's signature requires.
            UIGlobalObjects.oUIHelper.SetBrowserContent(ref webScanner, Resources.scan, this);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void webScanner_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            // The sender is the browser that finished loading; the as-cast yields null for any
            // other sender.
            WebBrowser oControl = sender as WebBrowser;
            // Runs on every DocumentCompleted, so each reload of the page gets styles, scripts and
            // strings injected again.
            UIGlobalObjects.oUIHelper.InsertStyleSheetAndJavaScript(ref oControl);
            // The countdown script is inserted before InitStrings and initHide are invoked, so
            // those page functions run with it already present.
            InsertTimerScript();
            // The string[] is passed directly as the object[] argument array, so InitStrings
            // receives each localized string as a separate positional argument in the order built
            // by GetlocalizedStrings.
            oControl.Document.InvokeScript("InitStrings", GetlocalizedStrings());
            // Passes the single hide flag as the only argument to the page's initHide.
            oControl.Document.InvokeScript("initHide", new object[] { GlobalObjects.bIsHideAllSeal });
        }
      
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void InsertTimerScript()
        {
            // Looks up the element with id time_format and replaces its script text with the
            // countdown resource; the cast needs that element to be a script element, and a
            // missing element leaves element null.
            HtmlElement element = webScanner.Document.GetElementById("time_format");
            ((IefStructs.IHTMLScriptElement)element.DomElement).text = Resources.countdown;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private string[] GetlocalizedStrings()
        {
            // The list is filled in a fixed order that the page's InitStrings depends on, so
            // inserting or reordering keys shifts every later argument.
            List<string> oStrings = null;
            try
            {
                oStrings = new List<string>();
                oStrings.AddRange(new string[] {
                                   StringLoader.GetString("SENET_EMAILID"),
                                    StringLoader.GetString("SEREG_EMAIL_US"),
                                   StringLoader.GetString("SEREG_EMAIL"),
                                    StringLoader.GetString("SEREG_MESSAGE"),
                                      StringLoader.GetString("SEREG_MOBILE"),
                                      StringLoader.GetString("SEREG_MOBILE_US"),
                                      StringLoader.GetString("SEREG_NAME"),
                                      StringLoader.GetString("SEREG_SAVE"),
                                      StringLoader.GetString("SEREG_TELEPHONE"),
                                      StringLoader.GetString("SEREG_TELEPHONE_US"),
                                     StringLoader.GetString("SESRAENG_DESCRIPTION"),
                                     StringLoader.GetString("SESRAENG_MOSTVALUABLE"),
                                     StringLoader.GetString("NAG_SCAN_FINISH"),
                                     StringLoader.GetString("SEREG_ARABIC"),
                                     StringLoader.GetString("SEREG_CHINESE"),
                                      StringLoader.GetString("SEREG_ENGLISH"),
                                     StringLoader.GetString("SEREG_FRENCH"),
                                     StringLoader.GetString("SEREG_GERMAN"),
                                     StringLoader.GetString("SEREG_JAPANESE"),
                                      StringLoader.GetString("SEREG_KOREAN"),
                                     StringLoader.GetString("SEREG_SPANISH")
                                    });

            }
            catch (Exception ex)
            {
                // Lookup failures are logged rather than rethrown.
                GlobalObjects.AppLogger.LogException("ucAnalysis:GetlocalizedStrings", ex);

            }
            return oStrings.ToArray();

        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Htmf_StartScan()
        {
            // SetScanParams must run first because InitScaning below reads the bIsScan section
            // flags it assigns.
            SetScanParams();
            // The page calls are wrapped in UIThread, as are the other page calls made from these
            // handlers.
            webScanner.UIThread(() => {
                webScanner.Document.InvokeScript("Title");
                // Sends the description, most-valuable and name column titles to the page's
                // TitleText in that order.
                webScanner.Document.InvokeScript("TitleText", new object[] {
                   StringLoader.GetString("SESRAENG_DESCRIPTION"),
                   StringLoader.GetString("SESRAENG_MOSTVALUABLE"),
                   StringLoader.GetString("SESRAENG_NAME")  });
              
                // The four section flags go in a fixed order: passwords, credit card, social
                // security, telephone.
                webScanner.Document.InvokeScript("InitScaning", new object[] {
               Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.bIsScanPw,
               Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.bIsScanCreditCard,
               Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.bIsScanSocialSecurity,
               Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.bIsScanTelephone    });
                webScanner.Document.InvokeScript("showRegForm");

            });

            // The scan is started only after the page has been set up for scanning.
            Program.oMainfrmRef.MAINSCANNER.AsyncScan();

        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Htmf_StopScan()
        {
            // The scan is paused while the confirmation box is open and unpaused afterwards
            // whatever the answer, so a No resumes the same scan.
            Program.oMainfrmRef.MAINSCANNER.PauseScan = true;
            
            // Button2 makes No the default, so pressing Enter does not stop the scan.
            if (DialogResult.Yes == MessageBox.Show(this, StringLoader.GetString("SCAN_STOP_ALERT_MSG"), GalriTo.GlobalObjects.GetProductNameDesc(), MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2))
            {
                // A Yes both cancels the asynchronous process and sets the stop flag on the
                // scanner's oScanOutlook object.
                Program.oMainfrmRef.MAINSCANNER.CancelProcessAsync();
                Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.oScanOutlook.bIsScanStop = true;
            }

            Program.oMainfrmRef.MAINSCANNER.PauseScan = false;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Htmf_Remove()
        {
            try
            {
                

                // Runs before any dialog; it only starts a background upload when there is no
                // positive user id.
                SaveCreateAccountStatistics();

                // Removal proceeds only when identity traces are selected; otherwise the user just
                // gets an information message.
                if (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.IsIdentityTracesSelected())
                {
                    // A registered license skips all nags and goes straight to the clean wizard.
                    if (GlobalObjects.LicManager.regDetails.RegStatus == eRegStats.Registered)
                    {
                        var oCleanWizard = new frmCleanWizard();
                        Program.oMainfrmRef.SHOW_DIALOG_FADED_BG(oCleanWizard);
                    }
                    else
                    {
                        // For unregistered users the activation flow picks the path; Non does
                        // nothing.
                        switch (GlobalObjects.oActivationFlow)
                        {
                            case cEnumsAll.eActivationFlow.Non:
                                break;
                            //ActivateAndSignInUp
                            case cEnumsAll.eActivationFlow.ActivateAndSignInUp:

                                // In this flow the CTA nag takes priority, then the trial nag, and
                                // the buy page opens only when neither applies.
                                if (GlobalObjects.GetCTAStatus())
                                {
                                    UIGlobalObjects.oNotificationManager.ShowNag(cNotificationManager.eNagType.CTA);
                                }
                                else if (GlobalObjects.ShowTrialNag())
                                {
                                    // bIsActivationFromRemove is true only for the duration of the
                                    // trial ShowNag call and is reset immediately after.
                                    GlobalObjects.bIsActivationFromRemove = true;
                                    UIGlobalObjects.oNotificationManager.ShowNag(cNotificationManager.eNagType.Trial);
                                    GlobalObjects.bIsActivationFromRemove = false;
                                }
                                else
                                {
                                    UIGlobalObjects.OpenBuyNowUrl("", eDiscount.None, eUtmContentType.None);
                                }

                                break;

                            //SignInUpAndActivate
                            case cEnumsAll.eActivationFlow.SignInUpAndActivate:
                                {
                                    // With a positive user id this flow goes straight to the
                                    // CTA/trial/buy choice, without the clean wizard.
                                    if (GlobalObjects.LicManager.regDetails.nUserID > 0)
                                    {
                                        if (GlobalObjects.GetCTAStatus())
                                        {
                                            UIGlobalObjects.oNotificationManager.ShowNag(cNotificationManager.eNagType.CTA);
                                        }
                                        else if (GlobalObjects.ShowTrialNag())
                                        {
                                            UIGlobalObjects.oNotificationManager.ShowNag(cNotificationManager.eNagType.Trial);
                                        }
                                        else
                                        {
                                            UIGlobalObjects.OpenBuyNowUrl("", eDiscount.None, eUtmContentType.None);
                                        }

                                    }
                                    else
                                    {
                                        //first say remove data

                                        var oRemnote = new frmCleanWizard();
                                        // The wizard's bIsShowTrialNag and bIsSignIn fields are
                                        // read after SHOW_DIALOG_FADED_BG returns to decide what
                                        // follows.
                                        Program.oMainfrmRef.SHOW_DIALOG_FADED_BG(oRemnote);

                                        //activation for remove block
                                        if (oRemnote.bIsShowTrialNag)
                                        {
                                            if (GlobalObjects.GetCTAStatus())
                                            {
                                                UIGlobalObjects.oNotificationManager.ShowNag(cNotificationManager.eNagType.CTA);
                                            }
                                            else if (GlobalObjects.ShowTrialNag())
                                            {

                                                //offer the data upload when the user did not sign in
                                                if (!oRemnote.bIsSignIn)
                                                {
                                                    // The upload form is offered before the trial nag
                                                    // only when the wizard reports no sign-in.
                                                    ShowUploadDataForm();
                                                }      
                                              UIGlobalObjects.oNotificationManager.ShowNag(cNotificationManager.eNagType.Trial);
                                            }
                                            else
                                            {
                                                UIGlobalObjects.OpenBuyNowUrl("", eDiscount.None, eUtmContentType.None);
                                            }
                                        }
                                    }

                                }
                                break;
                        }
                    }


                }
                else
                {
                    MessageBox.Show(this, StringLoader.GetString("ANALS_SCANSETTING_NOTSELECTED"), GalriTo.GlobalObjects.GetProductNameDesc(), MessageBoxButtons.OK, MessageBoxIcon.Information);
                }






                // Runs on every path above, including the not-selected message, to refresh the
                // page's step text; flows other than the two listed leave it unchanged.
                switch (GlobalObjects.oActivationFlow)
                {
                    case cEnumsAll.eActivationFlow.ActivateAndSignInUp:

                        webScanner.UIThread(() => { webScanner.Document.InvokeScript("stepEnter", new object[] { StringLoader.GetString("IDPRO_REMOVE_TRACE_NOW") }); });
                        break;
                    case cEnumsAll.eActivationFlow.SignInUpAndActivate:

                        // Shows the sign-in text while the user id is zero or negative, and the
                        // remove-now text otherwise.
                        webScanner.UIThread(() => { webScanner.Document.InvokeScript("stepEnter", new object[] { GlobalObjects.LicManager.regDetails.nUserID <= 0 ? StringLoader.GetString("IDPRO_SIGN_IN_REMOVE") : StringLoader.GetString("IDPRO_REMOVE_TRACE_NOW") }); });
                        break;

                }

            }
            catch (Exception ex)
            {
                // Any failure in the removal path is logged and swallowed, so page script calling
                // this method sees no exception.
                GlobalObjects.AppLogger.LogException("Htmf_Remove", ex);

            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ShowUploadDataForm()
        {
            // The upload form is shown through the same faded-background dialog helper as the
            // other dialogs, and failures are logged.
            frmUploadData oForm = null;
            try
            {
                oForm = new frmUploadData();
                Program.oMainfrmRef.SHOW_DIALOG_FADED_BG(oForm);
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("ShowUploadDataForm", ex);
            }
            finally {
                oForm = null;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Htmf_Finish()
        {
            try
            {
                // Switches the main form's screens with the arguments shown and then brings the
                // main window forward; errors are only logged.
                Program.oMainfrmRef.Htmf_ChangeScreens(1, 1, false, false);
                Program.oMainfrmRef.ShowMainWindow();

            }
            catch (Exception ex)
            {

                GlobalObjects.AppLogger.LogException("Htmf_Finish", ex);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Htmf_ViewDetails()
        {
            try
            {


                // Passwords is the fallback type, kept when the total is positive but all four
                // category counts are zero.
                cEnumsAll.eBaseSubScanType oBaseSubScanType = cEnumsAll.eBaseSubScanType.Passwords;

                var ls = GlobalObjects.GENERAL_SETTINGS.GetLastScanDetails();


                // Nothing opens when the last scan found no traces.
                if (ls.TotalTraceCount > 0)
                {
                    // The first category with a non-zero count wins in the order passwords, credit
                    // card, social security, telephone; for example counts of 0, 3, 5 and 0 open
                    // the credit card view.
                    if (ls.PasswordTraceCount > 0)
                    {
                        oBaseSubScanType = cEnumsAll.eBaseSubScanType.Passwords;
                    }

                    else if (ls.CreditCardCount > 0)
                    {
                        oBaseSubScanType = cEnumsAll.eBaseSubScanType.CreditCard;
                    }
                    else if (ls.SocialSecuritCount > 0)
                    {
                        oBaseSubScanType = cEnumsAll.eBaseSubScanType.SocialSecurity;
                    }
                    else if (ls.TelephoneCount > 0)
                    {
                        oBaseSubScanType = cEnumsAll.eBaseSubScanType.Telephone;
                    }


                    ShowScanResult(oBaseSubScanType);
                }
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("Htmf_ViewDetails", ex);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ShowScanResult(cEnumsAll.eBaseSubScanType oBaseSubScanType)
        {
            try
            {


                // The result form is built for the chosen type, and its InitControl runs before
                // any script is sent to its webResults browser.
                var oResult = new frmResult(oBaseSubScanType);
                oResult.InitControl();

                // Each case sends five booleans to RenderPasswordResults and a menu index to
                // highlight_selected_menu: 1 for passwords, 2 for credit card, 4 for social
                // security and 3 for telephone.
                switch (oBaseSubScanType)
                {
                    case cEnumsAll.eBaseSubScanType.Passwords:

                        oResult.webResults.UIThread(() => { oResult.webResults.Document.InvokeScript("RenderPasswordResults", new object[] { true, true, true, true, false }); });
                        oResult.webResults.UIThread(() => { oResult.webResults.Document.InvokeScript("highlight_selected_menu", new object[] { 1 }); });

                        break;

                    case cEnumsAll.eBaseSubScanType.CreditCard:

                        oResult.webResults.UIThread(() => { oResult.webResults.Document.InvokeScript("RenderPasswordResults", new object[] { false, false, true, true, false }); });
                        oResult.webResults.UIThread(() => { oResult.webResults.Document.InvokeScript("highlight_selected_menu", new object[] { 2 }); });

                        break;

                    case cEnumsAll.eBaseSubScanType.SocialSecurity:

                        oResult.webResults.UIThread(() => { oResult.webResults.Document.InvokeScript("RenderPasswordResults", new object[] { false, false, false, true, false }); });
                        oResult.webResults.UIThread(() => { oResult.webResults.Document.InvokeScript("highlight_selected_menu", new object[] { 4 }); });

                        break;

                    case cEnumsAll.eBaseSubScanType.Telephone:

                        oResult.webResults.UIThread(() => { oResult.webResults.Document.InvokeScript("RenderPasswordResults", new object[] { false, false, true, true, false }); });
                        oResult.webResults.UIThread(() => { oResult.webResults.Document.InvokeScript("highlight_selected_menu", new object[] { 3 }); });

                        break;
                }



                // The form's bIsProtectClose flag is read after SHOW_DIALOG_FADED_BG returns.
                Program.oMainfrmRef.SHOW_DIALOG_FADED_BG(oResult);

                if (oResult.bIsProtectClose)
                {
                    // When the result form closes with bIsProtectClose set, the removal flow
                    // starts directly.
                    Htmf_Remove();
                }
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("ShowScanResult", ex);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Htmf_Password()
        {
            try
            {

                // Ignored while a scan is running, so results are only opened from a finished
                // state.
                if (GlobalObjects.SCAN_RUNNING)
                {
                    return;
                }

                // nPwCount is one of the counts SetAllTraces copies from the last scan details,
                // and the view opens only when it is positive.
                if (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.nPwCount > 0)
                {
                    ShowScanResult(cEnumsAll.eBaseSubScanType.Passwords);

                }
            }
            catch (Exception ex)
            {

                GlobalObjects.AppLogger.LogException("Htmf_Password", ex);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Htmf_CreditCard()
        {
            try
            {
                // Same guard as the password handler: do nothing while scanning, then open only
                // for a positive credit card count.
                if (GlobalObjects.SCAN_RUNNING)
                {
                    return;
                }

                if (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.nCreditCardCount > 0)
                {
                    ShowScanResult(cEnumsAll.eBaseSubScanType.CreditCard);
                }
            }
            catch (Exception exception)
            {
                GlobalObjects.AppLogger.LogException("Htmf_CreditCard", exception);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Htmf_SocialSecurity()
        {
            try
            {

                // Same guard pattern for social security: do nothing while scanning, then open
                // only for a positive count.
                if (GlobalObjects.SCAN_RUNNING)
                {
                    return;
                }

                if (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.nSocialSecurityCount > 0)
                {
                    ShowScanResult(cEnumsAll.eBaseSubScanType.SocialSecurity);
                }
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("Htmf_SocialSecurity", ex);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Htmf_Telephone()
        {
            try
            {
                // Same guard pattern for telephone: do nothing while scanning, then open only for
                // a positive count.
                if (GlobalObjects.SCAN_RUNNING)
                {
                    return;
                }

                if (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.nTelephoneCount > 0)
                {
                    ShowScanResult(cEnumsAll.eBaseSubScanType.Telephone);

                }
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("Htmf_Telephone", ex);
            }
        }

        #region webbrowser ajax

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetScanParams()
        {


            // Each sub-type flag comes from the exact section and sub-type entry and defaults to
            // true when no such entry exists.
            Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.bIsScanInternetExplorerPw = GetSelectedState(eBaseSections.Passwords, eSubTypes.InternetExplorer);
            Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.bIsScanGoogleChromePw = GetSelectedState(eBaseSections.Passwords, eSubTypes.GoogleChrome);
            Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.bIsScanFirefoxPw = GetSelectedState(eBaseSections.Passwords, eSubTypes.Firefox);
            Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.bIsScanFileFolderPw = GetSelectedState(eBaseSections.Passwords, eSubTypes.FileFolder);
            
            // The section flag is true when any entry in that section is selected. If the list has
            // entries but none for passwords, the sub-type flags above stay true while this flag
            // becomes false.
            Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.bIsScanPw = GetSelectedState(eBaseSections.Passwords);



            // Credit card has only the two sub-type flags shown, plus its section flag.
            Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.bIsScanGoogleChromeCreditCard = GetSelectedState(eBaseSections.CreditCard, eSubTypes.GoogleChrome);
            Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.bIsScanFileFolderCreditCard = GetSelectedState(eBaseSections.CreditCard, eSubTypes.FileFolder);
            
            Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.bIsScanCreditCard = GetSelectedState(eBaseSections.CreditCard);

            // Social security has only a file-folder sub-type flag.
            Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.bIsScanFileFolderSocialSecurity = GetSelectedState(eBaseSections.SocialSecurity, eSubTypes.FileFolder);
            Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.bIsScanSocialSecurity = GetSelectedState(eBaseSections.SocialSecurity);


            // Telephone has two sub-type flags and its section flag, each derived the same way as
            // the password ones.
            Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.bIsScanGoogleChromeTelephone = GetSelectedState(eBaseSections.Telephone, eSubTypes.GoogleChrome);
            Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.bIsScanFileFolderTelephone = GetSelectedState(eBaseSections.Telephone, eSubTypes.FileFolder);
            Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.bIsScanTelephone = GetSelectedState(eBaseSections.Telephone);


            //others


            Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.bScanHiddenFle = GetOtherSettingState(eSubTypes.HiddenFiles,true);
            // Both this and the hidden-files flag above read the Others section; with a non-empty
            // list a missing entry gives false, and the true default applies only when the list is
            // null or empty.
            Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.bIncludeFileTraces = GetOtherSettingState(eSubTypes.IncludeFileTraces,true);

            // Result dictionaries are emptied so a new scan does not carry over entries from the
            // previous one.
            Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicInternetExplorerResult.Clear();
            Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicGoogleChromeResult.Clear();
            Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFirefoxResult.Clear();
            Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFileFolderResult.Clear();
            
            Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicOutlookResult.Clear();


        }

         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void ShowActivateNow()
        {
            // Opens the RegisterNow help menu item with the two flags shown.
            Program.oMainfrmRef.ShowHelpMenuItem(cEnumsAll.eHelpMenu.RegisterNow, false,true);

        }

        #endregion

        /// <summary>
        /// Matches on sub-type alone and takes the first entry, so a sub-type listed under several
        /// sections, such as FileFolder, returns whichever entry comes first in the list.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal bool GetSubCategorySelectedState(eSubTypes oCat)
        {
            //default button is true
            Boolean bResult = true;
            // A null or empty settings list, or no matching entry, leaves the result true.
            if (GlobalObjects.GENERAL_SETTINGS.LsScanSettings != null && GlobalObjects.GENERAL_SETTINGS.LsScanSettings.Count > 0)
            {
                var oScan_Type_Results = GlobalObjects.GENERAL_SETTINGS.LsScanSettings.FirstOrDefault(x => x.SubCatagory == oCat);
                if ((oScan_Type_Results) != null)
                {
                    bResult = oScan_Type_Results.SelectedState;
                }
            }
            return bResult;
        }

        /// <summary>
        /// Returns the selected state of the first entry in the section, unlike
        /// GetSelectedState(eBaseSections), which is true if any entry in the section is selected.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal bool GetCategorySelectedState(eBaseSections oCat)
        {
            //default button is true
            Boolean bResult = true;
            if (GlobalObjects.GENERAL_SETTINGS.LsScanSettings != null && GlobalObjects.GENERAL_SETTINGS.LsScanSettings.Count > 0)
            {
                // The first entry of the section wins even when later entries in it differ.
                var oScan_Type_Results = GlobalObjects.GENERAL_SETTINGS.LsScanSettings.FirstOrDefault(x => x.MainCatagory == oCat);
                if ((oScan_Type_Results) != null)
                {
                    bResult = oScan_Type_Results.SelectedState;
                }
            }
            return bResult;
        }

        /// <summary>
        /// Requires both the section and the sub-type to match, and takes the first such entry.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal bool GetSelectedState(eBaseSections oBaseCat, eSubTypes oCat)
        {
            //default button is true
            Boolean bResult = true;
            if (GlobalObjects.GENERAL_SETTINGS.LsScanSettings != null && GlobalObjects.GENERAL_SETTINGS.LsScanSettings.Count > 0)
            {
                // With no entry for the pair, the result stays true.
                var oScan_Type_Results = GlobalObjects.GENERAL_SETTINGS.LsScanSettings.FirstOrDefault(x => x.MainCatagory == oBaseCat && x.SubCatagory == oCat);
                if ((oScan_Type_Results) != null)
                {
                    bResult = oScan_Type_Results.SelectedState;
                }
            }
            return bResult;
        }

        /// <summary>
        /// True if at least one entry of the section is selected; a non-empty list with no selected
        /// entry for the section gives false.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal bool GetSelectedState(eBaseSections oBaseCat)
        {
            //default button is true
            Boolean bResult = true;
            if (GlobalObjects.GENERAL_SETTINGS.LsScanSettings != null && GlobalObjects.GENERAL_SETTINGS.LsScanSettings.Count > 0)
            {
                // Counts the selected entries of the section and compares the count with zero.
                bResult = GlobalObjects.GENERAL_SETTINGS.LsScanSettings.Where(x => x.MainCatagory == oBaseCat && x.SelectedState).Count() > 0;
              
            }
            return bResult;
        }

        /// <summary>
        /// Unlike the other helpers, a non-empty list with no selected Others entry for the
        /// sub-type gives false; bIsDefault is returned only when the list is null or empty.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal bool GetOtherSettingState(eSubTypes oSubTypes,bool  bIsDefault=true)
        {
            //default button is true
            Boolean bResult = true;
            if (GlobalObjects.GENERAL_SETTINGS.LsScanSettings != null && GlobalObjects.GENERAL_SETTINGS.LsScanSettings.Count > 0)
            {
                bResult = GlobalObjects.GENERAL_SETTINGS.LsScanSettings.Where(x => x.MainCatagory == eBaseSections.Others && x.SubCatagory == oSubTypes && x.SelectedState).Count() > 0;
            }
            else
            {
                bResult = bIsDefault;
            }
            return bResult;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetAllTraces()
        {
            try
            {
                 


                // The last stored scan details feed both the scanner's counts and the page.
                var oLastScanSettings = GlobalObjects.GENERAL_SETTINGS.GetLastScanDetails();

                // Copying the counts onto the scanner is what lets the per-category handlers open
                // results without a new scan.
                Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.nPwCount = oLastScanSettings.PasswordTraceCount;
                Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.nCreditCardCount = oLastScanSettings.CreditCardCount;
                Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.nSocialSecurityCount = oLastScanSettings.SocialSecuritCount;
                Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.nTelephoneCount = oLastScanSettings.TelephoneCount;

                webScanner.UIThread(() => {
                    // Passes the total, the four category counts, and a message: when the total is
                    // above zero the found-traces format string is filled with it (a total of 7
                    // fills the string with 7), otherwise the remove-now text is used.
                    webScanner.Document.InvokeScript("update_patdatabase_date", new object[] { 
                        oLastScanSettings.TotalTraceCount,

                        oLastScanSettings.PasswordTraceCount,
                        oLastScanSettings.CreditCardCount,
                        oLastScanSettings.SocialSecuritCount,
                        oLastScanSettings.TelephoneCount,
                       oLastScanSettings.TotalTraceCount>0?
                        String.Format(StringLoader.GetString("IDPRO_SCANNING_TRACES_FOUND"),oLastScanSettings.TotalTraceCount):
                        StringLoader.GetString("IDPRO_REMOVE_TRACE_NOW"), 
                    });
                });



                // Sets the same step text as the end of Htmf_Remove, using the same choice between
                // sign-in and remove-now text.
                switch (GlobalObjects.oActivationFlow)
                {
                    case cEnumsAll.eActivationFlow.ActivateAndSignInUp:
                      

                        webScanner.UIThread(() => { webScanner.Document.InvokeScript("stepEnter", new object[] { StringLoader.GetString("IDPRO_REMOVE_TRACE_NOW") }); });

                        break;
                    case cEnumsAll.eActivationFlow.SignInUpAndActivate:

                        webScanner.UIThread(() => { webScanner.Document.InvokeScript("stepEnter", new object[] { GlobalObjects.LicManager.regDetails.nUserID <= 0 ? StringLoader.GetString("IDPRO_SIGN_IN_REMOVE") : StringLoader.GetString("IDPRO_REMOVE_TRACE_NOW") }); });

                        break;
                }

            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, so a failed refresh leaves the page with its
                // previous values.
                GlobalObjects.AppLogger.LogException("webScanner_DocumentCompleted", ex);
            }
        }


        /// <summary>
        /// Unlike the handlers above, this call and the ones after it use webScanner.Document
        /// directly without UIThread.
        /// </summary>
        public void Htmf_DisplayScanProgress(decimal nProgressPercent, int nItemsScanned)
        {
            webScanner.Document.InvokeScript("DisplayScanProgress", new object[] { nProgressPercent, nItemsScanned });
        }

        public void Htmf_Clean_Total(int nTotalTraceCount)
        {
            // Forwards the total trace count to the page's Clean_Total.
            webScanner.Document.InvokeScript("Clean_Total", new object[] { nTotalTraceCount });
        }

        public void Htmf_Remove_ScanResults()
        {
            // Calls the page's Remove_ScanResults with no arguments.
            webScanner.Document.InvokeScript("Remove_ScanResults");
        }

        public void Htmf_Req_License_Confirmation()
        {
            // Calls the page's Req_License_Confirmation with no arguments.
            webScanner.Document.InvokeScript("Req_License_Confirmation");
        }

        public void Htmf_Display_PreDefinedScanResult(int nPwCount, int nCreditCardCount, int nSocialSecurityCount, int nTelephoneCount, bool bIsScanComplete)
        {
            // Arguments go in the order password, credit card, social security and telephone
            // counts, then the completion flag.
            webScanner.Document.InvokeScript("Display_PreDefinedScanResult", new object[] { nPwCount, nCreditCardCount, nSocialSecurityCount, nTelephoneCount, bIsScanComplete });
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SaveCreateAccountStatistics()
        {
            try
            {
                // Statistics are sent only while the user id is zero or negative.
                if (GlobalObjects.LicManager.regDetails.nUserID <= 0)
                {
                    // A new thread sends the statistics so the dialog flow that follows in
                    // Htmf_Remove does not wait for it; a Thread is a foreground thread by
                    // default.
                    new Thread(() =>
                    {
                        APMServiceManager oServiceManager = null;
                        try
                        {
                            oServiceManager = new APMServiceManager();
                            // The service call's boolean result only selects which verbose log
                            // line is written.
                            if (oServiceManager.SaveCreateAccountStatistics())
                            {
                                GlobalObjects.AppLogger.WriteLogVerbose("SaveCreateAccountStatistics: statistics saved");
                            }
                            else
                            {
                                GlobalObjects.AppLogger.WriteLogVerbose("SaveCreateAccountStatistics: statistics not saved");
                            }
                        }
                        catch (Exception ex)
                        {
                            // Exceptions on the worker thread are caught there; the outer catch
                            // only covers creating and starting the thread.
                            GlobalObjects.AppLogger.LogException("SaveCreateAccountStatistics:Thread", ex);
                        }
                        finally
                        {
                            oServiceManager = null;
                        }

                    }).Start();
                }
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("SaveCreateAccountStatistics", ex);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Htmf_OpenMcAfeeSecureLink()
        {
            try
            {
               
                // The link is opened by a UIGlobalObjects helper, and any exception is logged
                // instead of reaching the page.
                UIGlobalObjects.OpenMcAfeeSecureLink();
                 
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("Htmf_OpenMcAfeeSecureLink", ex);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Htmf_OpenNortonSecureLink()
        {
             try
            {
                // Same pattern as the previous link handler: open through a UIGlobalObjects helper
                // and log any exception.
                UIGlobalObjects.OpenNortonSecureLink(); 
                 
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("Htmf_OpenNortonSecureLink", ex);
            }
        }
       
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // Standard dispose pattern: managed components are released only on an explicit
            // dispose.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            // The base control's dispose always runs, whatever the value of disposing.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the browser docked to fill the control with no context menu, shortcuts or scroll
        /// bars, at the same 773 by 460 size as the control, inside a SuspendLayout and
        /// ResumeLayout pair.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
           
            this.webScanner = new WebBrowser();
            this.SuspendLayout();

            this.webScanner.Dock = DockStyle.Fill;
            this.webScanner.IsWebBrowserContextMenuEnabled = false;
            this.webScanner.Location = new Point(0, 0);
            this.webScanner.MinimumSize = new Size(20, 20);
            this.webScanner.Name = "webScanner";
            this.webScanner.ScrollBarsEnabled = false;
            this.webScanner.Size = new Size(773, 460);
            this.webScanner.TabIndex = 1;
            this.webScanner.WebBrowserShortcutsEnabled = false;
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = SystemColors.ActiveCaption;
            this.Controls.Add(this.webScanner);
            this.Font = new Font("Tahoma", 12f, FontStyle.Regular, GraphicsUnit.Pixel);
            this.Name = "ucAnalysis";
            this.Size = new Size(773, 460);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// NotSelected is the first member, so it is the enum's default zero value.
        /// </summary>
        internal enum eMainScan
        {
            NotSelected,
            InternetExplorer,
            GoogleChrome,
            Firefox,
            FileFolder
        }

        /// <summary>
        /// NotSelected is again the zero value, followed by the four trace categories in the same
        /// order the handlers use.
        /// </summary>
        internal enum eMainSubScan
        {
            NotSelected,
            Passwords,
            CreditCard,
            SocialSecurity,
            Telephone
        }


    }
}
