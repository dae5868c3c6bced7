/*
 * Exposes scan settings as bool switches plus the last base scan type, each stored in its own
 * field. PauseClean and StopClean forward to the cleaner held in oCleaner. The file also defines
 * the add/remove accessors for the scan, finalize and clean notification events. Each event keeps
 * its subscribers in a delegate field that is updated by a compare-and-swap loop, so any thread
 * can subscribe or unsubscribe without a lock. ResetMainScanArea clears the four main item
 * switches, the file scanner's password pattern and the four counts, then rebuilds the OS
 * directory exclusions and the global flag that decides whether items may be added to the scan. It
 * logs any failure instead of throwing.
 */
using System;
using System.Collections.Generic;
using GalriTo.Base;
using ICSharpCode.SharpZipLib.Zip;
using System.Runtime.CompilerServices;

namespace GalriTo.SecBase
{
    public partial class SecurityScanner
    {
        #region "Scan Option"

        /// <summary>
        /// Holds whatever cEnumsAll.eBaseScanType value was last assigned. The accessors do no
        /// checking, so any value, including an undefined number cast to the enum, is stored in ags
        /// as given.
        /// </summary>
        public cEnumsAll.eBaseScanType oLastBaseScanType
        {
            get { return ags; }
            set { ags = value; }
        }

        /// <summary>
        /// Switch kept in agt with a plain get and set. Nothing here reacts when it changes, so a
        /// new value matters only where other code next reads it.
        /// </summary>
        public bool bScanHiddenFle
        {
            get { return agt; }
            set { agt = value; }
        }

        /// <summary>
        /// Switch kept in agu. Like the other options in this region, ResetMainScanArea does not
        /// touch it, so it keeps its value from one reset to the next.
        /// </summary>
        public bool bIncludeFileTraces
        {
            get { return agu; }
            set { agu = value; }
        }

        /// <summary>
        /// Switch kept in agv. The accessors only store and return the bool; they validate nothing
        /// and raise nothing when it changes.
        /// </summary>
        public bool bScanEmailAttachment
        {
            get { return agv; }
            set { agv = value; }
        }

        /// <summary>
        /// Switch kept in agw, read and written directly with no side effects.
        /// </summary>
        public bool bIncludeOutlookTraces
        {
            get { return agw; }
            set { agw = value; }
        }

        #endregion "Scan Option"

        #region "Scan Items Area"
        /// <summary>
        /// One of the four main item switches, kept in agx. ResetMainScanArea sets it back to false
        /// and zeroes the matching count. It leaves the per-section switches further down as they
        /// are.
        /// </summary>
        public bool bIsScanPw
        {
            get { return agx; }
            set { agx = value; }
        }

        /// <summary>
        /// Main credit card switch, kept in agy. ResetMainScanArea clears it in the same method
        /// that zeroes nCreditCardCount.
        /// </summary>
        public bool bIsScanCreditCard
        {
            get { return agy; }
            set { agy = value; }
        }

        /// <summary>
        /// Main social security switch, kept in agz. ResetMainScanArea clears it along with
        /// nSocialSecurityCount.
        /// </summary>
        public bool bIsScanSocialSecurity
        {
            get { return agz; }
            set { agz = value; }
        }

        /// <summary>
        /// Main telephone switch, kept in aha. It is the first of the four that the chained
        /// assignment in ResetMainScanArea sets to false.
        /// </summary>
        public bool bIsScanTelephone
        {
            get { return aha; }
            set { aha = value; }
        }

        #endregion "Scan Items Area"

        #region "InternetExplorer Section Items"
        /// <summary>
        /// Per-section switch kept in ahb. ResetMainScanArea does not clear it, so only a direct
        /// assignment changes it.
        /// </summary>
        public bool bIsScanInternetExplorerPw
        {
            get { return ahb; }
            set { ahb = value; }
        }
        #endregion "InternetExplorer Section Items"

        #region "Firefox Section Items"
        /// <summary>
        /// Per-section switch kept in ahc, changed only by direct assignment; the reset method
        /// leaves it alone.
        /// </summary>
        public bool bIsScanFirefoxPw
        {
            get { return ahc; }
            set { ahc = value; }
        }
        #endregion "Firefox Section Items"

