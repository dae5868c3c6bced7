/*
 * Shows the user's scan exclusions in an embedded HTML page and lets the user add, edit and delete
 * them. When the page finishes loading, the control injects its style sheet and script, sends the
 * localized labels, and then fills the page with one row per exclusion. The add, edit and delete
 * handlers open a dialog or a confirmation and then rebuild the whole list, rather than patching
 * single rows. The list itself lives on the main form's scanner, in lstExclutionList, so this
 * control shares that state with the rest of the program.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Security.Permissions;
using System.Windows.Forms;
using GalriTo;
using GalriTo.Settings;
using FenvoTo.PS;
using FenvoTo.Properties;
using FenvoTo.UIClass;

// ReSharper disable once CheckNamespace
namespace FenvoTo.UC
{
    /// <summary>
    /// ComVisible exposes the public members to COM, which is how script in a WebBrowser page can
    /// reach a host object. The Htmf_Add, Htmf_Edit and Htmf_Delete handlers take only strings or
    /// nothing, so such script can call them.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
    public class ucSettingExclusion : UserControl
    {
        public ucSettingExclusion()
        {
            InitializeComponent();
            InitControl();
        }

        internal void InitControl()
        {
            // The handler is attached before the content is set, so the DocumentCompleted event
            // raised by that load is not missed. All script calls must wait for this event,
            // because the page functions do not exist before it.
            webExclusion.DocumentCompleted += webExclusion_DocumentCompleted;
            UIGlobalObjects.oUIHelper.SetBrowserContent(ref webExclusion, Resources.SettingsExclusion, this);
        }

        private void webExclusion_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            var webBrowser = sender as WebBrowser;
            // The order matters: the style sheet and script are inserted first, because
            // setLocalization and the list functions called next are page script.
            UIGlobalObjects.oUIHelper.InsertStyleSheetAndJavaScript(ref webBrowser);
            webBrowser.Document.InvokeScript("setLocalization", GetlocalizedStrings());
            LoadExclusionList();
        }

        /// <summary>
        /// Returns the six labels in a fixed order, and setLocalization receives them as separate
        /// arguments, so reordering or inserting a string shifts every label on the page. If any
        /// lookup throws, the array initializer fails before AddRange runs, so an empty array is
        /// returned instead of a partial one.
        /// </summary>
        private string[] GetlocalizedStrings()
        {
            List<string> lstStrings = null;
            try
            {
                lstStrings = new List<string>();
                lstStrings.AddRange(new[]
                {
                    StringLoader.GetString("LastScanned"),
                    StringLoader.GetString("Type"),
                    StringLoader.GetString("Name"),
                    StringLoader.GetString("HdAdd_lbl"),
                    StringLoader.GetString("lblEmpty"),
                    StringLoader.GetString("HighRisk")
                });

            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException(@"ucSettingExclusion::Could not localize string", ex);
            }
            return lstStrings.ToArray();
        }

        /// <summary>
        /// Reloads only when the dialog closed with OK. A cancelled dialog leaves both the list and
        /// the page untouched.
        /// </summary>
        public void Htmf_Add()
        {
            try
            {
                if (AddExclusion())
                {
                    LoadExclusionList();
                }
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException(@"ucSettingExclusion::Exception while Adding Exclusion", ex);
            }
        }

        /// <summary>
        /// Items are matched by the string form of oGuid, the same string GetExclusionData puts in
        /// each row. If no item matches, nothing happens and no dialog opens.
        /// </summary>
        public void Htmf_Edit(string sGuid)
        {
            try
            {
                var oExclusionItem = Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.lstExclutionList.FirstOrDefault(X => Convert.ToString(X.oGuid) == sGuid);
                if (oExclusionItem != null)
                {
                    if (EditExclusion(oExclusionItem))
                    {
                        LoadExclusionList();
                    }
                }
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException(@"ucSettingExclusion::Exception while Editing Exclusion", ex);
            }
        }
        /// <summary>
        /// Asks for confirmation first. A No answer leaves the list, the stored file and the page
        /// unchanged.
        /// </summary>
        public void Htmf_Delete(string sGuid)
        {
            try
            {
                DialogResult result = MessageBox.Show(this, StringLoader.GetString("ExclusionDeleteMessage"), GlobalObjects.GetProductNameDesc(), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (DialogResult.Yes == result)
                {
                    // SingleOrDefault returns null when no item matches, and Remove(null) then
                    // removes nothing. If two items share the GUID string, it throws, and the
                    // catch below logs the error, so nothing is saved.
                    Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.lstExclutionList.Remove(Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.lstExclutionList.SingleOrDefault(X => Convert.ToString(X.oGuid) == sGuid));
                    // The edited list is written encrypted to the exclusion list path. The page is
                    // refreshed only if that write reports success; on failure the item stays
                    // removed in memory while the page still shows it.
                    if (GlobalObjects.SERIALIZE_DATA.SerializeDataEnc(ref Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.lstExclutionList, GlobalObjects.GetExlcusionListPath()))
                    {
                        LoadExclusionList();
                    }
                }
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException(@"ucSettingExclusion::Exception while Deleting Exclusion", ex);
            }
        }

        /// <summary>
        /// Opens the manual exclusion dialog with no item to edit. Only the dialog's result is
        /// checked here, and the list is not changed directly; the caller reloads it from
        /// GlobalObjects.oExclusion.
        /// </summary>
        public bool AddExclusion()
        {
            try
            {
                var oAddExclusionItemForm = new frmManualExclusion();
                Program.oMainfrmRef.SHOW_DIALOG_FADED_BG(oAddExclusionItemForm, true);

                if (oAddExclusionItemForm.DialogResult == DialogResult.OK)
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException(@"ucSettingExclusion::Exception while Adding exclsuion", ex);
            }
            return false;
        }
        /// <summary>
        /// Requires a loaded document. Before DocumentCompleted, WebBrowser.Document is null, and
        /// the resulting exception is caught and logged after the in-memory list has already been
        /// replaced.
        /// </summary>
        internal void LoadExclusionList()
        {
            try
            {
                // Clearing the old list instance also empties it for any other code still holding
                // a reference to it, before the field is pointed at the new sorted list.
                Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.lstExclutionList.Clear();
                // Rows come out newest first. For example, items dated on the 3rd, 1st and 5th are
                // shown in the order 5th, 3rd, 1st.
                Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.lstExclutionList = GlobalObjects.oExclusion.GetExclusionList().OrderByDescending(X => X.oDateTime).ToList();

                // The page is emptied first so that the rows added below replace the old ones
                // instead of being appended after them.
                webExclusion.Document.InvokeScript(@"ClearExclusionList", new object[] { @"ClearList" });
                Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.lstExclutionList.ForEach(X =>
                {
                    webExclusion.Document.InvokeScript(@"populateExclusionList", GetExclusionData(X));
                });
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException(@"ucSettingExclusion::Exception While Loading Exclusion List", ex);
            }
        }

        /// <summary>
        /// Passes the existing item to the dialog so that it opens for editing. As with adding, the
        /// caller reloads only on OK.
        /// </summary>
        internal bool EditExclusion(cExclusionItem oExclusionItem)
        {
            try
            {
                var formExclsuionItemEditForm = new frmManualExclusion(oExclusionItem);
                Program.oMainfrmRef.SHOW_DIALOG_FADED_BG(formExclsuionItemEditForm, true);
                if (formExclsuionItemEditForm.DialogResult == DialogResult.OK)
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException(@"ucSettingExclusion::Exception while Editing Exlcusion", ex);
            }
            return false;
        }
        /// <summary>
        /// Builds the ten arguments that populateExclusionList receives for one row: the container
        /// id, the localized type name, the displayed value, the GUID string, the raw value, a
        /// flag, and four localized alert and risk labels. The list is created outside the try, so
        /// an exception returns only the entries added so far.
        /// </summary>
        internal object[] GetExclusionData(cExclusionItem oExclusionItem)
        {
            List<object> lstExclsuionItemdata = null;
            lstExclsuionItemdata = new List<object>();
            try
            {
                switch (oExclusionItem.oExclusionType)
                {
                    // Passwords are shown through FormatePwForHide, while the raw value is still
                    // sent as the fifth argument.
                    case cEnumsAll.eBaseSubScanType.ePasswords:
                        lstExclsuionItemdata.Add("divType");
                        lstExclsuionItemdata.Add(StringLoader.GetString(EnumHelper.URLOf(oExclusionItem.oExclusionType)));
                        lstExclsuionItemdata.Add(GlobalObjects.FormatePwForHide(oExclusionItem.sTypeValue));
                        lstExclsuionItemdata.Add(Convert.ToString(oExclusionItem.oGuid));
                        lstExclsuionItemdata.Add(Convert.ToString(oExclusionItem.sTypeValue));
                        lstExclsuionItemdata.Add(true);
                        lstExclsuionItemdata.Add(StringLoader.GetString("HighRiskIPMAlertText"));
                        lstExclsuionItemdata.Add(StringLoader.GetString("HighRiskIPMAlert"));
                        lstExclsuionItemdata.Add(StringLoader.GetString("Risk_High"));
                        lstExclsuionItemdata.Add(StringLoader.GetString("ExcludeFully"));
                        break;
                    // Credit card entries follow the password layout but are masked with
                    // FormateCreditCardForHide instead.
                    case cEnumsAll.eBaseSubScanType.eCreditCardInformation:
                        lstExclsuionItemdata.Add("divType");
                        lstExclsuionItemdata.Add(StringLoader.GetString(EnumHelper.URLOf(oExclusionItem.oExclusionType)));
                        lstExclsuionItemdata.Add(GlobalObjects.FormateCreditCardForHide(oExclusionItem.sTypeValue));
                        lstExclsuionItemdata.Add(Convert.ToString(oExclusionItem.oGuid));
                        lstExclsuionItemdata.Add(Convert.ToString(oExclusionItem.sTypeValue));
                        lstExclsuionItemdata.Add(true);
                        lstExclsuionItemdata.Add(StringLoader.GetString("HighRiskIPMAlertText"));
                        lstExclsuionItemdata.Add(StringLoader.GetString("HighRiskIPMAlert"));
                        lstExclsuionItemdata.Add(StringLoader.GetString("Risk_High"));
                        lstExclsuionItemdata.Add(StringLoader.GetString("ExcludeFully"));
                        break;
                    // Files and folders show their value unmasked, each in its own container, and
                    // they send false where the type-based entries send true.
                    case cEnumsAll.eBaseSubScanType.eFiles:
                        lstExclsuionItemdata.Add("divFile");
                        lstExclsuionItemdata.Add(StringLoader.GetString(EnumHelper.URLOf(oExclusionItem.oExclusionType)));
                        lstExclsuionItemdata.Add(oExclusionItem.sTypeValue);
                        lstExclsuionItemdata.Add(Convert.ToString(oExclusionItem.oGuid));
                        lstExclsuionItemdata.Add(Convert.ToString(oExclusionItem.sTypeValue));
                        lstExclsuionItemdata.Add(false);
                        lstExclsuionItemdata.Add(StringLoader.GetString("HighRiskIPMAlertText"));
                        lstExclsuionItemdata.Add(StringLoader.GetString("HighRiskIPMAlert"));
                        lstExclsuionItemdata.Add(StringLoader.GetString("Risk_High"));
                        lstExclsuionItemdata.Add(StringLoader.GetString("ExcludeFully"));
                        break;
                    case cEnumsAll.eBaseSubScanType.eFolder:
                        lstExclsuionItemdata.Add("divFolder");
                        lstExclsuionItemdata.Add(StringLoader.GetString(EnumHelper.URLOf(oExclusionItem.oExclusionType)));
                        lstExclsuionItemdata.Add(oExclusionItem.sTypeValue);
                        lstExclsuionItemdata.Add(Convert.ToString(oExclusionItem.oGuid));
                        lstExclsuionItemdata.Add(Convert.ToString(oExclusionItem.sTypeValue));
                        lstExclsuionItemdata.Add(false);
                        lstExclsuionItemdata.Add(StringLoader.GetString("HighRiskIPMAlertText"));
                        lstExclsuionItemdata.Add(StringLoader.GetString("HighRiskIPMAlert"));
                        lstExclsuionItemdata.Add(StringLoader.GetString("Risk_High"));
                        lstExclsuionItemdata.Add(StringLoader.GetString("ExcludeFully"));
                        break;
                    // Any other exclusion type goes into divType and shows its value unmasked,
                    // with the flag set to true.
                    default:
                        lstExclsuionItemdata.Add("divType");
                        lstExclsuionItemdata.Add(StringLoader.GetString(EnumHelper.URLOf(oExclusionItem.oExclusionType)));
                        lstExclsuionItemdata.Add(oExclusionItem.sTypeValue);
                        lstExclsuionItemdata.Add(Convert.ToString(oExclusionItem.oGuid));
                        lstExclsuionItemdata.Add(Convert.ToString(oExclusionItem.sTypeValue));
                        lstExclsuionItemdata.Add(true);
                        lstExclsuionItemdata.Add(StringLoader.GetString("HighRiskIPMAlertText"));
                        lstExclsuionItemdata.Add(StringLoader.GetString("HighRiskIPMAlert"));
                        lstExclsuionItemdata.Add(StringLoader.GetString("Risk_High"));
                        lstExclsuionItemdata.Add(StringLoader.GetString("ExcludeFully"));
                        break;
                }
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException(@"ucSettingExclusion::Exception while formatiing ExclsuionList", ex);
            }
            return lstExclsuionItemdata.ToArray();
        }

        /// <summary>
        /// Disposes the designer container when one exists, then lets the base class release the
        /// control and its child browser.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The browser fills the control, and its context menu, keyboard shortcuts and scrollbars
        /// are all turned off, so the page alone decides what the user can do.
        /// </summary>
        private void InitializeComponent()
        {
            this.webExclusion = new System.Windows.Forms.WebBrowser();
            this.SuspendLayout();
            this.webExclusion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webExclusion.IsWebBrowserContextMenuEnabled = false;
            this.webExclusion.Location = new System.Drawing.Point(0, 0);
            this.webExclusion.MinimumSize = new System.Drawing.Size(20, 20);
            this.webExclusion.Name = "webExclusion";
            this.webExclusion.ScrollBarsEnabled = false;
            this.webExclusion.Size = new System.Drawing.Size(773, 406);
            this.webExclusion.TabIndex = 2;
            this.webExclusion.WebBrowserShortcutsEnabled = false;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.webExclusion);
            this.Font = new System.Drawing.Font("Open Sans", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.Name = "ucSettingExclusion";
            this.Size = new System.Drawing.Size(773, 406);
            this.ResumeLayout(false);

        }
        #region Fields
        private IContainer components;
        /// <summary>
        /// Public, and used through its Document for every script call in this control.
        /// </summary>
        public WebBrowser webExclusion;
        #endregion
    }
}
