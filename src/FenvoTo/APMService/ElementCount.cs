/*
 * Holds five integer counts (CreditCard, Profile, SecurityNotes, SocialSecurityNumber, Url) as a
 * data contract, and data contract serialization reads and writes it through the public
 * properties. Each counter setter stores a value only when it differs from the current one, then
 * reports the property name through RaisePropertyChanged, so bound listeners are told once per
 * real change. Members of an incoming message that this class does not define are kept in
 * ExtensionData, so they can go back out when the object is sent again.
 */
using FenvoTo.APMService;

namespace FenvoTo.APMService
{
    /// <summary>
    /// Serialized messages are matched against this Name and Namespace, not the class name.
    /// Renaming the class keeps the wire format, but editing either value stops this type from
    /// matching messages that use the old ones.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(Name = "ElementCount", Namespace = "http://schemas.datacontract.org/2004/07/PasswordManager.Core.Entity")]
    [global::System.SerializableAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    public class ElementCount : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// NonSerialized keeps this out of field-based [Serializable] serialization; data contract
        /// serialization reaches it through the ExtensionData property instead.
        /// </summary>
        [global::System.NonSerializedAttribute()]
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        /// <summary>
        /// OptionalField lets field-based deserialization accept data that lacks this field. The
        /// field then keeps the int default of 0, as do the other counters below.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int CreditCardField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ProfileField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int SecurityNotesField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int SocialSecurityNumberField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int UrlField;

        /// <summary>
        /// This is the one property whose setter neither compares values nor raises
        /// PropertyChanged.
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

        /// <summary>
        /// The serializer assigns through this setter when it reads a message, so the change check
        /// below also runs during deserialization.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int CreditCard
        {
            get
            {
                return this.CreditCardField;
            }
            set
            {
                // Equals on an int compares values, so writing 3 over 3 does nothing, while
                // changing 3 to 4 stores 4 and raises one PropertyChanged for "CreditCard". The
                // other counters work the same way.
                if ((this.CreditCardField.Equals(value) != true))
                {
                    this.CreditCardField = value;
                    // The string must match the property name exactly, or listeners that filter by
                    // name will miss the change.
                    this.RaisePropertyChanged("CreditCard");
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
        public int SecurityNotes
        {
            get
            {
                return this.SecurityNotesField;
            }
            set
            {
                if ((this.SecurityNotesField.Equals(value) != true))
                {
                    this.SecurityNotesField = value;
                    this.RaisePropertyChanged("SecurityNotes");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int SocialSecurityNumber
        {
            get
            {
                return this.SocialSecurityNumberField;
            }
            set
            {
                if ((this.SocialSecurityNumberField.Equals(value) != true))
                {
                    this.SocialSecurityNumberField = value;
                    this.RaisePropertyChanged("SocialSecurityNumber");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int Url
        {
            get
            {
                return this.UrlField;
            }
            set
            {
                if ((this.UrlField.Equals(value) != true))
                {
                    this.UrlField = value;
                    this.RaisePropertyChanged("Url");
                }
            }
        }

        /// <summary>
        /// This stays null until a handler subscribes, which is why RaisePropertyChanged checks it
        /// before invoking.
        /// </summary>
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1030:UseEventsWhereAppropriate")]
        protected void RaisePropertyChanged(string propertyName)
        {
            // The delegate is copied to a local, so a handler removed on another thread after the
            // null check cannot cause a null reference on the call below.
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
