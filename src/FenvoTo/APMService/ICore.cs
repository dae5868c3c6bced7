using System;
using System.CodeDom.Compiler;
using System.ServiceModel;

namespace FenvoTo.APMService {
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [ServiceContractAttribute(ConfigurationName="APMService.ICore")]
    public interface ICore {
        
        [OperationContractAttribute(Action="http://tempuri.org/ICore/LoginUser", ReplyAction="http://tempuri.org/ICore/LoginUserResponse")]
        ReturnModelOfUserxvGLisKx LoginUser([MessageParameterAttribute(Name="loginUser")] FenvoTo.APMService.LoginUser loginUser1);
        
        [OperationContractAttribute(Action="http://tempuri.org/ICore/GetUserFromOrderKey", ReplyAction="http://tempuri.org/ICore/GetUserFromOrderKeyResponse")]
        ReturnModelOfUserxvGLisKx GetUserFromOrderKey(string key);
        
        [OperationContractAttribute(Action="http://tempuri.org/ICore/LoginWithKey", ReplyAction="http://tempuri.org/ICore/LoginWithKeyResponse")]
        ReturnModelOfUserxvGLisKx LoginWithKey(LicenceDetails lDetails);
        
        [OperationContractAttribute(Action="http://tempuri.org/ICore/VerifyKey", ReplyAction="http://tempuri.org/ICore/VerifyKeyResponse")]
        ReturnModelOfUserxvGLisKx VerifyKey(LoginUserWithKey loginUser);
        
        [OperationContractAttribute(Action="http://tempuri.org/ICore/ForgetPassword", ReplyAction="http://tempuri.org/ICore/ForgetPasswordResponse")]
        ReturnModelOfboolean ForgetPassword(string email);
        
        [OperationContractAttribute(Action="http://tempuri.org/ICore/CreateAccount", ReplyAction="http://tempuri.org/ICore/CreateAccountResponse")]
        ReturnModelOfUserxvGLisKx CreateAccount(CreateUser cUser);
        
        [OperationContractAttribute(Action="http://tempuri.org/ICore/SaveUserPassword", ReplyAction="http://tempuri.org/ICore/SaveUserPasswordResponse")]
        ReturnModelOfint SaveUserPassword(SaveSitePassword sUser);
        
        [OperationContractAttribute(Action="http://tempuri.org/ICore/IsUrlExist", ReplyAction="http://tempuri.org/ICore/IsUrlExistResponse")]
        ReturnModelOfboolean IsUrlExist(string url, string userId);
        
        [OperationContractAttribute(Action="http://tempuri.org/ICore/GetRecentlyUsedSites", ReplyAction="http://tempuri.org/ICore/GetRecentlyUsedSitesResponse")]
        ReturnModelOfArrayOfRecentUrlxvGLisKx GetRecentlyUsedSites(string userId);
        
        [OperationContractAttribute(Action="http://tempuri.org/ICore/SaveCreditCardProfile", ReplyAction="http://tempuri.org/ICore/SaveCreditCardProfileResponse")]
        ReturnModelOfint SaveCreditCardProfile(CreditCardProfile creditCard);
        
        [OperationContractAttribute(Action="http://tempuri.org/ICore/GetProfileHeader", ReplyAction="http://tempuri.org/ICore/GetProfileHeaderResponse")]
        ReturnModelOfArrayOfProfileHeaderxvGLisKx GetProfileHeader();
        
        [OperationContractAttribute(Action="http://tempuri.org/ICore/SavePersonalProfile", ReplyAction="http://tempuri.org/ICore/SavePersonalProfileResponse")]
        ReturnModelOfint SavePersonalProfile(UserProfile userProfile);
        
        [OperationContractAttribute(Action="http://tempuri.org/ICore/DeleteUserProfile", ReplyAction="http://tempuri.org/ICore/DeleteUserProfileResponse")]
        ReturnModelOfboolean DeleteUserProfile(DeleteElement deleteElement);
        
        [OperationContractAttribute(Action="http://tempuri.org/ICore/DeleteSecureProfile", ReplyAction="http://tempuri.org/ICore/DeleteSecureProfileResponse")]
        ReturnModelOfboolean DeleteSecureProfile(string userId, string profileId);
        
        [OperationContractAttribute(Action="http://tempuri.org/ICore/GetSecrityNoteProfile", ReplyAction="http://tempuri.org/ICore/GetSecrityNoteProfileResponse")]
        ReturnModelOfArrayOfSecureNotesxvGLisKx GetSecrityNoteProfile(string userId);
        
        [OperationContractAttribute(Action="http://tempuri.org/ICore/GetSecureNotesHeader", ReplyAction="http://tempuri.org/ICore/GetSecureNotesHeaderResponse")]
        ReturnModelOfArrayOfSecureHeaderxvGLisKx GetSecureNotesHeader();
        
