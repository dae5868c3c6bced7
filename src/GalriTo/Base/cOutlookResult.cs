/*
 * Holds one mail-derived record as a serializable set of settable properties, each a plain
 * pass-through to its private backing field with no checks. The constructor gives every string an
 * empty value and clears the attachment flag, so readers get empty text rather than null unless a
 * caller later assigns null explicitly.
 */
using System;

namespace GalriTo.Base
{
    /// <summary>
    /// Runtime serialization stores the private backing fields by name, so renaming a field changes
    /// the stored form.
    /// </summary>
    [Serializable]
    public class cOutlookResult
    {
        #region Declarations

        private string _sEntryId;
        public string sEntryId
        {
            get { return _sEntryId; }
            set { _sEntryId = value; }
        }

        private string _sAccountName;
        public string sAccountName
        {
            get { return _sAccountName; }
            set { _sAccountName = value; }
        }

        private string _sMailFolderName;
        public string sMailFolderName
        {
            get { return _sMailFolderName; }
            set { _sMailFolderName = value; }
        }

        private string _sMailFrom;
        public string sMailFrom
        {
            get { return _sMailFrom; }
            set { _sMailFrom = value; }
        }

        private string _sMailTo;
        public string sMailTo
        {
            get { return _sMailTo; }
            set { _sMailTo = value; }
        }

        private string _sMailSubject;
        public string sMailSubject
        {
            get { return _sMailSubject; }
            set { _sMailSubject = value; }
        }

        /// <summary>
        /// The constructor leaves this unset, so a new instance holds DateTime.MinValue until a
        /// received date is assigned.
        /// </summary>
        private DateTime _dtMailReceivedDate;
        public DateTime dtMailReceivedDate
        {
            get { return _dtMailReceivedDate; }
            set { _dtMailReceivedDate = value; }
        }

        private string _sAttachFileName;
        public string sAttachFileName
        {
            get { return _sAttachFileName; }
            set { _sAttachFileName = value; }
        }

        private bool _bIsAttachment;
        public bool bIsAttachment
        {
            get { return _bIsAttachment; }
            set { _bIsAttachment = value; }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Constructor definition
        /// </summary>
        public cOutlookResult()
        {
            // Assigning through the properties rather than the fields has the same effect here,
            // since every setter only stores the value.
            this.sEntryId = "";
            this.sAccountName = "";
            this.sMailFolderName = "";
            this.sMailFrom = "";
            this.sMailTo = "";
            this.sMailSubject = "";
            this.sAttachFileName = "";
            this.bIsAttachment = false;
        }
        #endregion
    }
}
