/*
 * Counts and reorders scan findings held in five per-source result dictionaries (Internet
 * Explorer, Chrome, Firefox, files and folders, Outlook), each keyed by sub-scan type and holding
 * a sequence of found items. Four counting methods read the same key across all five dictionaries
 * and add up the items whose bIsSelected flag is set. A total method then adds those four counts
 * together. ShortPasswords rewrites only one source's password list per call, switching it between
 * ascending and descending order of sFileOrSite. Every method catches and logs its own exceptions
 * instead of passing them to the caller.
 */
using GalriTo.Base;
using Microsoft.VisualBasic.FileIO;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Security.Principal;
using System.Windows.Forms;
using static GalriTo.cEnumsAll;
using cTelephone = GalriTo.Base.cTelephone;

namespace GalriTo.SecBase
{
   /// <summary>
   /// 보안 스캔을 수행합니다.
   /// </summary>
    public partial class SecurityScanner
    {
        /// <summary>
        /// 검색 항목 Pass 선택 수를 반환합니다.
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal int GetPasswordSelectedCount()
        {
            // Running total built source by source, so an exception part-way through keeps the
            // counts already added from earlier sources, and that partial sum is what gets
            // returned.
            int iCount = 0;

            try
            {
                // A missing key means that source produced no passwords and adds nothing. Null
                // entries are skipped by the predicate, but an element that is not a cPassword
                // makes Cast throw, which jumps to the catch and skips every later source.
                // Example: two selected Internet Explorer passwords and one selected Chrome
                // password, all others unselected, give 3.
                if (dicInternetExplorerResult.ContainsKey(eBaseSubScanType.Passwords))
                    iCount += dicInternetExplorerResult[eBaseSubScanType.Passwords].Cast<cPassword>().Count(passwd => passwd != null && passwd.bIsSelected);

                if (dicGoogleChromeResult.ContainsKey(eBaseSubScanType.Passwords))
                    iCount += dicGoogleChromeResult[eBaseSubScanType.Passwords].Cast<cPassword>().Count(passwd => passwd != null && passwd.bIsSelected);

                if (dicFirefoxResult.ContainsKey(eBaseSubScanType.Passwords))
                    iCount += dicFirefoxResult[eBaseSubScanType.Passwords].Cast<cPassword>().Count(passwd => passwd != null && passwd.bIsSelected);

                if (dicFileFolderResult.ContainsKey(eBaseSubScanType.Passwords))
                    iCount += dicFileFolderResult[eBaseSubScanType.Passwords].Cast<cPassword>().Count(passwd => passwd != null && passwd.bIsSelected);

                if (dicOutlookResult.ContainsKey(eBaseSubScanType.Passwords))
                    iCount += dicOutlookResult[eBaseSubScanType.Passwords].Cast<cPassword>().Count(passwd => passwd != null && passwd.bIsSelected);
            }
            catch (Exception eEx)
            {
                // The failure is logged and swallowed, so a caller cannot tell a partial count
                // from a full one.
                GlobalObjects.AppLogger.LogException("SecurityScanner.GetPasswordSelectedCount", eEx);
            }

            return iCount;
        }

        /// <summary>
        /// 검색 항목 CreditCard 선택 수를 반환합니다.
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal int GetCreditCardSelectedCount()
        {
            // Same accumulation rule as the password count: earlier sources' additions survive an
            // exception in a later one.
            int iCount = 0;

            try
            {
                // Same pattern as the password count, keyed on CreditCard and casting to
                // cCreditCard; a list holding anything other than cCreditCard objects or nulls
                // stops the count at that source.
                if (dicInternetExplorerResult.ContainsKey(eBaseSubScanType.CreditCard))
                    iCount += dicInternetExplorerResult[eBaseSubScanType.CreditCard].Cast<cCreditCard>().Count(creditcard => creditcard != null && creditcard.bIsSelected);

                if (dicGoogleChromeResult.ContainsKey(eBaseSubScanType.CreditCard))
                    iCount += dicGoogleChromeResult[eBaseSubScanType.CreditCard].Cast<cCreditCard>().Count(creditcard => creditcard != null && creditcard.bIsSelected);

                if (dicFirefoxResult.ContainsKey(eBaseSubScanType.CreditCard))
                    iCount += dicFirefoxResult[eBaseSubScanType.CreditCard].Cast<cCreditCard>().Count(creditcard => creditcard != null && creditcard.bIsSelected);

                if (dicFileFolderResult.ContainsKey(eBaseSubScanType.CreditCard))
                    iCount += dicFileFolderResult[eBaseSubScanType.CreditCard].Cast<cCreditCard>().Count(creditcard => creditcard != null && creditcard.bIsSelected);

                if (dicOutlookResult.ContainsKey(eBaseSubScanType.CreditCard))
                    iCount += dicOutlookResult[eBaseSubScanType.CreditCard].Cast<cCreditCard>().Count(creditcard => creditcard != null && creditcard.bIsSelected);
            }
            catch (Exception eEx)
            {
                GlobalObjects.AppLogger.LogException("SecurityScanner.GetCreditCardSelectedCount", eEx);
            }

            return iCount;
        }

