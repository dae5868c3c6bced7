/*
 * Keeps a product's license state as one serialized RegDetails object stored as a binary registry
 * value. LicenseManager builds registry key paths, reads and writes typed values under them, and
 * caches the current RegDetails in regDetails. GetActivationDetailsFromReg loads the stored
 * object, updates an expired subscription or a trial on a preregistered build, and falls back to
 * fresh defaults when nothing is stored or it cannot be read back. Each save also writes two 0/1
 * DWORD flags through SetDetailForUninstaller.
 */
using System;
using Microsoft.Win32;

namespace GalriTo.Base
{
    /// <summary>
    /// Instances are turned into bytes by ObjectToByteArray and back by ByteArrayToObject, so the
    /// cached day counts in the private fields travel with the stored record.
    /// </summary>
    [Serializable]
    public class RegDetails
    {
        eRegStats _RegStatus;
        bool _IsRegistered;
        bool _IsExprired;
        int _DaysInstalled;
        int _DaysRegistered;
        int _DaysRemaining;

        public eRegStats RegStatus
        {
            get { return _RegStatus; }
            set
            {
                _RegStatus = value;
            }
        }

        public bool IsRegistered
        {
            // Comes only from RegStatus, so it is true just for Registered; the value given to the
            // setter is not read back here.
            get { return RegStatus == eRegStats.Registered ? true : false; }
            set
            {
                _IsRegistered = value;
            }
        }

        public bool IsExprired
        {
            // True for SubscriptionExpired or TrialExpired and false for every other status.
            get { return RegStatus == eRegStats.SubscriptionExpired || RegStatus == eRegStats.TrialExpired ? true : false; }
            set
            {
                _IsExprired = value;
            }
        }

        public int DaysInstalled
        {
            get
            {
                // Computed once and then cached: Days truncates, so an install 2.7 days ago gives
                // 2. A stored value of 0 is recomputed on every read.
                if (_DaysInstalled == 0 && InstallDate != DateTime.MinValue)
                    _DaysInstalled = DateTime.Now.Subtract(InstallDate).Days;
                return _DaysInstalled;
            }
            set
            {
                _DaysInstalled = value;
            }
        }

        public int DaysRegistered
        {
            get
            {
                if (RegStatus == eRegStats.Registered && RegisterDate != DateTime.MinValue)
                     _DaysRegistered = Convert.ToInt32(DateTime.Now.Subtract(RegisterDate).TotalDays);
                return _DaysRegistered;
            }
            set
            {
                _DaysRegistered = value;
            }
        }
        public int DaysRemaining
        {
            get
            {
                // Uses the same rounding: with Validity 365 and 300.6 days elapsed, the result is
                // 365 - 301 = 64. In any other status, the last stored value is returned
                // unchanged.
                if (RegStatus == eRegStats.Registered && RegisterDate != DateTime.MinValue)
                    _DaysRemaining = (Validity - Convert.ToInt32(DateTime.Now.Subtract(RegisterDate).TotalDays));
                return _DaysRemaining;
            }
            set
            {
                _DaysRemaining = value;
            }
        }

        public DateTime RegisterDate { get; set; }
        public DateTime InstallDate { get; set; }
        public int Validity { get; set; }
        public DateTime ValidTill { get { return RegisterDate.AddDays(Validity); } }
        public DateTime? LastValidityChecked { get; set; }
        public string ActivationKey { get; set; }

        public string sUserName { get; set; }
        public string sFirstName { get; set; }
        public string sLastName { get; set; }
        public int nUserID { get; set; }
        public string sUserEmailId { get; set; }
        public string sMasterPw { get; set; }
        public DateTime AccountCreatelDate { get; set; }
        public RegDetails()
        {
            RegStatus = eRegStats.Trial;
        }

    }

    public class LicenseManager
    {
        RegDetails _regDetails = null;
        public string GetUserActivationRegKey()
        {
            // The template receives the sub key and the Base64-encoded company and product names,
            // so common and user paths differ only in their sub key.
            return string.Format(GlobalObjects.PriletiaMEDiaryRegKey, GlobalObjects.UserActivationRSubKey, GlobalObjects.GetCompanyName().Base64Encode(), GlobalObjects.GetProductName().Base64Encode());
        }

        public string GetCommonActivationRegKey()
        {
            return string.Format(GlobalObjects.PriletiaMEDiaryRegKey, GlobalObjects.CommonActivationRSubKey, GlobalObjects.GetCompanyName().Base64Encode(), GlobalObjects.GetProductName().Base64Encode());
        }
        
        
        public T GetCommonActivationRegValue<T>(string ValueName, object defaultVal)
        {
            // Registry.GetValue returns null when the key does not exist, and defaultVal when only
            // the value is missing. Null becomes default(T), so byte[] yields null and int yields
            // 0.
            object val = Registry.GetValue(GetCommonActivationRegKey(), ValueName, defaultVal);
            if (val == null)
                val = default(T);
            return (T)Convert.ChangeType(val, typeof(T));
        }

