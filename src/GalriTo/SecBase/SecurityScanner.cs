using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Management;
using System.ServiceProcess;
using System.Threading;
using System.Windows.Forms;
using GalriTo.Base;
using GalriTo.Base.FileBase;
using GalriTo.Base.BrowserBase;
using GalriTo.Base.MSOutlook;
using GalriTo.DBObjects;
using GalriTo.Settings;
using GalriTo.Update;
using FenvoTo.APMCore.Cleaner;
using App;
using Microsoft.Win32;
using FenvoTo.APMCore.Protection.Base;

namespace GalriTo.SecBase
{
    public partial class SecurityScanner
    {
		public int nPwCount;

		public int nCreditCardCount;

		public int nSocialSecurityCount;

		public int nTelephoneCount;

		public string DEFAULT_VALUEDATE_TOREPLACE;

		private SecurityScanner.delScanInitiated scanInitiatedHandler;

		private SecurityScanner.delScanSectionChanged scanSectionChangedHandler;

		private SecurityScanner.delScanSectionComplete scanSectionCompleteHandler;

		private SecurityScanner.delItemsFound itemsFoundHandler;

		private SecurityScanner.delScanProgress scanProgressHandler;

		private SecurityScanner.delScanCompleted scanCompletedHandler;

		private SecurityScanner.delItemFound itemFoundHandler;

		private SecurityScanner.delFinalizeInitialized finalizeInitializedHandler;

		private SecurityScanner.delFinalizeProgress finalizeProgressHandler;

		private SecurityScanner.delFinalizeComplete finalizeCompleteHandler;

		private SecurityScanner.delCleanInitialized cleanInitializedHandler;

		private SecurityScanner.delCleanProgress cleanProgressHandler;

		private SecurityScanner.delCleanCompleted cleanCompletedHandler;

		private cSQliteCore dbManager;

		private cScanFileFolder oScanFileFolder;

		public cScanOutlook oScanOutlook;

		public List<cExclusionItem> lstExclutionList;

		public Dictionary<string, string> dicFolderPathToScan;

		public Dictionary<cEnumsAll.eBaseSubScanType, List<object>> dicInternetExplorerResult;

		public Dictionary<cEnumsAll.eBaseSubScanType, List<object>> dicGoogleChromeResult;

		public Dictionary<cEnumsAll.eBaseSubScanType, List<object>> dicFirefoxResult;

		public Dictionary<cEnumsAll.eBaseSubScanType, List<object>> dicFileFolderResult;

		public Dictionary<cEnumsAll.eBaseSubScanType, List<object>> dicOutlookResult;

		public cCleaner oCleaner;

		private BackgroundWorker _oProcessAsyncBackgroundWorker;

		private List<string> lstOSDireictoryForExclusion;

		private cEnumsAll.eBaseScanType eScanType;

		private bool bolScanFlag1;

		private bool bolScanFlag2;

		private bool bolScanFlag3;

		private bool bolScanFlag4;

		private bool bolScanFlag5;

		private bool bolScanFlag6;

		private bool bolScanFlag7;

		private bool bolScanFlag8;

		private bool bolScanFlag9;

		private bool bolScanFlag10;

		private bool bolScanFlag11;

		private bool bolScanFlag12;

		private bool bolScanFlag13;

		private bool bolScanFlag14;

		private bool bolScanFlag15;

		private bool bolScanFlag16;

		private bool bolScanFlag17;

		private bool bolScanFlag18;

		private bool bolScanFlag19;

		private bool bolScanFlag20;

		private bool bolScanCompleted;

		private bool bolScanFlag22;

		private bool bolScanFlag23;

		private void oProcessAsyncBackgroundWorker_DoWork(object obj, DoWorkEventArgs eventArgs)
		{
			object[] array = eventArgs.Argument as object[];
			if (array.Length == 3)
			{
				string text = (string)array[0];
				cEnumsAll.eBaseSubScanType ebaseSubScanType = (cEnumsAll.eBaseSubScanType)array[1];
				List<string> list = (List<string>)array[2];
				if (text.Equals("aaaa"))
				{
					return;
				}
			}
			else
			{
				cPassword oPassword;
                if (eventArgs.Argument is cPassword)
                {
                    oPassword = (cPassword)eventArgs.Argument;
                }
			}
		}

		private void oProcessAsyncBackgroundWorker_RunWorkerCompleted(object obj, RunWorkerCompletedEventArgs eventArgs)
		{
			if (eventArgs.Error != null)
			{
				string text = "==Here is the exception log from the SecurityScanner: oProcessAsyncBackgroundWorker_RunWorkerCompleted.==" + Environment.NewLine + eventArgs.Error.ToString() + Environment.NewLine;
			}
		}

		public int ScanTelephoneCount()
		{
			return CountTelephones();
		}

		public int ScanPasswordCount()
		{
			return CountPasswords();
		}

		public int ScanCreditCardCount()
		{
			return CountCreditCards();
		}

		public int ScanSocialSecurityCount()
		{
			return CountSocialSecurity();
		}

		public void StopWorking()
		{
			// Waits at most 20 × 200 ms, about 4 seconds, for bolSttopingProcess to clear.
			// DoEvents keeps the message loop running during the wait, and the method returns
			// after the limit even if the flag is still set.
			this.staInitialScanning = false;
			int num = 0;
			while (this.bolSttopingProcess && num < 20)
			{
				cAppCore.Sleep(200);
				Application.DoEvents();
				num++;
			}
		}