        /// <summary>
        /// 검색 항목 주민번호 선택 수를 반환합니다.
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal int GetSocialSecuritySelectedCount()
        {
            // Starts at zero, so when no source has a SocialSecurity entry the method returns 0
            // rather than failing.
            int iCount = 0;

            try
            {
                // Sources are read in the same order as in the other counters (Internet Explorer,
                // Chrome, Firefox, files and folders, then Outlook), so a failure in one source
                // drops that source and all those after it.
                if (dicInternetExplorerResult.ContainsKey(eBaseSubScanType.SocialSecurity))
                    iCount += dicInternetExplorerResult[eBaseSubScanType.SocialSecurity].Cast<cSocialSecurity>().Count(socialsecurity => socialsecurity != null && socialsecurity.bIsSelected);

                if (dicGoogleChromeResult.ContainsKey(eBaseSubScanType.SocialSecurity))
                    iCount += dicGoogleChromeResult[eBaseSubScanType.SocialSecurity].Cast<cSocialSecurity>().Count(socialsecurrity => socialsecurrity != null && socialsecurrity.bIsSelected);

                if (dicFirefoxResult.ContainsKey(eBaseSubScanType.SocialSecurity))
                    iCount += dicFirefoxResult[eBaseSubScanType.SocialSecurity].Cast<cSocialSecurity>().Count(socialsecurity => socialsecurity != null && socialsecurity.bIsSelected);

                if (dicFileFolderResult.ContainsKey(eBaseSubScanType.SocialSecurity))
                    iCount += dicFileFolderResult[eBaseSubScanType.SocialSecurity].Cast<cSocialSecurity>().Count(socialsecurity => socialsecurity != null && socialsecurity.bIsSelected);

                if (dicOutlookResult.ContainsKey(eBaseSubScanType.SocialSecurity))
                    iCount += dicOutlookResult[eBaseSubScanType.SocialSecurity].Cast<cSocialSecurity>().Count(socialsecurity => socialsecurity != null && socialsecurity.bIsSelected);
            }
            catch (Exception eEx)
            {
                GlobalObjects.AppLogger.LogException("SecurityScanner.GetSocialSecuritySelectedCount", eEx);
            }

            return iCount;
        }

        /// <summary>
        /// 검색 항목 전화번호 선택 수를 반환합니다.
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal int GetTelephoneSelectedCount()
        {
            // Same accumulation and partial-result rule as the other three counters.
            int iCount = 0;

            try
            {
                // cTelephone resolves to the GalriTo.Base type through the alias in the using
                // list, so elements must be that type (or null) for Cast to succeed.
                if (dicInternetExplorerResult.ContainsKey(eBaseSubScanType.Telephone))
                    iCount += dicInternetExplorerResult[eBaseSubScanType.Telephone].Cast<cTelephone>().Count(telephone => telephone != null && telephone.bIsSelected);

                if (dicGoogleChromeResult.ContainsKey(eBaseSubScanType.Telephone))
                    iCount += dicGoogleChromeResult[eBaseSubScanType.Telephone].Cast<cTelephone>().Count(telephone => telephone != null && telephone.bIsSelected);

                if (dicFirefoxResult.ContainsKey(eBaseSubScanType.Telephone))
                    iCount += dicFirefoxResult[eBaseSubScanType.Telephone].Cast<cTelephone>().Count(telephone => telephone != null && telephone.bIsSelected);

                if (dicFileFolderResult.ContainsKey(eBaseSubScanType.Telephone))
                    iCount += dicFileFolderResult[eBaseSubScanType.Telephone].Cast<cTelephone>().Count(telephone => telephone != null && telephone.bIsSelected);

                if (dicOutlookResult.ContainsKey(eBaseSubScanType.Telephone))
                    iCount += dicOutlookResult[eBaseSubScanType.Telephone].Cast<cTelephone>().Count(telephone => telephone != null && telephone.bIsSelected);
            }
            catch (Exception eEx)
            {
                // Logged under this method's own name, which keeps telephone failures
                // distinguishable from the other categories in the log.
                GlobalObjects.AppLogger.LogException("SecurityScanner.GetTelephoneSelectedCount", eEx);
            }

            return iCount;
        }

