/*
 * Entry point that cleans the command-line arguments and keeps a single running copy. Each
 * argument has embedded fragments such as `" silent="true` stripped, then is lowercased and
 * trimmed. When StartInstance reports another copy, the arguments are forwarded to it and this
 * process exits; with /silent, this process first runs its own main frame until it closes. Licence
 * details are read before any frame is created.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using GalriTo.Base;
using System.Runtime.CompilerServices;

namespace FenvoTo
{
    internal static class Program
    {
        internal static frmOuterFrame oMainfrmRef;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsRunAsAdministrator()
        {
            var principal = new System.Security.Principal.WindowsPrincipal(System.Security.Principal.WindowsIdentity.GetCurrent());
            return principal.IsInRole(System.Security.Principal.WindowsBuiltInRole.Administrator);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // For example, `/Silent" hide="true` becomes `/silent`, so later checks can compare
            // against lowercase literals.
            args = args.Select(x => x.Replace("\" slave=\"true", string.Empty).Replace("\" silent=\"true", string.Empty).Replace("\" hide=\"true", string.Empty).ToLower().Trim()).ToArray();
            if (!OneInstanceController.StartInstance())
            {
                // Failures in the silent run are ignored, so the arguments are still forwarded
                // afterwards.
                if (args.Contains("/silent"))
                {
                    try
                    {
                        LoadTrialInfo();
                        Application.Run(new frmOuterFrame(args));
                    }
                    catch (Exception)
                    {
                    }
                }
                // Arguments are joined with '~', which the first copy splits them on, so
                // {"/clickone", "x"} arrives as "/clickone~x".
                OneInstanceController.ShowFirstInstance(string.Join("~", args));
                Application.Exit();
                Environment.Exit(0); //Exit in case it fails to close application
            }
            else
            {
                LoadTrialInfo();
                Application.Run(new frmOuterFrame(args));
            }
        }

        /// <summary>
        /// Exceptions are swallowed so that a failed registry read still lets the application
        /// start.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void LoadTrialInfo()
        {
            try
            {
                GalriTo.GlobalObjects.LicManager.GetActivationDetailsFromReg();
                // This must follow the registry read, or the web-side manager would receive
                // details that have not been loaded yet.
                UIClass.UIGlobalObjects.LicMWeb.regDetails = GalriTo.GlobalObjects.LicManager.regDetails;
                GalriTo.GlobalObjects.oHelper.UpdateStartMenuBuyNow();
            }
            catch (Exception) { }
        }
    }
}
