namespace GalriTo.WebManager {
    /// <summary>
    /// Client for the activation web service. Each call returns the service code and hands the
    /// reply object back through out.
    /// </summary>
    public class ServiceManager {
        /// <summary>
        /// Static, so each new ServiceManager overwrites it for every instance. It stays empty if
        /// reading the config fails.
        /// </summary>
        internal static string ServiceUrl = "";
        #region Constructor
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ServiceManager() {
            try {
                ServiceUrl = GlobalObjects.GetKeyFromConfig<string>("ESWCallService");
            }
            catch(System.Exception ex) {
                GlobalObjects.AppLogger.LogException("cServiceManger Error Ctor", ex);
            }
        }
		#endregion

        // GetActivationStatus 
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public FenvoTo.ActService.cServEnumseRetCode GetActivationStatus(GalriTo.Base.ePro ProductId, string sKey, out FenvoTo.ActService.cRetCode oRetVal) {
            // Stays FailedUnknown, with oRetVal null, when the call throws. The exception is
            // logged, not rethrown.
            FenvoTo.ActService.cServEnumseRetCode retVal = FenvoTo.ActService.cServEnumseRetCode.FailedUnknown;
            oRetVal = null;
            try {
                WebConnector<int, FenvoTo.ActService.cRetCode> oConn = new WebConnector<int, FenvoTo.ActService.cRetCode>();
                // Request path is product id, key and a CRC of the MAC address. For example,
                // product 3 with key ABC gives "3/ABC/<crc>".
                oRetVal = oConn.GetDataFromWeb(eRESTFunctions.GetActivationStatus2, string.Format("{0}/{1}/{2}", (int)ProductId, sKey, ControlExtensions.GetCrcInt64(GalriTo.Helper.NativeWin32Calls.GetMACAddress())), out retVal);
            }
            catch(System.Exception ex) {
                GlobalObjects.AppLogger.LogException("GetActivationStatus.Error", ex);
            }
            return retVal;
        }

        // Install Key
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public FenvoTo.ActService.cServEnumseRetCode InstallKey(GalriTo.Base.ePro ProductId, string sKey, int nInstallDays, out FenvoTo.ActService.cRetCode oRetVal) {
            FenvoTo.ActService.cServEnumseRetCode retVal = FenvoTo.ActService.cServEnumseRetCode.FailedUnknown;
            oRetVal = null;
            try {
                WebConnector<int, FenvoTo.ActService.cRetCode> oConn = new WebConnector<int, FenvoTo.ActService.cRetCode>();
                // Same path as the status check with the install day count added as a fourth
                // segment, e.g. "3/ABC/<crc>/30".
                oRetVal = oConn.GetDataFromWeb(eRESTFunctions.InstallKey, string.Format("{0}/{1}/{2}/{3}", (int)ProductId, sKey, ControlExtensions.GetCrcInt64(GalriTo.Helper.NativeWin32Calls.GetMACAddress()), nInstallDays), out retVal);
            }
            catch(System.Exception ex) {
                GlobalObjects.AppLogger.LogException("InstallKey.Error", ex);
            }
            return retVal;
        }
    }

    [System.Runtime.Serialization.DataContractAttribute]
    public class SecondEnryption
    {
        private string _Data;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Data
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._Data;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._Data = value;
            }
        }
    }
}
