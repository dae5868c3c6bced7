/*
 * Keeps the per-source scan result dictionaries (Internet Explorer, Firefox, Chrome, file/folder,
 * Outlook), keyed by sub-scan type, in a user-chosen order, and reports whether any result in a
 * source is selected. Each sort method checks whether the stored list already equals its ascending
 * copy, then replaces the entry with a new descending or ascending list, so repeated calls flip
 * the order. The selection checks count items whose bIsSelected is set. Every method catches its
 * own exceptions, logs them through GlobalObjects.AppLogger under its own name, and returns
 * normally, so callers never see a failure.
 */
using Newtonsoft.Json;
using System;
using System.Linq;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.Security.Cryptography;
using System.Web;

using System.Security.Principal;
using GalriTo.Base;

using System.Windows.Forms;

namespace GalriTo.SecBase
{
    public partial class SecurityScanner
    {
        /// <summary>
        /// Flips the credit card results of one scan source between ascending and descending card
        /// type, as oCreditCardTypeType holds it. Each call toggles, and the first
        /// call on an unsorted list gives ascending. Worked example: types [B, A, C] are not
        /// ascending, so they become [A, B, C]. The next call matches ascending and gives [C, B,
        /// A], and the call after that gives [A, B, C] again.
        /// </summary>
        internal void ShortCreditCard(cEnumsAll.eBaseScanType oLeftMainScan)
        {
            // Any failure here, such as an element that is not a cCreditCard or a null element
            // whose card type is read, is caught below and logged.
            try
            {
                // Scan types other than the five listed match no case and leave every dictionary
                // unchanged.
                switch (oLeftMainScan)
                {
                    case (cEnumsAll.eBaseScanType.InternetExplorer):
                        // A source with no credit card entry is left alone and no empty entry is
                        // added for it.
                        if (this.dicInternetExplorerResult.ContainsKey
                                (cEnumsAll.eBaseSubScanType.CreditCard))
                        {
                            // The ascending copy comes from a stable OrderBy and is compared item
                            // by item with SequenceEqual, so the test passes only when the stored
                            // order already matches it. An empty or one-item list always passes
                            // and takes the descending branch, which leaves its order as it was. A
                            // list whose card types are all equal stays in the same order in both
                            // branches, because both sorts keep ties in their current order.
                            if (this.dicInternetExplorerResult
                                        [cEnumsAll.eBaseSubScanType.CreditCard]
                                        .Cast<cCreditCard>()
                                        .SequenceEqual(
                                        this.dicInternetExplorerResult[cEnumsAll.eBaseSubScanType.CreditCard]
                                        .Cast<cCreditCard>()
                                        .OrderBy(i =>
                                            (i.oCreditCardTypeType))))
                            {
                                // The new list is built in full before the assignment, so if a
                                // cast throws, the stored list keeps its old order.
                                // The dictionary entry is replaced by a new list rather than
                                // reordered in place, so anything still holding the previous list
                                // instance keeps the previous order.
                                this.dicInternetExplorerResult[cEnumsAll.eBaseSubScanType.CreditCard
                                        ] = this.dicInternetExplorerResult[cEnumsAll.eBaseSubScanType.CreditCard]
                                            .Cast<cCreditCard>()
                                            .OrderByDescending(i =>
                                            (i.oCreditCardTypeType))
                                            .Cast<object>()
                                            .ToList();
                            }
                            else
                            {
                                // Any list not already ascending, including one that is fully
                                // descending, is sorted ascending here. For example, [C, B, A]
                                // becomes [A, B, C].
                                this.dicInternetExplorerResult[cEnumsAll.eBaseSubScanType.CreditCard
                                        ] = this.dicInternetExplorerResult[cEnumsAll.eBaseSubScanType.CreditCard]
                                    .Cast<cCreditCard>()
                                    .OrderBy(i =>
                                            (i.oCreditCardTypeType))
                                    .Cast<object>()
                                    .ToList();
                            }
                        }
                        break;
                    // Same toggle as the Internet Explorer case, applied to the Firefox result
                    // dictionary.
                    case (cEnumsAll.eBaseScanType.Firefox):
                        if (this.dicFirefoxResult.ContainsKey
                        (cEnumsAll.eBaseSubScanType.CreditCard))
                        {
                            if (this.dicFirefoxResult
                                [cEnumsAll.eBaseSubScanType.CreditCard]
                                .Cast<cCreditCard>()
                                .SequenceEqual(
                                this.dicFirefoxResult[cEnumsAll.eBaseSubScanType.CreditCard]
                                .Cast<cCreditCard>()
                                .OrderBy(i =>
                                    (i.oCreditCardTypeType))))
                            {
                                this.dicFirefoxResult[cEnumsAll.eBaseSubScanType.CreditCard
                                        ] = this.dicFirefoxResult[cEnumsAll.eBaseSubScanType.CreditCard]
                                    .Cast<cCreditCard>()
                                    .OrderByDescending(i =>
                                            (i.oCreditCardTypeType))
                                    .Cast<object>()
                                    .ToList();
                            }
                            else
                            {
                                this.dicFirefoxResult[cEnumsAll.eBaseSubScanType.CreditCard
                                        ] = this.dicFirefoxResult[cEnumsAll.eBaseSubScanType.CreditCard]
                                    .Cast<cCreditCard>()
                                    .OrderBy(i =>
                                            (i.oCreditCardTypeType))
                                    .Cast<object>()
                                    .ToList();
                            }
                        }
                        break;
                    // Same toggle, applied to the Chrome result dictionary.
                    case (cEnumsAll.eBaseScanType.GoogleChrome):
                        if (this.dicGoogleChromeResult.ContainsKey
                        (cEnumsAll.eBaseSubScanType.CreditCard))
                        {
                            if (this.dicGoogleChromeResult
                                [cEnumsAll.eBaseSubScanType.CreditCard]
                                .Cast<cCreditCard>()
                                .SequenceEqual(
                                this.dicGoogleChromeResult[cEnumsAll.eBaseSubScanType.CreditCard]
                                .Cast<cCreditCard>()
                                .OrderBy(i =>
                                    (i.oCreditCardTypeType))))
                            {
                                this.dicGoogleChromeResult[cEnumsAll.eBaseSubScanType.CreditCard
                                        ] = this.dicGoogleChromeResult[cEnumsAll.eBaseSubScanType.CreditCard]
                                    .Cast<cCreditCard>()
                                    .OrderByDescending(i =>
                                            (i.oCreditCardTypeType))
                                    .Cast<object>()
                                    .ToList();
                            }
                            else
                            {
                                this.dicGoogleChromeResult[cEnumsAll.eBaseSubScanType.CreditCard
                                        ] = this.dicGoogleChromeResult[cEnumsAll.eBaseSubScanType.CreditCard]
                                    .Cast<cCreditCard>()
                                    .OrderBy(i =>
                                            (i.oCreditCardTypeType))
                                    .Cast<object>()
                                    .ToList();
                            }
                        }
                        break;
                    // This is the same list that ShortCreditCardByFilePath reorders by file or
                    // site. After a path sort, this check tests card-type order from scratch, so
                    // the next call here usually gives ascending.
                    case (cEnumsAll.eBaseScanType.FileFolder):
                        if (this.dicFileFolderResult.ContainsKey
                        (cEnumsAll.eBaseSubScanType.CreditCard))
                        {
                            if (this.dicFileFolderResult
                                [cEnumsAll.eBaseSubScanType.CreditCard]
                                .Cast<cCreditCard>()
                                .SequenceEqual(
                                this.dicFileFolderResult[cEnumsAll.eBaseSubScanType.CreditCard]
                                .Cast<cCreditCard>()
                                .OrderBy(i =>
                                    (i.oCreditCardTypeType))))
                            {
                                this.dicFileFolderResult[cEnumsAll.eBaseSubScanType.CreditCard
                                        ] = this.dicFileFolderResult[cEnumsAll.eBaseSubScanType.CreditCard]
                                    .Cast<cCreditCard>()
                                    .OrderByDescending(i =>
                                            (i.oCreditCardTypeType))
                                    .Cast<object>()
                                    .ToList();
                            }
                            else
                            {
                                this.dicFileFolderResult[cEnumsAll.eBaseSubScanType.CreditCard
                                        ] = this.dicFileFolderResult[cEnumsAll.eBaseSubScanType.CreditCard]
                                    .Cast<cCreditCard>()
                                    .OrderBy(i =>
                                            (i.oCreditCardTypeType))
                                    .Cast<object>()
                                    .ToList();
                            }
                        }
                        break;
                    // Same toggle, applied to the Outlook result dictionary.
                    case (cEnumsAll.eBaseScanType.Outlook):
                        if (this.dicOutlookResult.ContainsKey
                        (cEnumsAll.eBaseSubScanType.CreditCard))
                        {
                            if (this.dicOutlookResult
                                [cEnumsAll.eBaseSubScanType.CreditCard]
                                .Cast<cCreditCard>()
                                .SequenceEqual(
                                this.dicOutlookResult[cEnumsAll.eBaseSubScanType.CreditCard]
                                .Cast<cCreditCard>()
                                .OrderBy(i =>
                                    (i.oCreditCardTypeType))))
                            {
                                this.dicOutlookResult[cEnumsAll.eBaseSubScanType.CreditCard
                                        ] = this.dicOutlookResult[cEnumsAll.eBaseSubScanType.CreditCard]
                                    .Cast<cCreditCard>()
                                    .OrderByDescending(i =>
                                            (i.oCreditCardTypeType))
                                    .Cast<object>()
                                    .ToList();
                            }
                            else
                            {
                                this.dicOutlookResult[cEnumsAll.eBaseSubScanType.CreditCard
                                        ] = this.dicOutlookResult[cEnumsAll.eBaseSubScanType.CreditCard]
                                    .Cast<cCreditCard>()
                                    .OrderBy(i =>
                                            (i.oCreditCardTypeType))
                                    .Cast<object>()
                                    .ToList();
                            }
                        }
                        break;
                }

            }
            catch (Exception ex)
            {

                // The exception is logged and swallowed, so a caller that redraws afterwards shows
                // the list in whatever order the dictionary still holds.
                GlobalObjects.AppLogger.LogException("SecurityScanner.ShortCreditCard", ex);
            }
        }
        /// <summary>
        /// Flips the file/folder credit card results between ascending and descending sFileOrSite,
        /// using the same test as ShortCreditCard. Strings are ordered by the default string
        /// comparer, which compares by culture and puts null before any text. Worked example:
        /// ["b.txt", "a.txt"] is not ascending, so it becomes ["a.txt", "b.txt"]. The next call
        /// gives ["b.txt", "a.txt"]. Only dicFileFolderResult is touched, whatever source is on
        /// screen.
        /// </summary>
        internal void ShortCreditCardByFilePath()
        {
            try
            {
                // With no credit card entry in the file/folder results there is nothing to sort,
                // and the call does nothing.
                if (this.dicFileFolderResult.ContainsKey
                        (cEnumsAll.eBaseSubScanType.CreditCard))
                    {
                        // Equal paths keep their relative order under both sorts, so only the
                        // order between different paths changes.
                        if (this.dicFileFolderResult
                                [cEnumsAll.eBaseSubScanType.CreditCard]
                                .Cast<cCreditCard>()
                                .SequenceEqual(
                                    this.dicFileFolderResult[cEnumsAll.eBaseSubScanType.CreditCard]
                                        .Cast<cCreditCard>()
                                        .OrderBy(i =>
                                                     (i.sFileOrSite)))
                           )
                        {
                            // Building the list fully with ToList before the assignment means the
                            // entry is replaced only after sorting succeeded.
                            this.dicFileFolderResult[cEnumsAll.eBaseSubScanType.CreditCard
                                ] = this.dicFileFolderResult[cEnumsAll.eBaseSubScanType.CreditCard]
                                    .Cast<cCreditCard>()
                                    .OrderByDescending(i =>
                                                 (i.sFileOrSite))
                                    .Cast<object>()
                                    .ToList();
                        }
                        else
                        {
                            // Reached on the first call for an unsorted list, and after any change
                            // of order that broke the ascending sequence.
                            this.dicFileFolderResult[cEnumsAll.eBaseSubScanType.CreditCard
                                ] = this.dicFileFolderResult[cEnumsAll.eBaseSubScanType.CreditCard]
                                    .Cast<cCreditCard>()
                                    .OrderBy(i =>
                                                 (i.sFileOrSite))
                                    .Cast<object>()
                                    .ToList();
                        }
                    }


            }
            catch (Exception ex)
            {

                // A failure leaves the stored list as it was and is only logged.
                GlobalObjects.AppLogger.LogException("SecurityScanner.ShortCreditCardByFilePath", ex);
            }
        }

