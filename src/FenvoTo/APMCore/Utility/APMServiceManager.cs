using System;
using System.Collections.Generic;
using System.Linq;
using FenvoTo.APMService;
using GalriTo;
using GalriTo.Base;
using GalriTo.ServiceHelper;

namespace FenvoTo.APMCore.Utility
{
    /// <summary>
    /// Account, licence and statistics calls to the APM service over the WCF CoreClient. Its
    /// binding and address come from the config file (system.serviceModel, contract
    /// APMService.ICore). A call that does not reach the service, or whose reply cannot be read,
    /// comes back as a failure (bIsException and FAILED_UNKNOWN, false, or zero counts), never as
    /// a success.
    /// </summary>
    public class APMServiceManager
    {
        /// <summary>
        /// Functions of the encrypted REST calls in WebConnector (APMPostDataToWeb,
        /// APMGetDataFromWeb): the member name is the URL segment, and its Description must be a
        /// number, "1" for a call made as the registered user. No caller names a member yet.
        /// </summary>
        public enum eAPMServiceFunctions
        {
        }

        public cProfile SignIn(string sEmail, string sPw)
        {
            return ToProfile(Call(c => c.LoginUser(new LoginUser { Email = sEmail, Pw = sPw })), sPw, null);
        }

        public cProfile SignInWithKey(string sKey, string sEmail, string sPw)
        {
            return ToProfile(Call(c => c.LoginWithKey(new LicenceDetails { Key = sKey, Email = sEmail, Pw = sPw })), sPw, null);
        }

        public cProfile SignUp(string sFirstName, string sLastName, string sEmail, string sPw, string sPwHint)
        {
            return ToProfile(Call(c => c.CreateAccount(new CreateUser { FirstName = sFirstName, LastName = sLastName, Email = sEmail, Pw = sPw, PwHint = sPwHint })), sPw, sPwHint);
        }

        /// <summary>
        /// Sends the activation key stored for this install with the new account.
        /// </summary>
        public cProfile SignUpWithKey(string sFirstName, string sLastName, string sEmail, string sPw, string sPwHint)
        {
            return SetLicence((c, l) => c.SignUpWithKey(l), sFirstName, sLastName, sEmail, sPw, sPwHint, GlobalObjects.LicManager.regDetails.ActivationKey);
        }

        /// <summary>
        /// Links the key to the account; callers read only the codes and the message.
        /// </summary>
        public cProfile SetLicenseDetail(string sFirstName, string sLastName, string sEmail, string sPw, string sKey)
        {
            return SetLicence((c, l) => c.SetLicenceDetail(l), sFirstName, sLastName, sEmail, sPw, null, sKey);
        }

        public cProfile VerifyLicenseDetail(string sEmail, string sPw, string sKey)
        {
            return ToProfile(Call(c => c.VerifyKey(new LoginUserWithKey { Email = sEmail, Pw = sPw, Key = sKey })), sPw, null);
        }

        public cProfile GetUserDetailsOfKey(string sKey)
        {
            return ToProfile(Call(c => c.GetUserFromOrderKey(sKey)), null, null);
        }

        /// <summary>
        /// Counts of the account's stored elements; all zero when the service gives none.
        /// </summary>
        public ElementCount GetProfileCount(int nUserId)
        {
            ReturnModelOfElementCountxvGLisKx oResult = Call(c => c.GetElementsCount(Convert.ToString(nUserId)));
            return (oResult != null ? oResult.ReturnValue : null) ?? new ElementCount();
        }

        public bool SaveScanStatistics(Stats oStats)
        {
            ReturnModelOfboolean oResult = Call(c => c.SaveScanStatistics(oStats));
            return oResult != null && oResult.ReturnValue;
        }

        /// <summary>
        /// Records a click on create account (remove) by a user who has no account yet.
        /// </summary>
        public bool SaveCreateAccountStatistics()
        {
            ReturnModelOfboolean oResult = Call(c => c.SaveCreateAccountStatistics(new AccountStats { ClickState = true, CreateDate = DateTime.Now }));
            return oResult != null && oResult.ReturnValue;
        }