        #region "GoogleChrome Section Items"
        /// <summary>
        /// Chrome password switch kept in ahd. This section has switches for passwords, credit
        /// cards and telephones only.
        /// </summary>
        public bool bIsScanGoogleChromePw
        {
            get { return ahd; }
            set { ahd = value; }
        }


        /// <summary>
        /// Backed by ahf, not by the field after ahd; ahe belongs to bIsScanFileFolderPw. Check the
        /// field name before moving or renaming any of these switches.
        /// </summary>
        public bool bIsScanGoogleChromeCreditCard
        {
            get { return ahf; }
            set { ahf = value; }
        }


        /// <summary>
        /// Backed by ahi, while ahh and ahj belong to the file and folder switches below.
        /// </summary>
        public bool bIsScanGoogleChromeTelephone
        {
            get { return ahi; }
            set { ahi = value; }
        }
        #endregion "GoogleChrome Section Items"

        #region "FileFolderSection Items"
        /// <summary>
        /// File and folder password switch kept in ahe, changed only by direct assignment.
        /// </summary>
        public bool bIsScanFileFolderPw
        {
            get { return ahe; }
            set { ahe = value; }
        }


        /// <summary>
        /// Backed by ahg. Like the other section switches, it survives ResetMainScanArea.
        /// </summary>
        public bool bIsScanFileFolderCreditCard
        {
            get { return ahg; }
            set { ahg = value; }
        }


        /// <summary>
        /// File and folder social security switch kept in ahh. It is separate from the main
        /// bIsScanSocialSecurity switch, which is the one the reset clears.
        /// </summary>
        public bool bIsScanFileFolderSocialSecurity
        {
            get { return ahh; }
            set { ahh = value; }
        }


        /// <summary>
        /// File and folder telephone switch backed by ahj, with a plain get and set.
        /// </summary>
        public bool bIsScanFileFolderTelephone
        {
            get { return ahj; }
            set { ahj = value; }
        }
        
        #endregion "FileFolderSection Items"

        #region "OutlookSection Items"
        /// <summary>
        /// Outlook password switch kept in ahk. The four Outlook switches use ahk through ahn in
        /// declaration order.
        /// </summary>
        public bool bIsScanOutlookPw
        {
            get { return ahk; }
            set { ahk = value; }
        }


        /// <summary>
        /// Outlook credit card switch kept in ahl, with a plain get and set and no effect from the
        /// reset.
        /// </summary>
        public bool bIsScanOutlookCreditCard
        {
            get { return ahl; }
            set { ahl = value; }
        }


        /// <summary>
        /// Outlook social security switch kept in ahm; separate from the main social security
        /// switch.
        /// </summary>
        public bool bIsScanOutlookSocialSecurity
        {
            get { return ahm; }
            set { ahm = value; }
        }


        /// <summary>
        /// Outlook telephone switch kept in ahn, the last of the Outlook fields.
        /// </summary>
        public bool bIsScanOutlookTelephone
        {
            get { return ahn; }
            set { ahn = value; }
        }
        #endregion "OutlookSection Items"

        #region "Clean delegates"

        /// <summary>
        /// The cleaner's own pause flag, which its file and mail loops poll.
        /// </summary>
        public bool PauseClean
        {
            // Both accessors go straight to oCleaner and keep no copy here, so the next read shows
            // a value the cleaner set itself.
            get { return oCleaner.bIsPaused; }
            set { oCleaner.bIsPaused = value; }
        }

        /// <summary>
        /// The cleaner's own stop flag. ResetMainScanArea does not clear it; the cleaner's
        /// ResetCleanData does, at the start of the next clean.
        /// </summary>
        public bool StopClean
        {
            // Every read and write goes to oCleaner, so setting it here or inside the cleaner
            // changes the same flag.
            get { return oCleaner.bIsStopped; }
            set { oCleaner.bIsStopped = value; }
        }


        #endregion "Clean delegates"

        #region "Scanner delegates"

