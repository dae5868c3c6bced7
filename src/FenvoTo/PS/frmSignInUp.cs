/*
 * Hosts an HTML sign-in and sign-up page inside a borderless form and connects it to the account
 * service and the stored license details. The constructor loads the page, and the
 * DocumentCompleted handler fills it with localized strings and picks the signed-in or signed-out
 * view. Page script calls the public Htmf_ methods, which read the page fields into private
 * fields, check them and start bgCredential. The worker's DoWork reads those same fields on
 * another thread, and bIsSignIn tells both DoWork and RunWorkerCompleted which request is running.
 * On success the profile is copied into LicManager.regDetails and the form closes; on failure a
 * message is sent back to the page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using GalriTo;
using FenvoTo.APMCore.Utility;
using System.Security.Permissions;
using System.Runtime.InteropServices;
using System.ComponentModel;
using FenvoTo.UIClass;
using FenvoTo.PS;

namespace FenvoTo.PS
{
    /// <summary>
    /// ComVisible exposes the form's public members to COM, which page script needs in order to
    /// call the Htmf_ methods when the form serves as the browser's scripting object. The FullTrust
    /// PermissionSet demand requires every caller up the stack to hold full trust.
    /// </summary>
    [ComVisible(true)]
    [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]

    public class frmSignInUp : System.Windows.Forms.Form
    {

        #region Private_members

        /// <summary>
        /// Created on first use by whichever sign-in or sign-up path runs first, then reused for
        /// later requests from the same form.
        /// </summary>
        private APMServiceManager oAPMServiceManager;
        /// <summary>
        /// Picks the request for the background worker. It is set just before RunWorkerAsync and
        /// read again in RunWorkerCompleted. It only changes while bgCredential is idle, so both
        /// handlers see the same value for one run.
        /// </summary>
        private bool bIsSignIn;
        /// <summary>
        /// The first and last names are filled by Htmf_CheckPasswordStrength from the parsed full
        /// name and are sent only with sign-up requests.
        /// </summary>
        private string sFirstName;
        private string sLastName;
        /// <summary>
        /// Email and master password are shared by both flows. Sign-in reads them from txtEmailId,
        /// while the sign-up name step reads them from txtEMailId, so whichever handler ran last
        /// decides what the worker sends.
        /// </summary>
        private string sEmail;
        private string sMasterPw;
        /// <summary>
        /// Read in Htmf_CreateMyAccount and compared there with the sMasterPw stored by the earlier
        /// sign-up step.
        /// </summary>
        private string sConfirmPw;
        /// <summary>
        /// Holds the parsed state of the terms checkbox. SignUp refuses to call the service unless
        /// it is true.
        /// </summary>
        private bool bAccept;
        /// <summary>
        /// Always set to the email address in Htmf_CheckPasswordStrength, and sent as the hint
        /// parameter of SignUp and SignUpWithKey.
        /// </summary>
        private string sPwHint;

        #endregion

        #region Constructor
        /// <summary>
        /// Empties the text fields so the later placeholder and IsNullOrEmpty checks never meet
        /// null. InitializeComponent must run first because the region needs the designer Width and
        /// Height, and InitControl uses webSignInUp. With FormBorderStyle None, the rounded region
        /// built from CreateRoundRectRgn is the only window outline.
        /// </summary>
        public frmSignInUp()
        {
            sFirstName = "";
            sLastName = "";
            sEmail = "";
            sMasterPw = "";
            sConfirmPw = "";
            sPwHint = "";
            InitializeComponent();
            this.Region = System.Drawing.Region.FromHrgn(GalriTo.Helper.NativeWin32Calls.CreateRoundRectRgn(0, 0, this.Width, this.Height, 7, 7));
            InitControl();
            bIsSignIn = false;
        }
        #endregion
        
        #region Initial Setting

        /// <summary>
        /// Subscribes to DocumentCompleted before handing the SignInUp page resource to
        /// SetBrowserContent, so the completion of that load is caught. Each call adds one more
        /// subscription, so calling this twice would run the setup handler twice per load.
        /// Exceptions are only logged, which leaves a blank or partly filled browser.
        /// </summary>
        internal void InitControl()
        {
            try
            {
                webSignInUp.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(webSignInUp_DocumentCompleted);
                UIGlobalObjects.oUIHelper.SetBrowserContent(ref webSignInUp, FenvoTo.Properties.Resources.SignInUp, this);
            }
            catch (Exception ex)
            {
                GalriTo.GlobalObjects.AppLogger.LogException((String)"Error occurred @InitControl :", ex);
            }
        }

        #endregion

        /// <summary>
        /// Runs once the page is loaded. Style and script are inserted before any InvokeScript, so
        /// they are present when the page functions are called. The label array, then the tooltip
        /// array, are passed as positional arguments. The view is then chosen from the license
        /// state and the seal visibility is applied. A failure at any step is logged and skips the
        /// steps after it.
        /// </summary>
        private void webSignInUp_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            try
            {
                WebBrowser webDetail = sender as WebBrowser;
                UIGlobalObjects.oUIHelper.InsertStyleSheetAndJavaScript(ref webDetail);
                webDetail.Document.InvokeScript("SetResourceValue", GetlocalizedStrings());
                webDetail.Document.InvokeScript("SetTooltipResourceValue", GetToolTiplocalizedStrings());
                SetScreenAccordingToStatus();
                webDetail.Document.InvokeScript("setHideAllSeal", new object[] { GalriTo.GlobalObjects.bIsHideAllSeal});
            }
            catch (Exception ex)
            {
                GalriTo.GlobalObjects.AppLogger.LogException((String)"Error occurred @webSignInUp_DocumentCompleted :", ex);
            }
        }
       
        #region Localization

        /// <summary>
        /// Builds the tooltip texts in a fixed order that the page's SetTooltipResourceValue reads
        /// by position. The numeric arguments are only formatted into the loaded templates.
        /// Changing one changes the displayed text but not any check made in this class.
        /// </summary>
        private string[] GetToolTiplocalizedStrings()
        {
            List<String> lstLocalizedStrings = null;
            try
            {
                lstLocalizedStrings = new List<string>();
                lstLocalizedStrings.AddRange(new string[]{
                    GalriTo.StringLoader.GetString(GalriTo.StringKeys.sOr), //0
                    string.Format(GalriTo.StringLoader.GetString(GalriTo.StringKeys.sUserDetailsLength), 6), //1
                    string.Format(GalriTo.StringLoader.GetString(GalriTo.StringKeys.sUserDetailsFirstNameLength), 20), //2
                    string.Format(GalriTo.StringLoader.GetString(GalriTo.StringKeys.sUserDetailsLowerChar), 1),  //3
                    string.Format(GalriTo.StringLoader.GetString(GalriTo.StringKeys.sUserDetailsUpperChar), 1),  //4
                    string.Format(GalriTo.StringLoader.GetString(GalriTo.StringKeys.sUserDetailsDigit), 1), //5
                    string.Format(GalriTo.StringLoader.GetString(GalriTo.StringKeys.sUserDetailsSplChar), 1), //6
                    GalriTo.StringLoader.GetString(GalriTo.StringKeys.sUserDetailsPasswordTip) //7
            });
            }
            catch (Exception ex)
            {
                GalriTo.GlobalObjects.AppLogger.LogException((String)"Error occurred @GetToolTiplocalizedStrings :", ex);
            }
            // If the list was never built, lstLocalizedStrings is still null here and ToArray
            // throws to the caller. In DocumentCompleted that caller's catch logs it and skips the
            // rest of the setup.
            return lstLocalizedStrings.ToArray();
        }


        /// <summary>
        /// Builds the page labels by position for SetResourceValue. Index 16 (sEmail), 17
        /// (sMyMasterPassword), 15 (sYourNameCanOnlyBeUpTo50Characters), 19 (sChooseMasterPassword)
        /// and 12 (sConfirmPassword) are the same texts the Htmf_ and SignUp checks compare field
        /// values against. If those keys change here, the checks must change with them.
        /// </summary>
        private string[] GetlocalizedStrings()
        {
            List<String> lstLocalizedStrings = null;
            try
            {
                lstLocalizedStrings = new List<string>();
                lstLocalizedStrings.AddRange(new string[]{                    
                    GalriTo.GlobalObjects.GetProductName(),//0
                    GalriTo.StringLoader.GetString(GalriTo.StringKeys.sYouDontHaveSDCAccnt),//1                    
                    GalriTo.StringLoader.GetString(GalriTo.StringKeys.sCreateMyFreeAccount),//2
                    GalriTo.StringLoader.GetString(GalriTo.StringKeys.sYouAlreadyHaveSDCAccnt), //3
                    GalriTo.StringLoader.GetString(GalriTo.StringKeys.sLoginSignIn),//4   
                    GalriTo.StringLoader.GetString(GalriTo.StringKeys.sPassword),//5 
                    GalriTo.StringLoader.GetString(GalriTo.StringKeys.sForgotPassword),//6
                    GalriTo.StringLoader.GetString(GalriTo.StringKeys.sFeaturesYouGetWhenYouCreateAnAccount),//7  
                    GalriTo.StringLoader.GetString(GalriTo.StringKeys.sSecuritySettings),//8
                    GalriTo.StringLoader.GetString(GalriTo.StringKeys.sEmailId),//9
                    GalriTo.StringLoader.GetString(GalriTo.StringKeys.sMasterPassword),//10
                    GalriTo.StringLoader.GetString(GalriTo.StringKeys.sPasswordHint),//11
                    GalriTo.StringLoader.GetString(GalriTo.StringKeys.sConfirmPassword),//12
                    GalriTo.StringLoader.GetString(GalriTo.StringKeys.sPassword),//13                    
                    GalriTo.StringLoader.GetString(GalriTo.StringKeys.sIAgreeTo),//14
                    GalriTo.StringLoader.GetString(GalriTo.StringKeys.sYourNameCanOnlyBeUpTo50Characters), //15
                    GalriTo.StringLoader.GetString(GalriTo.StringKeys.sEmail),//16
                    GalriTo.StringLoader.GetString(GalriTo.StringKeys.sMyMasterPassword), //17
                    GalriTo.StringLoader.GetString(GalriTo.StringKeys.sIMDDisclaimer),//18
                    GalriTo.StringLoader.GetString(GalriTo.StringKeys.sChooseMasterPassword)//19
            });
            }
            catch (Exception ex)
            {
                GalriTo.GlobalObjects.AppLogger.LogException((String)"Error occurred @GetlocalizedStrings :", ex);
            }
            return lstLocalizedStrings.ToArray();
        }

        #endregion

        #region Html Events

        /// <summary>
        /// The two registration branches run the same scripts, so the view depends only on nUserID.
        /// A positive id shows the signed-in view and the stored email. Zero or a negative id shows
        /// the signed-out view whether or not the product is registered.
        /// </summary>
        private void SetScreenAccordingToStatus()
        {
            try
            {
                if (GalriTo.GlobalObjects.LicManager.regDetails.RegStatus == GalriTo.Base.eRegStats.Registered)
                {
                    if (GalriTo.GlobalObjects.LicManager.regDetails.nUserID > 0)
                    {
                        webSignInUp.UIThread(delegate { webSignInUp.Document.InvokeScript("RegisteredSignedIn"); });
                        webSignInUp.UIThread(delegate { webSignInUp.Document.InvokeScript("ShowSignedInEmailId", new object[] { GalriTo.GlobalObjects.LicManager.regDetails.sUserEmailId }); });
                    }
                    else
                    {
                        webSignInUp.UIThread(delegate { webSignInUp.Document.InvokeScript("RegisteredNotSignedIn"); });
                    }
                }
                else
                {
                    if (GalriTo.GlobalObjects.LicManager.regDetails.nUserID > 0)
                    {
                        webSignInUp.UIThread(delegate { webSignInUp.Document.InvokeScript("RegisteredSignedIn"); });
                        webSignInUp.UIThread(delegate { webSignInUp.Document.InvokeScript("ShowSignedInEmailId", new object[] { GalriTo.GlobalObjects.LicManager.regDetails.sUserEmailId }); });
                    }
                    else
                    {
                        webSignInUp.UIThread(delegate { webSignInUp.Document.InvokeScript("RegisteredNotSignedIn"); });
                    }
                }
            }
            catch (Exception ex)
            {
                GalriTo.GlobalObjects.AppLogger.LogException((String)"Error occurred @SetScreenAccordingToStatus :", ex);
            }
        }

        /// <summary>
        /// Called from page script. It defers to CloseWindow, which also serves the worker
        /// completion path.
        /// </summary>
        public void Htmf_Close()
        {
            try
            {
                CloseWindow();
            }
            catch (Exception ex)
            {
                GalriTo.GlobalObjects.AppLogger.LogException((String)"Error occurred @Htmf_Close :", ex);
            }
        }

        /// <summary>
        /// Opens the forgot-password address through UIGlobalObjects. The form stays open.
        /// </summary>
        public void Htmf_ForgotPassword()
        {
            try
            {
                UIGlobalObjects.OpenForgotPasswordURL();
            }
            catch (Exception ex)
            {
                GalriTo.GlobalObjects.AppLogger.LogException((String)"Error occurred @Htmf_ForgotPassword :", ex);
            }
        }

        /// <summary>
        /// Does nothing while bgCredential is running, so a second click cannot restart the worker
        /// or change bIsSignIn mid-request. Checks run in order and only the first failure is
        /// shown: empty email, non-English email, invalid email, empty password, then connectivity.
        /// A value equal to the localized label text handed to the page counts as an empty field.
        /// Only when every check passes does it dim the page and start the worker.
        /// </summary>
        public void Htmf_SignIn()
        {
            try
            {
                if (!this.bgCredential.IsBusy)
                {
                    sEmail = Convert.ToString(webSignInUp.Document.GetElementById("txtEmailId").GetAttribute("value")).Trim();
                    // The password is not trimmed, unlike the email, so leading or trailing spaces
                    // stay part of it.
                    sMasterPw = Convert.ToString(webSignInUp.Document.GetElementById("txtMasterPw").GetAttribute("value"));

                    if (string.IsNullOrEmpty(sEmail) || sEmail == GalriTo.StringLoader.GetString(GalriTo.StringKeys.sEmail))
                    {
                        webSignInUp.UIThread(delegate { webSignInUp.Document.InvokeScript("ShowMessage", new object[] { GalriTo.StringLoader.GetString(GalriTo.StringKeys.YouMustSignIn) }); });                        
                    }
                    else if (!GalriTo.GlobalObjects.EmailInEnglish(sEmail))
                    {
                        webSignInUp.UIThread(delegate { webSignInUp.Document.InvokeScript("ShowMessage", new object[] { GalriTo.StringLoader.GetString(GalriTo.StringKeys.sYourEmailCanOnlyContain) }); });
                    }
                    else if (!GalriTo.GlobalObjects.EmailIsValid(sEmail))
                    {
                        webSignInUp.UIThread(delegate { webSignInUp.Document.InvokeScript("ShowMessage", new object[] { GalriTo.StringLoader.GetString(GalriTo.StringKeys.sPleaseEnterEmailBeforeSendingUsageData) }); });
                    }
                    else if (string.IsNullOrEmpty(sMasterPw) || sMasterPw == GalriTo.StringLoader.GetString(GalriTo.StringKeys.sMyMasterPassword))
                    {
                        webSignInUp.UIThread(delegate { webSignInUp.Document.InvokeScript("ShowMessage", new object[] { GalriTo.StringLoader.GetString(GalriTo.StringKeys.sYouMustChooseAPassword) }); });
                    }
                    else if (GalriTo.Helper.NativeWin32Calls.IsConnectionAvailable())
                    {
                        // bIsSignIn is set before RunWorkerAsync because DoWork reads it on the
                        // worker thread to choose AsyncSignIn. The showDimmedScreen(false) call
                        // made here is undone by showDimmedScreen(true) in the completion
                        // handler's finally block.
                        bIsSignIn = true;
                        webSignInUp.UIThread(delegate { webSignInUp.Document.InvokeScript("showDimmedScreen", new object[] { false }); });
                        bgCredential.RunWorkerAsync();
                    }
                    else
                    {
                        webSignInUp.UIThread(delegate { webSignInUp.Document.InvokeScript("ShowMessage", new object[] { GalriTo.StringLoader.GetString(GalriTo.StringKeys.YouAreNotConnectedToInternet) }); });
                    }
                }
            }
            catch (Exception ex)
            {
                GalriTo.GlobalObjects.AppLogger.LogException((String)"Error occurred @Htmf_SignIn :", ex);
            }
        }

        /// <summary>
        /// First step of sign-up. It clears any earlier error with an empty SignUpFailed message,
        /// then reads name, email and password and checks them in order. Once the name parses, it
        /// stores the parts in sFirstName and sLastName, copies the email into sPwHint, and asks
        /// the page to run CheckPasswordStrength. This step does not start the worker. It has to
        /// run before Htmf_CreateMyAccount, which compares against the sMasterPw stored here.
        /// </summary>
        public void Htmf_CheckPasswordStrength()
        {
            try
            {
                if (!this.bgCredential.IsBusy)
                {
                    webSignInUp.UIThread(delegate { webSignInUp.Document.InvokeScript("SignUpFailed", new object[] { "" }); });
                    string sFullName = Convert.ToString(webSignInUp.Document.GetElementById("txtFullName").GetAttribute("value")).Trim();
                    // The element id here is txtEMailId, with a capital M, which is a different id
                    // from the txtEmailId that sign-in reads.
                    sEmail = Convert.ToString(webSignInUp.Document.GetElementById("txtEMailId").GetAttribute("value")).Trim();
                    sMasterPw = Convert.ToString(webSignInUp.Document.GetElementById("txtMasterPw").GetAttribute("value"));

                    if (string.IsNullOrEmpty(sFullName) || sFullName == GalriTo.StringLoader.GetString(GalriTo.StringKeys.sYourNameCanOnlyBeUpTo50Characters))
                    {
                        webSignInUp.UIThread(delegate { webSignInUp.Document.InvokeScript("SignUpFailed", new object[] { GalriTo.StringLoader.GetString(GalriTo.StringKeys.sTooltipNotCheckedAvailability) }); });
                    }
                    else if (string.IsNullOrEmpty(sEmail) || sEmail == GalriTo.StringLoader.GetString(GalriTo.StringKeys.sEmail))
                    {
                        webSignInUp.UIThread(delegate { webSignInUp.Document.InvokeScript("SignUpFailed", new object[] { GalriTo.StringLoader.GetString(GalriTo.StringKeys.YouMustSignIn) }); });
                    }
                    else if (!GalriTo.GlobalObjects.EmailInEnglish(sEmail))
                    {
                        webSignInUp.UIThread(delegate { webSignInUp.Document.InvokeScript("SignUpFailed", new object[] { GalriTo.StringLoader.GetString(GalriTo.StringKeys.sYourEmailCanOnlyContain) }); });
                    }
                    else if (!GalriTo.GlobalObjects.EmailIsValid(sEmail))
                    {
                        webSignInUp.UIThread(delegate { webSignInUp.Document.InvokeScript("SignUpFailed", new object[] { GalriTo.StringLoader.GetString(GalriTo.StringKeys.sPleaseEnterEmailBeforeSendingUsageData) }); });
                    }
                    else
                    {
                        try
                        {
                            string sName = "";
                            string sFname = "";
                            string sMname = "";
                            string sLastname = "";
                            string sTitle = "";
                            // ParseName splits the full name into several parts. Only the first,
                            // middle and last parts are used below, and the name and title outputs
                            // are ignored.
                            GalriTo.ControlExtensions.ParseName(sFullName, out sName, out sFname, out sMname, out sLastname, out sTitle);
                            // First and middle parts are joined, then trimmed. If ParseName
                            // returned first "Mary", middle "" and last "Smith", this gives
                            // sFirstName "Mary" and sLastName "Smith". If it returned first
                            // "Mary", middle "Ann", the first name becomes "Mary Ann".
                            sFirstName = string.Format("{0} {1}", sFname, sMname).Trim();
                            sLastName = sLastname.Trim();
                            // When no part came back, the name is rejected and the method returns
                            // before the password check. When only a last name came back, for
                            // example "Smith", it moves into sFirstName and sLastName becomes
                            // empty.
                            if (string.IsNullOrEmpty(sFirstName + sLastName))
                            {
                                webSignInUp.UIThread(delegate { webSignInUp.Document.InvokeScript("SignUpFailed", new object[] { GalriTo.StringLoader.GetString(GalriTo.StringKeys.sTooltipNotCheckedAvailability) }); });
                                return;
                            }
                            else if (string.IsNullOrEmpty(sFirstName))
                            {
                                sFirstName = sLastName;
                                sLastName = "";
                            }
                        }
                        catch (Exception ex)
                        {
                            GalriTo.GlobalObjects.AppLogger.LogException((String)"Error occurred @Htmf_CheckPasswordStrength :", ex);
                            // A parse exception shows the fixed English text and is logged, but
                            // execution falls through to the hint and password steps below, so
                            // CheckPasswordStrength can still be requested.
                            webSignInUp.UIThread(delegate { webSignInUp.Document.InvokeScript("SignUpFailed", new object[] { "Please enter a valid name." }); });
                        }
                        
                        // The hint sent with the sign-up request is the email address itself. This
                        // also keeps SignUp's non-empty hint check satisfied whenever the email
                        // check passed.
                        sPwHint = sEmail;

                        // Sign-up compares against the sChooseMasterPassword label, while sign-in
                        // compares against sMyMasterPassword.
                        if (string.IsNullOrEmpty(sMasterPw) || sMasterPw == GalriTo.StringLoader.GetString(GalriTo.StringKeys.sChooseMasterPassword))
                        {
                            webSignInUp.UIThread(delegate { webSignInUp.Document.InvokeScript("SignUpFailed", new object[] { GalriTo.StringLoader.GetString(GalriTo.StringKeys.sYouMustChooseAPassword) }); });
                        }
                        else
                        {
                            webSignInUp.UIThread(delegate { webSignInUp.Document.InvokeScript("CheckPasswordStrength"); });
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                GalriTo.GlobalObjects.AppLogger.LogException((String)"Error occurred @Htmf_CheckPasswordStrength :", ex);
            }
        }
        /// <summary>
        /// Second step of sign-up, also ignored while the worker is busy. It needs sMasterPw from
        /// Htmf_CheckPasswordStrength. An empty confirm field therefore only matches when that
        /// stored password is empty too. The request starts only if the passwords match, the terms
        /// box is checked and a connection is available. finishSignUp(false) here is paired with
        /// finishSignUp(true) when the worker completes.
        /// </summary>
        public void Htmf_CreateMyAccount()
        {
            try
            {
                if (!this.bgCredential.IsBusy)
                {
                    sConfirmPw = Convert.ToString(webSignInUp.Document.GetElementById("txtConfirmPw").GetAttribute("value"));
                    // Convert.ToBoolean parses the attribute text, such as "True" or "False". Text
                    // it cannot parse throws, the outer catch logs it, and no request starts.
                    bAccept = Convert.ToBoolean(webSignInUp.Document.GetElementById("chkAccept").GetAttribute("checked"));                    

                    // The comparison is ordinal and case-sensitive, with neither value trimmed, so
                    // "Abc" and "abc " count as different passwords.
                    if (!sMasterPw.Equals(sConfirmPw))
                    {
                        webSignInUp.UIThread(delegate { webSignInUp.Document.InvokeScript("SignUpFailed", new object[] { GalriTo.StringLoader.GetString(GalriTo.StringKeys.sPasswordsDontMatch) }); });
                    }
                    else if (!bAccept)
                    {
                        webSignInUp.UIThread(delegate { webSignInUp.Document.InvokeScript("SignUpFailed", new object[] { GalriTo.StringLoader.GetString(GalriTo.StringKeys.sYouMustAcceptTheTerms) }); });
                    }
                    else if (GalriTo.Helper.NativeWin32Calls.IsConnectionAvailable())
                    {
                        bIsSignIn = false;
                        webSignInUp.UIThread(delegate { webSignInUp.Document.InvokeScript("finishSignUp", new object[] { false }); });
                        bgCredential.RunWorkerAsync();
                    }
                    else
                    {
                        webSignInUp.UIThread(delegate { webSignInUp.Document.InvokeScript("SignUpFailed", new object[] { GalriTo.StringLoader.GetString(GalriTo.StringKeys.YouAreNotConnectedToInternet) }); });
                    }
                }
            }
            catch (Exception ex)
            {
                GalriTo.GlobalObjects.AppLogger.LogException((String)"Error occurred @Htmf_CreateMyAccount :", ex);
            }
        }
        
        /// <summary>
        /// Copies a successful service profile into the shared registration details and persists
        /// them. The creation date is set only while it is still DateTime.MinValue, so a later
        /// sign-in keeps the first date. The result of SetActivationDetailsFromReg decides whether
        /// callers close the form. An exception, including one from the main form menu refresh,
        /// returns false and the form stays open.
        /// </summary>
        private bool UpdateLicenseDetails(GalriTo.ServiceHelper.cProfile oProfile, bool bIsSignUp = false)
        {
            bool bIsUpdated = false;
            try
            {
                if (GalriTo.GlobalObjects.LicManager.regDetails.AccountCreatelDate == DateTime.MinValue)
                    GalriTo.GlobalObjects.LicManager.regDetails.AccountCreatelDate = DateTime.Now;

                GalriTo.GlobalObjects.LicManager.regDetails.nUserID = oProfile.nUserId;
                GalriTo.GlobalObjects.LicManager.regDetails.sUserEmailId = oProfile.sEmail;
                GalriTo.GlobalObjects.LicManager.regDetails.sMasterPw = oProfile.sPasword;
                // The user name falls back in order: profile user name, then first name, then
                // email. For example, empty user name with first name "Ann" gives "Ann", and both
                // empty gives the email.
                GalriTo.GlobalObjects.LicManager.regDetails.sUserName = !string.IsNullOrEmpty(oProfile.sUserName) ? oProfile.sUserName : (!string.IsNullOrEmpty(oProfile.sFirstName) ? oProfile.sFirstName : oProfile.sEmail);
                GalriTo.GlobalObjects.LicManager.regDetails.sFirstName = !string.IsNullOrEmpty(oProfile.sFirstName) ? oProfile.sFirstName : oProfile.sEmail;
                GalriTo.GlobalObjects.LicManager.regDetails.sLastName = oProfile.sLastName;
                bIsUpdated = GalriTo.GlobalObjects.LicManager.SetActivationDetailsFromReg(GalriTo.GlobalObjects.LicManager.regDetails);
                
                // Refreshes the main window's sign-in and sign-out menu after the details are
                // saved. This runs before the true result is returned.
                Program.oMainfrmRef.SetSignInOutMenu();
                
            }
            catch (Exception ex)
            {
                bIsUpdated = false;
                GalriTo.GlobalObjects.AppLogger.LogException((String)"Error occurred @UpdateLicenseDetails :", ex);
            }
            return bIsUpdated;
        }
        
        /// <summary>
        /// Opens the license agreement address in a browser through UIGlobalObjects, passing an
        /// empty second argument. The form stays open.
        /// </summary>
        public void Htmf_LicenseAgreement()
        {
            try
            {
                UIGlobalObjects.LaunchBrowser(GalriTo.GlobalObjects.GetLicenseAggrementURL(), "");
            }
            catch (Exception ex)
            {
                GalriTo.GlobalObjects.AppLogger.LogException((String)"Error occurred @Htmf_LicenseAgreement :", ex);
            }
        }

        /// <summary>
        /// Same pattern as Htmf_LicenseAgreement, but for the privacy policy address.
        /// </summary>
        public void Htmf_PrivacyPolicy()
        {
            try
            {
                UIGlobalObjects.LaunchBrowser(GalriTo.GlobalObjects.GetPrivacyPolicyURL(), "");
            }
            catch (Exception ex)
            {
                GalriTo.GlobalObjects.AppLogger.LogException((String)"Error occurred @Htmf_PrivacyPolicy :", ex);
            }
        }
        
        #endregion

        #region close

        /// <summary>
        /// Wraps Close in the UIThread extension so it can be called from both page script
        /// callbacks and the worker completion handler. Errors are only logged.
        /// </summary>
        void CloseWindow()
        {
            try
            {
                this.UIThread(() => Close());
            }
            catch (Exception ex)
            {
                GalriTo.GlobalObjects.AppLogger.LogException((String)"Error occurred @CloseWindow :", ex);
            }
        }

        #endregion

        #region Web Events
        /// <summary>
        /// The designer disables browser shortcuts, so clipboard and delete keys are rebuilt here
        /// as document commands. Shift+Insert pastes the clipboard text. Ctrl with A, C, V or X
        /// acts only when the focused element is an INPUT, and other Ctrl keys and other elements
        /// are ignored. Without Shift or Ctrl, only one key value runs the Delete command on the
        /// active element.
        /// </summary>
        private void webSignInUp_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            try
            {
                if (e.Shift)
                {
                    switch (e.KeyCode)
                    {
                        case Keys.Insert:
                            webSignInUp.Document.ExecCommand("Paste", true, Convert.ToString(Clipboard.GetText()));
                            break;
                    }
                }
                else if (e.Control)
                {
                    HtmlElement objElement = webSignInUp.Document.ActiveElement;
                    // TagName is compared case-sensitively with "INPUT", the uppercase form the
                    // HTML DOM reports for input elements.
                    if (objElement.TagName == "INPUT")
                    {
                        switch (e.KeyCode)
                        {
                            case Keys.A:
                                webSignInUp.Document.ExecCommand("SelectAll", true, objElement.GetAttribute("value"));
                                break;
                            case Keys.C:
                                webSignInUp.Document.ExecCommand("Copy", true, objElement.GetAttribute("value"));
                                break;
                            case Keys.V:
                                webSignInUp.Document.ExecCommand("Paste", true, Convert.ToString(Clipboard.GetText()));
                                break;
                            case Keys.X:
                                webSignInUp.Document.ExecCommand("Cut", true, objElement.GetAttribute("value"));
                                break;
                        }
                    }
                    objElement = null;
                }
                else
                {
                    HtmlElement objElement = webSignInUp.Document.ActiveElement;
                    if (e.KeyValue == 46)
                    {
                        webSignInUp.Document.ExecCommand("Delete", true, objElement.GetAttribute("value"));
                    }
                    objElement = null;
                }
            }
            catch (Exception ex)
            {
                GalriTo.GlobalObjects.AppLogger.LogException((String)"Error occurred @webSignInUp_PreviewKeyDown :", ex);
            }
        }        

        #endregion

        #region Web service calls

        /// <summary>
        /// Runs on the worker thread and uses only the fields filled by the Htmf_ handlers.
        /// Whatever profile the chosen call returns becomes e.Result. If the call throws, the
        /// exception is logged and e.Result stays null, which the completion handler then has to
        /// deal with.
        /// </summary>
        private void bgCredential_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                if (bIsSignIn)
                {
                    e.Result = AsyncSignIn();
                }
                else
                {
                    e.Result = AsyncSignUp();
                }
            }
            catch (Exception ex)
            {
                GalriTo.GlobalObjects.AppLogger.LogException((String)"Error occurred @bgCredential_DoWork :", ex);
            }
        }

        /// <summary>
        /// Receives the worker's profile and shows the result with the page function that matches
        /// the flow: ShowMessage for sign-in, SignUpFailed for sign-up. Success with a saved
        /// license closes the form. TrialExpired shows a modal box owned by this form and keeps it
        /// open. Any other code shows the localized error. The finally block always restores the
        /// page controls that the starting handler disabled.
        /// </summary>
        private void bgCredential_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            GalriTo.ServiceHelper.cProfile oProfile = null;
            try
            {
                // A null result from the worker makes the next line throw. The catch logs it and
                // the finally still restores the page, but no message is shown.
                oProfile = (GalriTo.ServiceHelper.cProfile)e.Result;
                // The error text is chosen before any branch. A positive service method code, such
                // as 3, is formatted into the ResponseMsg key pattern and that key is looked up.
                // Zero or below uses the ServerOffline text. The same text is shown for exceptions
                // and for unexpected codes.
                string sErrorMessage = (oProfile.nServiceMethodeCode > 0) ? GalriTo.StringLoader.GetString(String.Format(GalriTo.StringKeys.ResponseMsg, oProfile.nServiceMethodeCode)) : GalriTo.StringLoader.GetString(GalriTo.StringKeys.ServerOffline);
                if (bIsSignIn)
                {
                    if (oProfile.bIsException)
                    {
                        webSignInUp.UIThread(delegate { webSignInUp.Document.InvokeScript("ShowMessage", new object[] { sErrorMessage }); });
                    }
                    else if (oProfile.nErrorCode == (int)GalriTo.ServiceHelper.eServerResponseCode.Success)
                    {
                        // Sign-in success also needs a positive user id. With an id of zero or
                        // below, the computed error text is shown and no license data is written.
                        if (oProfile.nUserId > 0)
                        {
                            if (UpdateLicenseDetails(oProfile))
                            {
                                CloseWindow();
                            }
                        }
                        else
                        {
                            webSignInUp.UIThread(delegate { webSignInUp.Document.InvokeScript("ShowMessage", new object[] { sErrorMessage }); });
                        }
                    }
                    else if (oProfile.nErrorCode == (int)GalriTo.ServiceHelper.eServerResponseCode.TrialExpired)
                    {
                        this.UIThread(() => 
                        {
                            // The message template is chosen by GetPhoneDisplayStatus, and the
                            // server's own sErrorMessage is formatted into it.
                            MessageBox.Show(this, string.Format(GalriTo.StringLoader.GetString(GalriTo.GlobalObjects.GetPhoneDisplayStatus() ? GalriTo.StringKeys.sTrialExpiredMessageWithSupportCode : GalriTo.StringKeys.sTrialExpiredMessageWithNoSupport), oProfile.sErrorMessage), GalriTo.GlobalObjects.GetProductNameDesc(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        });                        
                    }
                    else
                    {
                        webSignInUp.UIThread(delegate { webSignInUp.Document.InvokeScript("ShowMessage", new object[] { sErrorMessage }); });
                    }
                }
                else
                {
                    if (oProfile.bIsException)
                    {
                        webSignInUp.UIThread(delegate { webSignInUp.Document.InvokeScript("SignUpFailed", new object[] { sErrorMessage }); });
                    }
                    else if (oProfile.nErrorCode == (int)GalriTo.ServiceHelper.eServerResponseCode.Success)
                    {
                        // Sign-up success does not check nUserId, unlike sign-in. The profile goes
                        // straight to UpdateLicenseDetails with bIsSignUp set to true.
                        if (UpdateLicenseDetails(oProfile, true))
                        {
                            CloseWindow();
                        }
                    }
                    else if (oProfile.nErrorCode == (int)GalriTo.ServiceHelper.eServerResponseCode.TrialExpired)
                    {
                        this.UIThread(() =>
                        {
                            MessageBox.Show(this, string.Format(GalriTo.StringLoader.GetString(GalriTo.GlobalObjects.GetPhoneDisplayStatus() ? GalriTo.StringKeys.sSignUpTrialExpiredMessageWithSupportCode : GalriTo.StringKeys.sSignUpTrialExpiredMessageWithNoSupport), oProfile.sErrorMessage), GalriTo.GlobalObjects.GetProductNameDesc(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        });
                    }
                    else
                    {
                        webSignInUp.UIThread(delegate { webSignInUp.Document.InvokeScript("SignUpFailed", new object[] { sErrorMessage }); });
                    }
                }
            }
            catch (Exception ex)
            {
                GalriTo.GlobalObjects.AppLogger.LogException((String)"Error occurred @bgCredential_RunWorkerCompleted :", ex);
            }
            finally
            {
                // bIsSignIn still holds the value set for this run, because the Htmf_ handlers do
                // not change it while the worker is busy. So the call that reverses the starting
                // handler's dim or finish call is the one chosen.
                if (bIsSignIn)
                {
                    webSignInUp.UIThread(delegate { webSignInUp.Document.InvokeScript("showDimmedScreen", new object[] { true }); });
                }
                else
                {
                    webSignInUp.UIThread(delegate { webSignInUp.Document.InvokeScript("finishSignUp", new object[] { true }); });
                }
                oProfile = null;
            }
        }

        /// <summary>
        /// Does the sign-in on the calling thread instead of through bgCredential. The connection
        /// is checked first, then email and password. It picks SignInWithKey with the stored
        /// activation key when registered. It shows the server's own error text, or a fixed English
        /// fallback, instead of the localized code lookup. The finally block restores the dimmed
        /// page whatever the outcome.
        /// </summary>
        private void SignIn()
        {
            try
            {
                if (GalriTo.Helper.NativeWin32Calls.IsConnectionAvailable())
                {
                    if (!GalriTo.GlobalObjects.EmailIsValid(sEmail))
                    {
                        webSignInUp.UIThread(delegate { webSignInUp.Document.InvokeScript("ShowMessage", new object[] { GalriTo.StringLoader.GetString(GalriTo.StringKeys.YouMustSignIn) }); });
                    }
                    else if (string.IsNullOrEmpty(sMasterPw))
                    {
                        webSignInUp.UIThread(delegate { webSignInUp.Document.InvokeScript("ShowMessage", new object[] { GalriTo.StringLoader.GetString(GalriTo.StringKeys.sYouMustChooseAPassword) }); });
                    }
                    else
                    {
                        if (oAPMServiceManager == null)
                            oAPMServiceManager = new APMServiceManager();
                        GalriTo.ServiceHelper.cProfile oProfile = null;
                        if (GalriTo.GlobalObjects.LicManager.regDetails.RegStatus == GalriTo.Base.eRegStats.Registered)
                            oProfile = oAPMServiceManager.SignInWithKey(GalriTo.GlobalObjects.LicManager.regDetails.ActivationKey, sEmail, sMasterPw);
                        else
                            oProfile = oAPMServiceManager.SignIn(sEmail, sMasterPw);
                        if (oProfile.bIsException)
                        {
                            webSignInUp.UIThread(delegate { webSignInUp.Document.InvokeScript("ShowMessage", new object[] { !string.IsNullOrEmpty(oProfile.sErrorMessage) ? oProfile.sErrorMessage : "Unable to complete the request." }); });
                        }
                        else if (oProfile.nErrorCode == (int)GalriTo.ServiceHelper.eServerResponseCode.Success)
                        {
                            if (oProfile.nUserId > 0)
                            {
                                if (UpdateLicenseDetails(oProfile))
                                {
                                    CloseWindow();
                                }
                            }
                            else
                            {
                                webSignInUp.UIThread(delegate { webSignInUp.Document.InvokeScript("ShowMessage", new object[] { !string.IsNullOrEmpty(oProfile.sErrorMessage) ? oProfile.sErrorMessage : "Unable to complete the request." }); });
                            }
                        }
                        else
                        {
                            webSignInUp.UIThread(delegate { webSignInUp.Document.InvokeScript("ShowMessage", new object[] { !string.IsNullOrEmpty(oProfile.sErrorMessage) ? oProfile.sErrorMessage : "Unable to complete the request." }); });
                        }
                    }
                }
                else
                {
                    webSignInUp.UIThread(delegate { webSignInUp.Document.InvokeScript("ShowMessage", new object[] { GalriTo.StringLoader.GetString(GalriTo.StringKeys.YouAreNotConnectedToInternet) }); });
                }
            }
            catch (Exception ex)
            {
                GalriTo.GlobalObjects.AppLogger.LogException((String)"Error occurred @SignIn :", ex);
            }
            finally
            {
                webSignInUp.UIThread(delegate { webSignInUp.Document.InvokeScript("showDimmedScreen", new object[] { true }); });
            }
        }

        /// <summary>
        /// Synchronous counterpart of the worker sign-up. It checks connectivity, then the confirm
        /// field, the email, and the hint (which holds the email) against label texts. Only then
        /// does it call the service, and only if the terms were accepted. Server errors show the
        /// service's own text with a fixed English fallback, and finishSignUp(true) always runs at
        /// the end.
        /// </summary>
        private void SignUp()
        {
            try
            {
                if (GalriTo.Helper.NativeWin32Calls.IsConnectionAvailable())
                {
                    if (string.IsNullOrEmpty(sConfirmPw) || sConfirmPw == GalriTo.StringLoader.GetString(GalriTo.StringKeys.sConfirmPassword))
                    {
                        webSignInUp.UIThread(delegate { webSignInUp.Document.InvokeScript("SignUpFailed", new object[] { GalriTo.StringLoader.GetString(GalriTo.StringKeys.sTooltipNotCheckedAvailability) }); });
                    }
                    else if (!GalriTo.GlobalObjects.EmailIsValid(sEmail))
                    {
                        webSignInUp.UIThread(delegate { webSignInUp.Document.InvokeScript("SignUpFailed", new object[] { GalriTo.StringLoader.GetString(GalriTo.StringKeys.YouMustSignIn) }); });
                    }
                    else if (string.IsNullOrEmpty(sPwHint) || sPwHint == GalriTo.StringLoader.GetString(GalriTo.StringKeys.sMyMasterPassword))
                    {
                        webSignInUp.UIThread(delegate { webSignInUp.Document.InvokeScript("SignUpFailed", new object[] { GalriTo.StringLoader.GetString(GalriTo.StringKeys.sYouMustChooseAnEmailAndPassword) }); });
                    }
                    else if (bAccept)
                    {
                        if (oAPMServiceManager == null)
                            oAPMServiceManager = new APMServiceManager();
                        GalriTo.ServiceHelper.cProfile oProfile = null;
                        if (GalriTo.GlobalObjects.LicManager.regDetails.RegStatus == GalriTo.Base.eRegStats.Registered)
                            oProfile = oAPMServiceManager.SignUpWithKey(sFirstName, sLastName, sEmail, sMasterPw, sPwHint);
                        else
                            oProfile = oAPMServiceManager.SignUp(sFirstName, sLastName, sEmail, sMasterPw, sPwHint);
                        if (oProfile.bIsException)
                        {
                            webSignInUp.UIThread(delegate { webSignInUp.Document.InvokeScript("SignUpFailed", new object[] { !string.IsNullOrEmpty(oProfile.sErrorMessage) ? oProfile.sErrorMessage : "Unable to complete the request." }); });
                        }
                        else if (oProfile.nErrorCode == (int)GalriTo.ServiceHelper.eServerResponseCode.Success)
                        {
                            if (UpdateLicenseDetails(oProfile, true))
                            {
                                CloseWindow();
                            }
                        }
                        else
                        {
                            webSignInUp.UIThread(delegate { webSignInUp.Document.InvokeScript("SignUpFailed", new object[] { !string.IsNullOrEmpty(oProfile.sErrorMessage) ? oProfile.sErrorMessage : "Unable to complete the request." }); });
                        }
                    }
                    else
                    {
                        webSignInUp.UIThread(delegate { webSignInUp.Document.InvokeScript("SignUpFailed", new object[] { GalriTo.StringLoader.GetString(GalriTo.StringKeys.sYouMustAcceptTheTerms) }); });
                    }
                }
                else
                {
                    webSignInUp.UIThread(delegate { webSignInUp.Document.InvokeScript("SignUpFailed", new object[] { GalriTo.StringLoader.GetString(GalriTo.StringKeys.YouAreNotConnectedToInternet) }); });
                }
            }
            catch (Exception ex)
            {
                GalriTo.GlobalObjects.AppLogger.LogException((String)"Error occurred @SignUp :", ex);
            }
            finally
            {
                webSignInUp.UIThread(delegate { webSignInUp.Document.InvokeScript("finishSignUp", new object[] { true }); });
            }
        }

        /// <summary>
        /// Worker-thread sign-in. A registered product signs in with its activation key together
        /// with the credentials, and any other product uses email and password alone. On exception
        /// it returns the still-null local. The finally block clears only the local variable after
        /// the return value has been taken, so the caller still receives the profile.
        /// </summary>
        private GalriTo.ServiceHelper.cProfile AsyncSignIn()
        {
            GalriTo.ServiceHelper.cProfile oProfile = null;
            try
            {
                if (oAPMServiceManager == null)
                    oAPMServiceManager = new APMServiceManager();
                if (GalriTo.GlobalObjects.LicManager.regDetails.RegStatus == GalriTo.Base.eRegStats.Registered)
                    oProfile = oAPMServiceManager.SignInWithKey(GalriTo.GlobalObjects.LicManager.regDetails.ActivationKey, sEmail, sMasterPw);
                else
                    oProfile = oAPMServiceManager.SignIn(sEmail, sMasterPw);
                return oProfile;
            }
            catch (Exception ex)
            {
                GalriTo.GlobalObjects.AppLogger.LogException((String)"Error occurred @AsyncSignIn :", ex);
                return oProfile;
            }
            finally
            { oProfile = null; }
        }

        /// <summary>
        /// Worker-thread sign-up, built like AsyncSignIn. A registered product calls SignUpWithKey
        /// and any other product calls SignUp, both with the parsed names, email, password and
        /// hint. Nothing here re-checks the fields, so they must already have been checked by the
        /// two Htmf_ sign-up steps.
        /// </summary>
        private GalriTo.ServiceHelper.cProfile AsyncSignUp()
        {
            GalriTo.ServiceHelper.cProfile oProfile = null;
            try
            {
                if (oAPMServiceManager == null)
                    oAPMServiceManager = new APMServiceManager();
                if (GalriTo.GlobalObjects.LicManager.regDetails.RegStatus == GalriTo.Base.eRegStats.Registered)
                    oProfile = oAPMServiceManager.SignUpWithKey(sFirstName, sLastName, sEmail, sMasterPw, sPwHint);
                else
                    oProfile = oAPMServiceManager.SignUp(sFirstName, sLastName, sEmail, sMasterPw, sPwHint);
                return oProfile;
            }
            catch (Exception ex)
            {
                GalriTo.GlobalObjects.AppLogger.LogException((String)"Error occurred @AsyncSignUp :", ex);
                return oProfile;
            }
            finally
            { oProfile = null; }
        }

        #endregion

        #region Designer

        /// <summary>
        /// The designer container. Dispose releases it when it has been created.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// The browser is public. The designer sets it to fill the 650 by 455 client area and turns
        /// off its context menu, scroll bars and shortcuts.
        /// </summary>
        public System.Windows.Forms.WebBrowser webSignInUp;
        private System.ComponentModel.BackgroundWorker bgCredential;

        /// <summary>
        /// Standard designer disposal. It releases the components container and then lets the base
        /// Form dispose its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the browser and the credential worker, and wires the key preview and worker
        /// events. It sizes a borderless form that does not appear in the taskbar. Nothing here
        /// uses the fields, so the constructor can run it after clearing them.
        /// </summary>
        private void InitializeComponent()
        {
            this.webSignInUp = new System.Windows.Forms.WebBrowser();
            this.bgCredential = new System.ComponentModel.BackgroundWorker();
            this.SuspendLayout();
            // 
            // webSignInUp
            // 
            this.webSignInUp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webSignInUp.IsWebBrowserContextMenuEnabled = false;
            this.webSignInUp.Location = new System.Drawing.Point(0, 0);
            this.webSignInUp.MinimumSize = new System.Drawing.Size(20, 20);
            this.webSignInUp.Name = "webSignInUp";
            this.webSignInUp.ScrollBarsEnabled = false;
            this.webSignInUp.Size = new System.Drawing.Size(650, 455);
            this.webSignInUp.TabIndex = 17;
            this.webSignInUp.WebBrowserShortcutsEnabled = false;
            this.webSignInUp.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.webSignInUp_PreviewKeyDown);
            // 
            // bgCredential
            // 
            this.bgCredential.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgCredential_DoWork);
            this.bgCredential.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgCredential_RunWorkerCompleted);
            // 
            // frmSignInUp
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(650, 455);
            this.Controls.Add(this.webSignInUp);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmSignInUp";
            this.ShowInTaskbar = false;
            this.Text = "frmSignInUp";
            this.ResumeLayout(false);
        }

        #endregion

    }
}