        /// <summary>
        /// 항목별로 선택 된 개별정보의 합을 반환합니다.
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal int GetAllSelectedTracesCount()
        {
            // Each counter below already catches and logs its own failures and returns whatever it
            // managed to add, so this total is the sum of those possibly partial counts.
            int iCount = 0;
            try
            {
                // The counters only read the dictionaries, so their call order does not affect the
                // sum. Example: 3 selected passwords, 1 card, 0 social security entries and 2
                // telephone entries give 6.
                iCount += GetPasswordSelectedCount();
                iCount += GetCreditCardSelectedCount();
                iCount += GetSocialSecuritySelectedCount();
                iCount += GetTelephoneSelectedCount();
            }
            catch (Exception eEx)
            {
                GlobalObjects.AppLogger.LogException("SecurityScanner.GetAllSelectedTracesCount", eEx);
            }

            // Returns 0 when nothing is selected in any source or category.
            return iCount;
        }


        /// <summary>
        /// 범위 별(일반, 브라우저, 파일/폴더, 아웃룩)로 Password 항목들을 정렬합니다.
        /// </summary>
        /// <param name="oLeftMainScan"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void ShortPasswords(eBaseScanType oLeftMainScan)
        {
            try
            {
                // Only the source matching oLeftMainScan is reordered, and any other scan type
                // leaves every list as it is.
                switch (oLeftMainScan)
                {
                    // 1. 일반스캔 Password 정렬
                    case eBaseScanType.InternetExplorer:
                        // A source without a Passwords entry is left untouched, and no key is
                        // added for it.
                        if (dicInternetExplorerResult.ContainsKey(eBaseSubScanType.Passwords))
                        {
                            // A1 and B1 are lazy views of the same list, so the test below asks
                            // whether that list is already in ascending sFileOrSite order.
                            IEnumerable<cPassword> A1 = this.dicInternetExplorerResult[eBaseSubScanType.Passwords].Cast<cPassword>();
                            IEnumerable<cPassword> B1 = this.dicInternetExplorerResult[eBaseSubScanType.Passwords].Cast<cPassword>();
                            // Toggle rule: a list already in ascending order becomes descending,
                            // and any other list, descending or unsorted, becomes ascending.
                            // Example: [b, a, c] is not ascending, so it becomes [a, b, c]; the
                            // next call sees ascending order and produces [c, b, a]. An empty or
                            // one-item list always counts as ascending. The default string
                            // comparer follows the current culture and places null sFileOrSite
                            // values first.
                            if (A1.SequenceEqual(B1.OrderBy(o => o.sFileOrSite)))
                                this.dicInternetExplorerResult[eBaseSubScanType.Passwords] = this.dicInternetExplorerResult[eBaseSubScanType.Passwords].Cast<cPassword>().OrderByDescending(c => c.sFileOrSite).Cast<object>().ToList();
                            else
                                this.dicInternetExplorerResult[eBaseSubScanType.Passwords] = this.dicInternetExplorerResult[eBaseSubScanType.Passwords].Cast<cPassword>().OrderBy(c => c.sFileOrSite).Cast<object>().ToList();
                        }
                        // At most one list is rewritten per call; the other sources keep their
                        // current order.
                        break;
                    // The remaining cases repeat the same toggle for Firefox, Chrome, files and
                    // folders, and Outlook, each reading and writing only its own dictionary.
                    case eBaseScanType.MozillaFirefox:
                        if (dicFirefoxResult.ContainsKey(eBaseSubScanType.Passwords))
                        {
                            IEnumerable<cPassword> A2 = this.dicFirefoxResult[eBaseSubScanType.Passwords].Cast<cPassword>();
                            IEnumerable<cPassword> B2 = this.dicFirefoxResult[eBaseSubScanType.Passwords].Cast<cPassword>();
                            if (A2.SequenceEqual(B2.OrderBy(o => o.sFileOrSite)))
                                this.dicFirefoxResult[eBaseSubScanType.Passwords] = this.dicFirefoxResult[eBaseSubScanType.Passwords].Cast<cPassword>().OrderByDescending(c => c.sFileOrSite).Cast<object>().ToList();
                            else
                                this.dicFirefoxResult[eBaseSubScanType.Passwords] = this.dicFirefoxResult[eBaseSubScanType.Passwords].Cast<cPassword>().OrderBy(c => c.sFileOrSite).Cast<object>().ToList();
                        }
                        break;
                    case eBaseScanType.GoogleChrome:
                        if (dicGoogleChromeResult.ContainsKey(eBaseSubScanType.Passwords))
                        {
                            IEnumerable<cPassword> A3 = this.dicGoogleChromeResult[eBaseSubScanType.Passwords].Cast<cPassword>();
                            IEnumerable<cPassword> B3 = this.dicGoogleChromeResult[eBaseSubScanType.Passwords].Cast<cPassword>();
                            if (A3.SequenceEqual(B3.OrderBy(o => o.sFileOrSite)))
                                this.dicGoogleChromeResult[eBaseSubScanType.Passwords] = this.dicGoogleChromeResult[eBaseSubScanType.Passwords].Cast<cPassword>().OrderByDescending(c => c.sFileOrSite).Cast<object>().ToList();
                            else
                                this.dicGoogleChromeResult[eBaseSubScanType.Passwords] = this.dicGoogleChromeResult[eBaseSubScanType.Passwords].Cast<cPassword>().OrderBy(c => c.sFileOrSite).Cast<object>().ToList();
                        }
                        break;
                    // The files-and-folders list toggles independently of the browser lists, so
                    // two sources can be left in opposite orders.
                    case eBaseScanType.FileFolder:
                        if (dicFileFolderResult.ContainsKey(eBaseSubScanType.Passwords))
                        {
                            IEnumerable<cPassword> A4 = this.dicFileFolderResult[eBaseSubScanType.Passwords].Cast<cPassword>();
                            IEnumerable<cPassword> B4 = this.dicFileFolderResult[eBaseSubScanType.Passwords].Cast<cPassword>();
                            if (A4.SequenceEqual(B4.OrderBy(o => o.sFileOrSite)))
                                this.dicFileFolderResult[eBaseSubScanType.Passwords] = this.dicFileFolderResult[eBaseSubScanType.Passwords].Cast<cPassword>().OrderByDescending(c => c.sFileOrSite).Cast<object>().ToList();
                            else
                                this.dicFileFolderResult[eBaseSubScanType.Passwords] = this.dicFileFolderResult[eBaseSubScanType.Passwords].Cast<cPassword>().OrderBy(c => c.sFileOrSite).Cast<object>().ToList();
                        }
                        break;
                    case eBaseScanType.Outlook:
                        if (dicOutlookResult.ContainsKey(eBaseSubScanType.Passwords))
                        {
                            IEnumerable<cPassword> A5 = this.dicOutlookResult[eBaseSubScanType.Passwords].Cast<cPassword>();
                            IEnumerable<cPassword> B5 = this.dicOutlookResult[eBaseSubScanType.Passwords].Cast<cPassword>();
                            // Like every case, this comparison decides the direction from the
                            // list's current order alone, with no stored flag, so a list reordered
                            // elsewhere changes what the next call does.
                            if (A5.SequenceEqual(B5.OrderBy(o => o.sFileOrSite)))
                                this.dicOutlookResult[eBaseSubScanType.Passwords] = this.dicOutlookResult[eBaseSubScanType.Passwords].Cast<cPassword>().OrderByDescending(c => c.sFileOrSite).Cast<object>().ToList();
                            else
                                this.dicOutlookResult[eBaseSubScanType.Passwords] = this.dicOutlookResult[eBaseSubScanType.Passwords].Cast<cPassword>().OrderBy(c => c.sFileOrSite).Cast<object>().ToList();
                        }
                        break;
                }
            }
            catch (Exception eEx)
            {
                // A null element or one that is not a cPassword throws while the ordered sequence
                // is being built, before the assignment runs, so the stored list keeps its
                // previous order and the error is only logged.
                GlobalObjects.AppLogger.LogException("SecurityScanner.ShortPasswords", eEx);
            }
        }
    }
}
