/*
 * Clears saved Google Chrome passwords, credit cards and telephone entries that the caller passes
 * in as lists. For each record, a method opens a cSQliteCore on that record's database path, runs
 * a command keyed by the record's fields, then raises CleanSectionItem with the scan type, sub
 * type and the record's sGuid. A record counts as cleaned only if both the command and the event
 * handlers return without throwing. A failure on one record is logged and the loop moves on. The
 * event is the only state the methods share, and its handlers run synchronously on the caller's
 * thread.
 */
namespace GalriTo.Base.BrowserBase
{
    using GalriTo;
    using GalriTo.DBObjects;
    using static GalriTo.GlobalObjects;
    using PRyNfW6mjuaTGj2S0j;
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using System.Text;
    using System.Threading;

    public class cChromeCleaner
    {
        /// <summary>
        /// Backing delegate for CleanSectionItem; it is null while nobody is subscribed.
        /// </summary>
        private delCleanSectionItem cleanSectionItem;

        public event delCleanSectionItem CleanSectionItem
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add
            {
                // Lock-free subscribe: read the current list, build a combined one, and let
                // CompareExchange swap it in only if the field still holds what was read. If
                // another thread changed it meanwhile, the loop retries with the newer value.
                delCleanSectionItem item;
                delCleanSectionItem current = this.cleanSectionItem;
                do
                {
                    item = current;
                    delCleanSectionItem sectionItem2 = (delCleanSectionItem)Delegate.Combine(item, value);
                    current = Interlocked.CompareExchange<delCleanSectionItem>(ref this.cleanSectionItem, sectionItem2, item);
                }
                while (current != item);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove
            {
                // Same retry loop as add, but Delegate.Remove drops the handler. Removing a
                // handler that was never added leaves the list as it was.
                delCleanSectionItem item;
                delCleanSectionItem current = this.cleanSectionItem;
                do
                {
                    item = current;
                    delCleanSectionItem sectionItem2 = (delCleanSectionItem)Delegate.Remove(item, value);
                    current = Interlocked.CompareExchange<delCleanSectionItem>(ref this.cleanSectionItem, sectionItem2, item);
                }
                while (current != item);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int CleanPassword(List<cPassword> lstDataForClean)
        {
            // Number of records processed without an exception; this is the return value.
            int count = 0;
            // Declared outside the loop so the finally block can reach it. Each record replaces it
            // with a new instance, and the finally block only drops the reference to the last one.
            cSQliteCore tcore = null;
            try
            {
                // A null list throws here, inside the outer try, so the outer catch logs it and
                // the method returns 0.
                foreach (cPassword password in lstDataForClean)
                {
                    try
                    {
                        // The connection text is a fixed prefix plus each record's own path, so
                        // records from different databases open separately.
                        tcore = new cSQliteCore(x2e4SAFyXo7xT4t2H1.x18ZyIKtY(0xb58) + password.sChomeDataBasePath);
                        // The two parameter names pair in order with sFileOrSite and sUserName;
                        // the byte array holds one entry per parameter.
                        tcore.SelectCommand(x2e4SAFyXo7xT4t2H1.x18ZyIKtY(0xb78), x2e4SAFyXo7xT4t2H1.x18ZyIKtY(0xba0), new object[] { x2e4SAFyXo7xT4t2H1.x18ZyIKtY(0xc20), x2e4SAFyXo7xT4t2H1.x18ZyIKtY(0xc38) }, new byte[] { 1, 1 }, new object[] { password.sFileOrSite, password.sUserName });
                        if (this.cleanSectionItem != null)
                        {
                            this.cleanSectionItem(cEnumsAll.eBaseScanType.GoogleChrome, cEnumsAll.eBaseSubScanType.Passwords, password.sGuid);
                        }
                        // Reached only when the command and every handler succeeded. For example,
                        // with three records where the second throws, the method returns 2.
                        count++;
                    }
                    catch (Exception exception)
                    {
                        // Per-record failure: logged, not counted, and the next record is still
                        // tried.
                        AppLogger.LogException(x2e4SAFyXo7xT4t2H1.x18ZyIKtY(0xc58), exception);
                    }
                }
            }
            catch (Exception exception2)
            {
                AppLogger.LogException(x2e4SAFyXo7xT4t2H1.x18ZyIKtY(0xcae), exception2);
            }
            finally
            {
                if (tcore != null)
                {
                    tcore = null;
                }
            }
            return count;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int CleanCreditCard(List<cCreditCard> lstDataForClean)
        {
            int count = 0;
            cSQliteCore tcore = null;
            try
            {
                foreach (cCreditCard card in lstDataForClean)
                {
                    try
                    {
                        tcore = new cSQliteCore(x2e4SAFyXo7xT4t2H1.x18ZyIKtY(0xb58) + card.sChomeDataBasePath);
                        // The row is matched on sCardGuid alone, while the event below reports the
                        // record's separate sGuid.
                        tcore.SelectCommand(x2e4SAFyXo7xT4t2H1.x18ZyIKtY(0xcec), x2e4SAFyXo7xT4t2H1.x18ZyIKtY(0xd20), new object[] { x2e4SAFyXo7xT4t2H1.x18ZyIKtY(0xd3c) }, new byte[] { 1 }, new object[] { card.sCardGuid });
                        if (this.cleanSectionItem != null)
                        {
                            this.cleanSectionItem(cEnumsAll.eBaseScanType.GoogleChrome, cEnumsAll.eBaseSubScanType.CreditCard, card.sGuid);
                        }
                        count++;
                    }
                    catch (Exception exception)
                    {
                        AppLogger.LogException(x2e4SAFyXo7xT4t2H1.x18ZyIKtY(0xd48), exception);
                    }
                }
            }
            catch (Exception exception2)
            {
                AppLogger.LogException(x2e4SAFyXo7xT4t2H1.x18ZyIKtY(0xda2), exception2);
            }
            finally
            {
                if (tcore != null)
                {
                    tcore = null;
                }
            }
            return count;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int CleanTelephoneNumber(List<cTelephone> lstDataForClean)
        {
            int count = 0;
            cSQliteCore tcore = null;
            try
            {
                foreach (cTelephone telephone in lstDataForClean)
                {
                    try
                    {
                        // A fresh builder per record keeps statements from one telephone out of
                        // the next record's query.
                        StringBuilder builder = new StringBuilder();
                        tcore = new cSQliteCore(x2e4SAFyXo7xT4t2H1.x18ZyIKtY(0xb58) + telephone.sChomeDataBasePath);
                        // Four format strings are each filled with the same sChomeGuid and joined
                        // into one text. That text runs in a single ExeQry call, so if the call
                        // throws, neither the event nor the count happens.
                        builder.AppendFormat(x2e4SAFyXo7xT4t2H1.x18ZyIKtY(0xde4), telephone.sChomeGuid);
                        builder.AppendFormat(x2e4SAFyXo7xT4t2H1.x18ZyIKtY(0xe7c), telephone.sChomeGuid);
                        builder.AppendFormat(x2e4SAFyXo7xT4t2H1.x18ZyIKtY(0xeec), telephone.sChomeGuid);
                        builder.AppendFormat(x2e4SAFyXo7xT4t2H1.x18ZyIKtY(0xf5e), telephone.sChomeGuid);
                        tcore.ExeQry(builder.ToString());
                        if (this.cleanSectionItem != null)
                        {
                            this.cleanSectionItem(cEnumsAll.eBaseScanType.GoogleChrome, cEnumsAll.eBaseSubScanType.Telephone, telephone.sGuid);
                        }
                        count++;
                    }
                    catch (Exception exception)
                    {
                        AppLogger.LogException(x2e4SAFyXo7xT4t2H1.x18ZyIKtY(0xfe6), exception);
                    }
                }
            }
            catch (Exception exception2)
            {
                AppLogger.LogException(x2e4SAFyXo7xT4t2H1.x18ZyIKtY(0x104a), exception2);
            }
            finally
            {
                if (tcore != null)
                {
                    tcore = null;
                }
            }
            return count;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public cChromeCleaner()
        {
            LOES243EbYKmKmg9PG.GnrIWmdSCJyrvlrpKd.RDnbSsLz5CpKw();
        }

        /// <summary>
        /// Signature handlers receive: which browser, which kind of data, and the guid of the
        /// record just processed.
        /// </summary>
        public delegate void delCleanSectionItem(cEnumsAll.eBaseScanType oBaseScanType, cEnumsAll.eBaseSubScanType oBaseSubScanType, string sGuid);
    }
}
