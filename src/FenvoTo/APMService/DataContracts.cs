namespace FenvoTo.APMService
{
    /// <summary>
    /// Return data with error code and message; ReturnValue tells whether the call did its work.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(Name = "ReturnModelOfboolean", Namespace = "http://schemas.datacontract.org/2004/07/PasswordManager.Core.Entity")]
    [global::System.SerializableAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    public class ReturnModelOfboolean : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged
    {
        [global::System.NonSerializedAttribute()]
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ErrorCodeField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ErrorMessageField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsExceptionOccuredField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int MethodCodeField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool ReturnValueField;

        [global::System.ComponentModel.Browsable(false)]
        public global::System.Runtime.Serialization.ExtensionDataObject ExtensionData
        {
            get
            {
                return this.extensionDataField;
            }
            set
            {
                this.extensionDataField = value;
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int ErrorCode
        {
            get
            {
                return this.ErrorCodeField;
            }
            set
            {
                if ((this.ErrorCodeField.Equals(value) != true))
                {
                    this.ErrorCodeField = value;
                    this.RaisePropertyChanged("ErrorCode");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string ErrorMessage
        {
            get
            {
                return this.ErrorMessageField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ErrorMessageField, value) != true))
                {
                    this.ErrorMessageField = value;
                    this.RaisePropertyChanged("ErrorMessage");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsExceptionOccured
        {
            get
            {
                return this.IsExceptionOccuredField;
            }
            set
            {
                if ((this.IsExceptionOccuredField.Equals(value) != true))
                {
                    this.IsExceptionOccuredField = value;
                    this.RaisePropertyChanged("IsExceptionOccured");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int MethodCode
        {
            get
            {
                return this.MethodCodeField;
            }
            set
            {
                if ((this.MethodCodeField.Equals(value) != true))
                {
                    this.MethodCodeField = value;
                    this.RaisePropertyChanged("MethodCode");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool ReturnValue
        {
            get
            {
                return this.ReturnValueField;
            }
            set
            {
                if ((this.ReturnValueField.Equals(value) != true))
                {
                    this.ReturnValueField = value;
                    this.RaisePropertyChanged("ReturnValue");
                }
            }
        }

        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1030:UseEventsWhereAppropriate")]
        protected void RaisePropertyChanged(string propertyName)
        {
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    /// <summary>
    /// Return data with error code and message; ReturnValue is the number the call returns.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(Name = "ReturnModelOfint", Namespace = "http://schemas.datacontract.org/2004/07/PasswordManager.Core.Entity")]
    [global::System.SerializableAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    public class ReturnModelOfint : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged
    {
        [global::System.NonSerializedAttribute()]
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ErrorCodeField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ErrorMessageField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsExceptionOccuredField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int MethodCodeField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ReturnValueField;

        [global::System.ComponentModel.Browsable(false)]
        public global::System.Runtime.Serialization.ExtensionDataObject ExtensionData
        {
            get
            {
                return this.extensionDataField;
            }
            set
            {
                this.extensionDataField = value;
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int ErrorCode
        {
            get
            {
                return this.ErrorCodeField;
            }
            set
            {
                if ((this.ErrorCodeField.Equals(value) != true))
                {
                    this.ErrorCodeField = value;
                    this.RaisePropertyChanged("ErrorCode");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string ErrorMessage
        {
            get
            {
                return this.ErrorMessageField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ErrorMessageField, value) != true))
                {
                    this.ErrorMessageField = value;
                    this.RaisePropertyChanged("ErrorMessage");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsExceptionOccured
        {
            get
            {
                return this.IsExceptionOccuredField;
            }
            set
            {
                if ((this.IsExceptionOccuredField.Equals(value) != true))
                {
                    this.IsExceptionOccuredField = value;
                    this.RaisePropertyChanged("IsExceptionOccured");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int MethodCode
        {
            get
            {
                return this.MethodCodeField;
            }
            set
            {
                if ((this.MethodCodeField.Equals(value) != true))
                {
                    this.MethodCodeField = value;
                    this.RaisePropertyChanged("MethodCode");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int ReturnValue
        {
            get
            {
                return this.ReturnValueField;
            }
            set
            {
                if ((this.ReturnValueField.Equals(value) != true))
                {
                    this.ReturnValueField = value;
                    this.RaisePropertyChanged("ReturnValue");
                }
            }
        }

        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1030:UseEventsWhereAppropriate")]
        protected void RaisePropertyChanged(string propertyName)
        {
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    /// <summary>
    /// Return data with error code and message; ReturnValue is null when the service sends no user.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(Name = "ReturnModelOfUserxvGLisKx", Namespace = "http://schemas.datacontract.org/2004/07/PasswordManager.Core.Entity")]
    [global::System.SerializableAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    public class ReturnModelOfUserxvGLisKx : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged
    {
        [global::System.NonSerializedAttribute()]
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ErrorCodeField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ErrorMessageField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsExceptionOccuredField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int MethodCodeField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private global::FenvoTo.APMService.User ReturnValueField;

        [global::System.ComponentModel.Browsable(false)]
        public global::System.Runtime.Serialization.ExtensionDataObject ExtensionData
        {
            get
            {
                return this.extensionDataField;
            }
            set
            {
                this.extensionDataField = value;
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int ErrorCode
        {
            get
            {
                return this.ErrorCodeField;
            }
            set
            {
                if ((this.ErrorCodeField.Equals(value) != true))
                {
                    this.ErrorCodeField = value;
                    this.RaisePropertyChanged("ErrorCode");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string ErrorMessage
        {
            get
            {
                return this.ErrorMessageField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ErrorMessageField, value) != true))
                {
                    this.ErrorMessageField = value;
                    this.RaisePropertyChanged("ErrorMessage");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsExceptionOccured
        {
            get
            {
                return this.IsExceptionOccuredField;
            }
            set
            {
                if ((this.IsExceptionOccuredField.Equals(value) != true))
                {
                    this.IsExceptionOccuredField = value;
                    this.RaisePropertyChanged("IsExceptionOccured");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int MethodCode
        {
            get
            {
                return this.MethodCodeField;
            }
            set
            {
                if ((this.MethodCodeField.Equals(value) != true))
                {
                    this.MethodCodeField = value;
                    this.RaisePropertyChanged("MethodCode");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::FenvoTo.APMService.User ReturnValue
        {
            get
            {
                return this.ReturnValueField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ReturnValueField, value) != true))
                {
                    this.ReturnValueField = value;
                    this.RaisePropertyChanged("ReturnValue");
                }
            }
        }

        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1030:UseEventsWhereAppropriate")]
        protected void RaisePropertyChanged(string propertyName)
        {
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    /// <summary>
    /// The account that sign-in, sign-up and key look-ups return (read into cProfile).
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(Name = "User", Namespace = "http://schemas.datacontract.org/2004/07/PasswordManager.Core.Entity")]
    [global::System.SerializableAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    public class User : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged
    {
        [global::System.NonSerializedAttribute()]
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EmailField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FirstNameField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string LastNameField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int UserIdField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UserNameField;

        [global::System.ComponentModel.Browsable(false)]
        public global::System.Runtime.Serialization.ExtensionDataObject ExtensionData
        {
            get
            {
                return this.extensionDataField;
            }
            set
            {
                this.extensionDataField = value;
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Email
        {
            get
            {
                return this.EmailField;
            }
            set
            {
                if ((object.ReferenceEquals(this.EmailField, value) != true))
                {
                    this.EmailField = value;
                    this.RaisePropertyChanged("Email");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string FirstName
        {
            get
            {
                return this.FirstNameField;
            }
            set
            {
                if ((object.ReferenceEquals(this.FirstNameField, value) != true))
                {
                    this.FirstNameField = value;
                    this.RaisePropertyChanged("FirstName");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string LastName
        {
            get
            {
                return this.LastNameField;
            }
            set
            {
                if ((object.ReferenceEquals(this.LastNameField, value) != true))
                {
                    this.LastNameField = value;
                    this.RaisePropertyChanged("LastName");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int UserId
        {
            get
            {
                return this.UserIdField;
            }
            set
            {
                if ((this.UserIdField.Equals(value) != true))
                {
                    this.UserIdField = value;
                    this.RaisePropertyChanged("UserId");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string UserName
        {
            get
            {
                return this.UserNameField;
            }
            set
            {
                if ((object.ReferenceEquals(this.UserNameField, value) != true))
                {
                    this.UserNameField = value;
                    this.RaisePropertyChanged("UserName");
                }
            }
        }

        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1030:UseEventsWhereAppropriate")]
        protected void RaisePropertyChanged(string propertyName)
        {
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    /// <summary>
    /// A new account sent by sign-up.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(Name = "CreateUser", Namespace = "http://schemas.datacontract.org/2004/07/PasswordManager.Core.Entity")]
    [global::System.SerializableAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    public class CreateUser : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged
    {
        [global::System.NonSerializedAttribute()]
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EmailField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FirstNameField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string LastNameField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PwField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PwHintField;

        [global::System.ComponentModel.Browsable(false)]
        public global::System.Runtime.Serialization.ExtensionDataObject ExtensionData
        {
            get
            {
                return this.extensionDataField;
            }
            set
            {
                this.extensionDataField = value;
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Email
        {
            get
            {
                return this.EmailField;
            }
            set
            {
                if ((object.ReferenceEquals(this.EmailField, value) != true))
                {
                    this.EmailField = value;
                    this.RaisePropertyChanged("Email");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string FirstName
        {
            get
            {
                return this.FirstNameField;
            }
            set
            {
                if ((object.ReferenceEquals(this.FirstNameField, value) != true))
                {
                    this.FirstNameField = value;
                    this.RaisePropertyChanged("FirstName");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string LastName
        {
            get
            {
                return this.LastNameField;
            }
            set
            {
                if ((object.ReferenceEquals(this.LastNameField, value) != true))
                {
                    this.LastNameField = value;
                    this.RaisePropertyChanged("LastName");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Pw
        {
            get
            {
                return this.PwField;
            }
            set
            {
                if ((object.ReferenceEquals(this.PwField, value) != true))
                {
                    this.PwField = value;
                    this.RaisePropertyChanged("Pw");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string PwHint
        {
            get
            {
                return this.PwHintField;
            }
            set
            {
                if ((object.ReferenceEquals(this.PwHintField, value) != true))
                {
                    this.PwHintField = value;
                    this.RaisePropertyChanged("PwHint");
                }
            }
        }

        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1030:UseEventsWhereAppropriate")]
        protected void RaisePropertyChanged(string propertyName)
        {
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    /// <summary>
    /// An account with its licence key, sent by sign-in and sign-up with a key and by setting the
    /// licence.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(Name = "LicenceDetails", Namespace = "http://schemas.datacontract.org/2004/07/PasswordManager.Core.Entity")]
    [global::System.SerializableAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    public class LicenceDetails : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged
    {
        [global::System.NonSerializedAttribute()]
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EmailField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FirstNameField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string KeyField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string LastNameField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PwField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PwHintField;

        [global::System.ComponentModel.Browsable(false)]
        public global::System.Runtime.Serialization.ExtensionDataObject ExtensionData
        {
            get
            {
                return this.extensionDataField;
            }
            set
            {
                this.extensionDataField = value;
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Email
        {
            get
            {
                return this.EmailField;
            }
            set
            {
                if ((object.ReferenceEquals(this.EmailField, value) != true))
                {
                    this.EmailField = value;
                    this.RaisePropertyChanged("Email");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string FirstName
        {
            get
            {
                return this.FirstNameField;
            }
            set
            {
                if ((object.ReferenceEquals(this.FirstNameField, value) != true))
                {
                    this.FirstNameField = value;
                    this.RaisePropertyChanged("FirstName");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Key
        {
            get
            {
                return this.KeyField;
            }
            set
            {
                if ((object.ReferenceEquals(this.KeyField, value) != true))
                {
                    this.KeyField = value;
                    this.RaisePropertyChanged("Key");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string LastName
        {
            get
            {
                return this.LastNameField;
            }
            set
            {
                if ((object.ReferenceEquals(this.LastNameField, value) != true))
                {
                    this.LastNameField = value;
                    this.RaisePropertyChanged("LastName");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Pw
        {
            get
            {
                return this.PwField;
            }
            set
            {
                if ((object.ReferenceEquals(this.PwField, value) != true))
                {
                    this.PwField = value;
                    this.RaisePropertyChanged("Pw");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string PwHint
        {
            get
            {
                return this.PwHintField;
            }
            set
            {
                if ((object.ReferenceEquals(this.PwHintField, value) != true))
                {
                    this.PwHintField = value;
                    this.RaisePropertyChanged("PwHint");
                }
            }
        }

        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1030:UseEventsWhereAppropriate")]
        protected void RaisePropertyChanged(string propertyName)
        {
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    /// <summary>
    /// Sign-in details with a licence key, sent to check the key against the account.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(Name = "LoginUserWithKey", Namespace = "http://schemas.datacontract.org/2004/07/PasswordManager.Core.Entity")]
    [global::System.SerializableAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    public class LoginUserWithKey : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged
    {
        [global::System.NonSerializedAttribute()]
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EmailField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string KeyField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PwField;

        [global::System.ComponentModel.Browsable(false)]
        public global::System.Runtime.Serialization.ExtensionDataObject ExtensionData
        {
            get
            {
                return this.extensionDataField;
            }
            set
            {
                this.extensionDataField = value;
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Email
        {
            get
            {
                return this.EmailField;
            }
            set
            {
                if ((object.ReferenceEquals(this.EmailField, value) != true))
                {
                    this.EmailField = value;
                    this.RaisePropertyChanged("Email");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Key
        {
            get
            {
                return this.KeyField;
            }
            set
            {
                if ((object.ReferenceEquals(this.KeyField, value) != true))
                {
                    this.KeyField = value;
                    this.RaisePropertyChanged("Key");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Pw
        {
            get
            {
                return this.PwField;
            }
            set
            {
                if ((object.ReferenceEquals(this.PwField, value) != true))
                {
                    this.PwField = value;
                    this.RaisePropertyChanged("Pw");
                }
            }
        }

        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1030:UseEventsWhereAppropriate")]
        protected void RaisePropertyChanged(string propertyName)
        {
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    /// <summary>
    /// Counts of one scan, sent to the statistics service. Each name is a wire name.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(Name = "Stats", Namespace = "http://schemas.datacontract.org/2004/07/PasswordManager.Core.Entity")]
    [global::System.SerializableAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    public class Stats : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged
    {
        [global::System.NonSerializedAttribute()]
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ChromeCreditCardField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ChromePasswordField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ChromeProfileField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int CreditCardField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int FirefoxPasswordField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int IEPasswordField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int IEVersionField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsScanCompletedField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsTutorialAcceptedField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string OSField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ProfileField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int PwField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int SocialSecurityField;

        [global::System.ComponentModel.Browsable(false)]
        public global::System.Runtime.Serialization.ExtensionDataObject ExtensionData
        {
            get
            {
                return this.extensionDataField;
            }
            set
            {
                this.extensionDataField = value;
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int ChromeCreditCard
        {
            get
            {
                return this.ChromeCreditCardField;
            }
            set
            {
                if ((this.ChromeCreditCardField.Equals(value) != true))
                {
                    this.ChromeCreditCardField = value;
                    this.RaisePropertyChanged("ChromeCreditCard");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int ChromePassword
        {
            get
            {
                return this.ChromePasswordField;
            }
            set
            {
                if ((this.ChromePasswordField.Equals(value) != true))
                {
                    this.ChromePasswordField = value;
                    this.RaisePropertyChanged("ChromePassword");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int ChromeProfile
        {
            get
            {
                return this.ChromeProfileField;
            }
            set
            {
                if ((this.ChromeProfileField.Equals(value) != true))
                {
                    this.ChromeProfileField = value;
                    this.RaisePropertyChanged("ChromeProfile");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int CreditCard
        {
            get
            {
                return this.CreditCardField;
            }
            set
            {
                if ((this.CreditCardField.Equals(value) != true))
                {
                    this.CreditCardField = value;
                    this.RaisePropertyChanged("CreditCard");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int FirefoxPassword
        {
            get
            {
                return this.FirefoxPasswordField;
            }
            set
            {
                if ((this.FirefoxPasswordField.Equals(value) != true))
                {
                    this.FirefoxPasswordField = value;
                    this.RaisePropertyChanged("FirefoxPassword");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int IEPassword
        {
            get
            {
                return this.IEPasswordField;
            }
            set
            {
                if ((this.IEPasswordField.Equals(value) != true))
                {
                    this.IEPasswordField = value;
                    this.RaisePropertyChanged("IEPassword");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int IEVersion
        {
            get
            {
                return this.IEVersionField;
            }
            set
            {
                if ((this.IEVersionField.Equals(value) != true))
                {
                    this.IEVersionField = value;
                    this.RaisePropertyChanged("IEVersion");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsScanCompleted
        {
            get
            {
                return this.IsScanCompletedField;
            }
            set
            {
                if ((this.IsScanCompletedField.Equals(value) != true))
                {
                    this.IsScanCompletedField = value;
                    this.RaisePropertyChanged("IsScanCompleted");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsTutorialAccepted
        {
            get
            {
                return this.IsTutorialAcceptedField;
            }
            set
            {
                if ((this.IsTutorialAcceptedField.Equals(value) != true))
                {
                    this.IsTutorialAcceptedField = value;
                    this.RaisePropertyChanged("IsTutorialAccepted");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string OS
        {
            get
            {
                return this.OSField;
            }
            set
            {
                if ((object.ReferenceEquals(this.OSField, value) != true))
                {
                    this.OSField = value;
                    this.RaisePropertyChanged("OS");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int Profile
        {
            get
            {
                return this.ProfileField;
            }
            set
            {
                if ((this.ProfileField.Equals(value) != true))
                {
                    this.ProfileField = value;
                    this.RaisePropertyChanged("Profile");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int Pw
        {
            get
            {
                return this.PwField;
            }
            set
            {
                if ((this.PwField.Equals(value) != true))
                {
                    this.PwField = value;
                    this.RaisePropertyChanged("Pw");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int SocialSecurity
        {
            get
            {
                return this.SocialSecurityField;
            }
            set
            {
                if ((this.SocialSecurityField.Equals(value) != true))
                {
                    this.SocialSecurityField = value;
                    this.RaisePropertyChanged("SocialSecurity");
                }
            }
        }

        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1030:UseEventsWhereAppropriate")]
        protected void RaisePropertyChanged(string propertyName)
        {
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    /// <summary>
    /// No caller reads or sets a member of this contract; whatever the service sends is kept in
    /// ExtensionData.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(Name = "ReturnModelOfArrayOfRecentUrlxvGLisKx", Namespace = "http://schemas.datacontract.org/2004/07/PasswordManager.Core.Entity")]
    [global::System.SerializableAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    public class ReturnModelOfArrayOfRecentUrlxvGLisKx : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged
    {
        [global::System.NonSerializedAttribute()]
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [global::System.ComponentModel.Browsable(false)]
        public global::System.Runtime.Serialization.ExtensionDataObject ExtensionData
        {
            get
            {
                return this.extensionDataField;
            }
            set
            {
                this.extensionDataField = value;
            }
        }

        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    }

    /// <summary>
    /// No caller reads or sets a member of this contract; whatever the service sends is kept in
    /// ExtensionData.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(Name = "ReturnModelOfArrayOfProfileHeaderxvGLisKx", Namespace = "http://schemas.datacontract.org/2004/07/PasswordManager.Core.Entity")]
    [global::System.SerializableAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    public class ReturnModelOfArrayOfProfileHeaderxvGLisKx : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged
    {
        [global::System.NonSerializedAttribute()]
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [global::System.ComponentModel.Browsable(false)]
        public global::System.Runtime.Serialization.ExtensionDataObject ExtensionData
        {
            get
            {
                return this.extensionDataField;
            }
            set
            {
                this.extensionDataField = value;
            }
        }

        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    }

    /// <summary>
    /// No caller reads or sets a member of this contract; whatever the service sends is kept in
    /// ExtensionData.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(Name = "ReturnModelOfArrayOfSecureNotesxvGLisKx", Namespace = "http://schemas.datacontract.org/2004/07/PasswordManager.Core.Entity")]
    [global::System.SerializableAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    public class ReturnModelOfArrayOfSecureNotesxvGLisKx : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged
    {
        [global::System.NonSerializedAttribute()]
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [global::System.ComponentModel.Browsable(false)]
        public global::System.Runtime.Serialization.ExtensionDataObject ExtensionData
        {
            get
            {
                return this.extensionDataField;
            }
            set
            {
                this.extensionDataField = value;
            }
        }

        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    }

    /// <summary>
    /// No caller reads or sets a member of this contract; whatever the service sends is kept in
    /// ExtensionData.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(Name = "ReturnModelOfArrayOfSecureHeaderxvGLisKx", Namespace = "http://schemas.datacontract.org/2004/07/PasswordManager.Core.Entity")]
    [global::System.SerializableAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    public class ReturnModelOfArrayOfSecureHeaderxvGLisKx : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged
    {
        [global::System.NonSerializedAttribute()]
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [global::System.ComponentModel.Browsable(false)]
        public global::System.Runtime.Serialization.ExtensionDataObject ExtensionData
        {
            get
            {
                return this.extensionDataField;
            }
            set
            {
                this.extensionDataField = value;
            }
        }

        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    }

    /// <summary>
    /// No caller reads or sets a member of this contract; whatever the service sends is kept in
    /// ExtensionData.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(Name = "ReturnModelOfSecureProfilexvGLisKx", Namespace = "http://schemas.datacontract.org/2004/07/PasswordManager.Core.Entity")]
    [global::System.SerializableAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    public class ReturnModelOfSecureProfilexvGLisKx : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged
    {
        [global::System.NonSerializedAttribute()]
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [global::System.ComponentModel.Browsable(false)]
        public global::System.Runtime.Serialization.ExtensionDataObject ExtensionData
        {
            get
            {
                return this.extensionDataField;
            }
            set
            {
                this.extensionDataField = value;
            }
        }

        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    }

    /// <summary>
    /// No caller reads or sets a member of this contract; whatever the service sends is kept in
    /// ExtensionData.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(Name = "ReturnModelOfArrayOfUserProfilexvGLisKx", Namespace = "http://schemas.datacontract.org/2004/07/PasswordManager.Core.Entity")]
    [global::System.SerializableAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    public class ReturnModelOfArrayOfUserProfilexvGLisKx : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged
    {
        [global::System.NonSerializedAttribute()]
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [global::System.ComponentModel.Browsable(false)]
        public global::System.Runtime.Serialization.ExtensionDataObject ExtensionData
        {
            get
            {
                return this.extensionDataField;
            }
            set
            {
                this.extensionDataField = value;
            }
        }

        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    }

    /// <summary>
    /// No caller reads or sets a member of this contract; whatever the service sends is kept in
    /// ExtensionData.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(Name = "ReturnModelOfSyncUserSitexvGLisKx", Namespace = "http://schemas.datacontract.org/2004/07/PasswordManager.Core.Entity")]
    [global::System.SerializableAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    public class ReturnModelOfSyncUserSitexvGLisKx : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged
    {
        [global::System.NonSerializedAttribute()]
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [global::System.ComponentModel.Browsable(false)]
        public global::System.Runtime.Serialization.ExtensionDataObject ExtensionData
        {
            get
            {
                return this.extensionDataField;
            }
            set
            {
                this.extensionDataField = value;
            }
        }

        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    }

    /// <summary>
    /// No caller reads or sets a member of this contract; whatever the service sends is kept in
    /// ExtensionData.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(Name = "ReturnModelOfLicenceDetailsxvGLisKx", Namespace = "http://schemas.datacontract.org/2004/07/PasswordManager.Core.Entity")]
    [global::System.SerializableAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    public class ReturnModelOfLicenceDetailsxvGLisKx : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged
    {
        [global::System.NonSerializedAttribute()]
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [global::System.ComponentModel.Browsable(false)]
        public global::System.Runtime.Serialization.ExtensionDataObject ExtensionData
        {
            get
            {
                return this.extensionDataField;
            }
            set
            {
                this.extensionDataField = value;
            }
        }

        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    }

    /// <summary>
    /// No caller reads or sets a member of this contract; whatever the service sends is kept in
    /// ExtensionData.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(Name = "ReturnModelOfCountryPhonerf6bOQPc", Namespace = "http://schemas.datacontract.org/2004/07/PasswordManager.Core.Entity")]
    [global::System.SerializableAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    public class ReturnModelOfCountryPhonerf6bOQPc : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged
    {
        [global::System.NonSerializedAttribute()]
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [global::System.ComponentModel.Browsable(false)]
        public global::System.Runtime.Serialization.ExtensionDataObject ExtensionData
        {
            get
            {
                return this.extensionDataField;
            }
            set
            {
                this.extensionDataField = value;
            }
        }

        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    }

    /// <summary>
    /// No caller reads or sets a member of this contract; whatever the service sends is kept in
    /// ExtensionData.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(Name = "CreditCardProfile", Namespace = "http://schemas.datacontract.org/2004/07/PasswordManager.Core.Entity")]
    [global::System.SerializableAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    public class CreditCardProfile : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged
    {
        [global::System.NonSerializedAttribute()]
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [global::System.ComponentModel.Browsable(false)]
        public global::System.Runtime.Serialization.ExtensionDataObject ExtensionData
        {
            get
            {
                return this.extensionDataField;
            }
            set
            {
                this.extensionDataField = value;
            }
        }

        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    }

    /// <summary>
    /// No caller reads or sets a member of this contract; whatever the service sends is kept in
    /// ExtensionData.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(Name = "UserProfile", Namespace = "http://schemas.datacontract.org/2004/07/PasswordManager.Core.Entity")]
    [global::System.SerializableAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    public class UserProfile : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged
    {
        [global::System.NonSerializedAttribute()]
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [global::System.ComponentModel.Browsable(false)]
        public global::System.Runtime.Serialization.ExtensionDataObject ExtensionData
        {
            get
            {
                return this.extensionDataField;
            }
            set
            {
                this.extensionDataField = value;
            }
        }

        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    }

    /// <summary>
    /// No caller reads or sets a member of this contract; whatever the service sends is kept in
    /// ExtensionData.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(Name = "DeleteElement", Namespace = "http://schemas.datacontract.org/2004/07/PasswordManager.Core.Entity")]
    [global::System.SerializableAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    public class DeleteElement : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged
    {
        [global::System.NonSerializedAttribute()]
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [global::System.ComponentModel.Browsable(false)]
        public global::System.Runtime.Serialization.ExtensionDataObject ExtensionData
        {
            get
            {
                return this.extensionDataField;
            }
            set
            {
                this.extensionDataField = value;
            }
        }

        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    }

    /// <summary>
    /// A site login sent to the service for import (ImportUserSites); other members the service
    /// sends are kept in ExtensionData.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(Name = "SaveSitePassword", Namespace = "http://schemas.datacontract.org/2004/07/PasswordManager.Core.Entity")]
    [global::System.SerializableAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    public class SaveSitePassword : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged
    {
        [global::System.NonSerializedAttribute()]
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PwField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UrlField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int UserIdField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UserNameField;

        [global::System.ComponentModel.Browsable(false)]
        public global::System.Runtime.Serialization.ExtensionDataObject ExtensionData
        {
            get
            {
                return this.extensionDataField;
            }
            set
            {
                this.extensionDataField = value;
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Pw
        {
            get
            {
                return this.PwField;
            }
            set
            {
                if ((object.ReferenceEquals(this.PwField, value) != true))
                {
                    this.PwField = value;
                    this.RaisePropertyChanged("Pw");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Url
        {
            get
            {
                return this.UrlField;
            }
            set
            {
                if ((object.ReferenceEquals(this.UrlField, value) != true))
                {
                    this.UrlField = value;
                    this.RaisePropertyChanged("Url");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int UserId
        {
            get
            {
                return this.UserIdField;
            }
            set
            {
                if ((this.UserIdField.Equals(value) != true))
                {
                    this.UserIdField = value;
                    this.RaisePropertyChanged("UserId");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string UserName
        {
            get
            {
                return this.UserNameField;
            }
            set
            {
                if ((object.ReferenceEquals(this.UserNameField, value) != true))
                {
                    this.UserNameField = value;
                    this.RaisePropertyChanged("UserName");
                }
            }
        }

        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1030:UseEventsWhereAppropriate")]
        protected void RaisePropertyChanged(string propertyName)
        {
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    /// <summary>
    /// No caller reads or sets a member of this contract; whatever the service sends is kept in
    /// ExtensionData.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(Name = "SaveUserUrl", Namespace = "http://schemas.datacontract.org/2004/07/PasswordManager.Core.Entity")]
    [global::System.SerializableAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    public class SaveUserUrl : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged
    {
        [global::System.NonSerializedAttribute()]
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [global::System.ComponentModel.Browsable(false)]
        public global::System.Runtime.Serialization.ExtensionDataObject ExtensionData
        {
            get
            {
                return this.extensionDataField;
            }
            set
            {
                this.extensionDataField = value;
            }
        }

        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    }

    /// <summary>
    /// No caller reads or sets a member of this contract; whatever the service sends is kept in
    /// ExtensionData.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(Name = "EditSitePassword", Namespace = "http://schemas.datacontract.org/2004/07/PasswordManager.Core.Entity")]
    [global::System.SerializableAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    public class EditSitePassword : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged
    {
        [global::System.NonSerializedAttribute()]
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [global::System.ComponentModel.Browsable(false)]
        public global::System.Runtime.Serialization.ExtensionDataObject ExtensionData
        {
            get
            {
                return this.extensionDataField;
            }
            set
            {
                this.extensionDataField = value;
            }
        }

        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    }

    /// <summary>
    /// A credit card sent to the service for import (ImportCreditCardProfiles); other members
    /// the service sends are kept in ExtensionData.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(Name = "ImportCreditCard", Namespace = "http://schemas.datacontract.org/2004/07/PasswordManager.Core.Entity")]
    [global::System.SerializableAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    public class ImportCreditCard : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged
    {
        [global::System.NonSerializedAttribute()]
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CardNumberField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ExpiryMonthField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ExpiryYearField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NameOnCardField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int UserIdField;

        [global::System.ComponentModel.Browsable(false)]
        public global::System.Runtime.Serialization.ExtensionDataObject ExtensionData
        {
            get
            {
                return this.extensionDataField;
            }
            set
            {
                this.extensionDataField = value;
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string CardNumber
        {
            get
            {
                return this.CardNumberField;
            }
            set
            {
                if ((object.ReferenceEquals(this.CardNumberField, value) != true))
                {
                    this.CardNumberField = value;
                    this.RaisePropertyChanged("CardNumber");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string ExpiryMonth
        {
            get
            {
                return this.ExpiryMonthField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ExpiryMonthField, value) != true))
                {
                    this.ExpiryMonthField = value;
                    this.RaisePropertyChanged("ExpiryMonth");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string ExpiryYear
        {
            get
            {
                return this.ExpiryYearField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ExpiryYearField, value) != true))
                {
                    this.ExpiryYearField = value;
                    this.RaisePropertyChanged("ExpiryYear");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string NameOnCard
        {
            get
            {
                return this.NameOnCardField;
            }
            set
            {
                if ((object.ReferenceEquals(this.NameOnCardField, value) != true))
                {
                    this.NameOnCardField = value;
                    this.RaisePropertyChanged("NameOnCard");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int UserId
        {
            get
            {
                return this.UserIdField;
            }
            set
            {
                if ((this.UserIdField.Equals(value) != true))
                {
                    this.UserIdField = value;
                    this.RaisePropertyChanged("UserId");
                }
            }
        }

        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1030:UseEventsWhereAppropriate")]
        protected void RaisePropertyChanged(string propertyName)
        {
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    /// <summary>
    /// No caller reads or sets a member of this contract; whatever the service sends is kept in
    /// ExtensionData.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(Name = "ChangePasswordDetail", Namespace = "http://schemas.datacontract.org/2004/07/PasswordManager.Core.Entity")]
    [global::System.SerializableAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    public class ChangePasswordDetail : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged
    {
        [global::System.NonSerializedAttribute()]
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [global::System.ComponentModel.Browsable(false)]
        public global::System.Runtime.Serialization.ExtensionDataObject ExtensionData
        {
            get
            {
                return this.extensionDataField;
            }
            set
            {
                this.extensionDataField = value;
            }
        }

        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    }

    /// <summary>
    /// No caller reads or sets a member of this contract; whatever the service sends is kept in
    /// ExtensionData.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(Name = "RequestNewPassword", Namespace = "http://schemas.datacontract.org/2004/07/PasswordManager.Core.Entity")]
    [global::System.SerializableAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    public class RequestNewPassword : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged
    {
        [global::System.NonSerializedAttribute()]
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [global::System.ComponentModel.Browsable(false)]
        public global::System.Runtime.Serialization.ExtensionDataObject ExtensionData
        {
            get
            {
                return this.extensionDataField;
            }
            set
            {
                this.extensionDataField = value;
            }
        }

        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    }

    /// <summary>
    /// No caller reads or sets a member of this contract; whatever the service sends is kept in
    /// ExtensionData.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(Name = "PhoneDetails", Namespace = "http://schemas.datacontract.org/2004/07/PasswordManager.Core.Entity")]
    [global::System.SerializableAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    public class PhoneDetails : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged
    {
        [global::System.NonSerializedAttribute()]
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [global::System.ComponentModel.Browsable(false)]
        public global::System.Runtime.Serialization.ExtensionDataObject ExtensionData
        {
            get
            {
                return this.extensionDataField;
            }
            set
            {
                this.extensionDataField = value;
            }
        }

        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    }

    /// <summary>
    /// No caller reads or sets a member of this contract; whatever the service sends is kept in
    /// ExtensionData.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(Name = "UrlDetails", Namespace = "http://schemas.datacontract.org/2004/07/PasswordManager.Core.Entity")]
    [global::System.SerializableAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    public class UrlDetails : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged
    {
        [global::System.NonSerializedAttribute()]
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [global::System.ComponentModel.Browsable(false)]
        public global::System.Runtime.Serialization.ExtensionDataObject ExtensionData
        {
            get
            {
                return this.extensionDataField;
            }
            set
            {
                this.extensionDataField = value;
            }
        }

        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    }

    /// <summary>
    /// No caller reads or sets a member of this contract; whatever the service sends is kept in
    /// ExtensionData.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(Name = "SecureProfileWithHeader", Namespace = "http://schemas.datacontract.org/2004/07/PasswordManager.Core.Entity")]
    [global::System.SerializableAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    public class SecureProfileWithHeader : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged
    {
        [global::System.NonSerializedAttribute()]
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [global::System.ComponentModel.Browsable(false)]
        public global::System.Runtime.Serialization.ExtensionDataObject ExtensionData
        {
            get
            {
                return this.extensionDataField;
            }
            set
            {
                this.extensionDataField = value;
            }
        }

        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    }

    /// <summary>
    /// No caller reads or sets a member of this contract; whatever the service sends is kept in
    /// ExtensionData.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(Name = "GoogleProfile", Namespace = "http://schemas.datacontract.org/2004/07/PasswordManager.Core.Entity")]
    [global::System.SerializableAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    public class GoogleProfile : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged
    {
        [global::System.NonSerializedAttribute()]
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [global::System.ComponentModel.Browsable(false)]
        public global::System.Runtime.Serialization.ExtensionDataObject ExtensionData
        {
            get
            {
                return this.extensionDataField;
            }
            set
            {
                this.extensionDataField = value;
            }
        }

        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    }

    /// <summary>
    /// Result codes of the service, compared with ErrorCode. SUCESS is 200, the success code
    /// frmCleanWizard compares ErrorCode with; no caller gives the other values.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(Name = "ResultCodes", Namespace = "http://schemas.datacontract.org/2004/07/PasswordManager.Core.Entity")]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum ResultCodes : int
    {
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        SUCESS = 200,

        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        KEY_ALREADY_ASSIGED_TO_USER_EMAIL,

        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        TO_MANY_KEY_ALREADY_ASSIGED,

        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        NO_MATCH_FOUND,

        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        ORDER_KEY_ALREADY_EXIST,

        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        FAILED_UNKNOWN,

        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        NO_INTERNET
    }

    /// <summary>
    /// Method codes of the service; no caller names a member.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(Name = "MethodCodes", Namespace = "http://schemas.datacontract.org/2004/07/PasswordManager.Core.Entity")]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum MethodCodes : int
    {
    }

    /// <summary>
    /// Account types of the service; no caller names a member.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(Name = "AccountType", Namespace = "http://schemas.datacontract.org/2004/07/PasswordManager.Core.Entity")]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum AccountType : int
    {
    }
}
