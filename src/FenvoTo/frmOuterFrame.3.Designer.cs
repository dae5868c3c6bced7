using FenvoTo.FRMS;
using System.Windows.Forms;

namespace FenvoTo
{
    public partial class frmOuterFrame : Form
    {
        internal enum eChildTabs
        {
            NotSelected,
            APM_Home,
            APM_Scan,
            APM_Results,
            APM_Cleaner,
            APM_Finish,
            APM_ScanResult,
            MainContainer = APM_Home,
            HelpAndSupport = NotSelected
        }
        internal enum eMainScreen
        {
            NotSelected,
            Overview,
            Scan,
            ScanMyAccount,
            Settings,
            RegisterNow,
            Home = Overview,
            Dashboard = Scan,
            Myaccount = ScanMyAccount,
            HelpAndSupport = RegisterNow
        }
    }
}
