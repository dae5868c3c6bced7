using System;

namespace GalriTo.Base
{
    /// <summary>
    /// A credit-card number found in a browser store, a file or a mail. Serializable like
    /// cTelephone.
    /// </summary>
    [Serializable]
    public class cCreditCard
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

        private string _sCardGuid;
        public string sCardGuid
        {
            get { return _sCardGuid; }
            set { _sCardGuid = value; }
        }

        private string _sFileOrSite;
        public string sFileOrSite
        {
            get { return _sFileOrSite; }
            set { _sFileOrSite = value; }
        }

        private string _sCreditCardNumber;
        public string sCreditCardNumber
        {
            get { return _sCreditCardNumber; }
            set { _sCreditCardNumber = value; }
        }

        private string _sCardHolderName;
        public string sCardHolderName
        {
            get { return _sCardHolderName; }
            set { _sCardHolderName = value; }
        }

        private string _sExpiryMonth;
        public string sExpiryMonth
        {
            get { return _sExpiryMonth; }
            set { _sExpiryMonth = value; }
        }

        private string _sExpiryYear;
        public string sExpiryYear
        {
            get { return _sExpiryYear; }
            set { _sExpiryYear = value; }
        }

        private ccreader.CardType _oCreditCardTypeType;
        public ccreader.CardType oCreditCardTypeType
        {
            get { return _oCreditCardTypeType; }
            set { _oCreditCardTypeType = value; }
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
        public cCreditCard()
        {
            // Each new record gets its own identifier, as in cTelephone.
            Guid oGuid = Guid.NewGuid();
            this.sGuid = oGuid.ToString();

            this.sChomeDataBasePath = "";
            this.sCardGuid = "";
            this.sFileOrSite = "";
            this.sCreditCardNumber = "";
            this.sCardHolderName = "";
            this.sExpiryMonth = "";
            this.sExpiryYear = "";
            this.oCreditCardTypeType = ccreader.CardType.Card;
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