        /// <summary>
        /// Cross-thread availability of this event
        /// </summary>
        public event delScanInitiated ScanInitiated
        {
            // With a null snapshot, Delegate.Combine returns value itself, so the first subscriber
            // becomes the whole list. With a non-null list, it appends value at the end.
            add
            {
                // The field is read once, before the loop. Each later round reuses the value
                // CompareExchange returned, which is the field's content at that moment.
                delScanInitiated ScanInitiatedEvent2 = scanInitiatedHandler;
                delScanInitiated ScanInitiatedEvent3;
                do
                {
                    ScanInitiatedEvent3 = ScanInitiatedEvent2;
                    // Combine builds a new delegate and leaves the snapshot unchanged, so code
                    // already invoking the old list keeps running that list.
                    delScanInitiated ScanInitiatedEvent4 = (delScanInitiated)System.Delegate.Combine(ScanInitiatedEvent3, value);
                    // CompareExchange stores the combined list only if scanInitiatedHandler still holds the
                    // snapshot in ScanInitiatedEvent3. If another thread subscribed or
                    // unsubscribed in between, the returned value differs, and the loop retries on
                    // the fresh list, so no concurrent change is lost.
                    ScanInitiatedEvent2 = System.Threading.Interlocked.CompareExchange<delScanInitiated>(ref scanInitiatedHandler, ScanInitiatedEvent4, ScanInitiatedEvent3);
                }
                while ((ScanInitiatedEvent2 != ScanInitiatedEvent3));
            }
            // Delegate.Remove takes the last occurrence of value out of the snapshot and returns
            // null once no handler is left, so the field goes back to null after the final
            // unsubscribe.
            remove
            {
                delScanInitiated ScanInitiatedEvent2 = scanInitiatedHandler;
                delScanInitiated ScanInitiatedEvent3;
                do
                {
                    ScanInitiatedEvent3 = ScanInitiatedEvent2;
                    delScanInitiated ScanInitiatedEvent4 = (delScanInitiated)System.Delegate.Remove(ScanInitiatedEvent3, value);
                    // Same compare-and-swap as in add. The new list is stored only if the field
                    // still equals the snapshot; otherwise the loop reruns Remove on the current
                    // list.
                    ScanInitiatedEvent2 = System.Threading.Interlocked.CompareExchange<delScanInitiated>(ref scanInitiatedHandler, ScanInitiatedEvent4, ScanInitiatedEvent3);
                }
                while ((ScanInitiatedEvent2 != ScanInitiatedEvent3));
            }
        }

        /// <summary>
        /// Cross-thread availability of this event
        /// </summary>
        public event delScanSectionChanged ScanSectionChanged
        {
            // Same lock-free subscribe pattern as ScanInitiated, on scanSectionChangedHandler.
            add
            {
                // Example: thread A reads {h1}, then thread B stores {h1, h2} before A swaps. A's
                // CompareExchange returns {h1, h2}, which differs from A's snapshot, so A loops
                // and finally stores {h1, h2, h3}.
                delScanSectionChanged ScanSectionChangedEvent2 = scanSectionChangedHandler;
                delScanSectionChanged ScanSectionChangedEvent3;
                do
                {
                    ScanSectionChangedEvent3 = ScanSectionChangedEvent2;
                    delScanSectionChanged ScanSectionChangedEvent4 = (delScanSectionChanged)System.Delegate.Combine(ScanSectionChangedEvent3, value);
                    ScanSectionChangedEvent2 = System.Threading.Interlocked.CompareExchange<delScanSectionChanged>(ref scanSectionChangedHandler, ScanSectionChangedEvent4, ScanSectionChangedEvent3);
                }
                while ((ScanSectionChangedEvent2 != ScanSectionChangedEvent3));
            }
            // Same lock-free unsubscribe pattern as ScanInitiated; an unknown handler leaves scanSectionChangedHandler
            // unchanged.
            remove
            {
                delScanSectionChanged ScanSectionChangedEvent2 = scanSectionChangedHandler;
                delScanSectionChanged ScanSectionChangedEvent3;
                do
                {
                    ScanSectionChangedEvent3 = ScanSectionChangedEvent2;
                    // A null value leaves the list as it is, because Delegate.Remove returns the
                    // source when there is nothing to remove.
                    delScanSectionChanged ScanSectionChangedEvent4 = (delScanSectionChanged)System.Delegate.Remove(ScanSectionChangedEvent3, value);
                    ScanSectionChangedEvent2 = System.Threading.Interlocked.CompareExchange<delScanSectionChanged>(ref scanSectionChangedHandler, ScanSectionChangedEvent4, ScanSectionChangedEvent3);
                }
                while ((ScanSectionChangedEvent2 != ScanSectionChangedEvent3));
            }
        }

