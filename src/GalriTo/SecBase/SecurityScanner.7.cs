/*
 * Reports on identity-trace items kept in five public result dictionaries, one per scanned source.
 * Each dictionary maps a sub scan type to a list of found items. One method answers whether any
 * password, credit card, social security or telephone item is marked selected. The others add up
 * list sizes for one sub scan type, either across all five dictionaries or for a single one. The
 * dictionaries are only read here, so they must be filled and non-null before any method runs.
 * Every method catches any exception, logs it with a resource message picked by its own numeric
 * id, and returns what it has so far: false, or a partial sum.
 */
using GalriTo.Base;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security;
using System.Windows.Forms;
using Microsoft.Win32;
using GalriTo;
using System.Management;
using System.Security.Principal;
using System.Net.NetworkInformation;
using System.ServiceProcess;
using System.Web;

namespace GalriTo.SecBase
{
    public partial class SecurityScanner
    {
        /// <summary>
        /// Items found for the source this field is named after, grouped by sub scan type.
        /// IsIdentityTracesSelected casts the Passwords, CreditCard, SocialSecurity and Telephone
        /// lists to cPassword, cCreditCard, cSocialSecurity and cTelephone, so each of those lists
        /// is expected to hold only that one type.
        /// </summary>
        public Dictionary<cEnumsAll.eBaseSubScanType, List<object>> dicInternetExplorerResult;
        /// <summary>
        /// Same layout as dicInternetExplorerResult; every multi-source method reads it second.
        /// </summary>
        public Dictionary<cEnumsAll.eBaseSubScanType, List<object>> dicGoogleChromeResult;
        /// <summary>
        /// Same layout; every multi-source method reads it third.
        /// </summary>
        public Dictionary<cEnumsAll.eBaseSubScanType, List<object>> dicFirefoxResult;
        /// <summary>
        /// Same layout; every multi-source method reads it fourth.
        /// </summary>
        public Dictionary<cEnumsAll.eBaseSubScanType, List<object>> dicFileFolderResult;
        /// <summary>
        /// Same layout; every multi-source method reads it last, so if this one fails the four
        /// earlier sources have already been checked or counted.
        /// </summary>
        public Dictionary<cEnumsAll.eBaseSubScanType, List<object>> dicOutlookResult;
        /// <summary>
        /// Returns true as soon as one password, credit card, social security or telephone item
        /// with bIsSelected set is found. Sources are checked in this order: Internet Explorer,
        /// Chrome, Firefox, files, Outlook. Other sub scan types in the dictionaries are never
        /// looked at.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal bool IsIdentityTracesSelected()
        {
            // Assigned just before each return: true at the first selected match, false only once
            // every check has run without a match or after an exception.
            bool result;
            try
            {
                // An empty dictionary is skipped without any lookups. A null dictionary field
                // throws here instead, and the catch turns that into a logged false even when a
                // later source holds a selected item.
                if (dicInternetExplorerResult.Count > 0)
                {
                    // ContainsKey comes first so the indexer never raises KeyNotFoundException for
                    // a sub scan type this source did not produce. Cast gives typed items so
                    // bIsSelected can be read; an item of another type throws
                    // InvalidCastException, which ends the whole check with false. Count walks the
                    // full list before the result is compared with 0.
                    if 
                    (
                        dicInternetExplorerResult.ContainsKey(cEnumsAll.eBaseSubScanType.Passwords) 
                        && 
                        dicInternetExplorerResult[cEnumsAll.eBaseSubScanType.Passwords].Cast<cPassword>().Count(p => p.bIsSelected == true) > 0
                       )
                    {
                        // The first match wins, and no later type or source is examined.
                        result = true;
                        return result;
                    }
                    // Checked only when the Passwords test did not return; it uses the same
                    // guard-then-cast pattern with cCreditCard.
                    if 
                        (
                            dicInternetExplorerResult.ContainsKey(cEnumsAll.eBaseSubScanType.CreditCard)
                            && 
                            dicInternetExplorerResult[cEnumsAll.eBaseSubScanType.CreditCard].Cast<cCreditCard>().Count(p => p.bIsSelected == true) > 0
                        )
                    {
                        result = true;
                        return result;
                    }
                    // Same pattern with cSocialSecurity.
                    if 
                        (
                            dicInternetExplorerResult.ContainsKey(cEnumsAll.eBaseSubScanType.SocialSecurity)
                            &&
                            dicInternetExplorerResult[cEnumsAll.eBaseSubScanType.SocialSecurity].Cast<cSocialSecurity>().Count(p => p.bIsSelected == true) > 0
                        )
                    {
                        result = true;
                        return result;
                    }
                    // Last of the four types for this source; falling past it moves on to the next
                    // dictionary.
                    if 
                        (
                            dicInternetExplorerResult.ContainsKey(cEnumsAll.eBaseSubScanType.Telephone)
                            && 
                            dicInternetExplorerResult[cEnumsAll.eBaseSubScanType.Telephone].Cast<cTelephone>().Count(p => p.bIsSelected == true) > 0
                        )
                    {
                        result = true;
                        return result;
                    }
                }
                // Example: the IE Passwords list holds three items and none is selected, and
                // Chrome's CreditCard list holds one selected item. All four IE tests fail, the
                // Chrome Passwords test fails, and the Chrome CreditCard test returns true before
                // Firefox, files or Outlook are looked at.
                if (dicGoogleChromeResult.Count > 0)
                {
                    if (dicGoogleChromeResult.ContainsKey(cEnumsAll.eBaseSubScanType.Passwords) 
                        && dicGoogleChromeResult[cEnumsAll.eBaseSubScanType.Passwords].Cast<cPassword>().Count(p => p.bIsSelected == true) > 0)
                    {
                        result = true;
                        return result;
                    }
                    if (dicGoogleChromeResult.ContainsKey(cEnumsAll.eBaseSubScanType.CreditCard)
                        && dicGoogleChromeResult[cEnumsAll.eBaseSubScanType.CreditCard].Cast<cCreditCard>().Count(p => p.bIsSelected == true) > 0)
                    {
                        result = true;
                        return result;
                    }
                    if (dicGoogleChromeResult.ContainsKey(cEnumsAll.eBaseSubScanType.SocialSecurity)
                        && dicGoogleChromeResult[cEnumsAll.eBaseSubScanType.SocialSecurity].Cast<cSocialSecurity>().Count(p => p.bIsSelected == true) > 0)
                    {
                        result = true;
                        return result;
                    }
                    if (dicGoogleChromeResult.ContainsKey(cEnumsAll.eBaseSubScanType.Telephone)
                        && dicGoogleChromeResult[cEnumsAll.eBaseSubScanType.Telephone].Cast<cTelephone>().Count(p => p.bIsSelected == true) > 0)
                    {
                        result = true;
                        return result;
                    }
                }
                // Reached only when neither of the first two sources had a selected item of the
                // four types.
                if (dicFirefoxResult.Count > 0)
                {
                    if (dicFirefoxResult.ContainsKey(cEnumsAll.eBaseSubScanType.Passwords)
                        && dicFirefoxResult[cEnumsAll.eBaseSubScanType.Passwords].Cast<cPassword>().Count(p => p.bIsSelected == true) > 0)
                    {
                        result = true;
                        return result;
                    }
                    if (dicFirefoxResult.ContainsKey(cEnumsAll.eBaseSubScanType.CreditCard)
                        && dicFirefoxResult[cEnumsAll.eBaseSubScanType.CreditCard].Cast<cCreditCard>().Count(p => p.bIsSelected == true) > 0)
                    {
                        result = true;
                        return result;
                    }
                    if (dicFirefoxResult.ContainsKey(cEnumsAll.eBaseSubScanType.SocialSecurity)
                        && dicFirefoxResult[cEnumsAll.eBaseSubScanType.SocialSecurity].Cast<cSocialSecurity>().Count(p => p.bIsSelected == true) > 0)
                    {
                        result = true;
                        return result;
                    }
                    if (dicFirefoxResult.ContainsKey(cEnumsAll.eBaseSubScanType.Telephone)
                        && dicFirefoxResult[cEnumsAll.eBaseSubScanType.Telephone].Cast<cTelephone>().Count(p => p.bIsSelected == true) > 0)
                    {
                        result = true;
                        return result;
                    }
                }
                // The files source follows the same four tests in the same order.
                if (dicFileFolderResult.Count > 0)
                {
                    if (dicFileFolderResult.ContainsKey(cEnumsAll.eBaseSubScanType.Passwords)
                        && dicFileFolderResult[cEnumsAll.eBaseSubScanType.Passwords].Cast<cPassword>().Count(p => p.bIsSelected == true) > 0)
                    {
                        result = true;
                        return result;
                    }
                    if (dicFileFolderResult.ContainsKey(cEnumsAll.eBaseSubScanType.CreditCard)
                        && dicFileFolderResult[cEnumsAll.eBaseSubScanType.CreditCard].Cast<cCreditCard>().Count(p => p.bIsSelected == true) > 0)
                    {
                        result = true;
                        return result;
                    }
                    if (dicFileFolderResult.ContainsKey(cEnumsAll.eBaseSubScanType.SocialSecurity)
                        && dicFileFolderResult[cEnumsAll.eBaseSubScanType.SocialSecurity].Cast<cSocialSecurity>().Count(p => p.bIsSelected == true) > 0)
                    {
                        result = true;
                        return result;
                    }
                    if (dicFileFolderResult.ContainsKey(cEnumsAll.eBaseSubScanType.Telephone)
                        && dicFileFolderResult[cEnumsAll.eBaseSubScanType.Telephone].Cast<cTelephone>().Count(p => p.bIsSelected == true) > 0)
                    {
                        result = true;
                        return result;
                    }
                }
                // The final source; if none of its tests match, control drops to the false result.
                if (dicOutlookResult.Count > 0)
                {
                    if (dicOutlookResult.ContainsKey(cEnumsAll.eBaseSubScanType.Passwords)
                        && dicOutlookResult[cEnumsAll.eBaseSubScanType.Passwords].Cast<cPassword>().Count(p => p.bIsSelected == true) > 0)
                    {
                        result = true;
                        return result;
                    }
                    if (dicOutlookResult.ContainsKey(cEnumsAll.eBaseSubScanType.CreditCard)
                        && dicOutlookResult[cEnumsAll.eBaseSubScanType.CreditCard].Cast<cCreditCard>().Count(p => p.bIsSelected == true) > 0)
                    {
                        result = true;
                        return result;
                    }
                    if (dicOutlookResult.ContainsKey(cEnumsAll.eBaseSubScanType.SocialSecurity)
                        && dicOutlookResult[cEnumsAll.eBaseSubScanType.SocialSecurity].Cast<cSocialSecurity>().Count(p => p.bIsSelected == true) > 0)
                    {
                        result = true;
                        return result;
                    }
                    if (dicOutlookResult.ContainsKey(cEnumsAll.eBaseSubScanType.Telephone)
                        && dicOutlookResult[cEnumsAll.eBaseSubScanType.Telephone].Cast<cTelephone>().Count(p => p.bIsSelected == true) > 0)
                    {
                        result = true;
                        return result;
                    }
                }
            }
            catch (Exception exception)
            {
                // After logging, control leaves the catch and reaches the false result, so a
                // caller sees the same value for a failure as for no selection.
                GlobalObjects.AppLogger.LogException(StringResources.GetResString(55324), exception);
            }
            // Also the result when all five dictionaries are empty, because each Count > 0 test
            // skips its block.
            result = false;
            return result;
        }