		public void InitiateScanSystem()
		{
			// A new scan starts at once when fewer than three processes named "taldelio" are
			// running; otherwise it starts only if one of them has been running for more than 12
			// hours.
			bool flag = Process.GetProcessesByName("taldelio").Length >= 3;
			if (!flag)
			{
				this.StartScanSystem();
			}
			else
			{
				// The process list is read again here, so it can differ from the count checked
				// above.
				Process[] processesByName = Process.GetProcessesByName("taldelio");
				for (int i = 0; i < processesByName.Length; i++)
				{
					Process process = processesByName[i];
					process.Refresh();
					// Example: a process started at 08:00 qualifies only after 20:00 the same day.
					// The break below keeps StartScanSystem to at most one call, however many old
					// processes match.
					if (process.StartTime.AddHours(12.0) < DateTime.Now)
					{
						this.StartScanSystem();
						break;
					}
				}
			}
		}

		/// <summary>
		/// Each Trigger method passes this scanner as the sender, not the sender it was given, and
		/// does nothing when no handler is attached.
		/// </summary>
		public void TriggerScanInitiated(object sender, cScanInitiatedArgs e)
		{
			if (this.scanInitiatedHandler != null)
			{
				this.scanInitiatedHandler(this, e);
			}
		}

		public void TriggerScanSectionChanged(object sender, cScanSectionChangedArgs e)
		{
			if (this.scanSectionChangedHandler != null)
			{
				this.scanSectionChangedHandler(this, e);
			}
		}

		public void TriggerScanSectionComplete(object sender, cScanSectionCompleteArgs e)
		{
			if (this.scanSectionCompleteHandler != null)
			{
				this.scanSectionCompleteHandler(this, e);
			}
		}

		public void TriggerItemsFound(object sender, cItemsFoundArgs e)
		{
			if (this.itemsFoundHandler != null)
			{
				this.itemsFoundHandler(this, e);
			}
		}

		public void TriggerScanProgress(object sender, cScanProgressArgs e)
		{
			if (this.scanProgressHandler != null)
			{
				this.scanProgressHandler(this, e);
			}
		}

		public void TriggerScanCompleted(object sender, cScanCompletedArgs e)
		{
			// The completion flag is set and the other flags are cleared before the results are
			// updated and the cleaner runs.
			this.bolScanCompleted = true;
			this.bolScanFlag23 = false;
			this.bolScanFlag22 = false;
			this.bolScanFlag20 = false;
			this.bolScanFlag19 = false;
			this.UpdateScanResults(null, null);
			// The maintenance thread runs at the lowest priority. It starts only when the current
			// policy is above MaximumPerformance in enum order; otherwise it is built but never
			// started.
			Thread thread = new Thread(new ThreadStart(this.RunPostScanMaintenance));
			thread.Priority = ThreadPriority.Lowest;
			if (cAppCore.g_oPerformancePolicyCore.GetCurrentPolicy().ePerformancePolicy > cPerformanceManagementPolicy.ePerformancePolicy.MaximumPerformance)
			{
				thread.Start();
			}
			bool bolIncludeFolders = true;
			bool bolIncludeAll = true;
			bool bolRemoveItems = true;
			// Only the value "1" turns on removal. Any other value still runs the cleaner with
			// removal off, so found items are listed but kept.
			bool flag = cAppCore.ReadSetting("staSecOptInThreatRemoval", null).Equals("1");
			if (flag)
			{
				this.oCleaner.ItRemoveItem(bolIncludeFolders, bolIncludeAll, bolRemoveItems);
			}
			else
			{
				this.oCleaner.ItRemoveItem(true, true, false);
			}
			this.TriggerAfterCleaningListUpdate();
			cAppCore.g_oEventLogging.WriteLogEvent("Scan Completed ");
			// A deep scan updates its results a second time, after the cleaner has run.
			if (this.eScanType == cEnumsAll.eBaseScanType.apmScanType_DeepScan)
			{
				this.UpdateScanResults(null, null);
			}
			// Subscribers are called last, after cleaning, the list update and the log entry have
			// finished.
			if (this.scanCompletedHandler != null)
			{
				this.scanCompletedHandler(this, e);
			}
		}

		public void TriggerItemFound(object sender, cItemFoundArgs e)
		{
			if (this.itemFoundHandler != null)
			{
				this.itemFoundHandler(this, e);
			}
		}

		public void TriggerCleanInitilized(object sender, cCleanInitilizedArgs e)
		{
			if (this.cleanInitializedHandler != null)
			{
				this.cleanInitializedHandler(this, e);
			}
		}

		public void TriggerCleanProgress(object sender, cCleanProgressArgs e)
		{
			if (this.cleanProgressHandler != null)
			{
				this.cleanProgressHandler(this, e);
			}
		}

		public void TriggerCleanCompleted(object sender, cCleanCompletedArgs e)
		{
			if (this.cleanCompletedHandler != null)
			{
				this.cleanCompletedHandler(this, e);
			}
		}

		public delegate void delScanInitiated(object sender, cScanInitiatedArgs e);

		public delegate void delScanSectionChanged(object sender, cScanSectionChangedArgs e);

		public delegate void delScanSectionComplete(object sender, cScanSectionCompleteArgs e);

		public delegate void delItemsFound(object sender, cItemsFoundArgs e);

		public delegate void delScanProgress(object sender, cScanProgressArgs e);

		public delegate void delScanCompleted(object sender, cScanCompletedArgs e);

		public delegate void delItemFound(object sender, cItemFoundArgs e);

		public delegate void delFinalizeInitialized(object sender, cFinalizeInitializedArgs e);

		public delegate void delFinalizeProgress(object sender, cFinalizeProgressArgs e);

		public delegate void delFinalizeComplete(object sender, cFinalizeCompleteArgs e);

		public delegate void delCleanInitialized(object sender, cCleanInitilizedArgs e);

		public delegate void delCleanProgress(object sender, cCleanProgressArgs e);

		public delegate void delCleanCompleted(object sender, cCleanCompletedArgs e);
    }
}
