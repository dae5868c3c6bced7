/*
 * Carries an ElementCount payload in ReturnValue, alongside ErrorCode, ErrorMessage,
 * IsExceptionOccured and MethodCode, as one data contract that serialization reads and writes
 * through the public properties. Each setter stores only a changed value and raises
 * PropertyChanged with the property name. ReturnValue compares by reference, so replacing it with
 * another instance raises "ReturnValue" on this wrapper. Changing a count inside the held
 * ElementCount raises PropertyChanged only on that nested object, so listeners that need count
 * updates must also subscribe there. Members this class does not define are kept in ExtensionData.
 */
using FenvoTo.APMService;

namespace FenvoTo.APMService
{
    /// <summary>
    /// Return data with error code and message
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(Name = "ReturnModelOfElementCountxvGLisKx", Namespace = "http://schemas.datacontract.org/2004/07/PasswordManager.Core.Entity")]
    [global::System.SerializableAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    public class ReturnModelOfElementCountxvGLisKx : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// NonSerialized excludes this from field-based serialization; data contract serialization
        /// reaches it through the ExtensionData property.
        /// </summary>
        [global::System.NonSerializedAttribute()]
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        /// <summary>
        /// OptionalField lets data without this member deserialize, leaving 0. The other fields
        /// likewise default to null, false or 0.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ErrorCodeField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ErrorMessageField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsExceptionOccuredField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int MethodCodeField;

        /// <summary>
        /// This stays null when the message carries no payload, so reading a count through
        /// ReturnValue then throws a NullReferenceException.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private global::FenvoTo.APMService.ElementCount ReturnValueField;

        /// <summary>
        /// This setter stores any value without comparing it or raising PropertyChanged.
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
                // The value comparison means assigning 7 over 7 raises nothing, while 7 to 8
                // raises one "ErrorCode" event.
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
                // The message text compares by reference, so an equal string in a new instance
                // still raises "ErrorMessage".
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
                // Only a real flip of the flag raises "IsExceptionOccured".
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
        public global::FenvoTo.APMService.ElementCount ReturnValue
        {
            get
            {
                return this.ReturnValueField;
            }
            set
            {
                // Assigning the same ElementCount instance again is ignored. Any other instance,
                // even one with equal counts, is stored and reported.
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
            // The local copy keeps the null check and the call on the same delegate, even if a
            // handler unsubscribes in between.
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