        /// <summary>
        /// 获取密码字典中密码总数
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal int GetPasswordCount()
        {

            // Running total; each source adds the full size of its Passwords list, whether or not
            // its items are selected.
            int num = 0;
            try
            {
                // A source with no Passwords key adds nothing. There is no Count > 0 test here,
                // but ContainsKey alone makes an empty dictionary contribute 0.
                if (this.dicInternetExplorerResult.ContainsKey(cEnumsAll.eBaseSubScanType.Passwords))
                {
                    // Enumerable.Count on a List returns the list's Count without enumerating it;
                    // a null list throws ArgumentNullException, which the catch logs.
                    num += this.dicInternetExplorerResult[cEnumsAll.eBaseSubScanType.Passwords].Count<object>();
                }
                if (this.dicGoogleChromeResult.ContainsKey(cEnumsAll.eBaseSubScanType.Passwords))
                {
                    num += this.dicGoogleChromeResult[cEnumsAll.eBaseSubScanType.Passwords].Count<object>();
                }
                if (this.dicFirefoxResult.ContainsKey(cEnumsAll.eBaseSubScanType.Passwords))
                {
                    num += this.dicFirefoxResult[cEnumsAll.eBaseSubScanType.Passwords].Count<object>();
                }
                if (this.dicFileFolderResult.ContainsKey(cEnumsAll.eBaseSubScanType.Passwords))
                {
                    num += this.dicFileFolderResult[cEnumsAll.eBaseSubScanType.Passwords].Count<object>();
                }

                // Example: IE has 2 passwords, Chrome has no Passwords key, Firefox has 5, files
                // has an empty list and Outlook has 1, giving 2 + 0 + 5 + 0 + 1 = 8.
                if (this.dicOutlookResult.ContainsKey(cEnumsAll.eBaseSubScanType.Passwords))
                {
                    num += this.dicOutlookResult[cEnumsAll.eBaseSubScanType.Passwords].Count<object>();
                }
            }
            catch (Exception exception)
            {
                // A null dictionary field throws partway through, and the sum of the sources
                // before it is returned. With dicFirefoxResult null, 2 IE passwords and 4 Chrome
                // passwords, the result is 6 and the caller gets no error.
                GlobalObjects.AppLogger.LogException(StringResources.GetResString(55410), exception);
            }
            return num;
        }

