/*
 * Talks to the online licensing service to activate a key and to re-check an installed
 * subscription, and keeps the shared `regDetails` object in line with the answer.
 * `InstallActivationKeyOnline` sends a key to the service and stores it as registered when the
 * reply says the key is good. `GetActivationStatusOnline` rechecks the stored key at most once
 * every six days and, on some replies, downgrades the registration. Both methods read and save
 * activation data through `GlobalObjects.LicManager`. Both also report missing connectivity as
 * `NoInternet`, and `MaskKey` hides keys in log lines.
 */
using FenvoTo.ActService;
using GalriTo.Base;
using System;
using System.Drawing.Imaging;
using System.Management;
using System.Security.Cryptography;
using System.Windows.Forms;

namespace GalriTo.Base
{
    public class LCMWeb
    {
        /// <summary>
        /// Holds the activation state both methods read and replace; it must be set before
        /// `InstallActivationKeyOnline` is called, because its `DaysInstalled` is read before any
        /// null check.
        /// </summary>
        public RegDetails regDetails { get; set; }

        /// <summary>
        /// Returns the key status from the service, `NoInternet` when offline, or `Unknown` when
        /// the call fails. It returns `None` when the call succeeds with no reply object or throws,
        /// since exceptions are logged and swallowed. The request is always sent with `ePro.IPS`.
        /// </summary>
        public cServEnumseKeyStatus InstallActivationKeyOnline(string sKey, ePro Productid)
        {
            cRetCode oRetCode = null;
            cServEnumseKeyStatus ret = cServEnumseKeyStatus.None;
            try
            {
                if (!GalriTo.Helper.NativeWin32Calls.IsConnectionAvailable())
                {
                    return cServEnumseKeyStatus.NoInternet;
                }
                // A new service client is made per call, so no connection state is kept between
                // activations.
                WebManager.ServiceManager m = new WebManager.ServiceManager();
                ret = cServEnumseKeyStatus.None;
                cServEnumseRetCode result = m.InstallKey(ePro.IPS, sKey, regDetails.DaysInstalled,
                   out oRetCode);
                if (result == cServEnumseRetCode.Success)
                {
                    if (oRetCode != null)
                    {
                        ret = (cServEnumseKeyStatus)oRetCode.KeyDetails.kst;
                        // Re-reads the stored activation details before the in-memory copy is
                        // replaced below.
                        GlobalObjects.LicManager.GetActivationDetailsFromReg();
                        if (regDetails == null)
                        {
                            regDetails = GlobalObjects.LicManager.GetRegDefaults();
                        }
                        else
                        {
                            regDetails = GlobalObjects.LicManager.regDetails;
                        }
                        
                        // A reply without an activation date leaves `DateTime.MinValue`, not null,
                        // in `RegisterDate`.
                        regDetails.RegisterDate = oRetCode.KeyDetails.atd ?? DateTime.MinValue;
                        // The key is masked so only its last four characters reach the log.
                        GlobalObjects.AppLogger.WriteLogVerbose("Install SubscriptionKey {0} {1}", MaskKey(sKey), ret.ToString());

                        switch (ret)
                        {
                            case cServEnumseKeyStatus.None:
                                break;
                            // Only these three statuses persist anything. For the others,
                            // `RegisterDate` is changed in memory but never saved.
                            case cServEnumseKeyStatus.KeyActive:
                            case cServEnumseKeyStatus.KeyRegisterSuccess:
                            case cServEnumseKeyStatus.KeyAlreadyRegisteredGood:
                                regDetails.RegStatus = eRegStats.Registered;
                                // A missing validity from the service is stored as zero.
                                regDetails.Validity = oRetCode.KeyDetails.vd ?? 0;
                                regDetails.ActivationKey = sKey;
                                // Saving happens only after status, validity and key are all set,
                                // so the registry never holds a registered status without its key.
                                GlobalObjects.LicManager.SetActivationDetailsFromReg(regDetails); //call the COMMON code to save to reg.
                                break;
                            case cServEnumseKeyStatus.KeyInvalid:
                                break;
                            case cServEnumseKeyStatus.KeyExpired:
                                break;
                            case cServEnumseKeyStatus.NoOfMachinesExceeded:
                                break;
                            case cServEnumseKeyStatus.KeyBlackListed:
                                break;
                            case cServEnumseKeyStatus.NoInternet:
                                break;
                            case cServEnumseKeyStatus.Unknown:
                                break;
                            default:
                                break;
                        }
                    }
                }
                else
                {
                    ret = cServEnumseKeyStatus.Unknown;
                    GlobalObjects.AppLogger.WriteLogVerbose("Install SubscriptionKey {0} {1}", MaskKey(sKey), ret.ToString());
                }

                
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("InstallActivationKeyOnline", ex);
            }
            return ret;
        }
        /// <summary>
        /// Returns `KeyActive` without going online for non-subscriptions and for recent checks.
        /// After a successful reply it saves the changed details with a fresh check time.
        /// Exceptions are logged and turn into the status reached so far, usually `None`.
        /// </summary>
        public cServEnumseKeyStatus GetActivationStatusOnline()
        {
            cRetCode oRetCode = null;
            cServEnumseKeyStatus ret = cServEnumseKeyStatus.None;
            try
            {
                GlobalObjects.LicManager.GetActivationDetailsFromReg();
                //we do not need to check if Local is expired, we just check online, so if local is expired, it would be serial mode, and online subscriptions need to
                //over-ride earlier validity.
                if (regDetails == null)
                {
                    return cServEnumseKeyStatus.KeyActive; //muyst be evaluation.
                }
                if (regDetails.RegStatus != eRegStats.Registered) // not a subscription
                {
                    return cServEnumseKeyStatus.KeyActive;
                }
                //check if last check was > 6 days or was never check
                if (regDetails.LastValidityChecked != null)
                {
                    double daysAfter = DateTime.Now.Subtract((DateTime)regDetails.LastValidityChecked).TotalDays;
                    if (daysAfter >= 0 && daysAfter <= 6)
                    {
                        return cServEnumseKeyStatus.KeyActive;
                    }
                }
                // Being offline does not update `LastValidityChecked`, so every later call retries
                // until the service is reached.
                if (!GalriTo.Helper.NativeWin32Calls.IsConnectionAvailable())
                {
                    return cServEnumseKeyStatus.NoInternet;
                }
                WebManager.ServiceManager m = new WebManager.ServiceManager();
                ret = cServEnumseKeyStatus.None;
                // The stored key is sent; the `ePro` value is fixed as in the install path.
                cServEnumseRetCode result = m.GetActivationStatus(ePro.IPS, regDetails.ActivationKey,
                   out oRetCode);
                if (result == cServEnumseRetCode.Success)
                {
                    if (oRetCode != null)
                    {
                        ret = (cServEnumseKeyStatus)oRetCode.KeyDetails.kst;
                        if (regDetails == null)
                        {
                            regDetails = GlobalObjects.LicManager.GetRegDefaults();
                        }
                        regDetails.RegisterDate = oRetCode.KeyDetails.atd ?? DateTime.MinValue; ;
                        switch (ret)
                        {
                            case cServEnumseKeyStatus.None:
                                break;
                            case cServEnumseKeyStatus.KeyActive:
                                break;
                            case cServEnumseKeyStatus.KeyRegisterSuccess:
                                break;
                            case cServEnumseKeyStatus.KeyInvalid:
                            case cServEnumseKeyStatus.NoOfMachinesExceeded:
                            case cServEnumseKeyStatus.KeyBlackListed:
                                // These replies demote a subscription to `Trial`, taking whatever
                                // validity the service returned, or zero.
                                regDetails.RegStatus = eRegStats.Trial;
                                regDetails.Validity = oRetCode.KeyDetails.vd ?? 0;
                                break;
                            case cServEnumseKeyStatus.KeyExpired:
                                regDetails.RegStatus = eRegStats.SubscriptionExpired;
                                regDetails.Validity = oRetCode.KeyDetails.vd ?? 0;
                                break;
                            case cServEnumseKeyStatus.NoInternet:
                                break;
                            case cServEnumseKeyStatus.KeyAlreadyRegisteredGood:
                                break;
                            case cServEnumseKeyStatus.Unknown:
                                break;
                            default:
                                break;
                        }
                        // Set for every reply status, so even an unchanged `KeyActive` answer
                        // restarts the six-day window.
                        regDetails.LastValidityChecked = DateTime.Now;
                        GlobalObjects.LicManager.SetActivationDetailsFromReg(regDetails); //call the COMMON code to save to reg.
                    }
                }
                else
                {
                    // A failed call saves nothing, so the next call tries the service again.
                    ret = cServEnumseKeyStatus.Unknown;
                }

                
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("GetActivationStatusOnline", ex);
            }
            return ret;
        }

        /// <summary>
        /// Keeps only the last four characters, so "ABCD1234" becomes "****1234". Keys of four
        /// characters or fewer, null, or empty all give "****", so the log reveals neither their
        /// content nor their length.
        /// </summary>
        private static string MaskKey(string key)
        {
            if (string.IsNullOrEmpty(key) || key.Length <= 4)
            {
                return "****";
            }
            return new string('*', key.Length - 4) + key.Substring(key.Length - 4);
        }
    }
}
