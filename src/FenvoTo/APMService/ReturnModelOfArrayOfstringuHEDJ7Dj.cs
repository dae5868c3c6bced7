/*
 * Wraps a string-array payload, ReturnValue, together with ErrorCode, ErrorMessage,
 * IsExceptionOccured and MethodCode in one data contract, so a single message carries both the
 * result and its status fields. Data contract serialization reads and writes through the public
 * properties. Each setter stores only a changed value, then raises PropertyChanged with the
 * property name. ErrorCode, MethodCode and IsExceptionOccured compare by value, and ErrorMessage
 * and ReturnValue compare by reference. Members of an incoming message that this class does not
 * define are kept in ExtensionData.
 */
using FenvoTo.APMService;

namespace FenvoTo.APMService
{
    /// <summary>
    /// Return data with error code and message
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(Name = "ReturnModelOfArrayOfstringuHEDJ7Dj", Namespace = "http://schemas.datacontract.org/2004/07/PasswordManager.Core.Entity")]
    [global::System.SerializableAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    public class ReturnModelOfArrayOfstringuHEDJ7Dj : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// NonSerialized keeps this out of field-based [Serializable] output; data contract
        /// serialization fills and reads it through ExtensionData.
        /// </summary>
        [global::System.NonSerializedAttribute()]
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        /// <summary>
        /// If a message omits these members, the fields keep their defaults: 0 for the two
        /// integers, false for IsExceptionOccured, and null for ErrorMessage and ReturnValue.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ErrorCodeField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ErrorMessageField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsExceptionOccuredField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int MethodCodeField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string[] ReturnValueField;

        /// <summary>
        /// Unlike the data members, this setter stores any value without comparing it or raising an
        /// event.
        /// </summary>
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
                // Writing the same code twice raises PropertyChanged only the first time.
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
                // An identical message text held in a different string instance still passes this
                // reference check and raises "ErrorMessage".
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
                // Changing the flag from false to true raises one event; setting it to true again
                // raises none.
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
        public string[] ReturnValue
        {
            get
            {
                return this.ReturnValueField;
            }
            set
            {
                // A new array holding the same strings still counts as a change. Altering an item
                // inside the current array is not reported, because no setter runs.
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
            // The delegate is copied to a local, so a handler removed after the null check cannot
            // cause a null reference when it is invoked below.
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