        /// <summary>
        /// 获取IE中密码数量
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal int GetInternetExplorerPasswordCount()
        {

            // When no exception occurs, this value and the four other per-source password counts
            // add up to GetPasswordCount, since each reads the same list.
            int num = 0;
            try
            {
                // A missing Passwords key leaves the result at 0.
                if (this.dicInternetExplorerResult.ContainsKey(cEnumsAll.eBaseSubScanType.Passwords))
                {
                    num += this.dicInternetExplorerResult[cEnumsAll.eBaseSubScanType.Passwords].Count<object>();
                }
                

            }
            catch (Exception exception)
            {
                // Any failure, such as a null dicInternetExplorerResult, is logged and 0 is
                // returned, the same value as when the key is absent.
                GlobalObjects.AppLogger.LogException(StringResources.GetResString(55482), exception);
            }
            return num;
        }


        /// <summary>
        /// 获取GoogleChrome中密码数量
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal int GetGoogleChromePasswordCount()
        {

            // Counts every item in the Chrome Passwords list, selected or not.
            int num = 0;
            try
            {
               
                // An absent key leaves 0, so the caller cannot tell an unscanned source from one
                // that found nothing.
                if (this.dicGoogleChromeResult.ContainsKey(cEnumsAll.eBaseSubScanType.Passwords))
                {
                    num += this.dicGoogleChromeResult[cEnumsAll.eBaseSubScanType.Passwords].Count<object>();
                }

            }
            catch (Exception exception)
            {
                // Logged with its own message id; the returned 0 looks the same as no passwords.
                GlobalObjects.AppLogger.LogException(StringResources.GetResString(55586), exception);
            }
            return num;
        }