        /// <summary>
        /// Flips the file/folder social security results between ascending and descending
        /// sFileOrSite, in the same way as ShortCreditCardByFilePath. Every element must cast to
        /// cSocialSecurity. Any other element throws during the cast, which is logged below and
        /// leaves the list unchanged.
        /// </summary>
        internal void ShortSocialSecurityByFilePath()
        {
            try
            {
                // A missing social security entry makes the call a no-op.
                if (this.dicFileFolderResult.ContainsKey
                        (cEnumsAll.eBaseSubScanType.SocialSecurity))
                {
                    // As in the other sorts, an empty or one-item list counts as ascending and
                    // takes the descending branch without any visible change.
                    if (this.dicFileFolderResult
                            [cEnumsAll.eBaseSubScanType.SocialSecurity]
                            .Cast<cSocialSecurity>()
                            .SequenceEqual(
                                this.dicFileFolderResult[cEnumsAll.eBaseSubScanType.SocialSecurity]
                                    .Cast<cSocialSecurity>()
                                    .OrderBy(i =>
                                                 (i.sFileOrSite)))
                       )
                    {
                        this.dicFileFolderResult[cEnumsAll.eBaseSubScanType.SocialSecurity
                            ] = this.dicFileFolderResult[cEnumsAll.eBaseSubScanType.SocialSecurity]
                                .Cast<cSocialSecurity>()
                                .OrderByDescending(i =>
                                             (i.sFileOrSite))
                                .Cast<object>()
                                .ToList();
                    }
                    else
                    {
                        // Repeated calls alternate between this branch and the one above once the
                        // list has been sorted once.
                        this.dicFileFolderResult[cEnumsAll.eBaseSubScanType.SocialSecurity
                            ] = this.dicFileFolderResult[cEnumsAll.eBaseSubScanType.SocialSecurity]
                                .Cast<cSocialSecurity>()
                                .OrderBy(i =>
                                             (i.sFileOrSite))
                                .Cast<object>()
                                .ToList();
                    }
                }


            }
            catch (Exception ex)
            {

                // Logged under this method's name. Nothing is rethrown.
                GlobalObjects.AppLogger.LogException("SecurityScanner.ShortSocialSecurityByFilePath", ex);
            }
        }


