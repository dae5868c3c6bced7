/*
 * Small static accessors over the scanner's result items, for the Base.cPassword,
 * Base.cCreditCard, Base.cSocialSecurity and Base.cTelephone types and for pairs of
 * cEnumsAll.eBaseSubScanType and List<Object>. Each method reads one member (bIsSecured,
 * bIsCleaned, bIsSelected, sFileOrSite, or a pair's key or value), except the Reset methods, which
 * write by clearing both state flags. Their one-argument signatures fit Func delegates, so they
 * can be passed as method groups wherever a selector or predicate over those item types is
 * expected. No field or shared state is kept here, so the methods can be called in any order.
 * Numbered variants of the same accessor have identical bodies and give the same result for the
 * same item.
 */
using System;
using System.IO.Compression;
using System.Management;
using System.Management.Instrumentation;
using Microsoft.Win32;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Windows.Forms;
using Newtonsoft.Json;
using System.ServiceModel;
using Microsoft.Win32.TaskScheduler;
using Microsoft.VisualBasic.Devices;
using System.Drawing.Imaging;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Diagnostics.CodeAnalysis;
using System.Net.NetworkInformation;
using GalriTo;
using System.Xml.XPath;

namespace GalriTo.SecBase
{
    #region SecurityScanner

    public partial class SecurityScanner
    {

        /// <summary>
        /// NoInlining stops the JIT from inlining this helper, so every call keeps a real call and
        /// its own stack frame; the same attribute is on each method in this part of the class.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static cEnumsAll.eBaseSubScanType GetScanTypeKey(KeyValuePair<cEnumsAll.eBaseSubScanType, List<Object>> x)
        {
            // Key selector for a scan-type dictionary entry; for example, an entry built from key
            // K and list L yields K, which suits calls such as ToDictionary or GroupBy that need a
            // key function.
            return x.Key;
        }

        /// <summary>
        /// Value selector that pairs with GetScanTypeKey, so the two together can rebuild an
        /// eBaseSubScanType-to-list mapping from a sequence of entries.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static List<Object> GetScanTypeValue(KeyValuePair<cEnumsAll.eBaseSubScanType, List<Object>> x)
        {
            // Returns the list reference held by the pair, not a copy, so adding to or removing
            // from the result changes the same list the entry points at.
            return x.Value;
        }

        /// <summary>
        /// Predicate over one password item; it makes no null check of its own, so callers must
        /// pass a real item.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsPasswordSecured1(Base.cPassword X)
        {
            // Reads the flag as it is at call time; a later call to any Reset method turns the
            // answer to false for the same item.
            return X.bIsSecured;
        }

        /// <summary>
        /// Reads bIsCleaned only; an item can be cleaned without being secured, because the two
        /// flags are set independently.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsPasswordCleaned1(Base.cPassword X)
        {
            return X.bIsCleaned;
        }

        /// <summary>
        /// Inverse of IsPasswordCleaned1; with it, a filter can pick the items still waiting for
        /// clean-up without a lambda.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsPasswordNotCleaned1(Base.cPassword X)
        {
            // Worked case: an item with bIsCleaned true and bIsSecured false gives Cleaned true,
            // NotCleaned false and Secured false.
            return !X.bIsCleaned;
        }

        /// Makes the item require a clean-up again
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool ResetPasswordState1(Base.cPassword Y)
        {
            // Cleared first so that IsPasswordNotCleaned1 reports the item as pending again right
            // after this call.
            Y.bIsCleaned = false;
            // Both flags are cleared together, so after the call Secured, Cleaned and NotCleaned
            // read false, false and true whatever the item held before.
            Y.bIsSecured = false;
            // The constant true lets this method serve as a predicate in calls that visit every
            // item, such as All or Count, which then reset each item and count it.
            return true;
        }