        /// <summary>
        /// 获取火狐浏览器中密码数量
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal int GetFirefoxPasswordCount()
        {

            // Counts every item in the Firefox Passwords list, selected or not.
            int num = 0;
            try
            {

                
                // Only the Passwords key is read; other sub scan types in this dictionary are not
                // counted.
                if (this.dicFirefoxResult.ContainsKey(cEnumsAll.eBaseSubScanType.Passwords))
                {
                    num += this.dicFirefoxResult[cEnumsAll.eBaseSubScanType.Passwords].Count<object>();
                }

            }
            catch (Exception exception)
            {
                // A null dictionary or null list lands here and yields 0.
                GlobalObjects.AppLogger.LogException(StringResources.GetResString(55682), exception);
            }
            return num;
        }

        /// <summary>
        /// 获取硬盘中密码数量 
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal int GetFilesPasswordCount()
        {

            // Counts every item in the files Passwords list, selected or not.
            int num = 0;
            try
            {
                
                // Guarded lookup, so a files dictionary without this key gives 0 rather than
                // throwing.
                if (this.dicFileFolderResult.ContainsKey(cEnumsAll.eBaseSubScanType.Passwords))
                {
                    num += this.dicFileFolderResult[cEnumsAll.eBaseSubScanType.Passwords].Count<object>();
                }

            }
            catch (Exception exception)
            {
                // Logged with its own message id, then 0 is returned.
                GlobalObjects.AppLogger.LogException(StringResources.GetResString(55768), exception);
            }
            return num;
        }