        /// <summary>
        /// Cross-thread availability of this event
        /// </summary>
        public event delScanSectionComplete ScanSectionComplete
        {
            // Same lock-free subscribe pattern as ScanInitiated, on scanSectionCompleteHandler.
            add
            {
                delScanSectionComplete ScanSectionCompleteEvent2 = scanSectionCompleteHandler;
                delScanSectionComplete ScanSectionCompleteEvent3;
                do
                {
                    ScanSectionCompleteEvent3 = ScanSectionCompleteEvent2;
                    // A null value is accepted: Combine returns the snapshot unchanged, and the
                    // swap stores the same list again.
                    delScanSectionComplete ScanSectionCompleteEvent4 = (delScanSectionComplete)System.Delegate.Combine(ScanSectionCompleteEvent3, value);
                    ScanSectionCompleteEvent2 = System.Threading.Interlocked.CompareExchange<delScanSectionComplete>(ref scanSectionCompleteHandler, ScanSectionCompleteEvent4, ScanSectionCompleteEvent3);
                }
                while ((ScanSectionCompleteEvent2 != ScanSectionCompleteEvent3));
            }
            // Removing the only handler stores null in scanSectionCompleteHandler.
            remove
            {
                delScanSectionComplete ScanSectionCompleteEvent2 = scanSectionCompleteHandler;
                delScanSectionComplete ScanSectionCompleteEvent3;
                do
                {
                    ScanSectionCompleteEvent3 = ScanSectionCompleteEvent2;
                    delScanSectionComplete ScanSectionCompleteEvent4 = (delScanSectionComplete)System.Delegate.Remove(ScanSectionCompleteEvent3, value);
                    ScanSectionCompleteEvent2 = System.Threading.Interlocked.CompareExchange<delScanSectionComplete>(ref scanSectionCompleteHandler, ScanSectionCompleteEvent4, ScanSectionCompleteEvent3);
                }
                while ((ScanSectionCompleteEvent2 != ScanSectionCompleteEvent3));
            }
        }

        /// <summary>
        /// Cross-thread availability of this event
        /// </summary>
        public event delItemsFound ItemsFound
        {
            // Same lock-free subscribe pattern as ScanInitiated, on itemsFoundHandler.
            add
            {
                delItemsFound ItemsFoundEvent2 = itemsFoundHandler;
                delItemsFound ItemsFoundEvent3;
                do
                {
                    ItemsFoundEvent3 = ItemsFoundEvent2;
                    delItemsFound ItemsFoundEvent4 = (delItemsFound)System.Delegate.Combine(ItemsFoundEvent3, value);
                    ItemsFoundEvent2 = System.Threading.Interlocked.CompareExchange<delItemsFound>(ref itemsFoundHandler, ItemsFoundEvent4, ItemsFoundEvent3);
                }
                while ((ItemsFoundEvent2 != ItemsFoundEvent3));
            }
            remove
            {
                delItemsFound ItemsFoundEvent2 = itemsFoundHandler;
                delItemsFound ItemsFoundEvent3;
                do
                {
                    ItemsFoundEvent3 = ItemsFoundEvent2;
                    // Example: removing h1 from {h1, h2, h1} gives {h1, h2}. Delegate.Remove drops
                    // the last matching occurrence, so the earlier copy stays.
                    delItemsFound ItemsFoundEvent4 = (delItemsFound)System.Delegate.Remove(ItemsFoundEvent3, value);
                    ItemsFoundEvent2 = System.Threading.Interlocked.CompareExchange<delItemsFound>(ref itemsFoundHandler, ItemsFoundEvent4, ItemsFoundEvent3);
                }
                while ((ItemsFoundEvent2 != ItemsFoundEvent3));
            }
        }

