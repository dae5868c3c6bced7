/*
 * Removes or secures the items a scan selected: browser passwords, Chrome cards and phone numbers,
 * files and Outlook mails. Callers fill the public lists and dictionaries, then call StartClean.
 * StartClean raises CleanStarted with a unit count, then runs the Internet Explorer, Chrome,
 * Firefox, file and Outlook sections in that order. Each section is skipped once bIsStopped is
 * set. Item events from the sub-cleaners are forwarded through CleanSectionItem, and a running
 * nCount shared by all sections goes out with CleanSection. ResetCleanData empties the selections
 * between runs, and bIsStopped and bIsPaused are polled, so another thread can set them during a
 * run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GalriTo;
using System.Data.SQLite;
using GalriTo.Base.FileBase;
using System.Data;
using GalriTo.Base;
using GalriTo.Base.BrowserBase;
using GalriTo.Base.BrowserBase.Firefox;
using GalriTo.Base.MSOutlook;

using static GalriTo.cEnumsAll;
using static GalriTo.GlobalObjects;
using System.Runtime.CompilerServices;

namespace FenvoTo.APMCore.Cleaner
{
    public class cCleaner
    {
        //Delegate
        public delegate void delCleanStarted(int nCount);
        /// <summary>
        /// sPath is empty for the browser and Outlook sections; the file section passes the running
        /// count as text here.
        /// </summary>
        public delegate void delCleanSection(eBaseScanType oBaseScanType, string sPath, int nCount);
        /// <summary>
        /// sGuid carries an item key; for files and mails raised directly by this class it is the
        /// dictionary key, so subscribers can match it to their own list.
        /// </summary>
        public delegate void delCleanSectionItem(eBaseScanType oBaseScanType, eBaseSubScanType oBaseSubScanType, string sGuid);
        /// <summary>
        /// Raised only by the file section, after its loop; it is not raised if that section throws
        /// first.
        /// </summary>
        public delegate void delCleanSectionCompleted(eBaseScanType oBaseScanType);

        //Event
        public event delCleanStarted CleanStarted;
        /// <summary>
        /// Raised at the end of each browser section that runs, after each file secured, and before
        /// each mail is tried.
        /// </summary>
        public event delCleanSection CleanSection;
        public event delCleanSectionItem CleanSectionItem;
        public event delCleanSectionCompleted CleanSectionCompleted;

        /// <summary>
        /// Selections filled by the caller; a browser section does any work only when its lists
        /// hold items.
        /// </summary>
        public List<cPassword> lstIEPassword;
        public List<cPassword> lstGCPassword;
        public List<cCreditCard> lstGCCreditCard;
        public List<cTelephone> lstGCTelephone;
        public List<cPassword> lstMFPassword;
        /// <summary>
        /// The key is the identifier reported in events; the value is the file path passed to
        /// cSecureFiles.
        /// </summary>
        public Dictionary<string, string> dicFles;
        /// <summary>
        /// The key is reported in events; the value's sEntryId selects the mail, and several
        /// entries may share one entry ID.
        /// </summary>
        public Dictionary<string, cOutlookResult> dicOutlook;
        /// <summary>
        /// Checked before each section and before every file and mail, so a stop takes effect at
        /// the next item rather than mid-item; ResetCleanData clears it.
        /// </summary>
        public bool bIsStopped;
        /// <summary>
        /// While set, the file and mail loops wait before their next item.
        /// </summary>
        public bool bIsPaused;
        /// <summary>
        /// Running total added to by the IE, Chrome and file sections and passed on unchanged by
        /// Firefox and Outlook; ResetCleanData does not touch it.
        /// </summary>
        private int nCount;

        public cSecureOutlook oSecureOutlook;

        /// <summary>
        /// Any failure here is logged and swallowed, leaving later fields null if an earlier step
        /// threw.
        /// </summary>
        public cCleaner()
        {
            try
            {
                lstIEPassword = new List<cPassword>();
                lstGCPassword = new List<cPassword>();
                lstGCCreditCard = new List<cCreditCard>();
                lstGCTelephone = new List<cTelephone>();
                lstMFPassword = new List<cPassword>();
                dicFles = new Dictionary<string, string>();
                dicOutlook = new Dictionary<string, cOutlookResult>();

                oSecureOutlook = new cSecureOutlook();
                // Subscribed once for the life of the instance, so mail item events reach
                // CleanSectionItem on every run.
                oSecureOutlook.CleanSectionItem += oSecureOutlook_CleanSectionItem;

            }
            catch (Exception ex)
            {
                AppLogger.LogException("cCleaner: ", ex);
            }
        }

        /// <summary>
        /// Call before filling selections for a new run; bIsPaused is left as it is.
        /// </summary>
        public void ResetCleanData()
        {
            try
            {
                lstIEPassword.Clear();
                lstGCPassword.Clear();
                lstGCCreditCard.Clear();
                lstGCTelephone.Clear();
                lstMFPassword.Clear();
                dicFles.Clear();
                dicOutlook.Clear();
                bIsStopped = false;
            }
            catch (Exception ex)
            {
                AppLogger.LogException("ResetCleanData: ", ex);
            }
        }

        public void StartClean()
        {
            try
            {
                // Counts one unit per non-empty browser list plus one per file and per mail entry;
                // for example, 3 IE passwords, no Chrome data, 2 files and 1 mail give 1 + 2 + 1 =
                // 4.
                int nTotalPasswordCount = (lstIEPassword.Count() > 0 ? 1 : 0) +
                                                          (lstGCPassword.Count() > 0 ? 1 : 0) +
                                                          (lstGCCreditCard.Count() > 0 ? 1 : 0) +
                                                          (lstGCTelephone.Count() > 0 ? 1 : 0) +
                                                          (lstMFPassword.Count() > 0 ? 1 : 0) +
                                                          dicFles.Count() +
                                                          dicOutlook.Count(); 


                if (CleanStarted != null)
                    CleanStarted(nTotalPasswordCount);

                if (!bIsStopped)
                    CleanInternetExplorer();


                if (!bIsStopped)
                    CleanGoogleChrome();

                if (!bIsStopped)
                    CleanFirefox();

                if (!bIsStopped)
                    CleanFiles();

                if (!bIsStopped)
                    CleanOutlookMails();
            }
            catch (Exception ex)
            {
                AppLogger.LogException("Exception while doing START CLEANING ", ex);
            }
        }
        
        /// <summary>
        /// Skipped silently while Internet Explorer is running, so neither the clean nor its
        /// CleanSection event happens then.
        /// </summary>
        private void CleanInternetExplorer()
        {
            try
            {
                cBrowserStatus oBrowserStatus = new cBrowserStatus();
                if (!oBrowserStatus.IsInternetExplorerRunning())
                    {
                        if (lstIEPassword.Count > 0)
                        {
                            cIECleaner oIECleaner = new cIECleaner();
                            oIECleaner.CleanSectionItem += oIECleaner_CleanSectionItem;
                            // The cleaner's return value is added to the shared nCount, so the
                            // count sent with CleanSection includes earlier sections.
                            nCount += oIECleaner.CleanPassword(lstIEPassword);
                            if (CleanSection != null)
                            CleanSection(eBaseScanType.InternetExplorer, "", nCount);
                        }
                    }
            }
            catch (Exception ex)
            {
                AppLogger.LogException("Exception while doing START CLEANING ", ex);
            }
        }

        /// <summary>
        /// Relays item events from cIECleaner; exceptions thrown by subscribers are logged here
        /// rather than stopping the cleaner.
        /// </summary>
        private void oIECleaner_CleanSectionItem(eBaseScanType oBaseScanType, eBaseSubScanType oBaseSubScanType, string sGuid)
        {
            try
            {
                if (CleanSectionItem != null)
                    CleanSectionItem(oBaseScanType, oBaseSubScanType, sGuid);
            }
            catch (Exception ex)
            {
                AppLogger.LogException("Exception while doing START CLEANING ", ex);
            }
        }

        private void CleanGoogleChrome()
        {
            try
            {

                cBrowserStatus oBrowserStatus = new cBrowserStatus();
                // Same running-browser guard as IE; the three Chrome stores share one cleaner and
                // a single CleanSection event after all three.
                if (!oBrowserStatus.IsGoogleChromeRunning())
                    {
                        if (lstGCPassword.Count > 0 || lstGCCreditCard.Count > 0 || lstGCTelephone.Count > 0)
                        {
                            cChromeCleaner oChromeCleaner = new cChromeCleaner();
                            oChromeCleaner.CleanSectionItem += oChromeCleaner_CleanSectionItem;
                            if (lstGCPassword.Count > 0)
                                nCount += oChromeCleaner.CleanPassword(lstGCPassword);

                            if (lstGCCreditCard.Count > 0)
                                nCount += oChromeCleaner.CleanCreditCard(lstGCCreditCard);

                            if (lstGCTelephone.Count > 0)
                                nCount += oChromeCleaner.CleanTelephoneNumber(lstGCTelephone);

                            if (CleanSection != null)
                            CleanSection(eBaseScanType.GoogleChrome, "", nCount);
                        }
                    }
            }
            catch (Exception ex)
            {
                AppLogger.LogException("Exception while doing START CLEANING ", ex);
            }
        }

        /// <summary>
        /// Relays Chrome item events to CleanSectionItem.
        /// </summary>
        private void oChromeCleaner_CleanSectionItem(eBaseScanType oBaseScanType, eBaseSubScanType oBaseSubScanType, string sGuid)
        {
            try
            {
                if (CleanSectionItem != null)
                    CleanSectionItem(oBaseScanType, oBaseSubScanType, sGuid);
            }
            catch (Exception ex)
            {
                AppLogger.LogException("Exception while doing START CLEANING ", ex);
            }
        }

        private void CleanFirefox()
        {
            try
            {
                cBrowserStatus oBrowserStatus = new cBrowserStatus();
                if (!oBrowserStatus.IsFirefoxRunning())
                    {
                        if (lstMFPassword.Count > 0)
                        {
                            cFirefoxUtils oFirefoxDecoder = new cFirefoxUtils();
                            oFirefoxDecoder.CleanSectionItem += oFirefoxDecoder_CleanSectionItem;
                            oFirefoxDecoder.CleanPassword(lstMFPassword);
                            // Unsubscribed right after the call so this short-lived cleaner's
                            // handler list is released.
                            oFirefoxDecoder.CleanSectionItem -= oFirefoxDecoder_CleanSectionItem;
                            // The result of CleanPassword is not added, so nCount here is the
                            // total from earlier sections.
                            if (CleanSection != null)
                                CleanSection(eBaseScanType.Firefox, "", nCount);
                        }
                    }
            }
            catch (Exception ex)
            {
                AppLogger.LogException("Exception while doing START CLEANING ", ex);
            }
        }

        /// <summary>
        /// Relays Firefox item events to CleanSectionItem.
        /// </summary>
        private void oFirefoxDecoder_CleanSectionItem(eBaseScanType oBaseScanType, eBaseSubScanType oBaseSubScanType, string sGuid)
        {
            try
            {
                if (CleanSectionItem != null)
                    CleanSectionItem(oBaseScanType, oBaseSubScanType, sGuid);
            }
            catch (Exception ex)
            {
                AppLogger.LogException("Exception while doing START CLEANING ", ex);
            }
        }

        private void CleanFiles()
        {
            Dictionary<string, string> dicExistingFiles = null;
            try
            {
                //Filter out if file doesn't exist
                dicExistingFiles = dicFles.Where(X => File.Exists(X.Value)).ToDictionary(X => X.Key, X => X.Value);
                
                if (dicExistingFiles.Count > 0)
                {
                    // The subfolder is named from the last scan's date in day-month-year form, not
                    // today's date; if that date is null, .Value throws and the outer catch skips
                    // the whole section, including CleanSectionCompleted.
                    string sToday = GENERAL_SETTINGS.GetLastScanDetails().ScanDate.Value.ToString("dd-MM-yyyy");
                    cSecureFiles oSecureFile = new cSecureFiles(Path.Combine(GetFileSecurePath(), sToday));
                    oSecureFile.CleanSectionItem += oSecureFiles_CleanSectionItem;
                    // Walks every entry of dicFles; a failure on one file is logged and the loop
                    // moves on to the next.
                    foreach (var oFile in dicFles)
                    {
                        try
                        {
                            // Blocks here while paused; a stop during the pause ends the wait, and
                            // the check below then ends the loop.
                            WaitWhilePaused();
                            if (bIsStopped)
                                break;
                           

                            // Counting and events happen only when SecureFile reports success; a
                            // failure leaves nCount unchanged.
                            if (oSecureFile.SecureFile(oFile.Value))
                            {
                                nCount += 1;
                                if (CleanSectionItem != null)
                                    CleanSectionItem(eBaseScanType.FileFolder, eBaseSubScanType.None, oFile.Key);
                                if (CleanSection != null)
                                    CleanSection(eBaseScanType.FileFolder, Convert.ToString(nCount), nCount);
                            }
                        }
                        catch (Exception ex)
                        {
                            AppLogger.LogException("", ex);
                        }
                    }
                }
                else
                {
                    // Reached when none of the paths exist: every entry is counted and reported
                    // without a securing call, and no CleanSection is raised.
                    foreach (var oFile in dicFles)
                    {
                        try
                        {
                            nCount += 1;
                            if (CleanSectionItem != null)
                                CleanSectionItem(eBaseScanType.FileFolder, eBaseSubScanType.None, oFile.Key);
                        }
                        catch (Exception ex)
                        {
                            AppLogger.LogException("", ex);
                        }
                    }
                }

                if (CleanSectionCompleted != null)
                    CleanSectionCompleted(eBaseScanType.FileFolder);
            }
            catch (Exception ex)
            {
                AppLogger.LogException("Exception while doing START CLEANING ", ex);
            }
            finally
            {
                if (dicExistingFiles != null)
                    dicExistingFiles = null;
            }
        }

        /// <summary>
        /// Relays cSecureFiles item events to CleanSectionItem.
        /// </summary>
        private void oSecureFiles_CleanSectionItem(eBaseScanType oBaseScanType, eBaseSubScanType oBaseSubScanType, string sGuid)
        {
            try
            {
                if (CleanSectionItem != null)
                    CleanSectionItem(oBaseScanType, oBaseSubScanType, sGuid);
            }
            catch (Exception ex)
            {
                AppLogger.LogException("", ex);
            }
        }

        /// <summary>
        /// Secures each distinct mail once: lSecuredAttachmentPath holds the entry IDs already
        /// secured in this run, and later entries with the same ID are only reported.
        /// </summary>
        private void CleanOutlookMails()
        {
            List<string> lSecuredAttachmentPath = null;
            try 
            {
                lSecuredAttachmentPath = new List<string>();
                List<string> lstRelatedAttachmentPath = new List<string>();
                // The session is opened once before the loop and used by every SecureMail call.
                oSecureOutlook.CreateSession();

                foreach (var oMail in dicOutlook)
                {
                    try
                    {
                        WaitWhilePaused();
                        if (bIsStopped)
                            break;
                        if (CleanSection != null)
                            CleanSection(eBaseScanType.Outlook, "", nCount);
                        // For example, an attachment entry and a body entry share entry ID X; the
                        // first secures X, and the second lands here and is reported without a
                        // second SecureMail call.
                        if (lSecuredAttachmentPath.Contains(oMail.Value.sEntryId))
                        {
                            if (CleanSectionItem != null)
                                CleanSectionItem(eBaseScanType.Outlook, eBaseSubScanType.None, oMail.Key);
                            continue;
                        }

                        // True when any entry with this entry ID is marked as not an attachment,
                        // meaning the mail itself was selected and not just one of its
                        // attachments; the flag is passed to SecureMail.
                        bool bIsAttachmentExist = dicOutlook.Where(X => X.Value.sEntryId == oMail.Value.sEntryId).Where(X => X.Value.bIsAttachment == false).Count() > 0;
                        if (oSecureOutlook.SecureMail(oMail.Value.sEntryId, bIsAttachmentExist))
                        {
                            lSecuredAttachmentPath.Add(oMail.Value.sEntryId);

                            if (CleanSectionItem != null)
                                CleanSectionItem(eBaseScanType.Outlook, eBaseSubScanType.None, oMail.Key);
                        }
                        else
                        {
                            // A failed mail is logged but not added to the list, so a later entry
                            // with the same ID tries again.
                            AppLogger.WriteLogVerbose(@"Failed to secure outlook mail with EntryID %1", oMail.Value.sEntryId);
                        }
                    }
                    catch (Exception ex)
                    {
                        AppLogger.LogException("", ex);
                    }
                }
            }
            catch (Exception ex)
            {
                AppLogger.LogException("", ex);
            }
            finally
            {
                if (lSecuredAttachmentPath != null)
                    lSecuredAttachmentPath = null;
            }
        }

        /// <summary>
        /// Polls every 200 ms rather than waiting on a signal; returns as soon as bIsPaused is
        /// cleared or bIsStopped is set.
        /// </summary>
        private void WaitWhilePaused()
        {
            while (bIsPaused && !bIsStopped)
                System.Threading.Thread.Sleep(200);
        }

        /// <summary>
        /// Relays cSecureOutlook item events; it is wired in the constructor, unlike the browser
        /// and file cleaners created in each run.
        /// </summary>
        private void oSecureOutlook_CleanSectionItem(eBaseScanType oBaseScanType, eBaseSubScanType oBaseSubScanType, string sGuid)
        {
            try
            {
                if (CleanSectionItem != null)
                    CleanSectionItem(oBaseScanType, oBaseSubScanType, sGuid);
            }
            catch (Exception ex)
            {
                AppLogger.LogException("", ex);
            }
        }
    }
}