        /// <summary>
        /// 获取Outlook中密码数量 
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal int GetOutlookPasswordCount()
        {

            // Counts every item in the Outlook Passwords list, selected or not.
            int num = 0;
            try
            {

                // Same guard as the other per-source counts; an absent key leaves 0.
                if (this.dicOutlookResult.ContainsKey(cEnumsAll.eBaseSubScanType.Passwords))
                {
                    num += this.dicOutlookResult[cEnumsAll.eBaseSubScanType.Passwords].Count<object>();
                }

            }
            catch (Exception exception)
            {
                // Any exception is logged and 0 returned.
                GlobalObjects.AppLogger.LogException(StringResources.GetResString(55850), exception);
            }
            return num;
        }
        /// <summary>
        /// 获取所有的信用卡数量

        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal int GetCreditCardCount()
        {

            // Same shape as GetPasswordCount, but it sums the CreditCard lists across the five
            // sources in the same order.
            int num = 0;
            try
            {
                // A source without a CreditCard key adds nothing.
                if (this.dicInternetExplorerResult.ContainsKey(cEnumsAll.eBaseSubScanType.CreditCard))
                {
                    num += this.dicInternetExplorerResult[cEnumsAll.eBaseSubScanType.CreditCard].Count<object>();
                }
                if (this.dicGoogleChromeResult.ContainsKey(cEnumsAll.eBaseSubScanType.CreditCard))
                {
                    num += this.dicGoogleChromeResult[cEnumsAll.eBaseSubScanType.CreditCard].Count<object>();
                }
                if (this.dicFirefoxResult.ContainsKey(cEnumsAll.eBaseSubScanType.CreditCard))
                {
                    num += this.dicFirefoxResult[cEnumsAll.eBaseSubScanType.CreditCard].Count<object>();
                }
                if (this.dicFileFolderResult.ContainsKey(cEnumsAll.eBaseSubScanType.CreditCard))
                {
                    num += this.dicFileFolderResult[cEnumsAll.eBaseSubScanType.CreditCard].Count<object>();
                }

                // Example: 1 card from IE, 3 from Chrome and none elsewhere gives 4.
                if (this.dicOutlookResult.ContainsKey(cEnumsAll.eBaseSubScanType.CreditCard))
                {
                    num += this.dicOutlookResult[cEnumsAll.eBaseSubScanType.CreditCard].Count<object>();
                }
            }
            catch (Exception exception)
            {
                // On failure the partial sum of the sources already read is returned.
                GlobalObjects.AppLogger.LogException(StringResources.GetResString(55936), exception);
            }
            return num;
        }

        /// <summary>
        /// 获取GC里信用卡的数量
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal int GetGoogleChromeCreditCardCount()
        {

            // Only the Chrome CreditCard list is read; every item counts, selected or not.
            int num = 0;
            try
            {
                
                // An absent key leaves 0.
                if (this.dicGoogleChromeResult.ContainsKey(cEnumsAll.eBaseSubScanType.CreditCard))
                {
                    num += this.dicGoogleChromeResult[cEnumsAll.eBaseSubScanType.CreditCard].Count<object>();
                }
               

            }
            catch (Exception exception)
            {
                // Logged with its own message id, then 0 is returned.
                GlobalObjects.AppLogger.LogException(StringResources.GetResString(56012), exception);
            }
            return num;
        }

        /// <summary>
        /// 获取硬盘里信用卡数量
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal int GetFilesCreditCardCount()
        {

            // Counts every item in the files CreditCard list.
            int num = 0;
            try
            {
                
                // Guarded lookup; no key means 0.
                if (this.dicFileFolderResult.ContainsKey(cEnumsAll.eBaseSubScanType.CreditCard))
                {
                    num += this.dicFileFolderResult[cEnumsAll.eBaseSubScanType.CreditCard].Count<object>();
                }

            }
            catch (Exception exception)
            {
                // A null dictionary or list ends here and yields 0.
                GlobalObjects.AppLogger.LogException(StringResources.GetResString(56112), exception);
            }
            return num;
        }