        /// <summary>
        /// Cross-thread availability of this event
        /// </summary>
        public event delScanProgress ScanProgress
        {
            // Same lock-free subscribe pattern as ScanInitiated, on scanProgressHandler. Handlers run in the order
            // they were added.
            add
            {
                delScanProgress ScanProgressEvent2 = scanProgressHandler;
                delScanProgress ScanProgressEvent3;
                do
                {
                    ScanProgressEvent3 = ScanProgressEvent2;
                    delScanProgress ScanProgressEvent4 = (delScanProgress)System.Delegate.Combine(ScanProgressEvent3, value);
                    ScanProgressEvent2 = System.Threading.Interlocked.CompareExchange<delScanProgress>(ref scanProgressHandler, ScanProgressEvent4, ScanProgressEvent3);
                }
                while ((ScanProgressEvent2 != ScanProgressEvent3));
            }
            remove
            {
                delScanProgress ScanProgressEvent2 = scanProgressHandler;
                delScanProgress ScanProgressEvent3;
                do
                {
                    ScanProgressEvent3 = ScanProgressEvent2;
                    delScanProgress ScanProgressEvent4 = (delScanProgress)System.Delegate.Remove(ScanProgressEvent3, value);
                    ScanProgressEvent2 = System.Threading.Interlocked.CompareExchange<delScanProgress>(ref scanProgressHandler, ScanProgressEvent4, ScanProgressEvent3);
                }
                while ((ScanProgressEvent2 != ScanProgressEvent3));
            }
        }

        /// <summary>
        /// Cross-thread availability of this event
        /// </summary>
        public event delScanCompleted ScanCompleted
        {
            // Same lock-free subscribe pattern as ScanInitiated, on scanCompletedHandler.
            add
            {
                delScanCompleted ScanCompletedEvent2 = scanCompletedHandler;
                delScanCompleted ScanCompletedEvent3;
                do
                {
                    ScanCompletedEvent3 = ScanCompletedEvent2;
                    delScanCompleted ScanCompletedEvent4 = (delScanCompleted)System.Delegate.Combine(ScanCompletedEvent3, value);
                    ScanCompletedEvent2 = System.Threading.Interlocked.CompareExchange<delScanCompleted>(ref scanCompletedHandler, ScanCompletedEvent4, ScanCompletedEvent3);
                }
                while ((ScanCompletedEvent2 != ScanCompletedEvent3));
            }
            // Retries only when another thread changed scanCompletedHandler between the read and
            // the swap, so an uncontended remove runs the loop body once.
            remove
            {
                delScanCompleted ScanCompletedEvent2 = scanCompletedHandler;
                delScanCompleted ScanCompletedEvent3;
                do
                {
                    ScanCompletedEvent3 = ScanCompletedEvent2;
                    delScanCompleted ScanCompletedEvent4 = (delScanCompleted)System.Delegate.Remove(ScanCompletedEvent3, value);
                    ScanCompletedEvent2 = System.Threading.Interlocked.CompareExchange<delScanCompleted>(ref scanCompletedHandler, ScanCompletedEvent4, ScanCompletedEvent3);
                }
                while ((ScanCompletedEvent2 != ScanCompletedEvent3));
            }
        }

        /// <summary>
        /// Cross-thread availability of this event
        /// </summary>
        public event delItemFound ItemFound
        {
            // Same lock-free subscribe pattern as ScanInitiated, on itemFoundHandler.
            add
            {
                // Without contention, the loop body runs once: CompareExchange finds the snapshot
                // still in itemFoundHandler, stores the new list and returns the snapshot, which
                // ends the loop.
                delItemFound ItemFoundEvent2 = itemFoundHandler;
                delItemFound ItemFoundEvent3;
                do
                {
                    ItemFoundEvent3 = ItemFoundEvent2;
                    delItemFound ItemFoundEvent4 = (delItemFound)System.Delegate.Combine(ItemFoundEvent3, value);
                    ItemFoundEvent2 = System.Threading.Interlocked.CompareExchange<delItemFound>(ref itemFoundHandler, ItemFoundEvent4, ItemFoundEvent3);
                }
                while ((ItemFoundEvent2 != ItemFoundEvent3));
            }
            // Each retry recomputes the removal from the fresh list, so a handler another thread
            // added in the meantime is kept.
            remove
            {
                delItemFound ItemFoundEvent2 = itemFoundHandler;
                delItemFound ItemFoundEvent3;
                do
                {
                    ItemFoundEvent3 = ItemFoundEvent2;
                    delItemFound ItemFoundEvent4 = (delItemFound)System.Delegate.Remove(ItemFoundEvent3, value);
                    ItemFoundEvent2 = System.Threading.Interlocked.CompareExchange<delItemFound>(ref itemFoundHandler, ItemFoundEvent4, ItemFoundEvent3);
                }
                while ((ItemFoundEvent2 != ItemFoundEvent3));
            }
        }

