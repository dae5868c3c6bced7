using System;
using System.Collections.Generic;

namespace GalriTo.Base
{
    /// <summary>
    /// A password found in a browser store, a file or a mail. Serializable like cTelephone.
    /// </summary>
    [Serializable]
    public class cPassword
    {

        #region Declarations

        private string _sGuid;
        public string sGuid
        {
            get { return _sGuid; }
            set { _sGuid = value; }
        }

        private string _sChomeDataBasePath;
        public string sChomeDataBasePath
        {
            get { return _sChomeDataBasePath; }
            set { _sChomeDataBasePath = value; }
        }

        private string _sFileOrSite;
        public string sFileOrSite
        {
            get { return _sFileOrSite; }
            set { _sFileOrSite = value; }
        }

        private string _sUserName;
        public string sUserName
        {
            get { return _sUserName; }
            set { _sUserName = value; }
        }

        private string _sPw;
        public string sPw
        {
            get { return _sPw; }
            set { _sPw = value; }
        }

        private bool _IsBusinessType;
        public bool IsBusinessType
        {
            get { return _IsBusinessType; }
            set { _IsBusinessType = value; }
        }

        /// <summary>
        /// The sub-passwords of a business entry (IsBusinessType); empty otherwise.
        /// </summary>
        private List<cPassword> _BusinessPasswordList;
        public List<cPassword> BusinessPasswordList
        {
            get { return _BusinessPasswordList; }
            set { _BusinessPasswordList = value; }
        }

        private int _nOccurrence;
        public int nOccurrence
        {
            get { return _nOccurrence; }
            set { _nOccurrence = value; }
        }

        private bool _bIsSelected;
        public bool bIsSelected
        {
            get { return _bIsSelected; }
            set { _bIsSelected = value; }
        }

        private bool _bIsCleaned;
        public bool bIsCleaned
        {
            get { return _bIsCleaned; }
            set { _bIsCleaned = value; }
        }

        private bool _bIsSecured;
        public bool bIsSecured
        {
            get { return _bIsSecured; }
            set { _bIsSecured = value; }
        }

        private cOutlookResult _oOutlookResult;
        public cOutlookResult oOutlookResult
        {
            get { return _oOutlookResult; }
            set { _oOutlookResult = value; }
        }

        #endregion


        #region Constructor

        /// <summary>
        /// Constructor definition
        /// </summary>
        public cPassword()
        {
            // Each new record gets its own identifier, as in cTelephone.
            Guid oGuid = Guid.NewGuid();
            this.sGuid = oGuid.ToString();

            this.sChomeDataBasePath = "";
            this.sFileOrSite = "";
            this.sUserName = "";
            this.sPw = "";
            this.IsBusinessType = false;
            this.BusinessPasswordList = new List<cPassword>();
            // One finding; new records start selected and neither cleaned nor secured.
            this.nOccurrence = 1;
            this.bIsSelected = true;
            this.bIsCleaned = false;
            this.bIsSecured = false;
            this.oOutlookResult = new cOutlookResult();
        }
        #endregion

    }
}
