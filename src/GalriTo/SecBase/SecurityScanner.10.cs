/*
 * Reports whether the user has selected at least one scan result among the file-and-folder
 * results, the browser results or the Outlook results. The file-folder and Outlook checks test the
 * same four categories in a fixed order (passwords, credit cards, social security numbers,
 * telephone numbers), each from its own dictionary, and stop once a selection is found. The
 * browser check defers to per-browser checks. Each method catches any exception, logs it under its
 * own name and returns false.
 */
using System;
using System.Data.SQLite;
using System.Linq;
using System.Windows.Forms;

using GalriTo.Base;
using FenvoTo.APMCore.Cleaner;

namespace GalriTo.SecBase
{
    public partial class SecurityScanner
    {
        /// <summary>
        /// Returns true when any item in any of the four file-and-folder categories has bIsSelected
        /// set.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal bool IsFileSystemItemSelected()
        {
            // Stays false when no category key exists or no item is selected.
            bool isAnySelected = false;

            try
            {
                // A category missing from the dictionary is skipped rather than treated as an
                // error.
                if (dicFileFolderResult.ContainsKey(cEnumsAll.eBaseSubScanType.Passwords))
                {
                    // Cast throws if any element is not a cPassword, and the catch below turns
                    // that into false.
                    isAnySelected = dicFileFolderResult[cEnumsAll.eBaseSubScanType.Passwords].Cast<cPassword>().Count((cPassword item) => item.bIsSelected == true) > 0;
                }

                // The guard keeps an earlier true from being overwritten: if passwords has one
                // selected item and credit cards has none, the result stays true.
                if (!isAnySelected && dicFileFolderResult.ContainsKey(cEnumsAll.eBaseSubScanType.CreditCard))
                {
                    isAnySelected = dicFileFolderResult[cEnumsAll.eBaseSubScanType.CreditCard].Cast<cCreditCard>().Count((cCreditCard item) => item.bIsSelected == true) > 0;
                }

                if (!isAnySelected && dicFileFolderResult.ContainsKey(cEnumsAll.eBaseSubScanType.SocialSecurity))
                {
                    isAnySelected = dicFileFolderResult[cEnumsAll.eBaseSubScanType.SocialSecurity].Cast<cSocialSecurity>().Count((cSocialSecurity item) => item.bIsSelected == true) > 0;
                }

                if (!isAnySelected && dicFileFolderResult.ContainsKey(cEnumsAll.eBaseSubScanType.Telephone))
                {
                    isAnySelected = dicFileFolderResult[cEnumsAll.eBaseSubScanType.Telephone].Cast<cTelephone>().Count((cTelephone item) => item.bIsSelected == true) > 0;
                }
            }
            catch (Exception ex)
            {
                // Any failure is reported as nothing selected, so callers treat an unreadable
                // result list as empty.
                isAnySelected = false;
                GlobalObjects.AppLogger.LogException("SecurityScanner.IsFileSystemItemSelected", ex);
            }

            return isAnySelected;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal bool isAnyBrowserItemSelected()
        {
            bool isAnySelected = false;

            try
            {
                // Browsers are asked in order Internet Explorer, Chrome, Firefox, and the else-if
                // chain stops at the first that reports a selection, so later checks and any
                // exceptions they might throw are never reached.
                if (IsInternetExplorerItemSelected())
                {
                    isAnySelected = true;
                }
                else if (IsGoogleChromeItemSelected())
                {
                    isAnySelected = true;
                }
                else if (IsFirefoxItemSelected())
                {
                    isAnySelected = true;
                }
            }
            catch (Exception ex)
            {
                // A failure in any single browser check makes the whole answer false, even if
                // another browser has selections.
                isAnySelected = false;
                GlobalObjects.AppLogger.LogException("SecurityScanner.isAnyBrowserItemSelected", ex);
            }

            return isAnySelected;
        }

        /// <summary>
        /// Same four-category test as the file-system check, but over the Outlook results
        /// dictionary.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal bool isAnyOutlookItemSelected()
        {
            bool isAnySelected = false;

            try
            {
                if (dicOutlookResult.ContainsKey(cEnumsAll.eBaseSubScanType.Passwords))
                {
                    isAnySelected = dicOutlookResult[cEnumsAll.eBaseSubScanType.Passwords].Cast<cPassword>().Count((cPassword item) => item.bIsSelected == true) > 0;
                }

                // As above, a later category is tested only while nothing earlier was selected.
                if (!isAnySelected && dicOutlookResult.ContainsKey(cEnumsAll.eBaseSubScanType.CreditCard))
                {
                    isAnySelected = dicOutlookResult[cEnumsAll.eBaseSubScanType.CreditCard].Cast<cCreditCard>().Count((cCreditCard item) => item.bIsSelected == true) > 0;
                }

                if (!isAnySelected && dicOutlookResult.ContainsKey(cEnumsAll.eBaseSubScanType.SocialSecurity))
                {
                    isAnySelected = dicOutlookResult[cEnumsAll.eBaseSubScanType.SocialSecurity].Cast<cSocialSecurity>().Count((cSocialSecurity item) => item.bIsSelected == true) > 0;
                }

                if (!isAnySelected && dicOutlookResult.ContainsKey(cEnumsAll.eBaseSubScanType.Telephone))
                {
                    isAnySelected = dicOutlookResult[cEnumsAll.eBaseSubScanType.Telephone].Cast<cTelephone>().Count((cTelephone item) => item.bIsSelected == true) > 0;
                }
            }
            catch (Exception ex)
            {
                isAnySelected = false;
                GlobalObjects.AppLogger.LogException("SecurityScanner.isAnyOutlookItemSelected", ex);
            }

            return isAnySelected;
        }
    }
}