        /// <summary>
        /// Cross-thread availability of this event
        /// </summary>
        public event delFinalizeInitialized FinalizeInitialized
        {
            // Same lock-free subscribe pattern as ScanInitiated, on finalizeInitializedHandler.
            add
            {
                delFinalizeInitialized FinalizeInitializedEvent2 = finalizeInitializedHandler;
                delFinalizeInitialized FinalizeInitializedEvent3;
                do
                {
                    FinalizeInitializedEvent3 = FinalizeInitializedEvent2;
                    delFinalizeInitialized FinalizeInitializedEvent4 = (delFinalizeInitialized)System.Delegate.Combine(FinalizeInitializedEvent3, value);
                    FinalizeInitializedEvent2 = System.Threading.Interlocked.CompareExchange<delFinalizeInitialized>(ref finalizeInitializedHandler, FinalizeInitializedEvent4, FinalizeInitializedEvent3);
                }
                while ((FinalizeInitializedEvent2 != FinalizeInitializedEvent3));
            }
            // The loop ends only after a swap succeeds, so the removal is never applied to a stale
            // copy of finalizeInitializedHandler.
            remove
            {
                delFinalizeInitialized FinalizeInitializedEvent2 = finalizeInitializedHandler;
                delFinalizeInitialized FinalizeInitializedEvent3;
                do
                {
                    FinalizeInitializedEvent3 = FinalizeInitializedEvent2;
                    delFinalizeInitialized FinalizeInitializedEvent4 = (delFinalizeInitialized)System.Delegate.Remove(FinalizeInitializedEvent3, value);
                    FinalizeInitializedEvent2 = System.Threading.Interlocked.CompareExchange<delFinalizeInitialized>(ref finalizeInitializedHandler, FinalizeInitializedEvent4, FinalizeInitializedEvent3);
                }
                while ((FinalizeInitializedEvent2 != FinalizeInitializedEvent3));
            }
        }

        /// <summary>
        /// Cross-thread availability of this event
        /// </summary>
        public event delFinalizeProgress FinalizeProgress
        {
            // Same lock-free subscribe pattern as ScanInitiated, on finalizeProgressHandler.
            add
            {
                delFinalizeProgress FinalizeProgressEvent2 = finalizeProgressHandler;
                delFinalizeProgress FinalizeProgressEvent3;
                do
                {
                    FinalizeProgressEvent3 = FinalizeProgressEvent2;
                    delFinalizeProgress FinalizeProgressEvent4 = (delFinalizeProgress)System.Delegate.Combine(FinalizeProgressEvent3, value);
                    // An add that races with another add on finalizeProgressHandler is retried on
                    // the updated list, so both handlers end up in it.
                    FinalizeProgressEvent2 = System.Threading.Interlocked.CompareExchange<delFinalizeProgress>(ref finalizeProgressHandler, FinalizeProgressEvent4, FinalizeProgressEvent3);
                }
                while ((FinalizeProgressEvent2 != FinalizeProgressEvent3));
            }
            remove
            {
                delFinalizeProgress FinalizeProgressEvent2 = finalizeProgressHandler;
                delFinalizeProgress FinalizeProgressEvent3;
                do
                {
                    FinalizeProgressEvent3 = FinalizeProgressEvent2;
                    delFinalizeProgress FinalizeProgressEvent4 = (delFinalizeProgress)System.Delegate.Remove(FinalizeProgressEvent3, value);
                    FinalizeProgressEvent2 = System.Threading.Interlocked.CompareExchange<delFinalizeProgress>(ref finalizeProgressHandler, FinalizeProgressEvent4, FinalizeProgressEvent3);
                }
                while ((FinalizeProgressEvent2 != FinalizeProgressEvent3));
            }
        }