        /// <summary>
        /// Flips the file/folder telephone results between ascending and descending sFileOrSite,
        /// with the same test and replacement as the other by-path sorts. Elements must be
        /// cTelephone, and other sources' telephone lists are not touched.
        /// </summary>
        internal void ShortTelephoneByFilePath()
        {
            try
            {
                // No telephone entry in the file/folder results means there is nothing to reorder.
                if (this.dicFileFolderResult.ContainsKey
                        (cEnumsAll.eBaseSubScanType.Telephone))
                {
                    // With paths ["x", "x", "a"] the list is not ascending, so it becomes ["a",
                    // "x", "x"]. The two "x" items keep their relative order in both directions.
                    if (this.dicFileFolderResult
                            [cEnumsAll.eBaseSubScanType.Telephone]
                            .Cast<cTelephone>()
                            .SequenceEqual(
                                this.dicFileFolderResult[cEnumsAll.eBaseSubScanType.Telephone]
                                    .Cast<cTelephone>()
                                    .OrderBy(i =>
                                                 (i.sFileOrSite)))
                       )
                    {
                        this.dicFileFolderResult[cEnumsAll.eBaseSubScanType.Telephone
                            ] = this.dicFileFolderResult[cEnumsAll.eBaseSubScanType.Telephone]
                                .Cast<cTelephone>()
                                .OrderByDescending(i =>
                                             (i.sFileOrSite))
                                .Cast<object>()
                                .ToList();
                    }
                    else
                    {
                        // Ascending by path, which is also the result whenever the current order
                        // was produced by some other sort.
                        this.dicFileFolderResult[cEnumsAll.eBaseSubScanType.Telephone
                            ] = this.dicFileFolderResult[cEnumsAll.eBaseSubScanType.Telephone]
                                .Cast<cTelephone>()
                                .OrderBy(i =>
                                             (i.sFileOrSite))
                                .Cast<object>()
                                .ToList();
                    }
                }


            }
            catch (Exception ex)
            {

                // Failures are logged only, and the telephone list keeps its previous order.
                GlobalObjects.AppLogger.LogException("SecurityScanner.ShortTelephoneByFilePath", ex);
            }
        }


