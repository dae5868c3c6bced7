namespace GalriTo
{
    /// <summary>
    /// Codes of the language-table strings that frmSignInUp reads through StringLoader.GetString.
    /// StringLoader stores the codes upper-cased, so each code is its member name in upper case.
    /// </summary>
    public static class StringKeys
    {
        // A format template: the server's response code fills {0}.
        public const string ResponseMsg = "RESPONSEMSG_{0}";
        public const string ServerOffline = "SERVEROFFLINE";
        public const string YouAreNotConnectedToInternet = "YOUARENOTCONNECTEDTOINTERNET";
        public const string YouMustSignIn = "YOUMUSTSIGNIN";
        public const string sChooseMasterPassword = "SCHOOSEMASTERPASSWORD";
        public const string sConfirmPassword = "SCONFIRMPASSWORD";
        public const string sCreateMyFreeAccount = "SCREATEMYFREEACCOUNT";
        public const string sEmail = "SEMAIL";
        public const string sEmailId = "SEMAILID";
        public const string sFeaturesYouGetWhenYouCreateAnAccount = "SFEATURESYOUGETWHENYOUCREATEANACCOUNT";
        public const string sForgotPassword = "SFORGOTPASSWORD";
        public const string sIAgreeTo = "SIAGREETO";
        public const string sIMDDisclaimer = "SIMDDISCLAIMER";
        public const string sLoginSignIn = "SLOGINSIGNIN";
        public const string sMasterPassword = "SMASTERPASSWORD";
        public const string sMyMasterPassword = "SMYMASTERPASSWORD";
        public const string sOr = "SOR";
        public const string sPassword = "SPASSWORD";
        public const string sPasswordHint = "SPASSWORDHINT";
        public const string sPasswordsDontMatch = "SPASSWORDSDONTMATCH";
        public const string sPleaseEnterEmailBeforeSendingUsageData = "SPLEASEENTEREMAILBEFORESENDINGUSAGEDATA";
        public const string sSecuritySettings = "SSECURITYSETTINGS";
        public const string sSignUpTrialExpiredMessageWithNoSupport = "SSIGNUPTRIALEXPIREDMESSAGEWITHNOSUPPORT";
        public const string sSignUpTrialExpiredMessageWithSupportCode = "SSIGNUPTRIALEXPIREDMESSAGEWITHSUPPORTCODE";
        public const string sTooltipNotCheckedAvailability = "STOOLTIPNOTCHECKEDAVAILABILITY";
        public const string sTrialExpiredMessageWithNoSupport = "STRIALEXPIREDMESSAGEWITHNOSUPPORT";
        public const string sTrialExpiredMessageWithSupportCode = "STRIALEXPIREDMESSAGEWITHSUPPORTCODE";
        public const string sUserDetailsDigit = "SUSERDETAILSDIGIT";
        public const string sUserDetailsFirstNameLength = "SUSERDETAILSFIRSTNAMELENGTH";
        public const string sUserDetailsLength = "SUSERDETAILSLENGTH";
        public const string sUserDetailsLowerChar = "SUSERDETAILSLOWERCHAR";
        public const string sUserDetailsPasswordTip = "SUSERDETAILSPASSWORDTIP";
        public const string sUserDetailsSplChar = "SUSERDETAILSSPLCHAR";
        public const string sUserDetailsUpperChar = "SUSERDETAILSUPPERCHAR";
        public const string sYouAlreadyHaveSDCAccnt = "SYOUALREADYHAVESDCACCNT";
        public const string sYouDontHaveSDCAccnt = "SYOUDONTHAVESDCACCNT";
        public const string sYouMustAcceptTheTerms = "SYOUMUSTACCEPTTHETERMS";
        public const string sYouMustChooseAPassword = "SYOUMUSTCHOOSEAPASSWORD";
        public const string sYouMustChooseAnEmailAndPassword = "SYOUMUSTCHOOSEANEMAILANDPASSWORD";
        public const string sYourEmailCanOnlyContain = "SYOUREMAILCANONLYCONTAIN";
        public const string sYourNameCanOnlyBeUpTo50Characters = "SYOURNAMECANONLYBEUPTO50CHARACTERS";
    }
}
