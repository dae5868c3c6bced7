/*
 * Runs a borderless, rounded activation dialog whose content is an HTML page in an embedded
 * browser, and turns a product key typed into that page into an online license activation.
 * Htmf_RegisterNow checks the key's format and hands it to a BackgroundWorker. Its DoWork either
 * installs the key directly or, when a user account is already registered, first verifies the key
 * against that account and links it after the install. RunWorkerCompleted then reports the
 * outcome, updating the main form and closing the dialog on success. The worker and the completion
 * handler share the key in sky and the bIsVerifyKeyWithAccount flag, which DoWork sets before the
 * completion handler reads it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GalriTo;
using GalriTo.Base;
using GalriTo.Helper;
using GalriTo.ServiceHelper;
using FenvoTo.ActService;
using FenvoTo.APMCore.Utility;
using FenvoTo.APMService;
using FenvoTo.UIClass;

namespace FenvoTo.NG
{
    /// <summary>
    /// ComVisible(true) exposes the class's public members to COM, which an embedded WebBrowser
    /// page needs when the form serves as its scripting object. The PermissionSet attribute demands
    /// full trust from callers under code access security.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.Demand, Name = "FullTrust")]
    public class ActivateNow : BaseNotificationForm
    {
        #region Variable Declaration

        /// <summary>
        /// Starts false and turns true only in bgActivation_RunWorkerCompleted after the key is
        /// reported active or registered, so code holding the form can read it once the dialog has
        /// closed.
        /// </summary>
        public bool bIsActivated;
        // Whether the machine cost expired or not , we have to verify that
        private bool bIsVerifyKeyWithAccount = true;
        /// <summary>
        /// Key being activated, copied from the worker argument in bgActivation_DoWork so that
        /// bgActivation_RunWorkerCompleted, which does not receive it, can pass it to
        /// UpdateUserDetailWithKey; each run overwrites it.
        /// </summary>
        private string sky = "";

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Hosts the activation page; the key is read from and written to its element with id
        /// txtKey.
        /// </summary>
        private WebBrowser webRegister;
        /// <summary>
        /// Runs the online activation off the UI thread; its DoWork and RunWorkerCompleted handlers
        /// are wired in InitializeComponent.
        /// </summary>
        private BackgroundWorker bgActivation;

        #endregion



        #region Constructor

        public ActivateNow()
        {
            // Load dialog components.
            InitializeComponent();

            // Clips the form to a rectangle with 10-by-10 rounded corners, starting at y = 1 and
            // spanning the current Width and Height. It has to follow InitializeComponent, which
            // sets the borderless 702 x 486 size those values come from.
            Region = Region.FromHrgn(NativeWin32Calls.CreateRoundRectRgn(0, 1, Width, Height, 10, 10));

            // Setup dialog-specific components.
            InitControl();
            bIsActivated = false;
        }

        #endregion



        #region Common Methods

        /// <summary>
        /// Wires the browser handlers and then loads the activation page from the embedded
        /// resource, passing the form along. The handlers are attached before loading, so the
        /// DocumentCompleted of this load is not missed.
        /// </summary>
        internal void InitControl()
        {
            webRegister.DocumentCompleted += webRegister_DocumentCompleted;
            webRegister.PreviewKeyDown += webRegister_PreviewKeyDown;

            UIGlobalObjects.oUIHelper.SetBrowserContent(ref webRegister, Properties.Resources.activation, this);
        }

        #endregion



        #region Browser Events and Methods

        /// <summary>
        /// Prepares the loaded page: styles and scripts are inserted first, then three page
        /// functions are called to fill in the localized text, the phone number with its display
        /// status, and the logo setting taken from bIsHideAllSeal.
        /// </summary>
        private void webRegister_DocumentCompleted(Object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            WebBrowser bwViewer = sender as WebBrowser;
            UIGlobalObjects.oUIHelper.InsertStyleSheetAndJavaScript(ref bwViewer);

            // GetlocalizedStrings returns a string array, which array covariance lets stand as
            // InvokeScript's object[] argument list, so localize receives each string as a
            // separate positional argument; their order must match the page script. After a failed
            // lookup the array is empty and localize gets no arguments.
            bwViewer.Document.InvokeScript("localize", GetlocalizedStrings());
            bwViewer.Document.InvokeScript("SetPhoneNo", new object[] { GlobalObjects.GetPhoneDisplayStatus(), GlobalObjects.GetPhoneNo() });
            bwViewer.Document.InvokeScript("SetLogo", new object[] { GlobalObjects.bIsHideAllSeal });
            
        }

        /// <summary>
        /// Restores clipboard and editing keys inside the page by running document commands.
        /// Shift+Insert pastes clipboard text, Ctrl+A, C, V and X act only when a TEXTAREA has
        /// focus, and Delete acts on any focused element. All other keys pass through untouched. A
        /// missing document or active element throws, and the catch logs it rather than letting it
        /// leave the key handler.
        /// </summary>
        private void webRegister_PreviewKeyDown(Object sender, PreviewKeyDownEventArgs e)
        {
            try
            {
                // Shift is tested before Control, so Ctrl+Shift combinations take this branch,
                // where only Insert does anything.
                if (e.Shift)
                {
                    Keys keyCode = e.KeyCode;
                    if (keyCode == Keys.Insert)
                        webRegister.Document.ExecCommand("Paste", true, Clipboard.GetText());
                }
                else if (e.Control)
                {
                    HtmlElement activeElement = webRegister.Document.ActiveElement;
                    // TagName is compared against upper-case TEXTAREA, so elements with any other
                    // tag get no Ctrl handling here.
                    if (activeElement.TagName == "TEXTAREA")
                    {
                        switch (e.KeyCode)
                        {
                            case Keys.A:
                                webRegister.Document.ExecCommand("SelectAll", true, activeElement.GetAttribute("value"));
                                break;
                            case Keys.C:
                                webRegister.Document.ExecCommand("Copy", true, activeElement.GetAttribute("value"));
                                break;
                            case Keys.V:
                                webRegister.Document.ExecCommand("Paste", true, Clipboard.GetText());
                                break;
                            case Keys.X:
                                webRegister.Document.ExecCommand("Cut", true, activeElement.GetAttribute("value"));
                                break;
                        }
                    }
                    activeElement = null;
                }
                else
                {
                    HtmlElement activeElement = webRegister.Document.ActiveElement;
                    // 46 is the value of Keys.Delete.
                    if (e.KeyValue == 46)
                        webRegister.Document.ExecCommand("Delete", true, activeElement.GetAttribute("value"));
                    activeElement = null;
                }
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException(String.Format("{0} - PreviewKeyDown", this), ex);
            }
        }

        /// <summary>
        /// Fills the key box from the clipboard. The text is trimmed and, only if something is
        /// left, written into txtKey, after which the page's IsOkToActivate function is called. An
        /// empty or whitespace-only clipboard leaves the box untouched.
        /// </summary>
        public void Htmf_PasteKeyFromClipBoard()
        {
            try
            {
                String clipBoardText = Convert.ToString(Clipboard.GetText()).Trim();
                if (!String.IsNullOrEmpty(clipBoardText))
                {
                    webRegister.Document.GetElementById("txtKey").SetAttribute("value", clipBoardText);
                    webRegister.Document.InvokeScript("IsOkToActivate");
                }
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException(String.Format("{0} - Htmf_PasteKeyFromClipBoard", this), ex);
            }
        }

        /// <summary>
        /// Builds the 16 positional strings for the page's localize function. They are resource
        /// strings, with the phone number as the 11th entry and the countdown text with 60
        /// substituted into its format. GetLastScanDetails is called before any string is read.
        /// </summary>
        private String[] GetlocalizedStrings()
        {
            //Inits app data with payment status.
            GalriTo.GlobalObjects.GENERAL_SETTINGS.GetLastScanDetails();

            System.Collections.Generic.List<String> LocalizedStringlist = null;
            try
            {
                // The list exists before AddRange runs. If any lookup throws while the array
                // argument is being built, AddRange never runs, the error is logged, and an empty
                // array is returned rather than null.
                LocalizedStringlist = new System.Collections.Generic.List<String>();
                LocalizedStringlist.AddRange(new String[] {  
                    GalriTo.StringLoader.GetString("STR_UI_HDR_LBL_TITLE"),
                    StringLoader.GetString("STR_UI_NTF_ACTIVATION_FN_TITLE"),     // Activation_FN_Title
                    StringLoader.GetString("STR_UI_NTF_ACTIVATION_FN_RENEW_BUTTON"),     // Activation_MT_CTitle_Status
                    StringLoader.GetString("STR_UI_NTF_ACTIVATION_FN_STATUS_REGISTRTION_TITLE"), // Activation_FN_Status_Registration_Title
                    StringLoader.GetString("STR_UI_NTF_ACTIVATION_FN_STATUS_SYSTEM_TITLE"), // Activation_FN_Status_System_Title
                    StringLoader.GetString("STR_UI_NTF_ACTIVATION_FN_STATUS_GUID_TITLE"),      // Activation_FN_Status_GUID_Title
                    StringLoader.GetString("STR_UI_NTF_ACTIVATION_FN_NOTWORKING"),    // Activation_FN_NotWorking
                    StringLoader.GetString("STR_UI_NTF_ACTIVATION_FN_TOOLTPFRMT"),       // Activation_Tooltip_2_Format
                    StringLoader.GetString("STR_UI_NTF_ACTIVATION_FN_TOOLTIP_TIMEZONE"), // Activation_Tooltip_Timezone
                    StringLoader.GetString("STR_UI_NTF_ACTIVATION_FN_SUCCESSMSG"),       // Activation_FN_Title_Update_Result
                    GalriTo.GlobalObjects.GetPhoneNo(), // PhoneNo
                    StringLoader.GetString("STR_UI_NTF_ACTIVATION_FN_SERVICE_STATUS_CALL_BACK"), //  Call_back_title
                    String.Format(StringLoader.GetString("STR_UI_NTF_ACTIVATION_FN_COUNTDOWN_TEXT"), 60),     //callback_counter_text
                    StringLoader.GetString("STR_UI_NTF_ACTIVATION_FN_SERVICE_STATUS_TRY_NOW"), //   Try_Now_button_caption
                    StringLoader.GetString("STR_UI_NTF_ACTIVATION_FN_TITLE"), //  tyr_now_btn_title attribute
                    StringLoader.GetString("STR_UI_NTF_ACTIVATION_FN_TITLE")
                 });

            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException(String.Format("{0} - PreviewKeyDown", this), ex);
            }

            return LocalizedStringlist.ToArray();
        }

        #endregion

        
        #region HTML Button Functions

         //Called when the close button of active web page is clicked.
        public void Htmf_CloseDlg(UIClass.eNotifierDlgResult oRes = UIClass.eNotifierDlgResult.Close)
        {
            // NotifierResult is set before Close, so the form's result after closing is Close by
            // default. In this class only the successful activation path passes Continue.
            NotifierResult = oRes;
            this.UIThread(() => Close());

        }

        //Called when the register/buy button of active web page is clicked.
        public void Htmf_RegisterNow()
        {
            try
            {
                
                // The trimmed text of txtKey is the key. An empty key stops here with a message,
                // and a badly formatted one stops at the pattern check below.
                String sKey = Convert.ToString(webRegister.Document.GetElementById("txtKey").GetAttribute("value")).Trim();
                if (string.IsNullOrEmpty(sKey))
                {
                    MessageBox.Show(this, StringLoader.GetString("STR_RNT_JS_APP_MSG_EMPTY_KEY"),
                                    GlobalObjects.GetProductNameDesc(),
                                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;

                }
                // Just check the key with XML Pattern.
                else if (!System.Text.RegularExpressions.Regex.IsMatch(sKey,
                    @"^[0-9A-F]{4}-[0-9A-F]{4}-[0-9A-F]{4}-[0-9A-F]{4}$",
                    System.Text.RegularExpressions.RegexOptions.IgnoreCase))
                {
                    // The pattern needs exactly four groups of four hex digits joined by hyphens,
                    // in either case. For example, 1a2b-3C4D-0000-FFFF passes, while
                    // 1234-5678-9ABC (three groups) or a group containing G fails and shows this
                    // message.
                    MessageBox.Show(this, StringLoader.GetString("STR_RNT_APP_MSG_INVALID_KEY"),
                                    GlobalObjects.GetProductNameDesc(),
                                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // Only a well-formed key reaches the worker, passed as its argument.
                // RunWorkerAsync throws InvalidOperationException while a previous activation is
                // still running; the catch below logs it, so a second click during activation is
                // dropped.
                bgActivation.RunWorkerAsync(sKey);

            }
            catch (Exception ex) { GlobalObjects.AppLogger.LogException(String.Format("{0} - Register now Button click", this), ex); }

        }

        #endregion



        #region Background Worker Function

        
        /// <summary>
        /// Runs on a worker thread and returns a cServEnumseKeyStatus through e.Result. It takes
        /// one of three paths. When GlobalObjects.bIsActivationFromRemove is set, the key is
        /// installed online at once. When a user ID above zero is registered, the key is first
        /// checked against that account and installed only if the check passes. Otherwise it is
        /// installed without any account check.
        /// </summary>
        private void bgActivation_DoWork(object sender, DoWorkEventArgs e)
        {
         

            // bIsVerifyKeyWithAccount is reset to true at the start of every run, so only a failed
            // account check in this run can keep the completion handler silent.
            try
            {
                // We have to Verify for the Very First user and their key..
                bIsVerifyKeyWithAccount = true;
                sky = (e.Argument as String);
           
                
                String sKey = e.Argument as String;
                // Unknown stays the result when no branch assigns one, which happens when the
                // account check fails and nothing is installed.
                cServEnumseKeyStatus eResult = cServEnumseKeyStatus.Unknown;

                if (GlobalObjects.bIsActivationFromRemove)
                {
                    // Install the key base on manual activation.

                    eResult = UIGlobalObjects.LicMWeb.InstallActivationKeyOnline(sKey, GalriTo.Base.ePro.IPS);

                }
                else
                {

                    if (GlobalObjects.LicManager.regDetails.nUserID > 0)
                    {
                        ResultCodes oResult = VerifyLicenseDetail(sKey);
                        // Only SUCESS and KEY_ALREADY_ASSIGED_TO_USER_EMAIL let the key proceed.
                        // For any other code the flag becomes false and nothing is installed;
                        // VerifyLicenseDetail has already shown its own message, so the completion
                        // handler adds none.
                        bIsVerifyKeyWithAccount = (oResult == ResultCodes.SUCESS || oResult == ResultCodes.KEY_ALREADY_ASSIGED_TO_USER_EMAIL) ? true : false;

                        if (bIsVerifyKeyWithAccount)
                        {

                            eResult = UIGlobalObjects.LicMWeb.InstallActivationKeyOnline(sKey, GalriTo.Base.ePro.IPS);
                            // Apart from the three success statuses the cases do nothing here;
                            // each status goes on unchanged through e.Result for the completion
                            // handler to report.
                            switch (eResult)
                            {
                                case cServEnumseKeyStatus.None:
                                    break;
                                case cServEnumseKeyStatus.KeyActive:
                                case cServEnumseKeyStatus.KeyRegisterSuccess:
                                case cServEnumseKeyStatus.KeyAlreadyRegisteredGood:
                                    {
                                        // The key is linked to the account only when verification
                                        // returned SUCESS; a key already assigned to the user's
                                        // email is installed but not linked again. eResult stays
                                        // the install status whatever the link returns.
                                        if (oResult == ResultCodes.SUCESS)
                                        {
                                            // With one argument this binds to the single-parameter
                                            // SetLicenseDetails overload, since C# prefers the
                                            // candidate that needs no default argument.
                                            SetLicenseDetails(sKey);
                                        }
                                        break;
                                    }
                                case cServEnumseKeyStatus.KeyInvalid:
                                    break;
                                case cServEnumseKeyStatus.KeyExpired:
                                    break;
                                case cServEnumseKeyStatus.NoOfMachinesExceeded:
                                    break;
                                case cServEnumseKeyStatus.KeyBlackListed:
                                    break;
                                case cServEnumseKeyStatus.NoInternet:
                                    break;
                                case cServEnumseKeyStatus.Unknown:
                                    break;

                            }
                        }
                    }
                    else
                    {
                        // With no registered user, the key is installed without an account check
                        // and is not linked.
                        eResult = UIGlobalObjects.LicMWeb.InstallActivationKeyOnline(sKey, GalriTo.Base.ePro.IPS);
                    }
                }

                e.Result = eResult; //  Get license details

            }
            catch (Exception ex)
            {
                // Any exception is reported as Unknown, which the completion handler shows as a
                // failed activation.
                e.Result = cServEnumseKeyStatus.Unknown;
                GlobalObjects.AppLogger.LogException(String.Format("{0} - bgActivation_DoWork", this), ex);
            }

        }


        /// <summary>
        /// Reports the worker's outcome on the thread that started it. A failed account check shows
        /// nothing here, and None leaves the dialog open without a message. The three success
        /// statuses store account details, show the valid-till date, mark the form activated,
        /// refresh the main form and start menu, and close with Continue. Every other status shows
        /// the not-activated message and keeps the dialog open.
        /// </summary>
        private void bgActivation_RunWorkerCompleted(Object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {

                // DoWork sets e.Result on every path, including its catch, so the flag is what
                // separates a rejected account check from a real install status.
                if (e.Result != null && bIsVerifyKeyWithAccount)
                {
                    cServEnumseKeyStatus oResult = (cServEnumseKeyStatus)e.Result;
                    switch (oResult)
                    {
                        case cServEnumseKeyStatus.None:
                            break;
                        case cServEnumseKeyStatus.KeyActive:
                        case cServEnumseKeyStatus.KeyRegisterSuccess:
                        case cServEnumseKeyStatus.KeyAlreadyRegisteredGood:
                            // Update this key againist the users
                            UpdateUserDetailWithKey(sky);
                            // UpdateUserDetailWithKey has already run. The message puts the
                            // license's ValidTill date, in long date form, into the
                            // STR_UI_NTF_ACTIVATION_LBL_NOT_WORKING resource, read from
                            // UIGlobalObjects.LicMWeb after the install.
                            MessageBox.Show(this, String.Format(StringLoader.GetString("STR_UI_NTF_ACTIVATION_LBL_NOT_WORKING"), UIGlobalObjects.LicMWeb.regDetails.ValidTill.ToLongDateString()), GlobalObjects.GetProductNameDesc(),
                                                MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            bIsActivated = true;
                            Program.oMainfrmRef.SetScreenAccordingToActivationStatus();

                            // THIS METHOD WE WILL USE IF WE WANT TO UPDATE START MENU ITEMS AFTRE ACTIVATION
                            GlobalObjects.oHelper.UpdateStartMenuBuyNow();
                            // Continue replaces the default Close result, so the form reports a
                            // successful activation.
                            Htmf_CloseDlg(eNotifierDlgResult.Continue);
                            break;
                        case cServEnumseKeyStatus.KeyInvalid:
                        case cServEnumseKeyStatus.KeyExpired:
                        case cServEnumseKeyStatus.NoOfMachinesExceeded:
                        case cServEnumseKeyStatus.KeyBlackListed:
                        case cServEnumseKeyStatus.NoInternet:
                        case cServEnumseKeyStatus.Unknown:
                            // The _WITH_PHONE resource is chosen when GetPhoneDisplayStatus is
                            // true, otherwise the plain one.
                            String sToFindText = (GlobalObjects.GetPhoneDisplayStatus() == false)
                                                 ? "STR_UI_NTF_ACTIVATION_LBL_NOT_ACTIVATED"
                                                 : "STR_UI_NTF_ACTIVATION_LBL_NOT_ACTIVATED_WITH_PHONE";
                            //Can't activate the key.
                            MessageBox.Show(this, StringLoader.GetString(sToFindText), GlobalObjects.GetProductNameDesc(),
                                                MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                            break;
                    }
                }
            }
            catch (Exception ex) { GlobalObjects.AppLogger.LogException(string.Format("{0} - bgActivation_RunWorkerCompleted", this), ex); }
        }


        /// <summary>
        /// Set license detail on web based on license details 
        /// </summary>
        /// <param name="sKey"></param>
        /// <returns></returns>
        private bool SetLicenseDetails(String sKey , bool bIsOnlyVerify = false )
        {
            // Account-linking variant with a verify-only mode. With a user ID above zero it calls
            // the service's VerifyLicenseDetail when bIsOnlyVerify is true, else SetLicenseDetail
            // with the stored names, email and sMasterPw. SUCESS or TO_MANY_KEY_ALREADY_ASSIGED
            // count as success. NO_MATCH_FOUND clears bIsVerifyKeyWithAccount and shows a message,
            // and any other code returns false silently. With no registered user it returns true
            // without calling the service.
            bool bIsSuccess = false;
            //Set 
            cProfile oProfile = new cProfile();
            APMServiceManager oServiceManager = new APMServiceManager();
            try
            {
                // check it is already registered or not.
                if (GlobalObjects.LicManager.regDetails.nUserID > 0)
                {
                    if (bIsOnlyVerify)
                    {
                        // Verifying the user detail to check key present in same master with right email id and password
                        oProfile = oServiceManager.VerifyLicenseDetail(GlobalObjects.LicManager.regDetails.sUserEmailId,
                                                                       GlobalObjects.LicManager.regDetails.sMasterPw,
                                                                       sKey);

                    }
                    else
                    {

                        oProfile = oServiceManager.SetLicenseDetail(GlobalObjects.LicManager.regDetails.sFirstName,
                                                                       GlobalObjects.LicManager.regDetails.sLastName,
                                                                       GlobalObjects.LicManager.regDetails.sUserEmailId,
                                                                       GlobalObjects.LicManager.regDetails.sMasterPw,
                                                                       sKey);
                    }

                    if (((Int32)ResultCodes.SUCESS == oProfile.nErrorCode) || ((Int32)ResultCodes.TO_MANY_KEY_ALREADY_ASSIGED == oProfile.nErrorCode))
                    {
                        bIsSuccess = true;
                    }
                    else if ((Int32)ResultCodes.NO_MATCH_FOUND == oProfile.nErrorCode)
                    {
                        bIsVerifyKeyWithAccount = false;

                        // Puts oProfile.sErrorMessage into the not-working resource, choosing the
                        // _WITH_PHONE one when the phone number is displayed.
                        this.UIThread(() =>
                        MessageBox.Show(this, string.Format(StringLoader.GetString((GlobalObjects.GetPhoneDisplayStatus() == false)
                                                                                   ? "STR_UI_NTF_ACTIVATION_LBL_NOT_WORKING"
                                                                                   : "STR_UI_NTF_ACTIVATION_LBL_NOT_WORKING_WITH_PHONE"), oProfile.sErrorMessage), GlobalObjects.GetProductNameDesc(),
                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation));


                    }
                }
                else
                {
                    bIsSuccess = true;
                }

            }
            catch (Exception exp)
            {
                GlobalObjects.AppLogger.LogException(String.Format("{0} - SetLicenseDetails", this), exp);
            }
            finally
            {
                if (oProfile != null)
                    oProfile = null;

            }

            return bIsSuccess;

        }

        /// <summary>
        ///  Verify license detail by checking with backend service and also check with already register key
        /// </summary>
        /// <param name="sKey"></param>
        /// <returns></returns>
        private ResultCodes VerifyLicenseDetail(String sKey)
        {
            // Sends the stored email, sMasterPw and the key to the service and maps its nErrorCode
            // onto ResultCodes. ORDER_KEY_ALREADY_EXIST shows the server's error message. SUCESS
            // and KEY_ALREADY_ASSIGED_TO_USER_EMAIL are only logged, and every other code is
            // logged and shows the not-activated message. It is called from bgActivation_DoWork on
            // the worker thread, and its message boxes go through UIThread.
            ResultCodes eResult = ResultCodes.SUCESS;
            cProfile oProfile = null;
            APMServiceManager oServiceManager = null;
            try
            {
                oProfile = new cProfile();
                oServiceManager = new APMServiceManager();

                oProfile = oServiceManager.VerifyLicenseDetail(GlobalObjects.LicManager.regDetails.sUserEmailId,
                                                                GlobalObjects.LicManager.regDetails.sMasterPw,
                                                                sKey);
                // The cast accepts any integer, so a code with no ResultCodes member falls into
                // the final else branch below.
                eResult = (ResultCodes)oProfile.nErrorCode;

                if (ResultCodes.ORDER_KEY_ALREADY_EXIST == eResult)
                {
                    this.UIThread(() =>
                    MessageBox.Show(this, string.Format(StringLoader.GetString((GlobalObjects.GetPhoneDisplayStatus() == false)
                                                                               ? "STR_UI_NTF_ACTIVATION_LBL_NOT_WORKING"
                                                                               : "STR_UI_NTF_ACTIVATION_LBL_NOT_WORKING_WITH_PHONE"), oProfile.sErrorMessage), GlobalObjects.GetProductNameDesc(),
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation));

                }
                else if (eResult == ResultCodes.SUCESS || eResult == ResultCodes.KEY_ALREADY_ASSIGED_TO_USER_EMAIL)
                {
                    GlobalObjects.AppLogger.WriteLogVerbose("ActivateNow - Verify License Details status : {0}", eResult.ToString());
                }
                else
                {
                    GlobalObjects.AppLogger.WriteLogVerbose("ActivateNow - Verify License Details status : {0}", eResult.ToString());
                    this.UIThread(() =>
                   MessageBox.Show(this, StringLoader.GetString((GlobalObjects.GetPhoneDisplayStatus() == false)
                                                                ? "STR_UI_NTF_ACTIVATION_LBL_NOT_ACTIVATED"
                                                                : "STR_UI_NTF_ACTIVATION_LBL_NOT_ACTIVATED_WITH_PHONE"), GlobalObjects.GetProductNameDesc(),
                   MessageBoxButtons.OK, MessageBoxIcon.Exclamation));
                }
            }
            catch (Exception exp)
            {
                GlobalObjects.AppLogger.LogException("ActivateNow - Verify License Details status : " +  eResult.ToString() + ".", exp);
            }
            finally
            {
                if (oProfile != null)
                    oProfile = null;

                if (oServiceManager != null)
                    oServiceManager = null;
            }

            return eResult;

        }
    
        
            /// <summary>
        /// Set license detaisl 
        /// </summary>
        /// <param name="sKey"></param>
        /// <returns></returns>
        private bool SetLicenseDetails(String sKey)
        {
            // Links the key to the registered account through the service's SetLicenseDetail,
            // using the stored first and last name, email and sMasterPw; bgActivation_DoWork calls
            // it after a successful install. SUCESS or TO_MANY_KEY_ALREADY_ASSIGED return true,
            // while other codes are logged as their ResultCodes name and return false without a
            // message. With no user ID above zero it returns true and makes no service call.
            bool bIsSuccess = false;
            //Set 
            cProfile oProfile = null;
            APMServiceManager oServiceManager = null; ;
            try
            {
                oProfile = new cProfile();
                oServiceManager = new APMServiceManager();


                // check it is already registered or not.

                if (GlobalObjects.LicManager.regDetails.nUserID > 0)
                {
                    oProfile = oServiceManager.SetLicenseDetail(GlobalObjects.LicManager.regDetails.sFirstName,
                                                                GlobalObjects.LicManager.regDetails.sLastName,
                                                                GlobalObjects.LicManager.regDetails.sUserEmailId,
                                                                GlobalObjects.LicManager.regDetails.sMasterPw,
                                                                sKey);
                    // If add successfully
                    if (((Int32)ResultCodes.SUCESS == oProfile.nErrorCode) || ((Int32)ResultCodes.TO_MANY_KEY_ALREADY_ASSIGED == oProfile.nErrorCode))
                    {
                        bIsSuccess = true;
                    }
                    else
                    {
                        GlobalObjects.AppLogger.WriteLogVerbose("ActivateNow - Group not valid - : {0}", ((ResultCodes)oProfile.nErrorCode).ToString());
                    }
                }
                else
                {
                    bIsSuccess = true;
                }

            }
            catch (Exception exp)
            {
                GlobalObjects.AppLogger.LogException("ActivateNow - SetLicenseDetails", exp);
            }
            finally
            {
                if (oProfile != null)
                    oProfile = null;

                if (oServiceManager != null)
                    oServiceManager = null; ;
            }

            return bIsSuccess;

        }


        /// <summary>
        /// Fills in account details for installs that have no registered email yet. It asks the
        /// service which user the key belongs to and copies that profile into the registration
        /// details when the answer has no exception flag and a user ID above zero. With an email
        /// already stored, or an empty key, it does nothing.
        /// </summary>
        private void UpdateUserDetailWithKey(String sKey)
        {
            try
            {

                if (!string.IsNullOrEmpty(sKey) && string.IsNullOrEmpty(GlobalObjects.LicManager.regDetails.sUserEmailId))
                {
                    APMServiceManager oServiceManager = new APMServiceManager();
                    cProfile oProfile = oServiceManager.GetUserDetailsOfKey(sKey);
                    if (!oProfile.bIsException && oProfile.nUserId > 0)
                    {
                        UpdateLicenseDetails(oProfile);

                    }
                }
            }
            catch (Exception exp) { GlobalObjects.AppLogger.LogException("ActivateNow - UpdateUserDetailWithKey", exp); }
        }

        /// <summary>
        /// Copies a service profile into GlobalObjects.LicManager.regDetails and hands the result
        /// to SetActivationDetailsFromReg.
        /// </summary>
        private bool UpdateLicenseDetails(cProfile oProfile)
        {

            bool bIsLicenseDetailSet = false;
            try
            {

                GlobalObjects.LicManager.regDetails.nUserID = oProfile.nUserId;
                GlobalObjects.LicManager.regDetails.sUserEmailId = oProfile.sEmail;
                // The user name falls back from sUserName to sFirstName to sEmail. With sUserName
                // empty and sFirstName set, the first name is used; with both empty, the email is
                // used. The first name falls back to the email the same way, and the last name is
                // copied as is.
                GlobalObjects.LicManager.regDetails.sUserName = (String.IsNullOrEmpty(oProfile.sUserName)) ? ((String.IsNullOrEmpty(oProfile.sFirstName)) ? oProfile.sEmail : oProfile.sFirstName) : oProfile.sUserName;
                GlobalObjects.LicManager.regDetails.sFirstName = (String.IsNullOrEmpty(oProfile.sFirstName)) ? oProfile.sEmail : oProfile.sFirstName;
                GlobalObjects.LicManager.regDetails.sLastName = oProfile.sLastName;

                // regDetails is changed in place first, then passed whole to
                // SetActivationDetailsFromReg. Its bool becomes the result, and the result is
                // false if anything above throws.
                bIsLicenseDetailSet = GlobalObjects.LicManager.SetActivationDetailsFromReg(GlobalObjects.LicManager.regDetails);
            }
            catch (Exception exp)
            {
                GlobalObjects.AppLogger.LogException("ActivateNow - UpdateTraceProfileDetailWithKey", exp);
                bIsLicenseDetailSet = false;

            }
            return bIsLicenseDetailSet;
        }
        #endregion

        #region Anchors for the forms
        /// <summary>
        /// This and the next two link handlers each open an address through UIGlobalObjects; any
        /// failure is logged rather than thrown back to the caller.
        /// </summary>
        public void Htmf_OpenMcAfeeSecureLink()
        {
            try
            {
                UIGlobalObjects.OpenMcAfeeSecureLink();
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("ActivateNow - Htmf_OpenMcAfeeSecureLink", ex);
            }
        }
        public void Htmf_OpenNortonSecureLink()
        {
            try
            {
                UIGlobalObjects.OpenNortonSecureLink();
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("ActivateNow - Htmf_OpenNortonSecureLink", ex);
            }
        }

        public void Htmf_OnClickMoneyBack()
        {
            try
            {
                UIGlobalObjects.OpenMoneyBackURL();
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("ActivateNow - Htmf_OnClickMoneyBack", ex);
            }
        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Disposes the designer container, when one exists, before the base form cleans up.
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
        /// Builds the browser docked to fill the 702 x 486 borderless client area, with its context
        /// menu and scroll bars off, and wires the worker's DoWork and RunWorkerCompleted handlers.
        /// AutoScaleMode None keeps this size fixed in pixels. The constructor computes the rounded
        /// region once from this size.
        /// </summary>
        private void InitializeComponent()
        {
            this.webRegister = new System.Windows.Forms.WebBrowser();
            this.bgActivation = new System.ComponentModel.BackgroundWorker();
            this.SuspendLayout();
            // 
            // webRegister
            // 
            this.webRegister.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webRegister.IsWebBrowserContextMenuEnabled = false;
            this.webRegister.Location = new System.Drawing.Point(0, 0);
            this.webRegister.MinimumSize = new System.Drawing.Size(20, 20);
            this.webRegister.Name = "webRegister";
            this.webRegister.ScrollBarsEnabled = false;
            this.webRegister.Size = new System.Drawing.Size(702, 486);
            this.webRegister.TabIndex = 0;
            // 
            // bgActivation
            // 
            this.bgActivation.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgActivation_DoWork);
            this.bgActivation.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgActivation_RunWorkerCompleted);
            // 
            // ActivateNow
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(702, 486);
            this.Controls.Add(this.webRegister);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "ActivateNow";
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
        }

        #endregion

    }
}
