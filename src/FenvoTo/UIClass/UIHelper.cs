using System.Windows.Forms;
using FenvoTo.Properties;

namespace FenvoTo.UIClass
{
    /// <summary>
    /// Loads the HTML pages into the forms' WebBrowser controls.
    /// </summary>
    public class UIHelper
    {
        private const string COMMON_SCRIPT_ID = "ui_common_js";

        private static bool bAdPageDisabled;

        /// <summary>
        /// Turns the pages' promotional content (the tutorial video among it) off or on for the
        /// whole program; true when it is on afterwards.
        /// </summary>
        public static bool DisableAdPageGlobal(bool bDisable)
        {
            bAdPageDisabled = bDisable;
            return !bAdPageDisabled;
        }

        /// <summary>
        /// Shows sContent in oBrowser; the page reaches oScriptObject's public Htmf_* methods
        /// through window.external.
        /// </summary>
        public void SetBrowserContent(ref WebBrowser oBrowser, string sContent, object oScriptObject)
        {
            oBrowser.ObjectForScripting = oScriptObject;
            oBrowser.DocumentText = sContent;
        }

        /// <summary>
        /// Adds the shared script (which also adds the shared style sheet) to the loaded page,
        /// once per document.
        /// </summary>
        public void InsertStyleSheetAndJavaScript(ref WebBrowser oBrowser)
        {
            HtmlDocument oDoc = oBrowser.Document;
            if (oDoc == null || oDoc.GetElementById(COMMON_SCRIPT_ID) != null)
                return;
            HtmlElementCollection oHeads = oDoc.GetElementsByTagName("head");
            if (oHeads.Count == 0)
                return;
            HtmlElement oScript = oDoc.CreateElement("script");
            oScript.Id = COMMON_SCRIPT_ID;
            oScript.SetAttribute("type", "text/javascript");
            oScript.SetAttribute("text", Resources.ui_common_js);
            oHeads[0].AppendChild(oScript);
        }
    }
}