        /// <summary>
        /// True when any Internet Explorer password result has bIsSelected set. Only the Passwords
        /// category is read here, so a selected item in another category does not count. No entry,
        /// an empty list or an exception all give false.
        /// </summary>
        internal bool IsInternetExplorerItemSelected()
        {
            // Starts false, so a missing password entry yields false without any list being read.
            bool IsSelected = false;
            try
            {


                if (this.dicInternetExplorerResult.ContainsKey(cEnumsAll.eBaseSubScanType.Passwords))
                {
                    // Count walks the whole list before the comparison with zero. Any element that
                    // is not a cPassword makes the cast throw, which ends in the catch below.
                    IsSelected = this.dicInternetExplorerResult[cEnumsAll.eBaseSubScanType.Passwords]
                    .Cast<cPassword>().Count(i => i.bIsSelected) > 0;

                }

            }
            catch (Exception ex)
            {
                // Any failure is reported to the caller as nothing selected.
                IsSelected = false;
                GlobalObjects.AppLogger.LogException("SecurityScanner.IsInternetExplorerItemSelected", ex);
            }

            return IsSelected;
        }

        /// <summary>
        /// True when any Firefox password result has bIsSelected set. Only the Passwords category
        /// is read. A missing entry, an empty list or an exception all give false.
        /// </summary>
        internal bool IsFirefoxItemSelected()
        {
            // Stays false unless the password list exists and holds at least one selected item.
            bool IsSelected = false;
            try
            {


                if (this.dicFirefoxResult.ContainsKey(cEnumsAll.eBaseSubScanType.Passwords))
                {
                    // Count over the full list, compared with zero. For example, three passwords
                    // with one selected give a count of 1 and so true.
                    IsSelected = this.dicFirefoxResult[cEnumsAll.eBaseSubScanType.Passwords]
                    .Cast<cPassword>().Count(i => i.bIsSelected) > 0;

                }

            }
            catch (Exception ex)
            {
                // The catch maps any error, including a failed cast, to false after logging it.
                IsSelected = false;
                GlobalObjects.AppLogger.LogException("SecurityScanner.IsFirefoxItemSelected", ex);
            }

            return IsSelected;
        }

