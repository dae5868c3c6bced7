/*
 * Declares the callback delegate types that SecurityScanner uses to report scan, clean and
 * finalize progress. It also defines small nested matcher classes. Each matcher holds one item (a
 * social security record, a telephone record or a GUID string) and compares other items against it
 * with methods shaped as one-argument bool predicates. SocialSecurityMatch and TelephoneMatch test
 * a candidate against exclusion entries and against other findings. GuidMatch picks out passwords,
 * credit cards, social security records and telephones by GUID, either with or without requiring
 * the selected flag.
 */
using GalriTo.Base;
using GalriTo.Settings;
using Microsoft.Win32;
using Newtonsoft.Json;
using System;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization.Json;
using System.Security.Cryptography;
using System.Security.Principal;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace GalriTo.SecBase
{
	public partial class SecurityScanner
	{
		public delegate void delCleanCompleted(bool Success);

		public delegate void delCleanInitialized(int nCount);

		/// <summary>
		/// sPath and nCount have defaults, so callers invoking through this delegate may omit them
		/// and handlers then receive "" and 0.
		/// </summary>
		public delegate void delCleanProgress(cEnumsAll.eBaseScanType oBaseScanType, string sPath = "", int nCount = 0);

		public delegate void delFinalizeComplete(bool Success);

		public delegate void delFinalizeInitialized(bool Initiated);

		public delegate void delFinalizeProgress(cEnumsAll.eBaseScanType oBaseScanType);

		/// <summary>
		/// Unlike the other callbacks, this one identifies the finding by eSecScanType rather than
		/// by the cEnumsAll scan enums.
		/// </summary>
		public delegate void delItemFound(eSecScanType oType);

		/// <summary>
		/// The found item is typed as object, so one delegate carries any kind of finding, and the
		/// scan type and sub-scan type travel with it.
		/// </summary>
		public delegate void delItemsFound(cEnumsAll.eBaseScanType oBaseScanType, cEnumsAll.eBaseSubScanType oBaseSubScanType, object oFoundItem);

		public delegate void delScanCompleted();

		public delegate void delScanInitiated(int SectionCount);

		public delegate void delScanProgress(string sFilePath, cEnumsAll.eBaseScanType oBaseScanType, cEnumsAll.eBaseSubScanType oBaseSubScanType);

		public delegate void delScanSectionChanged(cEnumsAll.eBaseScanType oBaseScanType);

		public delegate void delScanSectionComplete(cEnumsAll.eBaseScanType oBaseScanType);

		private sealed partial class SocialSecurityMatch
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			public bool IsExcluded(cExclusionItem X)
			{
				// Only exclusions of the SocialSecurity sub-type can match. The number comparison
				// is an exact ordinal string match, so a value stored with different separators or
				// spacing does not exclude it.
				if (X.oExclusionType == cEnumsAll.eBaseSubScanType.SocialSecurity)
				{
					return X.sTypeValue == oSocialSecurity.sSocialSecurityNumber;
				}
				return false;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public bool IsSameEntry(cSocialSecurity X)
			{
				// Both conditions must hold: the same number found in a different Outlook entry
				// counts as a different finding. A null oOutlookResult on either side throws here.
				if (X.oOutlookResult.sEntryId == oSocialSecurity.oOutlookResult.sEntryId)
				{
					return X.sSocialSecurityNumber == oSocialSecurity.sSocialSecurityNumber;
				}
				return false;
			}
		}

		/// <summary>
		/// Holds the telephone finding that the two methods compare against, using numbers
		/// normalized by the pattern from GlobalObjects.GetPhoneFormateCharacters.
		/// </summary>
		private sealed class TelephoneMatch
		{
			public cTelephone oTelephone;

			[MethodImpl(MethodImplOptions.NoInlining)]
			public bool IsExcluded(cExclusionItem X)
			{
				if (X.oExclusionType == cEnumsAll.eBaseSubScanType.Telephone)
				{
					// Both numbers have every regex match of the format pattern removed and are
					// then trimmed. Numbers that differ only in characters the pattern matches
					// therefore compare equal.
					return Regex.Replace(X.sTypeValue, GlobalObjects.GetPhoneFormateCharacters(), string.Empty).Trim() == Regex.Replace(oTelephone.sTelephoneNumber, GlobalObjects.GetPhoneFormateCharacters(), string.Empty).Trim();
				}
				return false;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public bool IsSameEntry(cTelephone X)
			{
				if (X.oOutlookResult.sEntryId == oTelephone.oOutlookResult.sEntryId)
				{
					// Same entry id plus equal normalized numbers; the pattern is fetched and
					// applied again on each call.
					return Regex.Replace(X.sTelephoneNumber, GlobalObjects.GetPhoneFormateCharacters(), string.Empty).Trim() == Regex.Replace(oTelephone.sTelephoneNumber, GlobalObjects.GetPhoneFormateCharacters(), string.Empty).Trim();
				}
				return false;
			}
		}

		/// <summary>
		/// Holds the GUID string to look for. The IsSelected methods also require bIsSelected,
		/// while the Matches methods ignore it. Comparison is ordinal, so GUIDs differing only in
		/// letter case do not match.
		/// </summary>
		private sealed class GuidMatch
		{
			public string sGuid;

			[MethodImpl(MethodImplOptions.NoInlining)]
			public bool IsSelectedPassword1(cPassword X)
			{
				// An unselected item never matches, even when its GUID is equal.
				if (X.bIsSelected)
				{
					return X.sGuid == sGuid;
				}
				return false;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public bool IsSelectedPassword2(cPassword X)
			{
				if (X.bIsSelected)
				{
					return X.sGuid == sGuid;
				}
				return false;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public bool IsSelectedPassword3(cPassword X)
			{
				if (X.bIsSelected)
				{
					return X.sGuid == sGuid;
				}
				return false;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public bool IsSelectedCreditCard(cCreditCard X)
			{
				if (X.bIsSelected)
				{
					return X.sGuid == sGuid;
				}
				return false;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public bool IsSelectedTelephone(cTelephone X)
			{
				if (X.bIsSelected)
				{
					return X.sGuid == sGuid;
				}
				return false;
			}

			/// <summary>
			/// Matches on GUID alone, whatever the selection state.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public bool MatchesPassword1(cPassword P)
			{
				return P.sGuid == sGuid;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public bool MatchesCreditCard1(cCreditCard P)
			{
				return P.sGuid == sGuid;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public bool MatchesSocialSecurity1(cSocialSecurity P)
			{
				return P.sGuid == sGuid;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public bool MatchesTelephone1(cTelephone P)
			{
				return P.sGuid == sGuid;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public bool MatchesPassword2(cPassword P)
			{
				return P.sGuid == sGuid;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public bool MatchesCreditCard2(cCreditCard P)
			{
				return P.sGuid == sGuid;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public bool MatchesSocialSecurity2(cSocialSecurity P)
			{
				return P.sGuid == sGuid;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public bool MatchesTelephone2(cTelephone P)
			{
				return P.sGuid == sGuid;
			}
		}
	}
}