        /// <summary>
        /// 获取Outlook中信用卡数量

        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal int GetOutlookCreditCardCount()
        {

            // Counts every item in the Outlook CreditCard list.
            int num = 0;

            try
            {
                // Guarded lookup; no key means 0.
                if (this.dicOutlookResult.ContainsKey(cEnumsAll.eBaseSubScanType.CreditCard))
                {
                    num += this.dicOutlookResult[cEnumsAll.eBaseSubScanType.CreditCard].Count<object>();
                }
            }
            catch (Exception exception)
            {
                // Logged with its own message id, then 0 is returned.
                GlobalObjects.AppLogger.LogException(StringResources.GetResString(56198), exception);
            }
            return num;
        }
        /// <summary>
        /// 获取社会保险数量
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal int GetSocialSecurityCount()
        {

            // Sums the SocialSecurity lists across the five sources in the fixed order, counting
            // unselected items too.
            int num = 0;
            try
            {
                // A source without a SocialSecurity key adds nothing.
                if (this.dicInternetExplorerResult.ContainsKey(cEnumsAll.eBaseSubScanType.SocialSecurity))
                {
                    num += this.dicInternetExplorerResult[cEnumsAll.eBaseSubScanType.SocialSecurity].Count<object>();
                }
                if (this.dicGoogleChromeResult.ContainsKey(cEnumsAll.eBaseSubScanType.SocialSecurity))
                {
                    num += this.dicGoogleChromeResult[cEnumsAll.eBaseSubScanType.SocialSecurity].Count<object>();
                }
                if (this.dicFirefoxResult.ContainsKey(cEnumsAll.eBaseSubScanType.SocialSecurity))
                {
                    num += this.dicFirefoxResult[cEnumsAll.eBaseSubScanType.SocialSecurity].Count<object>();
                }
                if (this.dicFileFolderResult.ContainsKey(cEnumsAll.eBaseSubScanType.SocialSecurity))
                {
                    num += this.dicFileFolderResult[cEnumsAll.eBaseSubScanType.SocialSecurity].Count<object>();
                }

                // Example: 2 items found in files and 1 in Outlook gives 3.
                if (this.dicOutlookResult.ContainsKey(cEnumsAll.eBaseSubScanType.SocialSecurity))
                {
                    num += this.dicOutlookResult[cEnumsAll.eBaseSubScanType.SocialSecurity].Count<object>();
                }
            }
            catch (Exception exception)
            {
                // A null dictionary partway through returns the sum of the sources before it.
                GlobalObjects.AppLogger.LogException(StringResources.GetResString(56288), exception);
            }
            return num;
        }



        /// <summary>
        /// 获取固定电话的数量
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal int GetTelephoneCount()
        {

            // Sums the Telephone lists across the five sources in the fixed order, counting
            // unselected items too.
            int num = 0;
            try
            {
                // A source without a Telephone key adds nothing.
                if (this.dicInternetExplorerResult.ContainsKey(cEnumsAll.eBaseSubScanType.Telephone))
                {
                    num += this.dicInternetExplorerResult[cEnumsAll.eBaseSubScanType.Telephone].Count<object>();
                }
                if (this.dicGoogleChromeResult.ContainsKey(cEnumsAll.eBaseSubScanType.Telephone))
                {
                    num += this.dicGoogleChromeResult[cEnumsAll.eBaseSubScanType.Telephone].Count<object>();
                }
                if (this.dicFirefoxResult.ContainsKey(cEnumsAll.eBaseSubScanType.Telephone))
                {
                    num += this.dicFirefoxResult[cEnumsAll.eBaseSubScanType.Telephone].Count<object>();
                }
                if (this.dicFileFolderResult.ContainsKey(cEnumsAll.eBaseSubScanType.Telephone))
                {
                    num += this.dicFileFolderResult[cEnumsAll.eBaseSubScanType.Telephone].Count<object>();
                }

                // Outlook is added last, so any exception here leaves the first four sources
                // already counted.
                if (this.dicOutlookResult.ContainsKey(cEnumsAll.eBaseSubScanType.Telephone))
                {
                    num += this.dicOutlookResult[cEnumsAll.eBaseSubScanType.Telephone].Count<object>();
                }
            }
            catch (Exception exception)
            {
                // Logged, then the partial sum is returned.
                GlobalObjects.AppLogger.LogException(StringResources.GetResString(56372), exception);
            }
            return num;
        }


        /// <summary>
        /// 获取GoogleChrome中固定电话的数量
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal int GetGoogleChromeTelephoneCount()
        {

            // Counts every item in the Chrome Telephone list; with no exception this is the Chrome
            // share of GetTelephoneCount.
            int num = 0;
            try
            {
                // An absent key leaves 0.
                if (this.dicGoogleChromeResult.ContainsKey(cEnumsAll.eBaseSubScanType.Telephone))
                {
                    num += this.dicGoogleChromeResult[cEnumsAll.eBaseSubScanType.Telephone].Count<object>();
                }

            }
            catch (Exception exception)
            {
                // Any exception is logged and 0 returned.
                GlobalObjects.AppLogger.LogException(StringResources.GetResString(56446), exception);
            }
            return num;
        }

    }

}
