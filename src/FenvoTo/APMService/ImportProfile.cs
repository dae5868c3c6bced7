/*
 * Describes a profile to import as a data contract: a profile name, a user id, arrays of phone
 * numbers and social security numbers, and an array of nested profile objects. Each property
 * setter stores a value only when it is not the same as the current one, then raises
 * PropertyChanged with that property's name. The array and string properties compare by reference
 * identity, and UserId compares by value. Members of an incoming message that this class does not
 * define are kept in ExtensionData for the return trip.
 */
using FenvoTo.APMService;

namespace FenvoTo.APMService
{
    /// <summary>
    /// Messages are matched by this contract Name and Namespace. Changing either one breaks
    /// exchange with peers that still use the old values.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(Name = "ImportProfile", Namespace = "http://schemas.datacontract.org/2004/07/PasswordManager.Core.Entity")]
    [global::System.SerializableAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    public class ImportProfile : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged
    {

        /// <summary>
        /// NonSerialized excludes this from field-based serialization; data contract serialization
        /// uses the ExtensionData property instead.
        /// </summary>
        [global::System.NonSerializedAttribute()]
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        /// <summary>
        /// OptionalField allows data without this member. When the member is absent, this field and
        /// the other reference fields below stay null rather than empty, so check for null before
        /// iterating.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private global::FenvoTo.APMService.GoogleProfile[] GoogleProfilesField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string[] PhoneNumberField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ProfileNameField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string[] SocialSecurityNumberField;

        /// <summary>
        /// Keeps the int default of 0 when the incoming data has no user id.
        /// </summary>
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
        public global::FenvoTo.APMService.GoogleProfile[] GoogleProfiles
        {
            get
            {
                return this.GoogleProfilesField;
            }
            set
            {
                // ReferenceEquals means a new array with the same items still raises the event.
                // Changing an element inside the current array raises nothing, because no setter
                // runs.
                if ((object.ReferenceEquals(this.GoogleProfilesField, value) != true))
                {
                    this.GoogleProfilesField = value;
                    this.RaisePropertyChanged("GoogleProfiles");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string[] PhoneNumber
        {
            get
            {
                return this.PhoneNumberField;
            }
            set
            {
                if ((object.ReferenceEquals(this.PhoneNumberField, value) != true))
                {
                    this.PhoneNumberField = value;
                    this.RaisePropertyChanged("PhoneNumber");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string ProfileName
        {
            get
            {
                return this.ProfileNameField;
            }
            set
            {
                // Strings also compare by reference here, so an equal name held in a different
                // string instance still counts as a change and raises "ProfileName".
                if ((object.ReferenceEquals(this.ProfileNameField, value) != true))
                {
                    this.ProfileNameField = value;
                    this.RaisePropertyChanged("ProfileName");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string[] SocialSecurityNumber
        {
            get
            {
                return this.SocialSecurityNumberField;
            }
            set
            {
                if ((object.ReferenceEquals(this.SocialSecurityNumberField, value) != true))
                {
                    this.SocialSecurityNumberField = value;
                    this.RaisePropertyChanged("SocialSecurityNumber");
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
                // UserId compares by value, so assigning 5 over 5 is ignored and only a different
                // number raises "UserId".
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
            // The handler is read into a local first, so an unsubscribe on another thread between
            // the check and the call cannot leave a null delegate to invoke.
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