        /// <summary>
        /// True when any Chrome password, credit card or telephone result has bIsSelected set. A
        /// category missing from the dictionary, or an empty list, counts as nothing selected.
        /// </summary>
        internal bool IsGoogleChromeItemSelected()
        {
            // Categories are checked in order: passwords, then credit cards, then telephones. The
            // first category with a selection ends the search.
            bool IsSelected = false;
            try
            {


                if (this.dicGoogleChromeResult.ContainsKey(cEnumsAll.eBaseSubScanType.Passwords))
                {
                    // A selected password here makes the two checks below skip their lists
                    // entirely.
                    IsSelected = this.dicGoogleChromeResult[cEnumsAll.eBaseSubScanType.Passwords]
                    .Cast<cPassword>().Count(i => i.bIsSelected) > 0;

                }


                // Reached only when no password is selected. If this list holds an element that is
                // not a cCreditCard, the exception skips the telephone check too, and the method
                // returns false.
                if (!IsSelected && this.dicGoogleChromeResult.ContainsKey(cEnumsAll.eBaseSubScanType.CreditCard))
                {
                    IsSelected = this.dicGoogleChromeResult[cEnumsAll.eBaseSubScanType.CreditCard]
                    .Cast<cCreditCard>().Count(i => i.bIsSelected) > 0;

                }

                // Last category checked. Its result alone decides the answer when neither
                // passwords nor credit cards had a selection.
                if (!IsSelected && this.dicGoogleChromeResult.ContainsKey(cEnumsAll.eBaseSubScanType.Telephone))
                {
                    IsSelected = this.dicGoogleChromeResult[cEnumsAll.eBaseSubScanType.Telephone]
                    .Cast<cTelephone>().Count(i => i.bIsSelected) > 0;

                }
            }
            catch (Exception ex)
            {
                // False is returned after any exception, even one thrown after an earlier category
                // was read, and the error is logged under this method's name.
                IsSelected = false;
                GlobalObjects.AppLogger.LogException("SecurityScanner.IsGoogleChromeItemSelected", ex);
            }

            return IsSelected;
        }
    }
}
