/*
 * Hosts the scan results page for identity traces (passwords, credit cards, social security
 * numbers and telephones) in a WebBrowser and lets the page drive the window. InitControl hooks
 * DocumentCompleted and then loads the page. When loading finishes, the handler injects style
 * sheet and script, fills the button text, traces and menus, restores the window and tells the
 * page whether seals are hidden. The public Htmf_ methods maximize, restore, close, protect or
 * switch the active tab, and a tab switch stores the new tab in oInnerMainSubScan before the
 * traces are reset. The row markup templates are built once per instance in InitializeHTML, and
 * each method logs its own exceptions instead of throwing them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GalriTo;
using FenvoTo.UIClass;
using FenvoTo.Properties;

namespace FenvoTo.PS
{
  using Exception = System.Exception;


  [global::System.Runtime.InteropServices.ComVisible(true)]
  [global::System.Security.Permissions.PermissionSet(global::System.Security.Permissions.SecurityAction.Demand, Name="FullTrust")]
  public partial class frmResult : Form
  {
    /// <summary>
    /// Set to true only by Htmf_Protect, just before it closes the form, so code that reads it
    /// after closing can tell a protect close from a plain close.
    /// </summary>
    public bool bIsProtectClose;
    /// <summary>
    /// Starts as None in both constructors and is not changed anywhere in this class.
    /// </summary>
    private GalriTo.cEnumsAll.eBaseScanType oLeftMainScan;
    /// <summary>
    /// The active top tab: the constructor's argument, or Passwords for the parameterless form,
    /// replaced on each Htmf_switchTopTabs call.
    /// </summary>
    public GalriTo.cEnumsAll.eBaseSubScanType oInnerMainSubScan;
    /// <summary>
    /// Row markup templates for string.Format, one per trace kind and source; InitializeHTML fills
    /// them, and until then they hold the empty strings set by the constructors.
    /// </summary>
    private string sRowFlePw;
    private string sRowPw;
    private string sRowOutlookPw;
    private string sRowCreditCard;
    private string sRowCreditCardBrowser;
    private string sRowCreditCardOutlook;
    private string sRowSocialSecurity;
    private string sRowSocialSecurityOutlook;
    private string sRowTelephone;
    private string sRowTelephoneBrowser;
    private string sRowTelephoneOutlook;
    /// <summary>
    /// Starts true in both constructors; nothing in this class changes it.
    /// </summary>
    private bool bIsShowUncheckMessage;
    private IContainer components;
    public WebBrowser webResults;
    public BackgroundWorker bgLoadResult;

    /// <summary>
    /// The page's all-eyes state: "true" in the value of element OpenAllEyes while the traces
    /// are shown masked. The sorts put it back on the rebuilt rows, and the detail dialogs open
    /// with it.
    /// </summary>
    private bool bOpenAllEyesTraces
    {
      // Needs a loaded document that contains OpenAllEyes, or the element lookup throws a
      // NullReferenceException; Convert.ToBoolean accepts "true" or "false" in any case, and any
      // other text throws a FormatException.
      get { return Convert.ToBoolean(this.webResults.Document.GetElementById("OpenAllEyes").GetAttribute("value")); }
    }

    // Constructor
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public frmResult(GalriTo.cEnumsAll.eBaseSubScanType osubType)
    {
      // Every template starts empty so that a failure inside InitializeHTML leaves empty strings
      // rather than null ones.
      this.sRowFlePw = "";
      this.sRowPw = "";
      this.sRowOutlookPw = "";
      this.sRowCreditCard = "";
      this.sRowCreditCardBrowser = "";
      this.sRowCreditCardOutlook = "";
      this.sRowSocialSecurity = "";
      this.sRowSocialSecurityOutlook = "";
      this.sRowTelephone = "";
      this.sRowTelephoneBrowser = "";
      this.sRowTelephoneOutlook = "";
      this.bIsShowUncheckMessage = true;
      try
      {
        // The cap is applied before InitializeComponent, so a maximized window is limited to the
        // primary screen's working area, which excludes the taskbar.
        this.MaximumSize = Screen.PrimaryScreen.WorkingArea.Size;
        this.InitializeComponent();
        this.oLeftMainScan = GalriTo.cEnumsAll.eBaseScanType.None;
        this.oInnerMainSubScan = osubType;
        // Any exception here is only logged, so the form can still be created with some steps
        // skipped, for example with its templates left empty.
        this.InitializeHTML();
      }
      catch (Exception value) 
      {
        GlobalObjects.AppLogger.LogException("frmResult_New", value);
      }
    }
    
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public frmResult()
    {
      // Same set-up as the other constructor, except that the starting tab is fixed to Passwords.
      this.sRowFlePw = "";
      this.sRowPw = "";
      this.sRowOutlookPw = "";
      this.sRowCreditCard = "";
      this.sRowCreditCardBrowser = "";
      this.sRowCreditCardOutlook = "";
      this.sRowSocialSecurity = "";
      this.sRowSocialSecurityOutlook = "";
      this.sRowTelephone = "";
      this.sRowTelephoneBrowser = "";
      this.sRowTelephoneOutlook = "";
      this.bIsShowUncheckMessage = true;

      try
      {
        this.MaximumSize = Screen.PrimaryScreen.WorkingArea.Size;
        this.InitializeComponent();
        this.oLeftMainScan = GalriTo.cEnumsAll.eBaseScanType.None;
        this.oInnerMainSubScan = GalriTo.cEnumsAll.eBaseSubScanType.Passwords;
        this.InitializeHTML();
      }
      catch (Exception value) 
      {
        GlobalObjects.AppLogger.LogException("frmResult_New", value);
      }
    }
    
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void InitializeHTML()
    {

      try 
      {
        // The placeholders work like this: {0} is the row id, {1} is extra attribute text placed
        // on the tr, and {2} is both the checkbox value and the first text cell. The later numbers
        // fill the remaining cells, so this file-password row takes seven format arguments ({0}
        // through {6}).
        this.sRowFlePw = "<tr id='{0}' {1}> <td> <div class=\"checkbox\"> <input id=\"" + 0 + "\" type=\"checkbox\"  " + 1 + " value=\"{2}\"  onclick=\"interop.countCheckboxes('" + 0 + "','" + 1 + "')\" ";
        this.sRowFlePw += "  /><label for=\"" + 0 + "\"></label></div> </td><td >{2}</td> <td class=\"row-fixed-40\">{3}</td> <td class=\"row-fixed-20\">{4}</td> <td class=\"row-fixed-20\">{5}</td> <td class=\"row-fixed-10\">{6}</td></tr>";
        // The password row has one column fewer than the file row, so its last placeholder is {5}
        // and it needs six arguments.
        this.sRowPw = "<tr id='{0}' {1}> <td> <div class=\"checkbox\"> <input id=\"" + 0 + "\" type=\"checkbox\"  " + 1 + " value=\"{2}\"  onclick=\"interop.countCheckboxes('" + 0 + "','" + 1 + "')\" ";

        this.sRowPw += "  /><label for=\"" + 0 + "\"></label></div> </td> <td class=\"elip-wid\">{2}</td> <td class=\"elip-wid\">{3}</td>    <td class=\"row-fixed-20\">{4}</td><td class=\"row-fixed-10\">{5}</td></tr>";
        // The Outlook password row adds a third ellipsized column, which brings it back to seven
        // arguments.
        this.sRowOutlookPw = "<tr id='{0}' {1}> <td> <div class=\"checkbox\"> <input id=\"" + 0 + "\" type=\"checkbox\"  " + 1 + " value=\"{2}\"  onclick=\"interop.countCheckboxes('" + 0 + "','" + 1 + "')\" ";

        this.sRowOutlookPw += "  /><label for=\"" + 0 + "\"></label></div> </td> <td class=\"elip-wid\">{2}</td><td class=\"elip-wid\">{3}</td> <td class=\"elip-wid\">{4}</td> <td class=\"row-fixed-20\">{5}</td><td class=\"row-fixed-10\">{6}</td></tr>";
        this.sRowCreditCard = "<tr id='{0}' {1}> <td> <div class=\"checkbox\">     <input id=\"" + 0 + "\" type=\"checkbox\"  " + 1 + " value=\"{2}\" onclick=\"interop.countCheckboxes('" + 0 + "','" + 1 + "')\" ";
        this.sRowCreditCard += "/><label for=\"" + 0 + "\"></label></div> </td> <td class=\"elip-wid\">{2}</td><td class=\"elip-wid\">{3}</td> <td class=\"elip-wid\">{4}</td>    <td class=\"row-fixed-10\">{5}</td></tr>";
        // This tr has no {1} slot, so any attribute text passed as argument 1 is dropped for
        // browser credit-card rows.
        this.sRowCreditCardBrowser = "<tr id='{0}' > <td> <div class=\"checkbox\"> <input id=\"" + 0 + "\" type=\"checkbox\"  " + 1 + " value=\"{2}\"  onclick=\"interop.countCheckboxes('" + 0 + "','" + 1 + "')\" ";

        this.sRowCreditCardBrowser += "  /><label for=\"" + 0 + "\"></label></div> </td> <td class=\"elip-wid\">{2}</td> <td class=\"elip-wid\">{3}</td>  <td class=\"elip-wid\">{4}</td> <td class=\"row-fixed-10\">{5}</td></tr>";
        // The Outlook credit-card row has four ellipsized cells, {2} through {5}, and ends with
        // {6}.
        this.sRowCreditCardOutlook = "<tr id='{0}' {1}> <td> <div class=\"checkbox\"> <input id=\"" + 0 + "\" type=\"checkbox\"  " + 1 + " value=\"{2}\"  onclick=\"interop.countCheckboxes('" + 0 + "','" + 1 + "')\" ";

        this.sRowCreditCardOutlook += "  /><label for=\"" + 0 + "\"></label></div> </td> <td class=\"elip-wid\">{2}</td> <td class=\"elip-wid\">{3}</td>  <td class=\"elip-wid\">{4}</td> <td class=\"elip-wid\">{5}</td> <td class=\"row-fixed-10\">{6}</td></tr>";
        this.sRowSocialSecurity = "<tr id='{0}' {1}> <td> <div class=\"checkbox\">     <input id=\"" + 0 + "\" type=\"checkbox\"  " + 1 + " value=\"{2}\" onclick=\"interop.countCheckboxes('" + 0 + "','" + 1 + "')\" ";
        this.sRowSocialSecurity += "/><label for=\"" + 0 + "\"></label></div> </td> <td class=\"elip-wid\">{2}</td><td class=\"elip-wid\">{3}</td> <td class=\"elip-wid\">{4}</td>    <td class=\"row-fixed-10\">{5}</td></tr>";

        this.sRowSocialSecurityOutlook = "<tr id='{0}' {1}> <td> <div class=\"checkbox\"> <input id=\"" + 0 + "\" type=\"checkbox\"  " + 1 + " value=\"{2}\"  onclick=\"interop.countCheckboxes('" + 0 + "','" + 1 + "')\" ";

        this.sRowSocialSecurityOutlook += "  /><label for=\"" + 0 + "\"></label></div> </td> <td class=\"elip-wid\">{2}</td><td class=\"elip-wid\">{3}</td><td class=\"elip-wid\">{4}</td> <td class=\"elip-wid\">{5}</td><td class=\"row-fixed-10\">{6}</td></tr>";
        this.sRowTelephone = "<tr id='{0}' {1}> <td> <div class=\"checkbox\"> <input id=\"" + 0 + "\" type=\"checkbox\"  " + 1 + " value=\"{2}\"  onclick=\"interop.countCheckboxes('" + 0 + "','" + 1 + "')\" ";

        this.sRowTelephone += "  /><label for=\"" + 0 + "\"></label></div> </td> <td class=\"elip-wid\">{2}</td><td class=\"elip-wid\">{3}</td> <td class=\"elip-wid\">{4}</td> <td class=\"row-fixed-10\">{5}</td></tr>";
        // As with the browser credit-card template, the tr takes no {1} attribute text.
        this.sRowTelephoneBrowser = "<tr id='{0}'> <td> <div class=\"checkbox\"> <input id=\"" + 0 + "\" type=\"checkbox\"  " + 1 + " value=\"{2}\"  onclick=\"interop.countCheckboxes('" + 0 + "','" + 1 + "')\" ";

        this.sRowTelephoneBrowser += "  /><label for=\"" + 0 + "\"></label></div> </td> <td class=\"elip-wid\">{2}</td><td class=\"elip-wid\">{3}</td> <td class=\"elip-wid\">{4}</td> <td class=\"row-fixed-10\">{5}</td></tr>";
        this.sRowTelephoneOutlook = "<tr id='{0}' {1}> <td> <div class=\"checkbox\"> <input id=\"" + 0 + "\" type=\"checkbox\"  " + 1 + " value=\"{2}\"  onclick=\"interop.countCheckboxes('" + 0 + "','" + 1 + "')\" ";

        this.sRowTelephoneOutlook += "  /><label for=\"" + 0 + "\"></label></div> </td> <td class=\"elip-wid\">{2}</td><td class=\"elip-wid\">{3}</td> <td class=\"elip-wid\">{4}</td> <td class=\"elip-wid\">{5}</td><td class=\"row-fixed-10\">{6}</td></tr>";
      }
      catch (Exception value) 
      {
        GlobalObjects.AppLogger.LogException("frmResut_PasswodInfoUpdadte", value);
      }
    }

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Htmf_Maximize()
    {
      try
      {
        // Maximized size is still limited by the MaximumSize set in the constructor.
        base.WindowState = FormWindowState.Maximized;
        string sHeight = string.Format("{0}px", base.Height - 321);
        string sMargingTop = string.Format("{0}px", (base.Height - 321) / 2);
        this.webResults.UIThread(delegate()
        {
        });
      }
      catch (Exception value)
      {
        GlobalObjects.AppLogger.LogException("frmResult_MaximizedFormHTML", value);
      }
    }

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Htmf_Restore()
    {
      try
      {
        base.WindowState = FormWindowState.Normal;
        // Places the restored window at the main form's position; if Program.oMainfrmRef is null,
        // the exception is logged and the window stays in the Normal state.
        base.Location = Program.oMainfrmRef.Location;
        string sHeight = string.Format("{0}px", base.Height - 281);
        string sMargingTop = string.Format("{0}px", (base.Height - 281) / 2);
        this.webResults.UIThread(delegate()
        {
        });
      }
      catch (Exception value)
      {
        GlobalObjects.AppLogger.LogException("frmResult_RestoreFormHTML", value);
      }
    }

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Htmf_CloseFromUI()
    {
      try
      {
        // Close goes through the UIThread helper instead of being called directly.
        this.UIThread(delegate()
        {
          this.Close();
        });
      }
      catch (Exception value)
      {
        GlobalObjects.AppLogger.LogException("frmResult_CloseFormHTML", value);
      }
    }

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Htmf_Protect()
    {
      try
      {
        // Closing happens only when the security scanner reports at least one identity trace
        // selected; otherwise a message box asks the user to select items and the form stays open.
        if (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.IsIdentityTracesSelected())
        {
          // The flag is set before Close is queued, so it already holds when closing handlers run.
          this.bIsProtectClose = true;
          this.UIThread(delegate()
          {
            this.Close();
          });
        }
        else
        {
          MessageBox.Show(this, StringLoader.GetString("frmResult_SelItems"), GlobalObjects.GetProductNameDesc(), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
      }
      catch (Exception value)
      {
        GlobalObjects.AppLogger.LogException("frmResult_ProtectForm", value);
      }
    }

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Htmf_switchTopTabs(int nTopTab)
    {
      try
      {
        // The int is cast without a range check. A value with no matching case is still stored in
        // oInnerMainSubScan, skips the switch, and SetAllTraces still runs.
        GalriTo.cEnumsAll.eBaseSubScanType eBaseSubScanType = (GalriTo.cEnumsAll.eBaseSubScanType)nTopTab;
        this.oInnerMainSubScan = eBaseSubScanType;
        switch (eBaseSubScanType)
        {
          case GalriTo.cEnumsAll.eBaseSubScanType.Passwords:
            this.webResults.UIThread(delegate()
            {
            });
            break;
          case GalriTo.cEnumsAll.eBaseSubScanType.CreditCards:
            this.webResults.UIThread(delegate()
            {
            });
            break;
          case GalriTo.cEnumsAll.eBaseSubScanType.SocialSecurity:
            this.webResults.UIThread(delegate()
            {
            });
            break;
          case GalriTo.cEnumsAll.eBaseSubScanType.Telephones:
            this.webResults.UIThread(delegate()
            {
            });
            break;
        }
        // This runs after oInnerMainSubScan is updated, so it sees the tab just chosen.
        this.SetAllTraces();
      }
      catch (Exception value)
      {
        GlobalObjects.AppLogger.LogException("frmResult_switchTopTabs", value);
      }
    }

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal void InitControl()
    {
      try
      {
        // The handler is attached before the content is set, so the first DocumentCompleted is not
        // missed. Calling InitControl twice attaches it twice, and each load then runs the handler
        // twice.
        this.webResults.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(this.webScanner_DocumentCompleted);
        UIGlobalObjects.oUIHelper.SetBrowserContent(ref this.webResults, Resources.scanresult, this);
      }
      catch (Exception value)
      {
        GlobalObjects.AppLogger.LogException("frmResult_InitUIControl", value);
      }
    }

    // Event Handler - Method 
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void webScanner_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
    {
      try
      {
        // If the sender is not a WebBrowser, oWebobj is null and the next call throws; that
        // exception is logged and none of the later steps run.
        WebBrowser oWebobj = sender as WebBrowser;
        // The style sheet and script go in first, because the later steps and the IsHideAllSeal
        // call rely on the page being ready.
        UIGlobalObjects.oUIHelper.InsertStyleSheetAndJavaScript(ref oWebobj);
        oWebobj.UIThread(delegate()
        {
        });
        oWebobj.UIThread(delegate()
        {
        });
        oWebobj.UIThread(delegate()
        {
        });
        // The order matters: button text, all traces, top traces and menus are filled, then the
        // window is put back to its normal size and place, and only then is the page told whether
        // to hide all seals.
        this.SetScanButtonText();
        this.SetAllTraces();
        this.SetTopTraces();
        this.SetResultMenus();
        this.Htmf_Restore();
        // Passes GlobalObjects.bIsHideAllSeal as the single argument of the page function
        // IsHideAllSeal.
        oWebobj.Document.InvokeScript("IsHideAllSeal", new object[]
        {
          GlobalObjects.bIsHideAllSeal
        });
      }
      catch (Exception value)
      {
        GlobalObjects.AppLogger.LogException("frmResult_DocumentCompleted", value);
      }
    }

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void SetScanButtonText()
    {
      try
      {
        // Only the two bundle activation flows are handled; any other flow leaves the button text
        // as the page set it.
        switch (GlobalObjects.oActivationFlow)
        {
          case GalriTo.cEnumsAll.eActivationFlow.Bundle_N_360:
            this.webResults.UIThread(delegate()
            {
            });
            break;
          case GalriTo.cEnumsAll.eActivationFlow.Bundle_Avg_Sec:
            this.webResults.UIThread(delegate()
            {
            });
            break;
        }
      }
      catch (Exception value)
      {
        GlobalObjects.AppLogger.LogException("clsUIHelper_SetFormResultScanButtonText", value);
      }
    }

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private string[] GetlocalizedStrings()
    {
      // If a lookup throws, list has already been created, so the method returns an empty array
      // instead of failing.
      List<string> list = null;
      try
      {
        list = new List<string>();
        // Positions matter, because callers can only tell the strings apart by index. The array
        // holds 27 strings, and the repeated keys (resultCreditCardNumber three times,
        // CaptionCreditCardName twice) each fill their own slot.
        list.AddRange(new string[]
				{
					StringLoader.GetString("scTotalScannedFile"),
					StringLoader.GetString("scTotalScannedfolder"),
					StringLoader.GetString("scTraceSelected"),
					StringLoader.GetString("CaptionChecked"),
					StringLoader.GetString("resultFileName"),
					StringLoader.GetString("resultFilePath"),
					StringLoader.GetString("CaptionType"),
					StringLoader.GetString("resultPasswordFound"),
					StringLoader.GetString("resultCreditFound"),
					StringLoader.GetString("resultSocialFound"),
					StringLoader.GetString("resultTelephoneFound"),
					StringLoader.GetString("CaptiondayVisited"),
					StringLoader.GetString("resultTotalVisited"),
					StringLoader.GetString("CaptionPasswordStore"),
					StringLoader.GetString("resultURLs"),
					StringLoader.GetString("resultUserName"),
					StringLoader.GetString("resultPassword"),
					StringLoader.GetString("resultCreditCardNumber"),
					StringLoader.GetString("resultCreditCardNumber"),
					StringLoader.GetString("resultCreditCardNumber"),
					StringLoader.GetString("CaptionCreditCardExpiration"),
					StringLoader.GetString("CaptionCreditCardName"),
					StringLoader.GetString("CaptionCreditCardName"),
					StringLoader.GetString("CaptionCreditCardEmail"),
					StringLoader.GetString("CaptionSocialSecurityFirstname"),
					StringLoader.GetString("CaptionSocialSecurityMiddleName"),
					StringLoader.GetString("CaptionSocialSecurityLastName")
				});
      }
      catch (Exception value)
      {
        GlobalObjects.AppLogger.LogException("frmResult_Loacalization", value);
      }
      return list.ToArray();
    }
  }
}
