using System.Collections.Generic;
using System.ComponentModel;
using GalriTo;
using GalriTo.Base;
using GalriTo.SecBase;

namespace FenvoTo
{
    /// <summary>
    /// One result of the last scan, for the threat level and the clean totals.
    /// </summary>
    public class ScanResult
    {
        public cProgressArgs.ScanTypes oScanType { get; set; }

        public eSecScanType secScanType { get; set; }

        public eSubTypes SubCategory { get; set; }
    }

    /// <summary>
    /// Drives the security scan for the main window: starts, pauses and cancels it on the
    /// scanner's worker, passes its progress on, and keeps one ScanResult per found item.
    /// </summary>
    public class MainScanner
    {
        public delegate void delKeyCount();
        public delegate void delLabelChange(string phase, string label, eSubTypes id, REG_RESULT_TYPE resType);
        public delegate void delMatchItem(cRegMainLight.ROOT_KEY root, string subkey, string value, string data, REG_RESULT_TYPE id);
        public delegate void delProcessChange();
        public delegate void delCurrentPath(string hive, string path);
        public delegate void delScanComplete();
        public delegate void delSubScanComplete(string id);
        public delegate void delScanCount(int count);

        // The registry-scan events (KeyCount, LabelChange, MatchItem, ProcessChange, CurrentPath)
        // have no source in this product's scan and are never raised.
        public event delKeyCount KeyCount;
        public event delLabelChange LabelChange;
        public event delMatchItem MatchItem;
        public event delProcessChange ProcessChange;
        public event RunWorkerCompletedEventHandler ProcessCompleted;
        public event delCurrentPath CurrentPath;
        public event delScanComplete ScanComplete;
        public event delSubScanComplete SubScanComplete;
        public event delScanCount ScanCount;

        public SecurityScanner oSecurityScanner;

        internal cRegMainLight _cLightning;

        /// <summary>
        /// Every main category with each source or option it applies to, all chosen: the scan
        /// settings used until the user saves others.
        /// </summary>
        public List<Scan_Type_Results> LsCatagory_Relations;

        public List<ScanResult> Data;

        public MainScanner()
        {
            Data = new List<ScanResult>();
            LsCatagory_Relations = new List<Scan_Type_Results>();
            AddRelations(eBaseSections.Passwords, eSubTypes.InternetExplorer, eSubTypes.Firefox, eSubTypes.GoogleChrome, eSubTypes.FileFolder, eSubTypes.Outlook);
            AddRelations(eBaseSections.CreditCard, eSubTypes.GoogleChrome, eSubTypes.FileFolder, eSubTypes.Outlook);
            AddRelations(eBaseSections.SocialSecurity, eSubTypes.FileFolder, eSubTypes.Outlook);
            AddRelations(eBaseSections.Telephone, eSubTypes.GoogleChrome, eSubTypes.FileFolder, eSubTypes.Outlook);
            AddRelations(eBaseSections.Others, eSubTypes.HiddenFiles, eSubTypes.IncludeFileTraces, eSubTypes.ScanEmailAttachment, eSubTypes.IncludeOutlookTraces);

            _cLightning = new cRegMainLight();
            oSecurityScanner = new SecurityScanner();
            oSecurityScanner.ScanInitiated += oSecurityScanner_ScanInitiated;
            oSecurityScanner.ScanSectionComplete += oSecurityScanner_ScanSectionComplete;
            oSecurityScanner.ItemsFound += oSecurityScanner_ItemsFound;
            oSecurityScanner._oProcessAsyncBackgroundWorker.RunWorkerCompleted += oProcessAsync_RunWorkerCompleted;
        }

        private void AddRelations(eBaseSections oMainCatagory, params eSubTypes[] arrSubCatagories)
        {
            foreach (eSubTypes oSubCatagory in arrSubCatagories)
                LsCatagory_Relations.Add(new Scan_Type_Results { MainCatagory = oMainCatagory, SubCatagory = oSubCatagory, SelectedState = true });
        }

        /// <summary>
        /// Starts a scan on the scanner's worker unless one is running.
        /// </summary>
        public void AsyncScan()
        {
            if (!oSecurityScanner._oProcessAsyncBackgroundWorker.IsBusy)
                oSecurityScanner._oProcessAsyncBackgroundWorker.RunWorkerAsync();
        }

        public void CancelProcessAsync()
        {
            oSecurityScanner._oProcessAsyncBackgroundWorker.CancelAsync();
        }

        /// <summary>
        /// 0 when the last scan ran to its end, 1 when it was cancelled.
        /// </summary>
        public int Stop
        {
            get { return oSecurityScanner._oProcessAsyncBackgroundWorker.CancellationPending ? 1 : 0; }
        }

        public bool PauseScan
        {
            get { return oSecurityScanner.PauseScan; }
            set { oSecurityScanner.PauseScan = value; }
        }

        public bool PauseClean
        {
            get { return oSecurityScanner.PauseClean; }
            set { oSecurityScanner.PauseClean = value; }
        }

        public bool StopClean
        {
            get { return oSecurityScanner.StopClean; }
            set { oSecurityScanner.StopClean = value; }
        }

        private void oSecurityScanner_ScanInitiated(int SectionCount)
        {
            if (ScanCount != null)
                ScanCount(SectionCount);
        }

        private void oSecurityScanner_ScanSectionComplete(cEnumsAll.eBaseScanType oBaseScanType)
        {
            if (SubScanComplete != null)
                SubScanComplete(oBaseScanType.ToString());
        }

        /// <summary>
        /// The scan sources are the first five eSubTypes, one below their eBaseScanType numbers
        /// (InternetExplorer 1 and 0 ... Outlook 5 and 4).
        /// </summary>
        private void oSecurityScanner_ItemsFound(cEnumsAll.eBaseScanType oBaseScanType, cEnumsAll.eBaseSubScanType oBaseSubScanType, object oFoundItem)
        {
            lock (Data)
                Data.Add(new ScanResult { oScanType = cProgressArgs.ScanTypes.Security, secScanType = eSecScanType.None, SubCategory = (eSubTypes)((int)oBaseScanType - 1) });
        }

        private void oProcessAsync_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (ProcessCompleted != null)
                ProcessCompleted(sender, e);
            if (ScanComplete != null)
                ScanComplete();
        }
    }
}
