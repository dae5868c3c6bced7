/*
 * Sends one scan's statistics to the service, writes status text into the embedded browser pages,
 * and supplies small static helpers for querying scan results. SaveScanStatisticsToService builds
 * a Stats record from the main scanner's security-scanner counts plus platform, tutorial and
 * browser-version details. It hands the record to a new APMServiceManager and only logs whether
 * the save worked. The UI helpers call named script functions in the analysis, cleaner or main
 * container pages, so those pages must already be loaded and define those functions. The static
 * helpers read selection flags, list counts and key/value parts, so found password, credit card,
 * social security and telephone items can be filtered and turned into guid-keyed pairs holding
 * either the file-or-site string or an Outlook result.
 */
using GalriTo;
using GalriTo.Base;
using GalriTo.Helper;
using FenvoTo.APMCore.Utility;
using FenvoTo.APMService;
using FenvoTo.UC;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace FenvoTo
{
	public partial class frmOuterFrame : Form
	{
		/// <summary>
		/// Collects the counts at the moment of the call, so calling it before the scanner has
		/// finished gives partial figures. Nothing is returned, and success or failure shows only
		/// in the verbose log.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SaveScanStatisticsToService()
		{
			APMServiceManager objServiceManager = null;
			Stats stats = null;
			try
			{
				// Profile takes the telephone count and ChromeProfile the Chrome telephone count.
				// IsScanCompleted reads Stop on Program.oMainfrmRef rather than on this form, and
				// is true only when Stop is exactly 0. IsTutorialAccepted is true only for a flag
				// above 0, so 0 or a negative value sends false. OS joins the stored OS text and
				// the platform with " - ". IEVersion keeps only the major part.
				stats = new Stats()
				{
					Pw = this.MAINSCANNER.oSecurityScanner.nPwCount,
					CreditCard = this.MAINSCANNER.oSecurityScanner.nCreditCardCount,
					SocialSecurity = this.MAINSCANNER.oSecurityScanner.nSocialSecurityCount,
					Profile = this.MAINSCANNER.oSecurityScanner.nTelephoneCount,
					IsScanCompleted = (Program.oMainfrmRef.MAINSCANNER.Stop == 0 ? true : false),
					OS = string.Format("{0} - {1}", GlobalObjects.oHardwareDetails.OS, NativeWin32Calls.GetPlatform().ToString()),
					IEPassword = this.MAINSCANNER.oSecurityScanner.GetInternetExplorerPasswordCount(),
					ChromePassword = this.MAINSCANNER.oSecurityScanner.GetGoogleChromePasswordCount(),
					FirefoxPassword = this.MAINSCANNER.oSecurityScanner.GetFirefoxPasswordCount(),
					ChromeCreditCard = this.MAINSCANNER.oSecurityScanner.GetGoogleChromeCreditCardCount(),
					ChromeProfile = this.MAINSCANNER.oSecurityScanner.GetGoogleChromeTelephoneCount(),
					IsTutorialAccepted = (GlobalObjects.GetTutorialFlag() > 0 ? true : false),
					IEVersion = GlobalObjects.IEVerion.Major
				};
				// A fresh service manager is created for each upload. A false result is logged and
				// not retried.
				objServiceManager = new APMServiceManager();
				if (!objServiceManager.SaveScanStatistics(stats))
				{
					GlobalObjects.AppLogger.WriteLogVerbose("frmOuterFrame.uploadScanStatistics(): Record insertion failed", new object[0]);
				}
				else
				{
					GlobalObjects.AppLogger.WriteLogVerbose("frmOuterFrame.uploadScanStatistics(): Record insertion successful", new object[0]);
				}
			}
			catch (Exception e)
			{
				// Any exception from reading the counts, formatting the OS string or calling the
				// service ends up here and is swallowed. The messages use the name
				// uploadScanStatistics, so search the log by that text.
				GlobalObjects.AppLogger.LogException("frmOuterFrame.uploadScanStatistics() : Exception: ", e);
			}
			finally
			{
				// Clearing the locals only drops the references. Nothing shown here is disposed.
				stats = null;
				objServiceManager = null;
			}
		}

		/// <summary>
		/// Passes the localized SCAN_STARTED text to the CalcTotal script of the analysis page. The
		/// page must be loaded and must define CalcTotal.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ShowScanStartedInScanner()
		{
			this.oAnalysisUC.webScanner.Document.InvokeScript("CalcTotal", new object[] { StringLoader.GetString("SCAN_STARTED") });
		}

		/// <summary>
		/// Sends the same CalcTotal call as ShowScanStartedInScanner, but the text depends on the
		/// license's user ID.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ShowScanStartedOrFreeUsage()
		{
			WebBrowser webBrowser = this.oAnalysisUC.webScanner;
			object[] scriptArgs = new object[1];
			// target is the same array as scriptArgs, so filling target[0] fills the argument
			// passed to InvokeScript.
			object[] target = scriptArgs;
			int index = 0;
			// A user ID of 0 or below selects FREE_USAGE_AVATAR_LABEL, while an ID of 42 selects
			// SCAN_STARTED.
			string label = (GlobalObjects.LicManager.regDetails.nUserID <= 0 ? StringLoader.GetString("FREE_USAGE_AVATAR_LABEL") : StringLoader.GetString("SCAN_STARTED"));
			target[index] = label;
			webBrowser.Document.InvokeScript("CalcTotal", scriptArgs);
		}

		/// <summary>
		/// Returns how many items a sub-scan type holds. Enumerable.Count throws
		/// ArgumentNullException if the pair's list is null. The next four helpers do the same
		/// thing.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static int CountSubScanItems(KeyValuePair<cEnumsAll.eBaseSubScanType, List<object>> X)
		{
			return X.Value.Count<object>();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static int CountSubScanItems2(KeyValuePair<cEnumsAll.eBaseSubScanType, List<object>> X)
		{
			return X.Value.Count<object>();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static int CountSubScanItems3(KeyValuePair<cEnumsAll.eBaseSubScanType, List<object>> X)
		{
			return X.Value.Count<object>();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static int CountSubScanItems4(KeyValuePair<cEnumsAll.eBaseSubScanType, List<object>> X)
		{
			return X.Value.Count<object>();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static int CountSubScanItems5(KeyValuePair<cEnumsAll.eBaseSubScanType, List<object>> X)
		{
			return X.Value.Count<object>();
		}

		/// <summary>
		/// Calls HideMenu on the cleaner page with no arguments.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void HideCleanerMenu()
		{
			this.oFixerUC.webCleaner.Document.InvokeScript("HideMenu");
		}

		/// <summary>
		/// Asks the main container page to open its avatar menu, passing the literal
		/// "External.Cleaner" as the only argument.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ShowCleanerAvatarMenu()
		{
			this.webMainContainer.Document.InvokeScript("AvatarMenu", new string[] { "External.Cleaner" });
		}

		/// <summary>
		/// Sets the last self-cleanup date label to the localized "never" text first and then
		/// applies the red cleanup state. Both scripts must exist on the cleaner page.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ShowNeverCleanedRed()
		{
			this.oFixerUC.webCleaner.Document.InvokeScript("ShowCleanupDate", new object[] { StringLoader.GetString("LAST_SELF_CLEANUP"), StringLoader.GetString("NEVER") });
			this.oFixerUC.webCleaner.Document.InvokeScript("CleanupRed");
		}

		/// <summary>
		/// Calls CleanupOff on the cleaner page with no arguments.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SetCleanupOff()
		{
			this.oFixerUC.webCleaner.Document.InvokeScript("CleanupOff");
		}

		/// <summary>
		/// Does the same as ShowNeverCleanedRed: the "never" date label first, then the red state.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ShowNeverCleanedRed2()
		{
			this.oFixerUC.webCleaner.Document.InvokeScript("ShowCleanupDate", new object[] { StringLoader.GetString("LAST_SELF_CLEANUP"), StringLoader.GetString("NEVER") });
			this.oFixerUC.webCleaner.Document.InvokeScript("CleanupRed");
		}

		/// <summary>
		/// Does the same as SetCleanupOff.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SetCleanupOff2()
		{
			this.oFixerUC.webCleaner.Document.InvokeScript("CleanupOff");
		}

		/// <summary>
		/// Shows the "never" date label without switching to the red state.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ShowNeverCleaned()
		{
			this.oFixerUC.webCleaner.Document.InvokeScript("ShowCleanupDate", new object[] { StringLoader.GetString("LAST_SELF_CLEANUP"), StringLoader.GetString("NEVER") });
		}

		/// <summary>
		/// Calls SetCleanupStatus on the cleaner page with no arguments, so the page works out the
		/// status itself.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SetCleanupStatus()
		{
			this.oFixerUC.webCleaner.Document.InvokeScript("SetCleanupStatus");
		}

		/// <summary>
		/// Predicate that keeps password items the user has selected. Each of the numbered password
		/// predicates that follow returns the same flag.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static bool IsPasswordSelected(cPassword X)
		{
			return X.bIsSelected;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static bool IsPasswordSelected2(cPassword X)
		{
			return X.bIsSelected;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static bool IsPasswordSelected3(cPassword X)
		{
			return X.bIsSelected;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static bool IsPasswordSelected4(cPassword X)
		{
			return X.bIsSelected;
		}

		/// <summary>
		/// Predicate that keeps selected credit card items.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static bool IsCreditCardSelected(cCreditCard X)
		{
			return X.bIsSelected;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static bool IsCreditCardSelected2(cCreditCard X)
		{
			return X.bIsSelected;
		}

		/// <summary>
		/// Predicate that keeps selected telephone items.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static bool IsTelephoneSelected(cTelephone X)
		{
			return X.bIsSelected;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static bool IsTelephoneSelected2(cTelephone X)
		{
			return X.bIsSelected;
		}

		/// <summary>
		/// Another copy of the password selection predicate.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static bool IsPasswordSelected5(cPassword X)
		{
			return X.bIsSelected;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static bool IsPasswordSelected6(cPassword X)
		{
			return X.bIsSelected;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static bool IsPasswordSelected7(cPassword X)
		{
			return X.bIsSelected;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static bool IsPasswordSelected8(cPassword X)
		{
			return X.bIsSelected;
		}

		/// <summary>
		/// Pairs a password item's guid with its file-or-site string. If guids repeat, any keyed
		/// collection built from these pairs sees the same key more than once.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static KeyValuePair<string, string> ToPasswordSiteEntry(cPassword X)
		{
			return new KeyValuePair<string, string>(X.sGuid, X.sFileOrSite);
		}

		/// <summary>
		/// Key selector for guid-to-site pairs: returns the guid.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static string GetPasswordEntryKey(KeyValuePair<string, string> kvp)
		{
			return kvp.Key;
		}

		/// <summary>
		/// Value selector for guid-to-site pairs: returns the file-or-site string.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static string GetPasswordEntryValue(KeyValuePair<string, string> kvp)
		{
			return kvp.Value;
		}

		/// <summary>
		/// Same key selector as GetPasswordEntryKey.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static string GetPasswordPairKey(KeyValuePair<string, string> kvp)
		{
			return kvp.Key;
		}

		/// <summary>
		/// Same value selector as GetPasswordEntryValue.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static string GetPasswordPairValue(KeyValuePair<string, string> kvp)
		{
			return kvp.Value;
		}

		/// <summary>
		/// Credit card selection predicates, identical to IsCreditCardSelected.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static bool IsCreditCardSelected3(cCreditCard X)
		{
			return X.bIsSelected;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static bool IsCreditCardSelected4(cCreditCard X)
		{
			return X.bIsSelected;
		}

		/// <summary>
		/// Pairs a credit card item's guid with its file-or-site string.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static KeyValuePair<string, string> ToCreditCardSiteEntry(cCreditCard X)
		{
			return new KeyValuePair<string, string>(X.sGuid, X.sFileOrSite);
		}

		/// <summary>
		/// Returns the guid of a credit card site pair. GetCreditCardPairKey below does the same.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static string GetCreditCardEntryKey(KeyValuePair<string, string> kvp)
		{
			return kvp.Key;
		}

		/// <summary>
		/// Returns the file-or-site string of a credit card pair. GetCreditCardPairValue below does
		/// the same.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static string GetCreditCardEntryValue(KeyValuePair<string, string> kvp)
		{
			return kvp.Value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static string GetCreditCardPairKey(KeyValuePair<string, string> kvp)
		{
			return kvp.Key;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static string GetCreditCardPairValue(KeyValuePair<string, string> kvp)
		{
			return kvp.Value;
		}

		/// <summary>
		/// Predicate that keeps selected social security items.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static bool IsSocialSecuritySelected(cSocialSecurity X)
		{
			return X.bIsSelected;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static bool IsSocialSecuritySelected2(cSocialSecurity X)
		{
			return X.bIsSelected;
		}

		/// <summary>
		/// Pairs a social security item's guid with its file-or-site string.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static KeyValuePair<string, string> ToSocialSecuritySiteEntry(cSocialSecurity X)
		{
			return new KeyValuePair<string, string>(X.sGuid, X.sFileOrSite);
		}

		/// <summary>
		/// Key and value selectors for social security guid-to-site pairs.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static string GetSocialSecurityEntryKey(KeyValuePair<string, string> kvp)
		{
			return kvp.Key;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static string GetSocialSecurityEntryValue(KeyValuePair<string, string> kvp)
		{
			return kvp.Value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static string GetSocialSecurityPairKey(KeyValuePair<string, string> kvp)
		{
			return kvp.Key;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static string GetSocialSecurityPairValue(KeyValuePair<string, string> kvp)
		{
			return kvp.Value;
		}

		/// <summary>
		/// Telephone selection predicates, identical to IsTelephoneSelected.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static bool IsTelephoneSelected3(cTelephone X)
		{
			return X.bIsSelected;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static bool IsTelephoneSelected4(cTelephone X)
		{
			return X.bIsSelected;
		}

		/// <summary>
		/// Pairs a telephone item's guid with its file-or-site string.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static KeyValuePair<string, string> ToTelephoneSiteEntry(cTelephone X)
		{
			return new KeyValuePair<string, string>(X.sGuid, X.sFileOrSite);
		}

		/// <summary>
		/// Key and value selectors for telephone guid-to-site pairs.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static string GetTelephoneEntryKey(KeyValuePair<string, string> kvp)
		{
			return kvp.Key;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static string GetTelephoneEntryValue(KeyValuePair<string, string> kvp)
		{
			return kvp.Value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static string GetTelephonePairKey(KeyValuePair<string, string> kvp)
		{
			return kvp.Key;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static string GetTelephonePairValue(KeyValuePair<string, string> kvp)
		{
			return kvp.Value;
		}

		/// <summary>
		/// Password selection predicates used alongside the Outlook pairing below.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static bool IsPasswordSelected9(cPassword X)
		{
			return X.bIsSelected;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static bool IsPasswordSelected10(cPassword X)
		{
			return X.bIsSelected;
		}

		/// <summary>
		/// Pairs a password item's guid with its Outlook result object rather than the site string.
		/// The value is whatever oOutlookResult holds, possibly null.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static KeyValuePair<string, cOutlookResult> ToPasswordOutlookEntry(cPassword X)
		{
			return new KeyValuePair<string, cOutlookResult>(X.sGuid, X.oOutlookResult);
		}

		/// <summary>
		/// Returns the guid of a password Outlook pair. GetPasswordOutlookPairKey below does the
		/// same.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static string GetPasswordOutlookEntryKey(KeyValuePair<string, cOutlookResult> kvp)
		{
			return kvp.Key;
		}

		/// <summary>
		/// Returns the Outlook result of a password pair. GetPasswordOutlookPairValue below does
		/// the same.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static cOutlookResult GetPasswordOutlookEntryValue(KeyValuePair<string, cOutlookResult> kvp)
		{
			return kvp.Value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static string GetPasswordOutlookPairKey(KeyValuePair<string, cOutlookResult> kvp)
		{
			return kvp.Key;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static cOutlookResult GetPasswordOutlookPairValue(KeyValuePair<string, cOutlookResult> kvp)
		{
			return kvp.Value;
		}

		/// <summary>
		/// Credit card selection predicates paired with the Outlook helpers.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static bool IsCreditCardSelected5(cCreditCard X)
		{
			return X.bIsSelected;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static bool IsCreditCardSelected6(cCreditCard X)
		{
			return X.bIsSelected;
		}

		/// <summary>
		/// Pairs a credit card item's guid with its Outlook result.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static KeyValuePair<string, cOutlookResult> ToCreditCardOutlookEntry(cCreditCard X)
		{
			return new KeyValuePair<string, cOutlookResult>(X.sGuid, X.oOutlookResult);
		}

		/// <summary>
		/// Key and value selectors for credit card Outlook pairs.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static string GetCreditCardOutlookEntryKey(KeyValuePair<string, cOutlookResult> kvp)
		{
			return kvp.Key;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static cOutlookResult GetCreditCardOutlookEntryValue(KeyValuePair<string, cOutlookResult> kvp)
		{
			return kvp.Value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static string GetCreditCardOutlookPairKey(KeyValuePair<string, cOutlookResult> kvp)
		{
			return kvp.Key;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static cOutlookResult GetCreditCardOutlookPairValue(KeyValuePair<string, cOutlookResult> kvp)
		{
			return kvp.Value;
		}

		/// <summary>
		/// Social security selection predicates paired with the Outlook helpers.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static bool IsSocialSecuritySelected3(cSocialSecurity X)
		{
			return X.bIsSelected;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static bool IsSocialSecuritySelected4(cSocialSecurity X)
		{
			return X.bIsSelected;
		}

		/// <summary>
		/// Pairs a social security item's guid with its Outlook result.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static KeyValuePair<string, cOutlookResult> ToSocialSecurityOutlookEntry(cSocialSecurity X)
		{
			return new KeyValuePair<string, cOutlookResult>(X.sGuid, X.oOutlookResult);
		}

		/// <summary>
		/// Key and value selectors for social security Outlook pairs.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static string GetSocialSecurityOutlookEntryKey(KeyValuePair<string, cOutlookResult> kvp)
		{
			return kvp.Key;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static cOutlookResult GetSocialSecurityOutlookEntryValue(KeyValuePair<string, cOutlookResult> kvp)
		{
			return kvp.Value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static string GetSocialSecurityOutlookPairKey(KeyValuePair<string, cOutlookResult> kvp)
		{
			return kvp.Key;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static cOutlookResult GetSocialSecurityOutlookPairValue(KeyValuePair<string, cOutlookResult> kvp)
		{
			return kvp.Value;
		}

		/// <summary>
		/// Telephone selection predicates, presumably for telephone Outlook results. They return
		/// the same flag as the other telephone predicates.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static bool IsTelephoneSelected5(cTelephone X)
		{
			return X.bIsSelected;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static bool IsTelephoneSelected6(cTelephone X)
		{
			return X.bIsSelected;
		}
	}
}