        /// <summary>
        /// Sends the selected items of one kind (cPassword, cCreditCard, cSocialSecurity or
        /// cTelephone) to the user's vault. True when the service reports no exception and
        /// SUCESS; other kinds are not sent and give false.
        /// </summary>
        public bool UploadToVault(int nUserId, cEnumsAll.eBaseSubScanType oType, List<object> lstItems)
        {
            ReturnModelOfint oResult;
            switch (oType)
            {
                case cEnumsAll.eBaseSubScanType.Passwords:
                    SaveSitePassword[] arrSites = lstItems.Cast<cPassword>().Select(o => new SaveSitePassword { UserId = nUserId, Url = o.sFileOrSite, UserName = o.sUserName, Pw = o.sPw }).ToArray();
                    oResult = Call(c => c.ImportUserSites(arrSites));
                    break;
                case cEnumsAll.eBaseSubScanType.CreditCard:
                    ImportCreditCard[] arrCards = lstItems.Cast<cCreditCard>().Select(o => new ImportCreditCard { UserId = nUserId, CardNumber = o.sCreditCardNumber, NameOnCard = o.sCardHolderName, ExpiryMonth = o.sExpiryMonth, ExpiryYear = o.sExpiryYear }).ToArray();
                    oResult = Call(c => c.ImportCreditCardProfiles(arrCards));
                    break;
                case cEnumsAll.eBaseSubScanType.SocialSecurity:
                    string[] arrSsn = lstItems.Cast<cSocialSecurity>().Select(o => o.sSocialSecurityNumber).ToArray();
                    oResult = Call(c => c.ImportPersonalProfile(new ImportProfile { UserId = nUserId, ProfileName = GlobalObjects.GetProductName(), SocialSecurityNumber = arrSsn }));
                    break;
                case cEnumsAll.eBaseSubScanType.Telephone:
                    string[] arrPhones = lstItems.Cast<cTelephone>().Select(o => o.sTelephoneNumber).ToArray();
                    oResult = Call(c => c.ImportPersonalProfile(new ImportProfile { UserId = nUserId, ProfileName = GlobalObjects.GetProductName(), PhoneNumber = arrPhones }));
                    break;
                default:
                    return false;
            }
            return oResult != null && !oResult.IsExceptionOccured && oResult.ErrorCode == (int)ResultCodes.SUCESS;
        }

        /// <summary>
        /// One call on a new client; null when the call fails (the fault is logged).
        /// </summary>
        private static T Call<T>(Func<CoreClient, T> fnCall) where T : class
        {
            CoreClient oClient = null;
            try
            {
                oClient = new CoreClient();
                T oResult = fnCall(oClient);
                oClient.Close();
                return oResult;
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("APMServiceManager.Call", ex);
                if (oClient != null)
                    oClient.Abort();
                return null;
            }
        }

        /// <summary>
        /// The number the service returns is the account's id (SignUpWithKey gives the new one);
        /// the account details are those sent.
        /// </summary>
        private static cProfile SetLicence(Func<CoreClient, LicenceDetails, ReturnModelOfint> fnCall, string sFirstName, string sLastName, string sEmail, string sPw, string sPwHint, string sKey)
        {
            LicenceDetails oLicence = new LicenceDetails { FirstName = sFirstName, LastName = sLastName, Email = sEmail, Pw = sPw, PwHint = sPwHint, Key = sKey };
            ReturnModelOfint oResult = Call(c => fnCall(c, oLicence));
            if (oResult == null)
                return Failed();
            return new cProfile
            {
                nUserId = oResult.ReturnValue,
                sFirstName = sFirstName,
                sLastName = sLastName,
                sEmail = sEmail,
                sPasword = sPw,
                sPaswordHint = sPwHint,
                bIsException = oResult.IsExceptionOccured,
                nErrorCode = oResult.ErrorCode,
                sErrorMessage = oResult.ErrorMessage,
                nServiceMethodeCode = oResult.MethodCode
            };
        }

        /// <summary>
        /// The service sends no password: sPw and sPwHint are those the caller gave.
        /// </summary>
        private static cProfile ToProfile(ReturnModelOfUserxvGLisKx oResult, string sPw, string sPwHint)
        {
            if (oResult == null)
                return Failed();
            cProfile oProfile = new cProfile
            {
                sPasword = sPw,
                sPaswordHint = sPwHint,
                bIsException = oResult.IsExceptionOccured,
                nErrorCode = oResult.ErrorCode,
                sErrorMessage = oResult.ErrorMessage,
                nServiceMethodeCode = oResult.MethodCode
            };
            if (oResult.ReturnValue != null)
            {
                oProfile.nUserId = oResult.ReturnValue.UserId;
                oProfile.sUserName = oResult.ReturnValue.UserName;
                oProfile.sFirstName = oResult.ReturnValue.FirstName;
                oProfile.sLastName = oResult.ReturnValue.LastName;
                oProfile.sEmail = oResult.ReturnValue.Email;
            }
            return oProfile;
        }

        private static cProfile Failed()
        {
            return new cProfile { bIsException = true, nErrorCode = (int)ResultCodes.FAILED_UNKNOWN };
        }
    }
}
