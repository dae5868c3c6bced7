/*
 * Carries a snapshot of scan progress: the overall current and total counts as longs, the path and
 * sections being scanned, item counts, and separate current and total counters for security and
 * registry scanning. Only CurrentProgressPercent computes anything; every other member just stores
 * what the caller sets, so the percentage is only right when CurrentProgressValue and
 * TotalProgressValue are set together.
 */
using System;
using GalriTo.SecBase;
using static GalriTo.cEnumsAll;

namespace GalriTo.Base
{
    public class cProgressArgs
    {
        /// <summary>
        /// What produced a scan result (MainScanner.Data).
        /// </summary>
        public enum ScanTypes
        {
            Security,
            Registry
        }

        private long totalProgressValue;
        private long currentProgressValue;
        private String currentScanPath;
        private String scanSectionText;
        private eSubTypes scanSubSection;
        private eBaseSections mainScanSection;
        private int totalItemsScanned;
        private int currentSectionItemFound;
        private eSecScanType secScanTypeValue;
        /// <summary>
        /// Security and registry each keep their own int counter pair, apart from the long overall
        /// pair used for the percentage.
        /// </summary>
        private int securityCurrentValue;
        private int securityTotalValue;
        private int regCurrentValue;
        private int regTotalValue;
        public long TotalProgressValue { get => totalProgressValue; set => totalProgressValue = value; }
        public decimal CurrentProgressPercent
        {
            get
            {
                // Returns 1, not 0, when either value is 0, which also avoids dividing by zero;
                // otherwise it rounds current/total*100 up, e.g. 1 of 3 gives 33.33 and then 34.
                // Nothing clamps the result, so a current above the total gives more than 100,
                // e.g. 5 of 4 gives 125.
                if (CurrentProgressValue == 0 || TotalProgressValue == 0)
                {
                    return 1;
                }
                return Math.Ceiling(Convert.ToDecimal(Convert.ToDecimal(CurrentProgressValue) / Convert.ToDecimal(TotalProgressValue) * 100));
            }
        }
        public long CurrentProgressValue { get => currentProgressValue; set => currentProgressValue = value; }
        public String CurrentScanPath { get => currentScanPath; set => currentScanPath = value; }
        public String ScanSectionText { get => scanSectionText; set => scanSectionText = value; }
        public eSubTypes ScanSubSection { get => scanSubSection; set => scanSubSection = value; }
        public eBaseSections MainScanSection { get => mainScanSection; set => mainScanSection = value; }
        public int TotalItemsScanned { get => totalItemsScanned; set => totalItemsScanned = value; }
        public int CurrentSectionItemFound { get => currentSectionItemFound; set => currentSectionItemFound = value; }
        public eSecScanType secScanType { get => secScanTypeValue; set => secScanTypeValue = value; }
        public int SecurityCurrentValue { get => securityCurrentValue; set => securityCurrentValue = value; }
        public int SecurityTotalValue { get => securityTotalValue; set => securityTotalValue = value; }
        public int RegCurrentValue { get => regCurrentValue; set => regCurrentValue = value; }
        public int RegTotaltValue { get => regTotalValue; set => regTotalValue = value; }
    }
}