        /// <summary>
        /// Same body as IsPasswordSecured1; either returns the item's current bIsSecured value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsPasswordSecured2(Base.cPassword X)
        {
            return X.bIsSecured;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsPasswordCleaned2(Base.cPassword X)
        {
            return X.bIsCleaned;
        }

        /// <summary>
        /// Same logic as IsPasswordNotCleaned1: true exactly when bIsCleaned is false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsPasswordNotCleaned2(Base.cPassword X)
        {
            return !X.bIsCleaned;
        }

        /// <summary>
        /// Same effect as ResetPasswordState1: both flags end false and the result is always true,
        /// so a Count with it equals the number of items visited.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool ResetPasswordState2(Base.cPassword Y)
        {
            Y.bIsCleaned = false;
            Y.bIsSecured = false;
            return true;
        }

        /// <summary>
        /// Credit card counterpart of IsPasswordSecured1, reading the cCreditCard item's own
        /// bIsSecured flag.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsCreditCardSecured1(Base.cCreditCard X)
        {
            return X.bIsSecured;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsCreditCardCleaned1(Base.cCreditCard X)
        {
            return X.bIsCleaned;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsCreditCardNotCleaned1(Base.cCreditCard X)
        {
            // True for credit card items whose bIsCleaned is false, the opposite of
            // IsCreditCardCleaned1 for the same item.
            return !X.bIsCleaned;
        }

        /// <summary>
        /// Clears bIsCleaned and bIsSecured on a credit card item and always returns true; the
        /// order of the two writes does not change the outcome.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool ResetCreditCardState1(Base.cCreditCard Y)
        {
            Y.bIsCleaned = false;
            Y.bIsSecured = false;
            return true;
        }

        /// <summary>
        /// Telephone counterpart of the secured predicates, reading only the cTelephone item's
        /// bIsSecured flag.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsTelephoneSecured1(Base.cTelephone X)
        {
            return X.bIsSecured;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsTelephoneCleaned1(Base.cTelephone X)
        {
            return X.bIsCleaned;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsTelephoneNotCleaned1(Base.cTelephone X)
        {
            return !X.bIsCleaned;
        }

        /// <summary>
        /// After this call a telephone item reads as not secured and not cleaned; the true result
        /// keeps it usable as a predicate.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool ResetTelephoneState1(Base.cTelephone Y)
        {
            Y.bIsCleaned = false;
            Y.bIsSecured = false;
            return true;
        }

        /// <summary>
        /// Same body as IsPasswordSecured1 and IsPasswordSecured2.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsPasswordSecured3(Base.cPassword X)
        {
            return X.bIsSecured;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsPasswordCleaned3(Base.cPassword X)
        {
            return X.bIsCleaned;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsPasswordNotCleaned3(Base.cPassword X)
        {
            return !X.bIsCleaned;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool ResetPasswordState3(Base.cPassword Y)
        {
            Y.bIsCleaned = false;
            Y.bIsSecured = false;
            return true;
        }

        /// <summary>
        /// Fourth password variant; its secured, cleaned, not-cleaned and reset methods behave like
        /// the first set.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsPasswordSecured4(Base.cPassword X)
        {
            return X.bIsSecured;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsPasswordCleaned4(Base.cPassword X)
        {
            return X.bIsCleaned;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsPasswordNotCleaned4(Base.cPassword X)
        {
            return !X.bIsCleaned;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool ResetPasswordState4(Base.cPassword Y)
        {
            Y.bIsCleaned = false;
            Y.bIsSecured = false;
            return true;
        }

        /// <summary>
        /// Second credit card variant, with the same bodies as the first credit card set.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsCreditCardSecured2(Base.cCreditCard X)
        {
            return X.bIsSecured;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsCreditCardCleaned2(Base.cCreditCard X)
        {
            return X.bIsCleaned;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsCreditCardNotCleaned2(Base.cCreditCard X)
        {
            return !X.bIsCleaned;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool ResetCreditCardState2(Base.cCreditCard Y)
        {
            Y.bIsCleaned = false;
            Y.bIsSecured = false;
            return true;
        }

        /// <summary>
        /// Social security counterpart, reading the cSocialSecurity item's bIsSecured flag.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsSocialSecuritySecured1(Base.cSocialSecurity X)
        {
            return X.bIsSecured;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsSocialSecurityCleaned1(Base.cSocialSecurity X)
        {
            return X.bIsCleaned;
        }

        /// <summary>
        /// True while a social security item's bIsCleaned is false, for example on a new item or
        /// one just reset.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsSocialSecurityNotCleaned1(Base.cSocialSecurity X)
        {
            return !X.bIsCleaned;
        }

        /// <summary>
        /// Clears both flags on a social security item and always returns true, matching the other
        /// Reset methods.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool ResetSocialSecurityState1(Base.cSocialSecurity Y)
        {
            Y.bIsCleaned = false;
            Y.bIsSecured = false;
            return true;
        }

        /// <summary>
        /// Second telephone variant, identical in behavior to the first telephone set.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsTelephoneSecured2(Base.cTelephone X)
        {
            return X.bIsSecured;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsTelephoneCleaned2(Base.cTelephone X)
        {
            return X.bIsCleaned;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsTelephoneNotCleaned2(Base.cTelephone X)
        {
            return !X.bIsCleaned;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool ResetTelephoneState2(Base.cTelephone Y)
        {
            Y.bIsCleaned = false;
            Y.bIsSecured = false;
            return true;
        }

        /// <summary>
        /// Fifth password variant; every password Secured method here returns the same value for
        /// the same item.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsPasswordSecured5(Base.cPassword X)
        {
            return X.bIsSecured;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsPasswordCleaned5(Base.cPassword X)
        {
            return X.bIsCleaned;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsPasswordNotCleaned5(Base.cPassword X)
        {
            return !X.bIsCleaned;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool ResetPasswordState5(Base.cPassword Y)
        {
            Y.bIsCleaned = false;
            Y.bIsSecured = false;
            return true;
        }

        /// <summary>
        /// Third credit card variant, with the same logic as the other credit card sets.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsCreditCardSecured3(Base.cCreditCard X)
        {
            return X.bIsSecured;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsCreditCardCleaned3(Base.cCreditCard X)
        {
            return X.bIsCleaned;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsCreditCardNotCleaned3(Base.cCreditCard X)
        {
            return !X.bIsCleaned;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool ResetCreditCardState3(Base.cCreditCard Y)
        {
            Y.bIsCleaned = false;
            Y.bIsSecured = false;
            return true;
        }

        /// <summary>
        /// Second social security variant, with the same logic as the first social security set.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsSocialSecuritySecured2(Base.cSocialSecurity X)
        {
            return X.bIsSecured;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsSocialSecurityCleaned2(Base.cSocialSecurity X)
        {
            return X.bIsCleaned;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsSocialSecurityNotCleaned2(Base.cSocialSecurity X)
        {
            return !X.bIsCleaned;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool ResetSocialSecurityState2(Base.cSocialSecurity Y)
        {
            Y.bIsCleaned = false;
            Y.bIsSecured = false;
            return true;
        }

        /// <summary>
        /// Third telephone variant of the secured, cleaned, not-cleaned and reset methods.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsTelephoneSecured3(Base.cTelephone X)
        {
            return X.bIsSecured;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsTelephoneCleaned3(Base.cTelephone X)
        {
            return X.bIsCleaned;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsTelephoneNotCleaned3(Base.cTelephone X)
        {
            return !X.bIsCleaned;
        }

        /// <summary>
        /// Clears both telephone flags and returns true, like ResetTelephoneState1 and
        /// ResetTelephoneState2.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool ResetTelephoneState3(Base.cTelephone Y)
        {
            Y.bIsCleaned = false;
            Y.bIsSecured = false;
            return true;
        }

        /// <summary>
        /// Selection predicate that reads bIsSelected only; the secured and cleaned flags play no
        /// part, and the Reset methods leave bIsSelected unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsPasswordSelected1(Base.cPassword X)
        {
            return X.bIsSelected;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsCreditCardSelected1(Base.cCreditCard X)
        {
            return X.bIsSelected;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsSocialSecuritySelected1(Base.cSocialSecurity X)
        {
            return X.bIsSelected;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsTelephoneSelected1(Base.cTelephone X)
        {
            return X.bIsSelected;
        }

        /// <summary>
        /// Selection predicates come in sets of one per item type; for a list of three items where
        /// two have bIsSelected true, a Count with this predicate gives 2.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsPasswordSelected2(Base.cPassword X)
        {
            return X.bIsSelected;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsCreditCardSelected2(Base.cCreditCard X)
        {
            return X.bIsSelected;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsSocialSecuritySelected2(Base.cSocialSecurity X)
        {
            return X.bIsSelected;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsTelephoneSelected2(Base.cTelephone X)
        {
            return X.bIsSelected;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsPasswordSelected3(Base.cPassword X)
        {
            return X.bIsSelected;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsCreditCardSelected3(Base.cCreditCard X)
        {
            return X.bIsSelected;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsSocialSecuritySelected3(Base.cSocialSecurity X)
        {
            return X.bIsSelected;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsTelephoneSelected3(Base.cTelephone X)
        {
            return X.bIsSelected;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsPasswordSelected4(Base.cPassword X)
        {
            return X.bIsSelected;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsCreditCardSelected4(Base.cCreditCard X)
        {
            return X.bIsSelected;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsSocialSecuritySelected4(Base.cSocialSecurity X)
        {
            return X.bIsSelected;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsTelephoneSelected4(Base.cTelephone X)
        {
            return X.bIsSelected;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsPasswordSelected5(Base.cPassword X)
        {
            return X.bIsSelected;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsCreditCardSelected5(Base.cCreditCard X)
        {
            return X.bIsSelected;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsSocialSecuritySelected5(Base.cSocialSecurity X)
        {
            return X.bIsSelected;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsTelephoneSelected5(Base.cTelephone X)
        {
            return X.bIsSelected;
        }

        /// <summary>
        /// Password selection variants six to ten below all return bIsSelected unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsPasswordSelected6(Base.cPassword X)
        {
            return X.bIsSelected;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsPasswordSelected7(Base.cPassword X)
        {
            return X.bIsSelected;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsPasswordSelected8(Base.cPassword X)
        {
            return X.bIsSelected;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsPasswordSelected9(Base.cPassword X)
        {
            return X.bIsSelected;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsPasswordSelected10(Base.cPassword X)
        {
            return X.bIsSelected;
        }

        /// <summary>
        /// Credit card selection variants six to ten, each returning the item's bIsSelected flag.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsCreditCardSelected6(Base.cCreditCard X)
        {
            return X.bIsSelected;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsCreditCardSelected7(Base.cCreditCard X)
        {
            return X.bIsSelected;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsCreditCardSelected8(Base.cCreditCard X)
        {
            return X.bIsSelected;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsCreditCardSelected9(Base.cCreditCard X)
        {
            return X.bIsSelected;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsCreditCardSelected10(Base.cCreditCard X)
        {
            return X.bIsSelected;
        }

        /// <summary>
        /// Social security selection variants six to ten, each returning the item's bIsSelected
        /// flag.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsSocialSecuritySelected6(Base.cSocialSecurity X)
        {
            return X.bIsSelected;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsSocialSecuritySelected7(Base.cSocialSecurity X)
        {
            return X.bIsSelected;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsSocialSecuritySelected8(Base.cSocialSecurity X)
        {
            return X.bIsSelected;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsSocialSecuritySelected9(Base.cSocialSecurity X)
        {
            return X.bIsSelected;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsSocialSecuritySelected10(Base.cSocialSecurity X)
        {
            return X.bIsSelected;
        }

        /// <summary>
        /// Telephone selection variants six to ten, each returning the item's bIsSelected flag.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsTelephoneSelected6(Base.cTelephone X)
        {
            return X.bIsSelected;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsTelephoneSelected7(Base.cTelephone X)
        {
            return X.bIsSelected;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsTelephoneSelected8(Base.cTelephone X)
        {
            return X.bIsSelected;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsTelephoneSelected9(Base.cTelephone X)
        {
            return X.bIsSelected;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsTelephoneSelected10(Base.cTelephone X)
        {
            return X.bIsSelected;
        }

        /// <summary>
        /// String selector for a password item, fitting Select-style projections that turn items
        /// into their sFileOrSite values.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string GetPasswordFileOrSite1(Base.cPassword X)
        {
            // The string is returned as stored, with no trimming or null substitution, so a null
            // or empty sFileOrSite reaches the caller as it is.
            return X.sFileOrSite;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string GetPasswordFileOrSite2(Base.cPassword X)
        {
            return X.sFileOrSite;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string GetPasswordFileOrSite3(Base.cPassword X)
        {
            return X.sFileOrSite;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string GetPasswordFileOrSite4(Base.cPassword X)
        {
            return X.sFileOrSite;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string GetPasswordFileOrSite5(Base.cPassword X)
        {
            return X.sFileOrSite;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string GetPasswordFileOrSite6(Base.cPassword X)
        {
            return X.sFileOrSite;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string GetPasswordFileOrSite7(Base.cPassword X)
        {
            return X.sFileOrSite;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string GetPasswordFileOrSite8(Base.cPassword X)
        {
            return X.sFileOrSite;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string GetPasswordFileOrSite9(Base.cPassword X)
        {
            return X.sFileOrSite;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string GetPasswordFileOrSite10(Base.cPassword X)
        {
            return X.sFileOrSite;
        }

        /// <summary>
        /// Last of eleven GetPasswordFileOrSite variants, all with the same body, so any of them
        /// yields the same string for the same item.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string GetPasswordFileOrSite11(Base.cPassword X)
        {
            return X.sFileOrSite;
        }

    } ///////////////////////// End class SecurityScanner
    #endregion ///////////////////////// End class SecurityScanner
}
