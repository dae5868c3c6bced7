/*
 * Describes one telephone entry with contact and address text, flags for selection, cleaning and
 * security, a cEnumsAll.eTelephoneType value, an occurrence count and an embedded cOutlookResult
 * for mail details. Every property just reads or writes its private field, so nothing validates or
 * links the values, and callers must keep any relation between them. The constructor stamps each
 * new instance with a fresh GUID string and fills every other member with a default: empty text, a
 * count of 1, selected, and a nested cOutlookResult that already exists.
 */
using System;

namespace GalriTo.Base
{
    /// <summary>
    /// Serialization also walks into oOutlookResult, which works because cOutlookResult is marked
    /// serializable as well.
    /// </summary>
    [Serializable]
    public class cTelephone
    {

        #region Declarations

        /// <summary>
        /// Filled once per construction from Guid.NewGuid, so instances are practically unique
        /// unless a caller overwrites or copies the value. Runtime deserialization does not run the
        /// constructor, so a deserialized copy keeps its stored value.
        /// </summary>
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

        private string _sChomeGuid;
        public string sChomeGuid
        {
            get { return _sChomeGuid; }
            set { _sChomeGuid = value; }
        }

        private string _sFileOrSite;
        public string sFileOrSite
        {
            get { return _sFileOrSite; }
            set { _sFileOrSite = value; }
        }

        private string _sTelephoneNumber;
        public string sTelephoneNumber
        {
            get { return _sTelephoneNumber; }
            set { _sTelephoneNumber = value; }
        }

        private string _sName;
        public string sName
        {
            get { return _sName; }
            set { _sName = value; }
        }

        private string _sEmail;
        public string sEmail
        {
            get { return _sEmail; }
            set { _sEmail = value; }
        }

        private string _sCompanyName;
        public string sCompanyName
        {
            get { return _sCompanyName; }
            set { _sCompanyName = value; }
        }

        private string _sAddress;
        public string sAddress
        {
            get { return _sAddress; }
            set { _sAddress = value; }
        }

        private string _sLocality;
        public string sLocality
        {
            get { return _sLocality; }
            set { _sLocality = value; }
        }

        private string _sCity;
        public string sCity
        {
            get { return _sCity; }
            set { _sCity = value; }
        }

        private string _sState;
        public string sState
        {
            get { return _sState; }
            set { _sState = value; }
        }

        private string _sZipCode;
        public string sZipCode
        {
            get { return _sZipCode; }
            set { _sZipCode = value; }
        }

        private string _sCountry;
        public string sCountry
        {
            get { return _sCountry; }
            set { _sCountry = value; }
        }

        private bool _bIsGoogleChrome;
        public bool bIsGoogleChrome
        {
            get { return _bIsGoogleChrome; }
            set { _bIsGoogleChrome = value; }
        }

        private cEnumsAll.eTelephoneType _oTelephoneType;
        public cEnumsAll.eTelephoneType oTelephoneType
        {
            get { return _oTelephoneType; }
            set { _oTelephoneType = value; }
        }

        /// <summary>
        /// Starts at 1, so a new entry counts as seen once, and the setter accepts any int,
        /// including zero or negatives.
        /// </summary>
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

        /// <summary>
        /// Created in the constructor, so it is non-null for a fresh instance, but the setter
        /// accepts null and reading its members would then throw.
        /// </summary>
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
        public cTelephone()
        {
            Guid oGuid = Guid.NewGuid();
            // Guid.ToString uses the default D format, which gives 32 hexadecimal digits in five
            // hyphenated groups, 36 characters in all.
            this.sGuid = oGuid.ToString();

            this.sChomeGuid = "";
            this.sChomeDataBasePath = "";
            this.sFileOrSite = "";
            this.sTelephoneNumber = "";
            this.sName = "";
            this.sEmail = "";
            this.sCompanyName = "";
            this.sAddress = "";
            this.sLocality = "";
            this.sCity = "";
            this.sState = "";
            this.sZipCode = "";
            this.sCountry = "";
            this.bIsGoogleChrome = false;
            // The type stays None until a caller assigns another member.
            this.oTelephoneType = cEnumsAll.eTelephoneType.None;
            this.nOccurrence = 1;
            // New entries start selected and neither cleaned nor secured, so code that acts only
            // on selected entries includes a fresh one by default.
            this.bIsSelected = true;
            this.bIsCleaned = false;
            this.bIsSecured = false;
            this.oOutlookResult = new cOutlookResult();
        }
        #endregion

    }
}
