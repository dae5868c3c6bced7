namespace FenvoTo.ActService
{
    /// <summary>
    /// The activation service contract that ActivateServiceClient calls.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [global::System.ServiceModel.ServiceContractAttribute(ConfigurationName = "ActService.IActivateService")]
    public interface IActivateService
    {
        [global::System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IActivateService/GetActivationStatus", ReplyAction = "http://tempuri.org/IActivateService/GetActivationStatusResponse")]
        cRetCode GetActivationStatus(string productid, string key, string macaddress);

        [global::System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IActivateService/GetActivationStatus2", ReplyAction = "http://tempuri.org/IActivateService/GetActivationStatus2Response")]
        cRetCode GetActivationStatus2(string productid, string key, string macaddress);

        [global::System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IActivateService/InstallKey", ReplyAction = "http://tempuri.org/IActivateService/InstallKeyResponse")]
        cRetCode InstallKey(string productid, string key, string macaddress);

        [global::System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IActivateService/InstallKey2", ReplyAction = "http://tempuri.org/IActivateService/InstallKey2Response")]
        cRetCode InstallKey2(string productid, string key, string macaddress, string installdays);

        [global::System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IActivateService/ServiceMethod1", ReplyAction = "http://tempuri.org/IActivateService/ServiceMethod1Response")]
        void ServiceMethod1(cServEnumseKeyStatus e);

        [global::System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IActivateService/ServiceMethod2", ReplyAction = "http://tempuri.org/IActivateService/ServiceMethod2Response")]
        void ServiceMethod2(cServEnumseRetCode rt);

        [global::System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IActivateService/ServiceMethod3", ReplyAction = "http://tempuri.org/IActivateService/ServiceMethod3Response")]
        void ServiceMethod3(cServEnumseKeyType rt);
    }

    /// <summary>
    /// Outcome of a call to the activation service.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(Name = "cServEnumseRetCode", Namespace = "http://schemas.datacontract.org/2004/07/KeyActivationService")]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum cServEnumseRetCode : int
    {
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        Success,

        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        FailedUnknown,

        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        NoInternet
    }

    /// <summary>
    /// Status of a key (cKeyInfo.kst is cast to it). No caller gives the numbers; the members stand
    /// in the order the callers' switches list them.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(Name = "cServEnumseKeyStatus", Namespace = "http://schemas.datacontract.org/2004/07/KeyActivationService")]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum cServEnumseKeyStatus : int
    {
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        None,

        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        KeyActive,

        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        KeyRegisterSuccess,

        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        KeyInvalid,

        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        KeyExpired,

        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        NoOfMachinesExceeded,

        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        KeyBlackListed,

        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        NoInternet,

        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        KeyAlreadyRegisteredGood,

        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        Unknown
    }

    /// <summary>
    /// Type of a key; no caller names a member.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(Name = "cServEnumseKeyType", Namespace = "http://schemas.datacontract.org/2004/07/KeyActivationService")]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum cServEnumseKeyType : int
    {
    }
}