        [OperationContractAttribute(Action="http://tempuri.org/ICore/GetSecureNoteProfile", ReplyAction="http://tempuri.org/ICore/GetSecureNoteProfileResponse")]
        ReturnModelOfSecureProfilexvGLisKx GetSecureNoteProfile(string userId, string profileId);
        
        [OperationContractAttribute(Action="http://tempuri.org/ICore/SaveSecureNoteProfile", ReplyAction="http://tempuri.org/ICore/SaveSecureNoteProfileResponse")]
        ReturnModelOfint SaveSecureNoteProfile(UserProfile userProfile);
        
        [OperationContractAttribute(Action="http://tempuri.org/ICore/GetAllUserProfile", ReplyAction="http://tempuri.org/ICore/GetAllUserProfileResponse")]
        ReturnModelOfArrayOfUserProfilexvGLisKx GetAllUserProfile(string userId);
        
        [OperationContractAttribute(Action="http://tempuri.org/ICore/SaveUrl", ReplyAction="http://tempuri.org/ICore/SaveUrlResponse")]
        ReturnModelOfboolean SaveUrl(SaveUserUrl sUser);
        
        [OperationContractAttribute(Action="http://tempuri.org/ICore/SyncUserSites", ReplyAction="http://tempuri.org/ICore/SyncUserSitesResponse")]
        ReturnModelOfSyncUserSitexvGLisKx SyncUserSites(string userId);
        
        [OperationContractAttribute(Action="http://tempuri.org/ICore/SyncUserProfiles", ReplyAction="http://tempuri.org/ICore/SyncUserProfilesResponse")]
        ReturnModelOfArrayOfUserProfilexvGLisKx SyncUserProfiles(string userId);
        
        [OperationContractAttribute(Action="http://tempuri.org/ICore/SyncUserCreditCard", ReplyAction="http://tempuri.org/ICore/SyncUserCreditCardResponse")]
        ReturnModelOfArrayOfCreditCardProfilexvGLisKx SyncUserCreditCard(string userId);
        
        [OperationContractAttribute(Action="http://tempuri.org/ICore/SyncAllDetails", ReplyAction="http://tempuri.org/ICore/SyncAllDetailsResponse")]
        ReturnModelOfSyncAllxvGLisKx SyncAllDetails(string userId);
        
        [OperationContractAttribute(Action="http://tempuri.org/ICore/GetSecureNotesHeaderWithProfile", ReplyAction="http://tempuri.org/ICore/GetSecureNotesHeaderWithProfileResponse")]
        ReturnModelOfSecureProfileWithHeaderxvGLisKx GetSecureNotesHeaderWithProfile(string userId, string profileId);
        
        [OperationContractAttribute(Action="http://tempuri.org/ICore/DeleteCreditCardProfile", ReplyAction="http://tempuri.org/ICore/DeleteCreditCardProfileResponse")]
        ReturnModelOfboolean DeleteCreditCardProfile(DeleteElement deleteElement);
        
        [OperationContractAttribute(Action="http://tempuri.org/ICore/EditUserPassword", ReplyAction="http://tempuri.org/ICore/EditUserPasswordResponse")]
        ReturnModelOfboolean EditUserPassword(EditSitePassword sUser);
        
        [OperationContractAttribute(Action="http://tempuri.org/ICore/DeleteUserSite", ReplyAction="http://tempuri.org/ICore/DeleteUserSiteResponse")]
        ReturnModelOfboolean DeleteUserSite(DeleteElement deleteElement);
        
        [OperationContractAttribute(Action="http://tempuri.org/ICore/ImportCreditCardProfiles", ReplyAction="http://tempuri.org/ICore/ImportCreditCardProfilesResponse")]
        ReturnModelOfint ImportCreditCardProfiles(ImportCreditCard[] lstCreditCards);
        
        [OperationContractAttribute(Action="http://tempuri.org/ICore/ImportUserSites", ReplyAction="http://tempuri.org/ICore/ImportUserSitesResponse")]
        ReturnModelOfint ImportUserSites(SaveSitePassword[] lstUserSites);
        
        [OperationContractAttribute(Action="http://tempuri.org/ICore/GetUserDevices", ReplyAction="http://tempuri.org/ICore/GetUserDevicesResponse")]
        ReturnModelOfint GetUserDevices(string userId);
        
        [OperationContractAttribute(Action="http://tempuri.org/ICore/GetUserDeviceNames", ReplyAction="http://tempuri.org/ICore/GetUserDeviceNamesResponse")]
        ReturnModelOfArrayOfstringuHEDJ7Dj GetUserDeviceNames(string userId);
        
        [OperationContractAttribute(Action="http://tempuri.org/ICore/SaveUserDevice", ReplyAction="http://tempuri.org/ICore/SaveUserDeviceResponse")]
        ReturnModelOfboolean SaveUserDevice(string userId, string device);
        
