/*
 * Hosts a borderless tutorial page in the form's WebBrowser control and wires it to localized
 * text, per-language images and a close callback. The constructor builds the controls and then
 * calls InitControl, which hooks DocumentCompleted before loading the embedded Tutorial resource
 * into the browser. When the page finishes loading, the handler injects styles and scripts, then
 * calls page functions in order: localized strings, control positions, step images and seal
 * visibility. Htmf_CloseTutorial closes the form, and bStartScan records whether the caller should
 * start a scan afterwards.
 */
#region Includes
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using GalriTo.Utility;
using GalriTo;
using FenvoTo.UIClass;
using System.Security.Permissions;
using Microsoft.Win32;
#endregion

namespace FenvoTo.NG
{
    [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
    [System.Runtime.InteropServices.ComVisible(true)]
    public partial class frmTutorial : Form
    {
        #region Constructor
        public frmTutorial()
        {
            InitializeComponent();

            //Set the localized strings
            InitControl();
        }
        #endregion

        #region Variables
        /// <summary>
        /// Set to true only by Htmf_CloseTutorial when it receives 1, so code that owns the form
        /// can read it after the form closes.
        /// </summary>
        public bool bStartScan = false;
        #endregion

        #region Methods
        internal void InitControl()
        {
            // The handler is attached before SetBrowserContent so the DocumentCompleted event
            // raised by that load is not missed; any exception is logged and the form stays open
            // with whatever content loaded.
            try
            {
                //Assign the document completed to make the page move. When on the document completed event
                //Call the tutorial page and set it automatically play.
                webTutorial.DocumentCompleted += webTutorial_DocumentCompleted;
                GlobalObjects.AppLogger.LogInfo("frmTutorial:InitControl", LogInfoTypes.Trace);
                UIGlobalObjects.oUIHelper.SetBrowserContent(ref webTutorial, Properties.Resources.Tutorial, this);
            }
            catch (Exception e)
            {
                GlobalObjects.AppLogger.LogException("frmTutorial::InitControl::ERROR:", e);
            }
        }
        #endregion Document Completed
        void webTutorial_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            try
            {
                // The style sheet and script must be inserted before any InvokeScript call,
                // because the functions invoked below come from them.
                WebBrowser browser = sender as WebBrowser;
                UIGlobalObjects.oUIHelper.InsertStyleSheetAndJavaScript(ref browser);

                // GetlocalizedStrings returns a positional array, so the page script reads each
                // string by its index.
                browser.Document.InvokeScript("SetLocalizedContent", GetlocalizedStrings());
                browser.Document.InvokeScript("SetControlsLocation");
                VerifyImagesAndShow();
                // Writes the DWord value 1 on every completed load; Htmf_CloseTutorial writes the
                // same value when it receives 1.
                GlobalObjects.SetCommonRegValue(Constants.GetString(44714), 1, RegistryValueKind.DWord);
                // Passes the current bIsHideAllSeal flag as the single argument, so the page can
                // show or hide that control.
                browser.Document.InvokeScript("HideOrShowSootControl", new object[] { GlobalObjects.bIsHideAllSeal });
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("frmTutorial::webTutorial_DocumentCompleted::ERROR:", ex);
            }
        }

        private void VerifyImagesAndShow()
        {
            cIniReader oIniReader = null;
            Dictionary<string, string> dataHolder = null;
            try
            {
                // English needs no images of its own, so the page keeps its built-in ones; a
                // missing images INI also leaves them unchanged.
                if (GlobalObjects.GENERAL_SETTINGS.CurrentLanguage.eLangId == cEnumsAll.LangId.English)
                    return;
                if (!File.Exists(GlobalObjects.GetImagesFileIni()))
                    return;

                oIniReader = new cIniReader(GlobalObjects.GetImagesFileIni());
                // Entries are fetched from the section named by the upper-cased short language
                // name, for example a short name "de" reads section "DE".
                dataHolder = StringLoader.FetchStringsFromINIOther(
                    oIniReader,
                    GlobalObjects.GENERAL_SETTINGS.CurrentLanguage.ShortNameAbv.ToUpper());

                // A step stays null when its key is missing or its downloaded file does not exist,
                // and CheckAndSetImages receives that null for the step.
                string sStep1 = null;
                string sStep2 = null;
                string sStep3 = null;

                if (dataHolder.ContainsKey("TUT_IMG_STEP1"))
                {
                    string sFilename = "";
                    if (GlobalObjects.IsDownloadedImageFileExist(
                        dataHolder["TUT_IMG_STEP1"], out sFilename))
                        sStep1 = Path.Combine(GlobalObjects.GetCurrentLagImagePath(), sFilename);
                }
                if (dataHolder.ContainsKey("TUT_IMG_STEP2"))
                {
                    string sFilename = "";
                    if (GlobalObjects.IsDownloadedImageFileExist(
                        dataHolder["TUT_IMG_STEP2"], out sFilename))
                        sStep2 = Path.Combine(GlobalObjects.GetCurrentLagImagePath(), sFilename);
                }
                if (dataHolder.ContainsKey("TUT_IMG_STEP3"))
                {
                    string sFilename = "";
                    if (GlobalObjects.IsDownloadedImageFileExist(
                        dataHolder["TUT_IMG_STEP3"], out sFilename))
                        sStep3 = Path.Combine(GlobalObjects.GetCurrentLagImagePath(), sFilename);
                }

                // The script call goes through the UIThread helper on webTutorial, as
                // Htmf_CloseTutorial does for Close.
                this.webTutorial.UIThread(() => webTutorial.Document.InvokeScript("CheckAndSetImages",
                    new object[] { sStep1, sStep2, sStep3 }));

            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("frmTutorial::VerifyImagesAndShow:ERROR:", ex);
            }
            finally
            {
                oIniReader = null;
                dataHolder = null;
                dataHolder = null;
            }
        }

        private string[] GetlocalizedStrings()
        {
            List<string> strArray = null;
            try
            {
                // There are 22 entries, and their order is the index contract with the page's
                // SetLocalizedContent; the SAVE and SCAN keys appear twice and fill separate slots
                // (1 and 5, 2 and 7), so removing or moving any entry shifts every later index.
                strArray = new List<string>();

                strArray.AddRange(new string[] 
                {
                    StringLoader.GetString("TUT_TITLE_PAGE_TITLE"),
                    StringLoader.GetString("TUT_OGEWIJZERD_BUTTON_SAVE_TEXT"),
                    StringLoader.GetString("TUT_OGEWIJZERD_BUTTON_SCAN_TEXT"),
                    StringLoader.GetString("TUT_OGEWIJZERD_BUTTON_SHOW_SANDS_TEXT"),
                    StringLoader.GetString("TUT_OGEWIJZERD_BUTTON_HIDE_SANDS_TEXT"),
                    StringLoader.GetString("TUT_OGEWIJZERD_BUTTON_SAVE_TEXT"),
                    StringLoader.GetString("TUT_OGEWIJZERD_BUTTON_EXPORT_TEXT"),
                    StringLoader.GetString("TUT_OGEWIJZERD_BUTTON_SCAN_TEXT"),
                    StringLoader.GetString("TUT_STEPS_PAGE_SKIP_TEXT"),
                    StringLoader.GetString("TUT_STEPS_PAGE_NEXT_TEXT"),
                    StringLoader.GetString("TUT_STEPS_PAGE_BACK_TEXT"),
                    StringLoader.GetString("TUT_STEPS_PAGE_TITLE"),
                    StringLoader.GetString("TUT_WELCOME_PAGE_STARTBUTTON_TEXT"),
                    StringLoader.GetString("TUT_WELCOME_PAGE_TITLE"),
                    StringLoader.GetString("TUT_WELCOME_PAGE_WELCOME_MESSAGE_1"),
                    StringLoader.GetString("TUT_WELCOME_PAGE_WELCOME_MESSAGE_2"),
                    StringLoader.GetString("TUT_WELCOME_PAGE_WELCOME_MESSAGE_3"),
                    StringLoader.GetString("TUT_WELCOME_PAGE_WELCOME_MESSAGE_4"),
                    StringLoader.GetString("TUT_WELCOME_PAGE_WELCOME_MESSAGE_5"),
                    StringLoader.GetString("TUT_WELCOME_PAGE_WELCOME_MESSAGE_6"),
                    StringLoader.GetString("TUT_WELCOME_PAGE_WELCOME_MESSAGE_7"),
                    StringLoader.GetString("TUT_WELCOME_PAGE_WELCOME_MESSAGE_8")
		        });

            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("frmTutorial::webTutorial_DocumentCompleted::ERROR:", ex);
            }
            return strArray.ToArray();
        }


        /* Will be called on every time, tutorial is closed, in either way*/
        public void Htmf_CloseTutorial(int nValue)
        {
            try
            {
                // The value 1 marks a close that should start a scan and also writes the same
                // registry value as the load handler; any other value only closes the form.
                if (nValue == 1)
                {
                    bStartScan = true;
                    /* Call the UI set Tut set, whether to show first time execution*/
                    GlobalObjects.SetCommonRegValue(Constants.GetString(44714), 1, RegistryValueKind.DWord);
                }
                // Any system sound is stopped before closing, on every close path that reaches
                // this line.
                cSoundManager.StopSystemSound();
                this.UIThread(() => this.Close());
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("frmTutorial::webTutorial_DocumentCompleted::ERROR:", ex);
            }            
        }

        protected override void Dispose(bool disposing)
        {
            // Releases the designer container only when disposing from code, not from the
            // finalizer path, before the base Form releases its own resources.
            if(disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }
    }
}
