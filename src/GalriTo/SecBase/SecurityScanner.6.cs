using GalriTo.Base;

using System;
using System.Linq;

namespace GalriTo.SecBase
{
    public partial class SecurityScanner
	{
		/// <summary>
		/// NoInlining keeps this method in its own stack frame, so it still shows up by name in
		/// stack traces and in the exception logged below.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private bool GetCleanState(ref int nSecureCount, ref int nCleanCount)
		{
			// Only the catch below changes this to false, so true means every present key was
			// counted and filtered without an exception.
			bool functionReturnValue = default(bool);
			functionReturnValue = true;

			// The counters and the result lists are changed block by block with no rollback. If a
			// later block throws, the earlier blocks keep their filtered lists and their additions
			// to both counters, and the method returns false.
			try
			{

				//iterate through IE's data types - see if there were any vulnerabilities
				if (dicInternetExplorerResult.ContainsKey(cEnumsAll.eBaseSubScanType.Passwords))
				{
					// some saved passwords were found for this data type
					nSecureCount += Enumerable.Cast<Base.cPassword>(dicInternetExplorerResult[cEnumsAll.eBaseSubScanType.Passwords]).Count(c => c.bIsSecured);
					// The secure counter counts secured items and the clean counter cleaned ones.
					// The counters are added to and never reset, so the caller's starting values
					// carry through.
					nCleanCount += Enumerable.Cast<Base.cPassword>(dicInternetExplorerResult[cEnumsAll.eBaseSubScanType.Passwords]).Count(c => c.bIsCleaned);
					// The list is replaced with a new List<object> holding only the items not
					// cleaned. If none remain, the key stays with an empty list rather than being
					// removed.
					// Cast throws if any element is not a cPassword, and the catch below handles
					// it.
					dicInternetExplorerResult[cEnumsAll.eBaseSubScanType.Passwords] = Enumerable.Cast<object>(Enumerable.Cast<Base.cPassword>(dicInternetExplorerResult[cEnumsAll.eBaseSubScanType.Passwords]).Where(c => !c.bIsCleaned)).ToList();
					Enumerable.Cast<Base.cPassword>(dicInternetExplorerResult[cEnumsAll.eBaseSubScanType.Passwords]).All(c => !c.bIsCleaned);
				}

				if (dicGoogleChromeResult.ContainsKey(cEnumsAll.eBaseSubScanType.Passwords))
				{
					// some saved Chrome passwords were found for this data type
					nSecureCount += Enumerable.Cast<Base.cPassword>(dicGoogleChromeResult[cEnumsAll.eBaseSubScanType.Passwords]).Count(c => c.bIsSecured);
					nCleanCount += Enumerable.Cast<Base.cPassword>(dicGoogleChromeResult[cEnumsAll.eBaseSubScanType.Passwords]).Count(c => c.bIsCleaned);
					dicGoogleChromeResult[cEnumsAll.eBaseSubScanType.Passwords] = Enumerable.Cast<object>(Enumerable.Cast<Base.cPassword>(dicGoogleChromeResult[cEnumsAll.eBaseSubScanType.Passwords]).Where(c => !c.bIsCleaned)).ToList();
					Enumerable.Cast<Base.cPassword>(dicGoogleChromeResult[cEnumsAll.eBaseSubScanType.Passwords]).All(c => !c.bIsCleaned);
				}

				if (dicGoogleChromeResult.ContainsKey(cEnumsAll.eBaseSubScanType.CreditCard))
				{
					// some saved Chrome Credit Cards were found for this data type
					nSecureCount += Enumerable.Cast<Base.cCreditCard>(dicGoogleChromeResult[cEnumsAll.eBaseSubScanType.CreditCard]).Count(c => c.bIsSecured);
					nCleanCount += Enumerable.Cast<Base.cCreditCard>(dicGoogleChromeResult[cEnumsAll.eBaseSubScanType.CreditCard]).Count(c => c.bIsCleaned);
					dicGoogleChromeResult[cEnumsAll.eBaseSubScanType.CreditCard] = Enumerable.Cast<object>(Enumerable.Cast<Base.cCreditCard>(dicGoogleChromeResult[cEnumsAll.eBaseSubScanType.CreditCard]).Where(c => !c.bIsCleaned)).ToList();
					Enumerable.Cast<Base.cCreditCard>(dicGoogleChromeResult[cEnumsAll.eBaseSubScanType.CreditCard]).All(c => !c.bIsCleaned);
				}

				if (dicGoogleChromeResult.ContainsKey(cEnumsAll.eBaseSubScanType.Telephone))
				{
					// some saved Chrome Telephones were found for this data type
					nSecureCount += Enumerable.Cast<Base.cTelephone>(dicGoogleChromeResult[cEnumsAll.eBaseSubScanType.Telephone]).Count(c => c.bIsSecured);
					nCleanCount += Enumerable.Cast<Base.cTelephone>(dicGoogleChromeResult[cEnumsAll.eBaseSubScanType.Telephone]).Count(c => c.bIsCleaned);
					dicGoogleChromeResult[cEnumsAll.eBaseSubScanType.Telephone] = Enumerable.Cast<object>(Enumerable.Cast<Base.cTelephone>(dicGoogleChromeResult[cEnumsAll.eBaseSubScanType.Telephone]).Where(c => !c.bIsCleaned)).ToList();
					Enumerable.Cast<Base.cTelephone>(dicGoogleChromeResult[cEnumsAll.eBaseSubScanType.Telephone]).All(c => !c.bIsCleaned);
				}

				if (dicFirefoxResult.ContainsKey(cEnumsAll.eBaseSubScanType.Passwords))
				{
					// some saved Firefox passwords were found for this data type
					nSecureCount += Enumerable.Cast<Base.cPassword>(dicFirefoxResult[cEnumsAll.eBaseSubScanType.Passwords]).Count(c => c.bIsSecured);
					nCleanCount += Enumerable.Cast<Base.cPassword>(dicFirefoxResult[cEnumsAll.eBaseSubScanType.Passwords]).Count(c => c.bIsCleaned);
					dicFirefoxResult[cEnumsAll.eBaseSubScanType.Passwords] = Enumerable.Cast<object>(Enumerable.Cast<Base.cPassword>(dicFirefoxResult[cEnumsAll.eBaseSubScanType.Passwords]).Where(c => !c.bIsCleaned)).ToList();
					Enumerable.Cast<Base.cPassword>(dicFirefoxResult[cEnumsAll.eBaseSubScanType.Passwords]).All(c => !c.bIsCleaned);
				}

				//iterate through the file and file folder data types - see if there were any vulnerabilities
				if (dicFileFolderResult.ContainsKey(cEnumsAll.eBaseSubScanType.Passwords))
				{
					// some saved passwords were found for this data type
					nSecureCount += Enumerable.Cast<Base.cPassword>(dicFileFolderResult[cEnumsAll.eBaseSubScanType.Passwords]).Count(c => c.bIsSecured);
					nCleanCount += Enumerable.Cast<Base.cPassword>(dicFileFolderResult[cEnumsAll.eBaseSubScanType.Passwords]).Count(c => c.bIsCleaned);
					// ToList copies the items before filtering. The result holds the same items
					// as filtering directly would.
					dicFileFolderResult[cEnumsAll.eBaseSubScanType.Passwords] = Enumerable.Cast<object>(Enumerable.Cast<Base.cPassword>(dicFileFolderResult[cEnumsAll.eBaseSubScanType.Passwords]).ToList().Where(c => !c.bIsCleaned)).ToList();

					Enumerable.Cast<Base.cPassword>(dicFileFolderResult[cEnumsAll.eBaseSubScanType.Passwords]).All(c => !c.bIsCleaned);
				}

				if (dicFileFolderResult.ContainsKey(cEnumsAll.eBaseSubScanType.CreditCard))
				{
					// some saved Credit Cards were found for this data type
					nSecureCount += Enumerable.Cast<Base.cCreditCard>(dicFileFolderResult[cEnumsAll.eBaseSubScanType.CreditCard]).Count(c => c.bIsSecured);
					nCleanCount += Enumerable.Cast<Base.cCreditCard>(dicFileFolderResult[cEnumsAll.eBaseSubScanType.CreditCard]).Count(c => c.bIsCleaned);
					dicFileFolderResult[cEnumsAll.eBaseSubScanType.CreditCard] = Enumerable.Cast<object>(Enumerable.Cast<Base.cCreditCard>(dicFileFolderResult[cEnumsAll.eBaseSubScanType.CreditCard]).ToList().Where(c => !c.bIsCleaned)).ToList();

					Enumerable.Cast<Base.cCreditCard>(dicFileFolderResult[cEnumsAll.eBaseSubScanType.CreditCard]).All(c => !c.bIsCleaned);
				}

				if (dicFileFolderResult.ContainsKey(cEnumsAll.eBaseSubScanType.SocialSecurity))
				{
					// some saved SocialSecurity were found for this data type
					nSecureCount += Enumerable.Cast<Base.cSocialSecurity>(dicFileFolderResult[cEnumsAll.eBaseSubScanType.SocialSecurity]).Count(c => c.bIsSecured);
					nCleanCount += Enumerable.Cast<Base.cSocialSecurity>(dicFileFolderResult[cEnumsAll.eBaseSubScanType.SocialSecurity]).Count(c => c.bIsCleaned);
					dicFileFolderResult[cEnumsAll.eBaseSubScanType.SocialSecurity] = Enumerable.Cast<object>(Enumerable.Cast<Base.cSocialSecurity>(dicFileFolderResult[cEnumsAll.eBaseSubScanType.SocialSecurity]).Where(c => !c.bIsCleaned)).ToList();

					Enumerable.Cast<Base.cSocialSecurity>(dicFileFolderResult[cEnumsAll.eBaseSubScanType.SocialSecurity]).All(c => !c.bIsCleaned);
				}

				if (dicFileFolderResult.ContainsKey(cEnumsAll.eBaseSubScanType.Telephone))
				{
					// some saved Telephones were found for this data type
					nSecureCount += Enumerable.Cast<Base.cTelephone>(dicFileFolderResult[cEnumsAll.eBaseSubScanType.Telephone]).Count(c => c.bIsSecured);
					nCleanCount += Enumerable.Cast<Base.cTelephone>(dicFileFolderResult[cEnumsAll.eBaseSubScanType.Telephone]).Count(c => c.bIsCleaned);
					dicFileFolderResult[cEnumsAll.eBaseSubScanType.Telephone] = Enumerable.Cast<object>(Enumerable.Cast<Base.cTelephone>(dicFileFolderResult[cEnumsAll.eBaseSubScanType.Telephone]).Where(c => !c.bIsCleaned)).ToList();

					Enumerable.Cast<Base.cTelephone>(dicFileFolderResult[cEnumsAll.eBaseSubScanType.Telephone]).All(c => !c.bIsCleaned);
				}

				if (dicOutlookResult.ContainsKey(cEnumsAll.eBaseSubScanType.Passwords))
				{
					// some saved passwords were found for this data type
					nSecureCount += Enumerable.Cast<Base.cPassword>(dicOutlookResult[cEnumsAll.eBaseSubScanType.Passwords]).Count(c => c.bIsSecured);
					nCleanCount += Enumerable.Cast<Base.cPassword>(dicOutlookResult[cEnumsAll.eBaseSubScanType.Passwords]).Count(c => c.bIsCleaned);
					dicOutlookResult[cEnumsAll.eBaseSubScanType.Passwords] = Enumerable.Cast<object>(Enumerable.Cast<Base.cPassword>(dicOutlookResult[cEnumsAll.eBaseSubScanType.Passwords]).ToList().Where(c => !c.bIsCleaned)).ToList();

					Enumerable.Cast<Base.cPassword>(dicOutlookResult[cEnumsAll.eBaseSubScanType.Passwords]).All(c => !c.bIsCleaned);
				}

				if (dicOutlookResult.ContainsKey(cEnumsAll.eBaseSubScanType.CreditCard))
				{
					// some saved Credit Cards were found for this data type
					nSecureCount += Enumerable.Cast<Base.cCreditCard>(dicOutlookResult[cEnumsAll.eBaseSubScanType.CreditCard]).Count(c => c.bIsSecured);
					nCleanCount += Enumerable.Cast<Base.cCreditCard>(dicOutlookResult[cEnumsAll.eBaseSubScanType.CreditCard]).Count(c => c.bIsCleaned);
					dicOutlookResult[cEnumsAll.eBaseSubScanType.CreditCard] = Enumerable.Cast<object>(Enumerable.Cast<Base.cCreditCard>(dicOutlookResult[cEnumsAll.eBaseSubScanType.CreditCard]).ToList().Where(c => !c.bIsCleaned)).ToList();

					Enumerable.Cast<Base.cCreditCard>(dicOutlookResult[cEnumsAll.eBaseSubScanType.CreditCard]).All(c => !c.bIsCleaned);
				}

				if (dicOutlookResult.ContainsKey(cEnumsAll.eBaseSubScanType.SocialSecurity))
				{
					// some saved SocialSecurity were found for this data type
					nSecureCount += Enumerable.Cast<Base.cSocialSecurity>(dicOutlookResult[cEnumsAll.eBaseSubScanType.SocialSecurity]).Count(c => c.bIsSecured);
					nCleanCount += Enumerable.Cast<Base.cSocialSecurity>(dicOutlookResult[cEnumsAll.eBaseSubScanType.SocialSecurity]).Count(c => c.bIsCleaned);
					dicOutlookResult[cEnumsAll.eBaseSubScanType.SocialSecurity] = Enumerable.Cast<object>(Enumerable.Cast<Base.cSocialSecurity>(dicOutlookResult[cEnumsAll.eBaseSubScanType.SocialSecurity]).Where(c => !c.bIsCleaned)).ToList();

					Enumerable.Cast<Base.cSocialSecurity>(dicOutlookResult[cEnumsAll.eBaseSubScanType.SocialSecurity]).All(c => !c.bIsCleaned);
				}

				if (dicOutlookResult.ContainsKey(cEnumsAll.eBaseSubScanType.Telephone))
				{
					// some saved Telephones were found for this data type
					nSecureCount += Enumerable.Cast<Base.cTelephone>(dicOutlookResult[cEnumsAll.eBaseSubScanType.Telephone]).Count(c => c.bIsSecured);
					nCleanCount += Enumerable.Cast<Base.cTelephone>(dicOutlookResult[cEnumsAll.eBaseSubScanType.Telephone]).Count(c => c.bIsCleaned);
					dicOutlookResult[cEnumsAll.eBaseSubScanType.Telephone] = Enumerable.Cast<object>(Enumerable.Cast<Base.cTelephone>(dicOutlookResult[cEnumsAll.eBaseSubScanType.Telephone]).Where(c => !c.bIsCleaned)).ToList();

					Enumerable.Cast<Base.cTelephone>(dicOutlookResult[cEnumsAll.eBaseSubScanType.Telephone]).All(c => !c.bIsCleaned);
				}
			}

			catch (Exception e)
			{
				// A null value for a present key, or a null dictionary, also lands here. Any block
				// not yet reached leaves its list unfiltered and adds nothing.
				functionReturnValue = false;
				GlobalObjects.AppLogger.LogException("certain data types", e);
			}

			return functionReturnValue;
		}
	}
}