        [OperationContractAttribute(Action="http://tempuri.org/ICore/GetElementsCount", ReplyAction="http://tempuri.org/ICore/GetElementsCountResponse")]
        ReturnModelOfElementCountxvGLisKx GetElementsCount(string userId);
        
        [OperationContractAttribute(Action="http://tempuri.org/ICore/ImportPersonalProfile", ReplyAction="http://tempuri.org/ICore/ImportPersonalProfileResponse")]
        ReturnModelOfint ImportPersonalProfile(ImportProfile userProfile);
        
        [OperationContractAttribute(Action="http://tempuri.org/ICore/SignUpWithKey", ReplyAction="http://tempuri.org/ICore/SignUpWithKeyResponse")]
        ReturnModelOfint SignUpWithKey(LicenceDetails licence);
        
        [OperationContractAttribute(Action="http://tempuri.org/ICore/GetLicenceDetails", ReplyAction="http://tempuri.org/ICore/GetLicenceDetailsResponse")]
        ReturnModelOfLicenceDetailsxvGLisKx GetLicenceDetails(string userId);
        
        [OperationContractAttribute(Action="http://tempuri.org/ICore/SetLicenceDetail", ReplyAction="http://tempuri.org/ICore/SetLicenceDetailResponse")]
        ReturnModelOfint SetLicenceDetail(LicenceDetails licence);
        
        [OperationContractAttribute(Action="http://tempuri.org/ICore/ResultCode", ReplyAction="http://tempuri.org/ICore/ResultCodeResponse")]
        ResultCodes ResultCode();
        
        [OperationContractAttribute(Action="http://tempuri.org/ICore/MethodCode", ReplyAction="http://tempuri.org/ICore/MethodCodeResponse")]
        MethodCodes MethodCode();
        
        [OperationContractAttribute(Action="http://tempuri.org/ICore/AccountTypes", ReplyAction="http://tempuri.org/ICore/AccountTypesResponse")]
        AccountType AccountTypes();
        
        [OperationContractAttribute(Action="http://tempuri.org/ICore/VerifyChangePassword", ReplyAction="http://tempuri.org/ICore/VerifyChangePasswordResponse")]
        ReturnModelOfboolean VerifyChangePassword(string encryptData);
        
        [OperationContractAttribute(Action="http://tempuri.org/ICore/ChangePassword", ReplyAction="http://tempuri.org/ICore/ChangePasswordResponse")]
        ReturnModelOfboolean ChangePassword(ChangePasswordDetail passwordDetails);
        
        [OperationContractAttribute(Action="http://tempuri.org/ICore/RequestNewPassword", ReplyAction="http://tempuri.org/ICore/RequestNewPasswordResponse")]
        ReturnModelOfboolean RequestNewPassword(RequestNewPassword request);
        
        [OperationContractAttribute(Action="http://tempuri.org/ICore/UpdatePhoneNumber", ReplyAction="http://tempuri.org/ICore/UpdatePhoneNumberResponse")]
        ReturnModelOfboolean UpdatePhoneNumber(PhoneDetails phoneDetail);
        
        [OperationContractAttribute(Action="http://tempuri.org/ICore/GetCountryPhoneNumber", ReplyAction="http://tempuri.org/ICore/GetCountryPhoneNumberResponse")]
        ReturnModelOfCountryPhonerf6bOQPc GetCountryPhoneNumber();
        
        [OperationContractAttribute(Action="http://tempuri.org/ICore/OrderLogin", ReplyAction="http://tempuri.org/ICore/OrderLoginResponse")]
        ReturnModelOfUserxvGLisKx OrderLogin(LicenceDetails lDetails);
        
        [OperationContractAttribute(Action="http://tempuri.org/ICore/SaveScanStatistics", ReplyAction="http://tempuri.org/ICore/SaveScanStatisticsResponse")]
        ReturnModelOfboolean SaveScanStatistics(Stats stats);
        
        [OperationContractAttribute(Action="http://tempuri.org/ICore/SaveCreateAccountStatistics", ReplyAction="http://tempuri.org/ICore/SaveCreateAccountStatisticsResponse")]
        ReturnModelOfboolean SaveCreateAccountStatistics(AccountStats stats);
        
        [OperationContractAttribute(Action="http://tempuri.org/ICore/EncryptPassword", ReplyAction="http://tempuri.org/ICore/EncryptPasswordResponse")]
        ReturnModelOfboolean EncryptPassword();
        
        [OperationContractAttribute(Action="http://tempuri.org/ICore/UpdateTrialWithoutCart", ReplyAction="http://tempuri.org/ICore/UpdateTrialWithoutCartResponse")]
        ReturnModelOfUserxvGLisKx UpdateTrialWithoutCart(TrialWithoutCart trialWithoutCart);
    }
}
