using System.Linq;
using System.Net;
using System.Text;
using GalriTo;
using GalriTo.Base;

namespace FenvoTo.PS
{
    /// <summary>
    /// Builds the table rows that frmResult hands to the page's SetResult. Every row's check box
    /// has the finding's sGuid as id and carries its state as "true"/"false" in value and
    /// myCustomStatus (the attributes the Htmf_Click*Checkbox handlers read); its last cell opens
    /// the finding's detail dialog. Scanned text is HTML-encoded; secrets sit in class "secret"
    /// cells that the page masks while its eyes are closed.
    /// </summary>
    internal static class HTML_WebScript
    {
        internal static string GetWebPageResult_Password(int nRowNumber, cPassword oPassword, cEnumsAll.eResultTableType oResultTableType)
        {
            return GetRow(nRowNumber, oPassword.sGuid, oPassword.bIsSelected, "Htmf_ClickPWDCheckbox", "Htmf_ShowDetails", oResultTableType, oPassword.sFileOrSite, oPassword.oOutlookResult, Cell(oPassword.sUserName), Secret(oPassword.sPw));
        }

        /// <summary>
        /// A business entry is one row; its sub-passwords share the secret cell.
        /// </summary>
        internal static string GetWebPageResult_BusinessPassword(int nRowNumber, cPassword oPassword, cEnumsAll.eResultTableType oResultTableType)
        {
            string sPasswords = string.Join(", ", oPassword.BusinessPasswordList.Select(oBusinessPassword => oBusinessPassword.sPw));
            return GetRow(nRowNumber, oPassword.sGuid, oPassword.bIsSelected, "Htmf_ClickPWDCheckbox", "Htmf_ShowDetails", oResultTableType, oPassword.sFileOrSite, oPassword.oOutlookResult, Cell(oPassword.sUserName), Secret(sPasswords));
        }

        internal static string GetWebPageResult_CreditCard(int nRowNumber, cCreditCard oCreditCard, cEnumsAll.eResultTableType oResultTableType)
        {
            return GetRow(nRowNumber, oCreditCard.sGuid, oCreditCard.bIsSelected, "Htmf_ClickCCNCheckbox", "Htmf_ShowCreditCardDetails", oResultTableType, oCreditCard.sFileOrSite, oCreditCard.oOutlookResult, Cell(oCreditCard.sCardHolderName), Secret(oCreditCard.sCreditCardNumber));
        }

        /// <summary>
        /// Social-security rows (frmResult.ShowSocialSecurityResult calls it by this name).
        /// </summary>
        internal static string GetWebPageResult_IpAddress(int nRowNumber, cSocialSecurity oSocialSecurity, cEnumsAll.eResultTableType oResultTableType)
        {
            return GetRow(nRowNumber, oSocialSecurity.sGuid, oSocialSecurity.bIsSelected, "Htmf_ClickSSNCheckbox", "Htmf_ShowSSNDetails", oResultTableType, oSocialSecurity.sFileOrSite, oSocialSecurity.oOutlookResult, "", Cell(oSocialSecurity.sSocialSecurityNumber));
        }

        internal static string GetWebPageResult_Telephone(int nRowNumber, cTelephone oTelephone, cEnumsAll.eResultTableType oResultTableType)
        {
            return GetRow(nRowNumber, oTelephone.sGuid, oTelephone.bIsSelected, "Htmf_ClickPHNCheckbox", "Htmf_ShowPHNDetails", oResultTableType, oTelephone.sFileOrSite, oTelephone.oOutlookResult, Cell(oTelephone.sName), Cell(oTelephone.sTelephoneNumber));
        }

        /// <summary>
        /// Check box, source cells (site or file: one cell; mail: folder, sender, subject), the
        /// item's own cells, and the details link. Odd rows get class alt_row.
        /// </summary>
        private static string GetRow(int nRowNumber, string sGuid, bool bIsSelected, string sClick, string sDetails, cEnumsAll.eResultTableType oResultTableType, string sFileOrSite, cOutlookResult oOutlookResult, string sNameCell, string sItemCell)
        {
            string sGuidText = WebUtility.HtmlEncode(sGuid);
            string sState = bIsSelected ? "true" : "false";
            StringBuilder oRow = new StringBuilder();
            oRow.AppendFormat("<tr id='tr{0}' class='{1}'>", sGuidText, nRowNumber % 2 == 0 ? "" : "alt_row");
            oRow.AppendFormat("<td><input type='checkbox' id='{0}' value='{1}' myCustomStatus='{1}' {2} onclick=\"this.value=this.checked;this.setAttribute('myCustomStatus',this.checked);window.external.{3}(this.id);\" /></td>",
                sGuidText, sState, bIsSelected ? "checked='checked'" : "", sClick);
            if (oResultTableType == cEnumsAll.eResultTableType.Outlook)
            {
                oRow.Append(Cell(oOutlookResult.sMailFolderName)).Append(Cell(oOutlookResult.sMailFrom)).Append(Cell(oOutlookResult.sMailSubject));
            }
            else
            {
                oRow.Append(Cell(sFileOrSite));
            }
            oRow.Append(sNameCell).Append(sItemCell);
            oRow.AppendFormat("<td><a href='#' class='details' onclick=\"window.external.{0}('{1}');return false;\">Details</a></td></tr>", sDetails, sGuidText);
            return oRow.ToString();
        }

        private static string Cell(string sText)
        {
            return "<td class='elip-wid'>" + WebUtility.HtmlEncode(sText) + "</td>";
        }

        private static string Secret(string sText)
        {
            return "<td class='elip-wid secret'>" + WebUtility.HtmlEncode(sText) + "</td>";
        }
    }
}