        /// <summary>
        /// Cross-thread availability of this event
        /// </summary>
        public event delFinalizeComplete FinalizeComplete
        {
            // Same lock-free subscribe pattern as ScanInitiated, on finalizeCompleteHandler.
            add
            {
                delFinalizeComplete FinalizeCompleteEvent2 = finalizeCompleteHandler;
                delFinalizeComplete FinalizeCompleteEvent3;
                do
                {
                    FinalizeCompleteEvent3 = FinalizeCompleteEvent2;
                    delFinalizeComplete FinalizeCompleteEvent4 = (delFinalizeComplete)System.Delegate.Combine(FinalizeCompleteEvent3, value);
                    FinalizeCompleteEvent2 = System.Threading.Interlocked.CompareExchange<delFinalizeComplete>(ref finalizeCompleteHandler, FinalizeCompleteEvent4, FinalizeCompleteEvent3);
                }
                while ((FinalizeCompleteEvent2 != FinalizeCompleteEvent3));
            }
            // If another thread has just removed the same handler, finalizeCompleteHandler stays
            // unchanged, because Remove finds nothing to take out.
            remove
            {
                delFinalizeComplete FinalizeCompleteEvent2 = finalizeCompleteHandler;
                delFinalizeComplete FinalizeCompleteEvent3;
                do
                {
                    FinalizeCompleteEvent3 = FinalizeCompleteEvent2;
                    delFinalizeComplete FinalizeCompleteEvent4 = (delFinalizeComplete)System.Delegate.Remove(FinalizeCompleteEvent3, value);
                    FinalizeCompleteEvent2 = System.Threading.Interlocked.CompareExchange<delFinalizeComplete>(ref finalizeCompleteHandler, FinalizeCompleteEvent4, FinalizeCompleteEvent3);
                }
                while ((FinalizeCompleteEvent2 != FinalizeCompleteEvent3));
            }
        }

        /// <summary>
        /// Cross-thread availability of this event
        /// </summary>
        public event delCleanInitialized CleanInitiated
        {
            // Same lock-free subscribe pattern as ScanInitiated, on cleanInitializedHandler.
            add
            {
                delCleanInitialized CleanInitializedEvent2 = cleanInitializedHandler;
                delCleanInitialized CleanInitializedEvent3;
                do
                {
                    CleanInitializedEvent3 = CleanInitializedEvent2;
                    delCleanInitialized CleanInitializedEvent4 = (delCleanInitialized)System.Delegate.Combine(CleanInitializedEvent3, value);
                    // Stores into cleanInitializedHandler, the field behind the event named
                    // CleanInitiated.
                    CleanInitializedEvent2 = System.Threading.Interlocked.CompareExchange<delCleanInitialized>(ref cleanInitializedHandler, CleanInitializedEvent4, CleanInitializedEvent3);
                }
                while ((CleanInitializedEvent2 != CleanInitializedEvent3));
            }
            remove
            {
                delCleanInitialized CleanInitializedEvent2 = cleanInitializedHandler;
                delCleanInitialized CleanInitializedEvent3;
                do
                {
                    CleanInitializedEvent3 = CleanInitializedEvent2;
                    delCleanInitialized CleanInitializedEvent4 = (delCleanInitialized)System.Delegate.Remove(CleanInitializedEvent3, value);
                    CleanInitializedEvent2 = System.Threading.Interlocked.CompareExchange<delCleanInitialized>(ref cleanInitializedHandler, CleanInitializedEvent4, CleanInitializedEvent3);
                }
                while ((CleanInitializedEvent2 != CleanInitializedEvent3));
            }
        }

        /// <summary>
        /// Cross-thread availability of this event
        /// </summary>
        public event delCleanProgress CleanProgress
        {
            // Same lock-free subscribe pattern as ScanInitiated, on cleanProgressHandler.
            add
            {
                delCleanProgress CleanProgressEvent2 = cleanProgressHandler;
                delCleanProgress CleanProgressEvent3;
                do
                {
                    CleanProgressEvent3 = CleanProgressEvent2;
                    delCleanProgress CleanProgressEvent4 = (delCleanProgress)System.Delegate.Combine(CleanProgressEvent3, value);
                    CleanProgressEvent2 = System.Threading.Interlocked.CompareExchange<delCleanProgress>(ref cleanProgressHandler, CleanProgressEvent4, CleanProgressEvent3);
                }
                while ((CleanProgressEvent2 != CleanProgressEvent3));
            }
            // A remove that races with an add on cleanProgressHandler is retried instead of
            // overwriting the add, so both changes end up in the field.
            remove
            {
                delCleanProgress CleanProgressEvent2 = cleanProgressHandler;
                delCleanProgress CleanProgressEvent3;
                do
                {
                    CleanProgressEvent3 = CleanProgressEvent2;
                    delCleanProgress CleanProgressEvent4 = (delCleanProgress)System.Delegate.Remove(CleanProgressEvent3, value);
                    CleanProgressEvent2 = System.Threading.Interlocked.CompareExchange<delCleanProgress>(ref cleanProgressHandler, CleanProgressEvent4, CleanProgressEvent3);
                }
                while ((CleanProgressEvent2 != CleanProgressEvent3));
            }
        }

