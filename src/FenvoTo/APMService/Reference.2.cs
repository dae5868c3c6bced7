namespace FenvoTo.APMService {
    using System.Runtime.Serialization;

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="AccountStats", Namespace="http://schemas.datacontract.org/2004/07/PasswordManager.Core.Entity")]
    public partial class AccountStats : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {

        [global::System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool ClickStateField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime CreateDateField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int IdField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UserIpField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ClickState {
            get {
                return this.ClickStateField;
            }
            set {
                if ((this.ClickStateField.Equals(value) != true)) {
                    this.ClickStateField = value;
                    this.RaisePropertyChanged("ClickState");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime CreateDate {
            get {
                return this.CreateDateField;
            }
            set {
                if ((this.CreateDateField.Equals(value) != true)) {
                    this.CreateDateField = value;
                    this.RaisePropertyChanged("CreateDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Id {
            get {
                return this.IdField;
            }
            set {
                if ((this.IdField.Equals(value) != true)) {
                    this.IdField = value;
                    this.RaisePropertyChanged("Id");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UserIp {
            get {
                return this.UserIpField;
            }
            set {
                if ((object.ReferenceEquals(this.UserIpField, value) != true)) {
                    this.UserIpField = value;
                    this.RaisePropertyChanged("UserIp");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="TrialWithoutCart", Namespace="http://schemas.datacontract.org/2004/07/PasswordManager.Core.Entity")]
    public partial class TrialWithoutCart : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {

        [global::System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EmailField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int NumberOfDaysField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int UserIdField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Email {
            get {
                return this.EmailField;
            }
            set {
                if ((object.ReferenceEquals(this.EmailField, value) != true)) {
                    this.EmailField = value;
                    this.RaisePropertyChanged("Email");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int NumberOfDays {
            get {
                return this.NumberOfDaysField;
            }
            set {
                if ((this.NumberOfDaysField.Equals(value) != true)) {
                    this.NumberOfDaysField = value;
                    this.RaisePropertyChanged("NumberOfDays");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int UserId {
            get {
                return this.UserIdField;
            }
            set {
                if ((this.UserIdField.Equals(value) != true)) {
                    this.UserIdField = value;
                    this.RaisePropertyChanged("UserId");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}

namespace FenvoTo.APMService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class CoreClient : System.ServiceModel.ClientBase<ICore>, ICore {
        public CoreClient() {
        }
        
        public CoreClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public CoreClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public CoreClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public CoreClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public ReturnModelOfUserxvGLisKx LoginUser(FenvoTo.APMService.LoginUser loginUser1) {
            return base.Channel.LoginUser(loginUser1);
        }
        
        public ReturnModelOfUserxvGLisKx GetUserFromOrderKey(string key) {
            return base.Channel.GetUserFromOrderKey(key);
        }
        
        public ReturnModelOfUserxvGLisKx LoginWithKey(FenvoTo.APMService.LicenceDetails lDetails) {
            return base.Channel.LoginWithKey(lDetails);
        }
        
        public ReturnModelOfUserxvGLisKx VerifyKey(FenvoTo.APMService.LoginUserWithKey loginUser) {
            return base.Channel.VerifyKey(loginUser);
        }
        
        public ReturnModelOfboolean ForgetPassword(string email) {
            return base.Channel.ForgetPassword(email);
        }
        
        public ReturnModelOfUserxvGLisKx CreateAccount(FenvoTo.APMService.CreateUser cUser) {
            return base.Channel.CreateAccount(cUser);
        }
        
        public ReturnModelOfint SaveUserPassword(FenvoTo.APMService.SaveSitePassword sUser) {
            return base.Channel.SaveUserPassword(sUser);
        }
        
        public ReturnModelOfboolean IsUrlExist(string url, string userId) {
            return base.Channel.IsUrlExist(url, userId);
        }
        
        public ReturnModelOfArrayOfRecentUrlxvGLisKx GetRecentlyUsedSites(string userId) {
            return base.Channel.GetRecentlyUsedSites(userId);
        }
        
        public ReturnModelOfint SaveCreditCardProfile(FenvoTo.APMService.CreditCardProfile creditCard) {
            return base.Channel.SaveCreditCardProfile(creditCard);
        }
        
        public ReturnModelOfArrayOfProfileHeaderxvGLisKx GetProfileHeader() {
            return base.Channel.GetProfileHeader();
        }
        
        public ReturnModelOfint SavePersonalProfile(FenvoTo.APMService.UserProfile userProfile) {
            return base.Channel.SavePersonalProfile(userProfile);
        }
        
        public ReturnModelOfboolean DeleteUserProfile(FenvoTo.APMService.DeleteElement deleteElement) {
            return base.Channel.DeleteUserProfile(deleteElement);
        }
        
        public ReturnModelOfboolean DeleteSecureProfile(string userId, string profileId) {
            return base.Channel.DeleteSecureProfile(userId, profileId);
        }
        
        public ReturnModelOfArrayOfSecureNotesxvGLisKx GetSecrityNoteProfile(string userId) {
            return base.Channel.GetSecrityNoteProfile(userId);
        }
        
        public ReturnModelOfArrayOfSecureHeaderxvGLisKx GetSecureNotesHeader() {
            return base.Channel.GetSecureNotesHeader();
        }
        
        public ReturnModelOfSecureProfilexvGLisKx GetSecureNoteProfile(string userId, string profileId) {
            return base.Channel.GetSecureNoteProfile(userId, profileId);
        }
        
        public ReturnModelOfint SaveSecureNoteProfile(FenvoTo.APMService.UserProfile userProfile) {
            return base.Channel.SaveSecureNoteProfile(userProfile);
        }
        
        public ReturnModelOfArrayOfUserProfilexvGLisKx GetAllUserProfile(string userId) {
            return base.Channel.GetAllUserProfile(userId);
        }
        
        public ReturnModelOfboolean SaveUrl(FenvoTo.APMService.SaveUserUrl sUser) {
            return base.Channel.SaveUrl(sUser);
        }
        
        public ReturnModelOfSyncUserSitexvGLisKx SyncUserSites(string userId) {
            return base.Channel.SyncUserSites(userId);
        }
        
        public ReturnModelOfArrayOfUserProfilexvGLisKx SyncUserProfiles(string userId) {
            return base.Channel.SyncUserProfiles(userId);
        }
        
        public ReturnModelOfArrayOfCreditCardProfilexvGLisKx SyncUserCreditCard(string userId) {
            return base.Channel.SyncUserCreditCard(userId);
        }
        
        public ReturnModelOfSyncAllxvGLisKx SyncAllDetails(string userId) {
            return base.Channel.SyncAllDetails(userId);
        }
        
        public ReturnModelOfSecureProfileWithHeaderxvGLisKx GetSecureNotesHeaderWithProfile(string userId, string profileId) {
            return base.Channel.GetSecureNotesHeaderWithProfile(userId, profileId);
        }
        
        public ReturnModelOfboolean DeleteCreditCardProfile(FenvoTo.APMService.DeleteElement deleteElement) {
            return base.Channel.DeleteCreditCardProfile(deleteElement);
        }
        
        public ReturnModelOfboolean EditUserPassword(FenvoTo.APMService.EditSitePassword sUser) {
            return base.Channel.EditUserPassword(sUser);
        }
        
        public ReturnModelOfboolean DeleteUserSite(FenvoTo.APMService.DeleteElement deleteElement) {
            return base.Channel.DeleteUserSite(deleteElement);
        }
        
        public ReturnModelOfint ImportCreditCardProfiles(FenvoTo.APMService.ImportCreditCard[] lstCreditCards) {
            return base.Channel.ImportCreditCardProfiles(lstCreditCards);
        }
        
        public ReturnModelOfint ImportUserSites(FenvoTo.APMService.SaveSitePassword[] lstUserSites) {
            return base.Channel.ImportUserSites(lstUserSites);
        }
        
        public ReturnModelOfint GetUserDevices(string userId) {
            return base.Channel.GetUserDevices(userId);
        }
        
        public ReturnModelOfArrayOfstringuHEDJ7Dj GetUserDeviceNames(string userId) {
            return base.Channel.GetUserDeviceNames(userId);
        }
        
        public ReturnModelOfboolean SaveUserDevice(string userId, string device) {
            return base.Channel.SaveUserDevice(userId, device);
        }
        
        public ReturnModelOfElementCountxvGLisKx GetElementsCount(string userId) {
            return base.Channel.GetElementsCount(userId);
        }
        
        public ReturnModelOfint ImportPersonalProfile(FenvoTo.APMService.ImportProfile userProfile) {
            return base.Channel.ImportPersonalProfile(userProfile);
        }
        
        public ReturnModelOfint SignUpWithKey(FenvoTo.APMService.LicenceDetails licence) {
            return base.Channel.SignUpWithKey(licence);
        }
        
        public ReturnModelOfLicenceDetailsxvGLisKx GetLicenceDetails(string userId) {
            return base.Channel.GetLicenceDetails(userId);
        }
        
        public ReturnModelOfint SetLicenceDetail(FenvoTo.APMService.LicenceDetails licence) {
            return base.Channel.SetLicenceDetail(licence);
        }
        
        public FenvoTo.APMService.ResultCodes ResultCode() {
            return base.Channel.ResultCode();
        }
        
        public FenvoTo.APMService.MethodCodes MethodCode() {
            return base.Channel.MethodCode();
        }
        
        public FenvoTo.APMService.AccountType AccountTypes() {
            return base.Channel.AccountTypes();
        }
        
        public ReturnModelOfboolean VerifyChangePassword(string encryptData) {
            return base.Channel.VerifyChangePassword(encryptData);
        }
        
        public ReturnModelOfboolean ChangePassword(FenvoTo.APMService.ChangePasswordDetail passwordDetails) {
            return base.Channel.ChangePassword(passwordDetails);
        }
        
        public ReturnModelOfboolean RequestNewPassword(FenvoTo.APMService.RequestNewPassword request) {
            return base.Channel.RequestNewPassword(request);
        }
        
        public ReturnModelOfboolean UpdatePhoneNumber(FenvoTo.APMService.PhoneDetails phoneDetail) {
            return base.Channel.UpdatePhoneNumber(phoneDetail);
        }
        
        public ReturnModelOfCountryPhonerf6bOQPc GetCountryPhoneNumber() {
            return base.Channel.GetCountryPhoneNumber();
        }
        
        public ReturnModelOfUserxvGLisKx OrderLogin(FenvoTo.APMService.LicenceDetails lDetails) {
            return base.Channel.OrderLogin(lDetails);
        }
        
        public ReturnModelOfboolean SaveScanStatistics(FenvoTo.APMService.Stats stats) {
            return base.Channel.SaveScanStatistics(stats);
        }
        
        public ReturnModelOfboolean SaveCreateAccountStatistics(FenvoTo.APMService.AccountStats stats) {
            return base.Channel.SaveCreateAccountStatistics(stats);
        }
        
        public ReturnModelOfboolean EncryptPassword() {
            return base.Channel.EncryptPassword();
        }
        
        public ReturnModelOfUserxvGLisKx UpdateTrialWithoutCart(FenvoTo.APMService.TrialWithoutCart trialWithoutCart) {
            return base.Channel.UpdateTrialWithoutCart(trialWithoutCart);
        }
    }
}
