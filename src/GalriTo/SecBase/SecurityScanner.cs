/*
 * Holds the state of a scanner: four public counters, handler delegates for the scan, finalize and
 * clean stages, a SQLite core, file/folder and Outlook scanners, an exclusion list, a folder-path
 * map, a cleaner and a background worker. The worker's DoWork handler unpacks its argument in one
 * of two shapes, and its RunWorkerCompleted handler formats any exception DoWork threw. The four
 * Scan*Count methods expose counts by calling the matching Get*Count method.
 */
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
using FenvoTo.APMCore.Cleaner;
using Microsoft.Win32;

namespace GalriTo.SecBase
{
    public partial class SecurityScanner
    {
		public int nPwCount;

		public int nCreditCardCount;

		public int nSocialSecurityCount;

		public int nTelephoneCount;

		public string DEFAULT_VALUEDATE_TOREPLACE;

		/// <summary>
		/// The handler fields are grouped by stage: scan (initiated, section changed or complete,
		/// progress, completed, item or items found), finalize (initialized, progress, complete)
		/// and clean (initialized, progress, completed).
		/// </summary>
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

		public cCleaner oCleaner;

		internal BackgroundWorker _oProcessAsyncBackgroundWorker;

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

		/// <summary>
		/// The argument comes in one of two shapes: an object[] of exactly three elements, or a
		/// cPassword; which shape arrives picks the branch.
		/// </summary>
		private void oProcessAsyncBackgroundWorker_DoWork(object obj, DoWorkEventArgs eventArgs)
		{
			object[] array = eventArgs.Argument as object[];
			// Elements must be in the order string, eBaseSubScanType, List<string>, or the casts
			// throw InvalidCastException; an array of any other length goes to the else branch.
			if (array.Length == 3)
			{
				string text = (string)array[0];
				cEnumsAll.eBaseSubScanType ebaseSubScanType = (cEnumsAll.eBaseSubScanType)array[1];
				List<string> list = (List<string>)array[2];
				// The string "aaaa" makes the handler return at once, before anything else is done
				// with the unpacked values.
				if (text.Equals("aaaa"))
				{
					return;
				}
			}
			else
			{
				cPassword oPassword;
                // The type check means an argument of another type skips the cast instead of
                // throwing.
                if (eventArgs.Argument is cPassword)
                {
                    oPassword = (cPassword)eventArgs.Argument;
                }
			}
		}

		private void oProcessAsyncBackgroundWorker_RunWorkerCompleted(object obj, RunWorkerCompletedEventArgs eventArgs)
		{
			// Error is non-null when DoWork ended by throwing.
			if (eventArgs.Error != null)
			{
				// The exception's ToString output, which includes its stack trace, is framed by a
				// header naming this handler and by line breaks so it reads as one log block.
				string text = "==Here is the exception log from the SecurityScanner: oProcessAsyncBackgroundWorker_RunWorkerCompleted.==" + Environment.NewLine + eventArgs.Error.ToString() + Environment.NewLine;
			}
		}

		/// <summary>
		/// Each Scan*Count method returns its Get*Count result directly, with no caching in this
		/// class.
		/// </summary>
		public int ScanTelephoneCount()
		{
			return GetTelephoneCount();
		}

		public int ScanPasswordCount()
		{
			return GetPasswordCount();
		}

		public int ScanCreditCardCount()
		{
			return GetCreditCardCount();
		}

		public int ScanSocialSecurityCount()
		{
			return GetSocialSecurityCount();
		}
    }
}