        /// <summary>
        /// Cross-thread availability of this event
        /// </summary>
        public event delCleanCompleted CleanCompleted
        {
            // Same lock-free subscribe pattern as ScanInitiated, on cleanCompletedHandler. Adding the same handler
            // twice makes it run twice, and one remove takes out only one copy.
            add
            {
                delCleanCompleted CleanCompletedEvent2 = cleanCompletedHandler;
                delCleanCompleted CleanCompletedEvent3;
                do
                {
                    CleanCompletedEvent3 = CleanCompletedEvent2;
                    delCleanCompleted CleanCompletedEvent4 = (delCleanCompleted)System.Delegate.Combine(CleanCompletedEvent3, value);
                    CleanCompletedEvent2 = System.Threading.Interlocked.CompareExchange<delCleanCompleted>(ref cleanCompletedHandler, CleanCompletedEvent4, CleanCompletedEvent3);
                }
                while ((CleanCompletedEvent2 != CleanCompletedEvent3));
            }
            remove
            {
                delCleanCompleted CleanCompletedEvent2 = cleanCompletedHandler;
                delCleanCompleted CleanCompletedEvent3;
                do
                {
                    CleanCompletedEvent3 = CleanCompletedEvent2;
                    delCleanCompleted CleanCompletedEvent4 = (delCleanCompleted)System.Delegate.Remove(CleanCompletedEvent3, value);
                    CleanCompletedEvent2 = System.Threading.Interlocked.CompareExchange<delCleanCompleted>(ref cleanCompletedHandler, CleanCompletedEvent4, CleanCompletedEvent3);
                }
                while ((CleanCompletedEvent2 != CleanCompletedEvent3));
            }
        }

        #endregion "Scanner delegates"
        /// <summary>
        /// The scan options, the per-section switches and oLastBaseScanType keep their values
        /// through this reset.
        /// </summary>
        public void ResetMainScanArea()
        {
            // One try covers every step, so a failure part-way leaves the earlier steps applied.
            // For example, if GetAllOSDirectoryForExclusion throws, the switches and counts are
            // already reset.
            try
            {
                // The assignment runs right to left: the bIsScanTelephone setter runs first and
                // the bIsScanPw setter last, each receiving false.
                bIsScanPw = bIsScanCreditCard = bIsScanSocialSecurity = bIsScanTelephone = false;
                // Setting the pattern on oScanFileFolder to null leaves no password pattern from
                // the previous scan on the file scanner.
                oScanFileFolder.oRegexPassword = null;
                // Same right-to-left chain as above, with each count set to 0.
                nPwCount = nCreditCardCount = nSocialSecurityCount = nTelephoneCount = 0;

                // Runs after the switches are cleared. If it throws, the next line is skipped and
                // GlobalObjects.IsAllowItemsToBeAddedInScan keeps its earlier value.
                GetAllOSDirectoryForExclusion();

                // The result is written through the GlobalObjects type, so it is shared with every
                // other reader of that member rather than stored on this scanner.
                GlobalObjects.IsAllowItemsToBeAddedInScan = AllowItemsToBeAddedInScan();
            }
            catch (Exception ex)
            {
                // The exception is logged with the reset error text and not rethrown, so the
                // method returns normally and the caller gets no sign that the reset stopped
                // part-way.
                GlobalObjects.AppLogger.LogException(cGlobalText.cError.ERROR_RESET_MAINSCANNING_AREA, ex);
            }
        }
    }
}
