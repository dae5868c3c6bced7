using System;

namespace GalriTo.Base
{
    /// <summary>
    /// A social-security number found in a file or a mail. Serializable like cTelephone.
    /// </summary>
    [Serializable]
    public class cSocialSecurity
    {

        #region Declarations

        private string _sGuid;
        public string sGuid
        {
            get { return _sGuid; }
            set { _sGuid = value; }
        }

        private string _sFileOrSite;
        public string sFileOrSite
        {
            get { return _sFileOrSite; }
            set { _sFileOrSite = value; }
        }

        private string _sSocialSecurityNumber;
        public string sSocialSecurityNumber
        {
            get { return _sSocialSecurityNumber; }
            set { _sSocialSecurityNumber = value; }
        }

        private cEnumsAll.eSocialSecurityType _SocialSecurityType;
        public cEnumsAll.eSocialSecurityType SocialSecurityType
        {
            get { return _SocialSecurityType; }
            set { _SocialSecurityType = value; }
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
        public cSocialSecurity()
        {
            // Each new record gets its own identifier, as in cTelephone.
            Guid oGuid = Guid.NewGuid();
            this.sGuid = oGuid.ToString();

            this.sFileOrSite = "";
            this.sSocialSecurityNumber = "";
            this.SocialSecurityType = cEnumsAll.eSocialSecurityType.Non;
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