        public void SetCommonActivationRegValue<T>(string ValueName, T setVal, RegistryValueKind oKind)
        {
            Registry.SetValue(GetCommonActivationRegKey(), ValueName, setVal, oKind);
        }

        public T GetUserActivationRegValue<T>(string ValueName, object defaultVal)
        {
            // There is no null step here: a missing key passes null to ChangeType, which returns
            // null for a reference T and throws for a value-type T.
            return (T)Convert.ChangeType(Registry.GetValue(GetUserActivationRegKey(), ValueName, defaultVal), typeof(T));
        }

        public void SetUserActivationRegValue<T>(string ValueName, T setVal, RegistryValueKind oKind)
        {
            Registry.SetValue(GetUserActivationRegKey(), ValueName, setVal, oKind);
        }
            

        public RegDetails regDetails
        {
            get { return _regDetails; }
            set { _regDetails = value; }
        }

        public void GetActivationDetailsFromReg()
        {
            try
            {
                byte[] regBytes = GetCommonActivationRegValue<byte[]>(Settings.RegistrySettings.REG_ACT_DATA, null);
                if (regBytes != null)
                {
                    try
                    {
                        regDetails = (RegDetails)regBytes.ByteArrayToObject();
                        // A registered record with 0 or fewer days left is marked
                        // SubscriptionExpired and saved, so later reads see the expired status
                        // directly.
                        if (regDetails.RegStatus == eRegStats.Registered && regDetails.DaysRemaining <= 0)
                        {
                            regDetails.RegStatus = eRegStats.SubscriptionExpired;
                            SetActivationDetailsFromReg(regDetails);
                        }
                        else if (regDetails.RegStatus == eRegStats.Trial && GlobalObjects.PREREGISTEREDBUILD)
                        {
                            regDetails = GetRegDefaults();
                            SetActivationDetailsFromReg(regDetails);
                        }
                        SetDetailForUninstaller(regDetails);
                    }
                    catch(Exception)
                    {
                        // Bytes that cannot be turned back into a RegDetails are overwritten with
                        // defaults rather than left in place.
                        regDetails = GetRegDefaults();
                        SetActivationDetailsFromReg(regDetails);
                    }
                }
                else
                {
                    regBytes = GetUserActivationRegValue<byte[]>(Settings.RegistrySettings.REG_ACT_DATA, null);
                    // With no stored blob, defaults are created and saved; this is the first-run
                    // path.
                    regDetails = GetRegDefaults();
                    SetActivationDetailsFromReg(regDetails);
                }
            }
            catch(Exception ex)
            {
                GlobalObjects.AppLogger.LogException("GetActivationDetailsFromReg", ex);
            }
        }
        internal RegDetails GetRegDefaults()
        {
            RegDetails oDetails = null;
            if (GlobalObjects.PREREGISTEREDBUILD)
            {
                // Starts a 365-day registration from the current moment, so ValidTill is one year
                // from now.
                oDetails = new RegDetails() { RegStatus = eRegStats.Registered, InstallDate = DateTime.Now, RegisterDate = DateTime.Now, ActivationKey = "ACTIVATION-KEY-PLACEHOLDER", Validity = 365 };
            }
            else
            {
                oDetails = new RegDetails() { RegStatus = eRegStats.Trial, InstallDate = DateTime.Now };                
            }
            return oDetails;
        }

        public bool SetActivationDetailsFromReg(RegDetails oDetails)
        {
            bool Success = false;
            try
            {
                if (oDetails != null)
                {
                    // The object is written first and cached in regDetails last. If any write
                    // throws, the previous cached value is kept and false is returned; a null
                    // argument also returns false without writing.
                    byte[] regBytes = oDetails.ObjectToByteArray();
                    SetCommonActivationRegValue(Settings.RegistrySettings.REG_ACT_DATA, regBytes, RegistryValueKind.Binary);                    
                    SetDetailForUninstaller(oDetails);
                    this.regDetails = oDetails;
                    Success = true;
                }
            }
            catch (Exception Excp)
            {
                GlobalObjects.AppLogger.LogException("SetActivationDetailsFromReg", Excp);
            }
            return Success;
        }

        public void SetDetailForUninstaller(RegDetails oDetails)
        {
            if (oDetails != null)
            {
                // The flags mirror RegStatus: for TrialExpired, REG_ISREG gets 0 and REG_ISEXPIRED
                // gets 1.
                GlobalObjects.SetCommonRegValue<int>(Settings.RegistrySettings.REG_ISREG, oDetails.IsRegistered == true ? 1 : 0, RegistryValueKind.DWord);
                GlobalObjects.SetCommonRegValue<int>(Settings.RegistrySettings.REG_ISEXPIRED, oDetails.IsExprired == true ? 1 : 0, RegistryValueKind.DWord);
            }
        }
    }
}
