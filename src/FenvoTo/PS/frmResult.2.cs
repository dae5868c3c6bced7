/*
 * Fills the results form's embedded web page with the findings of the last scan, split by scan
 * source (IE, Firefox, Chrome, files and folders, Outlook) and by kind of finding. SetResultMenus
 * reads the saved last-scan counts and selects a starting tab through Htmf_LeftScanTab and
 * Htmf_InnerTabSelected. Htmf_InnerTabSelected records the kind in oInnerMainSubScan and starts
 * the bgLoadResult worker. The Show...Result methods copy the current source's dictionary, turn
 * each item into an HTML row, and push the rows to page script functions through
 * webResults.UIThread. These script calls follow a fixed order: ClearAll, then SetHeaderCount,
 * then SetResult or NoResult, then SetResultRowCount.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Security.Permissions;
using System.Text;
using System.Windows.Forms;
using GalriTo.Base;
using GalriTo;
using GalriTo.Settings;
using static GalriTo.cEnumsAll;

namespace FenvoTo.PS
{
    public partial class frmResult : Form
    {
		/// <summary>
		/// Picks the first kind of finding with a nonzero count, in the order passwords, credit
		/// cards, social security, telephone, and opens it under left tab 0. For example,
		/// PasswordTraceCount 0 and CreditCardCount 5 select CreditCard and inner tab 2.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void SetResultMenus()
		{
			try
			{
				// Passwords is kept when TotalTraceCount is zero, and also when the total is
				// positive but all four counts are zero.
				eBaseSubScanType oSubScanType = eBaseSubScanType.Passwords;
				cLastScanSettings lastScanDetails = GlobalObjects.GENERAL_SETTINGS.GetLastScanDetails();
				if (lastScanDetails.TotalTraceCount > 0)
				{
					if (lastScanDetails.PasswordTraceCount > 0)
					{
						oSubScanType = eBaseSubScanType.Passwords;
					}
					else if (lastScanDetails.CreditCardCount > 0)
					{
						oSubScanType = eBaseSubScanType.CreditCard;
					}
					else if (lastScanDetails.SocialSecuritCount > 0)
					{
						oSubScanType = eBaseSubScanType.SocialSecurity;
					}
					else if (lastScanDetails.TelephoneCount > 0)
					{
						oSubScanType = eBaseSubScanType.Telephone;
					}
				}
				// Each inner tab number is cast back to eBaseSubScanType in Htmf_InnerTabSelected,
				// so it has to equal that enum's numeric value: Passwords 1, CreditCard 2,
				// SocialSecurity 3, Telephone 4.
				switch (oSubScanType)
				{
				// The cases differ only in the inner tab number. Each case selects the left tab
				// before the inner tab, in two separate UI-thread calls.
				case eBaseSubScanType.Passwords:
					webResults.UIThread(delegate
					{
						Htmf_LeftScanTab(0);
					});
					webResults.UIThread(delegate
					{
						Htmf_InnerTabSelected(1);
					});
					break;
				case eBaseSubScanType.CreditCard:
					webResults.UIThread(delegate
					{
						Htmf_LeftScanTab(0);
					});
					webResults.UIThread(delegate
					{
						Htmf_InnerTabSelected(2);
					});
					break;
				case eBaseSubScanType.SocialSecurity:
					webResults.UIThread(delegate
					{
						Htmf_LeftScanTab(0);
					});
					webResults.UIThread(delegate
					{
						Htmf_InnerTabSelected(3);
					});
					break;
				case eBaseSubScanType.Telephone:
					webResults.UIThread(delegate
					{
						Htmf_LeftScanTab(0);
					});
					webResults.UIThread(delegate
					{
						Htmf_InnerTabSelected(4);
					});
					break;
				}
			}
			catch (Exception ex)
			{
				// Failures are logged and not rethrown, so the form stays open with whatever tabs
				// were already selected.
				GlobalObjects.AppLogger.LogException("frmResult.SetResultMenus() webResults First View: ", ex);
			}
		}

		/// <summary>
		/// Rebuilds the whole result view for the current source. The flag is set first, then
		/// SetResult runs. Next, the current left tab is selected again with bIsFromScan true, and
		/// SetSelectedTraces runs last.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetAllTraces()
		{
			try
			{
				bIsShowUncheckMessage = true;
				SetResult();
				Htmf_LeftScanTab((int)oLeftMainScan, bIsFromScan: true);
				SetSelectedTraces();
			}
			catch (Exception ex)
			{
				GlobalObjects.AppLogger.LogException("frmResult.SetAllTraces(): ", ex);
			}
		}

		/// <summary>
		/// Builds one summary line from the last-scan counts and sends it to the page's
		/// SetTotalTrace function. A kind with a zero count is left out. With labels shown as their
		/// keys, passwords 3 and telephones 1 give "Passwords = 3,Telephones = 1,". Trimming turns
		/// this into "Passwords = 3,Telephones = 1", and the final wrap gives "TotalTrace =
		/// Passwords = 3,Telephones = 1,". When all counts are zero the result is "TotalTrace = ,".
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetTopTraces()
		{
			try
			{
				cLastScanSettings lastScanDetails = GlobalObjects.GENERAL_SETTINGS.GetLastScanDetails();
				string sTotalTrace = "";
				if (lastScanDetails.PasswordTraceCount > 0)
				{
					sTotalTrace = sTotalTrace + string.Format(StringLoader.GetString("Passwords") + " = {0},", lastScanDetails.PasswordTraceCount);
				}
				if (lastScanDetails.CreditCardCount > 0)
				{
					sTotalTrace = sTotalTrace + string.Format(StringLoader.GetString("CreditCards") + " = {0},", lastScanDetails.CreditCardCount);
				}
				if (lastScanDetails.SocialSecuritCount > 0)
				{
					sTotalTrace = sTotalTrace + string.Format(StringLoader.GetString("SocialSecurity") + " = {0},", lastScanDetails.SocialSecuritCount);
				}
				if (lastScanDetails.TelephoneCount > 0)
				{
					sTotalTrace = sTotalTrace + string.Format(StringLoader.GetString("Telephones") + " = {0},", lastScanDetails.TelephoneCount).Trim();
				}
				// TrimEnd removes every trailing comma, not only the last one.
				if (sTotalTrace.EndsWith(","))
				{
					sTotalTrace = sTotalTrace.TrimEnd(',');
				}
				sTotalTrace = string.Format(StringLoader.GetString("TotalTrace") + " = {0},", sTotalTrace);
				// The page is a control on the form, so the script call runs through UIThread. The
				// lambda captures the finished string.
				webResults.UIThread(delegate
				{
					webResults.Document.InvokeScript("SetTotalTrace", new object[1]
					{
						sTotalTrace
					});
				});
			}
			catch (Exception ex)
			{
				GlobalObjects.AppLogger.LogException("frmResult.SetTopTraces(): ", ex);
			}
		}

		/// <summary>
		/// Passes eHelpMenu.RegisterNow and the two flags straight to the main form's help menu
		/// handler.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ShowActivateNow()
		{
			Program.oMainfrmRef.ShowHelpMenuItem(eHelpMenu.RegisterNow, false, true);
		}

		/// <summary>
		/// Reloads only when the requested kind differs from the current one, or when the call
		/// comes from a left-tab change with the same kind. The number is cast directly to
		/// eBaseSubScanType without a range check. If bgLoadResult is still busy, RunWorkerAsync
		/// throws InvalidOperationException, which is logged. In that case oInnerMainSubScan has
		/// already changed.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Htmf_InnerTabSelected(int nMainSubScan, bool bIsFromLeftTab = false)
		{
			try
			{
				if (nMainSubScan != (int)oInnerMainSubScan || bIsFromLeftTab)
				{
					oInnerMainSubScan = (eBaseSubScanType)nMainSubScan;
					bgLoadResult.RunWorkerAsync();
				}
			}
			catch (Exception ex)
			{
				GlobalObjects.AppLogger.LogException("frmResult.Htmf_InnerTabSelected(): ", ex);
			}
		}

		/// <summary>
		/// Lists the saved passwords for the source in oLeftMainScan. The second column is headed
		/// "Websites" for browsers and "FileAndFolder" for files and Outlook. Files and Outlook
		/// also change the row table type passed to the HTML builders.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ShowPasswordResult()
		{
			Dictionary<eBaseSubScanType, List<object>> dicResult = null;
			StringBuilder oStringBuilder = new StringBuilder();
			try
			{
				string sColName = StringLoader.GetString("Websites");
				int nCount = 0;
				int nRowNumber = 0;
				eResultTableType oResultTableType = eResultTableType.Browser;
				ShowHideLoading("Passwords", true);
				webResults.UIThread(delegate
				{
					webResults.Document.InvokeScript("ClearAll", new object[0]);
				});
				// For any other oLeftMainScan value, dicResult stays null. No rows and no NoResult
				// are sent, but a row count of 0 is still set.
				switch (oLeftMainScan)
				{
				case eBaseScanType.IE:
					// The new dictionary copies the key-to-list pairs, so changes to the scanner's
					// key set do not affect this pass. The lists themselves are still shared.
					dicResult = new Dictionary<eBaseSubScanType, List<object>>(Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicInternetExplorerResult);
					break;
				case eBaseScanType.FireFox:
					dicResult = new Dictionary<eBaseSubScanType, List<object>>(Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFirefoxResult);
					break;
				case eBaseScanType.Chrome:
					dicResult = new Dictionary<eBaseSubScanType, List<object>>(Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicGoogleChromeResult);
					break;
				case eBaseScanType.FileAndFolder:
					oResultTableType = eResultTableType.Files;
					dicResult = new Dictionary<eBaseSubScanType, List<object>>(Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFileFolderResult);
					sColName = StringLoader.GetString("FileAndFolder");
					break;
				case eBaseScanType.Outlook:
					oResultTableType = eResultTableType.Outlook;
					dicResult = new Dictionary<eBaseSubScanType, List<object>>(Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicOutlookResult);
					sColName = StringLoader.GetString("FileAndFolder");
					break;
				}
				webResults.UIThread(delegate
				{
					webResults.Document.InvokeScript("SetHeaderCount", new object[2]
					{
						StringLoader.GetString("Type"),
						sColName
					});
				});
				if (dicResult != null)
				{
					if (dicResult.ContainsKey(eBaseSubScanType.Passwords))
					{
						if (dicResult[eBaseSubScanType.Passwords].Count > 0)
						{
							// All is used as a loop. The delegate always returns true, so every
							// item is visited. An item that is not a cPassword makes Cast throw,
							// and the outer catch logs it.
							dicResult[eBaseSubScanType.Passwords].Cast<cPassword>().All(delegate(cPassword oPassword)
							{
								// A business entry gives one row if at least one of its
								// sub-passwords is non-blank and contains neither "token" nor
								// "viewstate", ignoring case. A plain entry also needs its trimmed
								// password not to equal "undefined".
								if (oPassword.IsBusinessType)
								{
									if (oPassword.BusinessPasswordList.Count((cPassword obusinessPassword) => obusinessPassword.sPw.Trim().Length > 0 && !obusinessPassword.sPw.ToLower().Contains("token") && !obusinessPassword.sPw.ToLower().Contains("viewstate")) > 0)
									{
										oStringBuilder.Append(HTML_WebScript.GetWebPageResult_BusinessPassword(nRowNumber, oPassword, oResultTableType));
										// The row number and the count always advance together, so
										// the row numbers run 0 to nCount-1.
										nRowNumber++;
										nCount++;
									}
								}
								else if (oPassword.sPw.Trim().Length > 0 && !(oPassword.sPw.Trim().ToLower() == "undefined") && !oPassword.sPw.Trim().ToLower().Contains("token") && !oPassword.sPw.Trim().ToLower().Contains("viewstate"))
								{
									oStringBuilder.Append(HTML_WebScript.GetWebPageResult_Password(nRowNumber, oPassword, oResultTableType));
									nRowNumber++;
									nCount++;
								}
								return true;
							});
							// SetResult is sent only when at least one row was built. If every
							// item is filtered out, neither SetResult nor NoResult is sent, and
							// the page keeps its cleared state.
							if (oStringBuilder.ToString().Length > 0)
							{
								webResults.UIThread(delegate
								{
									webResults.Document.InvokeScript("SetResult", new object[1]
									{
										oStringBuilder.ToString()
									});
								});
							}
						}
						else
						{
							// NoResult is sent both when the list is empty and when the source has
							// no Passwords key.
							NoResult("Passwords");
						}
					}
					else
					{
						NoResult("Passwords");
					}
				}
				// The row count is set on every path that gets this far, including 0.
				SetResultRowCount(nCount, "Passwords");
				// The total-trace toggle is sent unless the hide-stats setting is on.
				if (!GlobalObjects.GetScanResultHideStats())
				{
					webResults.UIThread(delegate
					{
						webResults.Document.InvokeScript("ShowHideTotalTrace", new object[0]);
					});
				}
				MemoryManagement.FlushMemory();
			}
			catch (Exception ex)
			{
				GlobalObjects.AppLogger.LogException("frmResult.ShowPasswordResult(): ", ex);
			}
			finally
			{
				// Clears the locals whether or not an exception occurred. The copied dictionary is
				// dropped here.
				dicResult = null;
				oStringBuilder = null;
			}
		}

		/// <summary>
		/// Works the same way as the password view, with a fixed "CardNumbers" column. It keeps
		/// every card whose trimmed number is non-blank and has no other filter.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ShowCreditCardResult()
		{
			Dictionary<eBaseSubScanType, List<object>> dicResult = null;
			StringBuilder oStringBuilder = new StringBuilder();
			try
			{
				int nCount = 0;
				int nRowNumber = 0;
				eResultTableType oResultTableType = eResultTableType.Browser;
				ShowHideLoading("CreditCards", true);
				webResults.UIThread(delegate
				{
					webResults.Document.InvokeScript("ClearAll", new object[0]);
				});
				switch (oLeftMainScan)
				{
				case eBaseScanType.IE:
					dicResult = new Dictionary<eBaseSubScanType, List<object>>(Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicInternetExplorerResult);
					break;
				case eBaseScanType.FireFox:
					dicResult = new Dictionary<eBaseSubScanType, List<object>>(Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFirefoxResult);
					break;
				case eBaseScanType.Chrome:
					dicResult = new Dictionary<eBaseSubScanType, List<object>>(Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicGoogleChromeResult);
					break;
				case eBaseScanType.FileAndFolder:
					oResultTableType = eResultTableType.Files;
					dicResult = new Dictionary<eBaseSubScanType, List<object>>(Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFileFolderResult);
					break;
				case eBaseScanType.Outlook:
					oResultTableType = eResultTableType.Outlook;
					dicResult = new Dictionary<eBaseSubScanType, List<object>>(Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicOutlookResult);
					break;
				}
				webResults.UIThread(delegate
				{
					webResults.Document.InvokeScript("SetHeaderCount", new object[2]
					{
						StringLoader.GetString("Type"),
						StringLoader.GetString("CardNumbers")
					});
				});
				if (dicResult != null)
				{
					if (dicResult.ContainsKey(eBaseSubScanType.CreditCard))
					{
						if (dicResult[eBaseSubScanType.CreditCard].Count > 0)
						{
							// All again serves as a loop over every item. Any non-cCreditCard item
							// throws in Cast and is logged by the outer catch.
							dicResult[eBaseSubScanType.CreditCard].Cast<cCreditCard>().All(delegate(cCreditCard oCreditCard)
							{
								if (oCreditCard.sCreditCardNumber.Trim().Length > 0)
								{
									oStringBuilder.Append(HTML_WebScript.GetWebPageResult_CreditCard(nRowNumber, oCreditCard, oResultTableType));
									nRowNumber++;
									nCount++;
								}
								return true;
							});
							// When every number is blank, no rows and no NoResult are sent.
							if (oStringBuilder.ToString().Length > 0)
							{
								webResults.UIThread(delegate
								{
									webResults.Document.InvokeScript("SetResult", new object[1]
									{
										oStringBuilder.ToString()
									});
								});
							}
						}
						else
						{
							NoResult("CreditCards");
						}
					}
					else
					{
						NoResult("CreditCards");
					}
				}
				SetResultRowCount(nCount, "CreditCards");
				if (!GlobalObjects.GetScanResultHideStats())
				{
					webResults.UIThread(delegate
					{
						webResults.Document.InvokeScript("ShowHideTotalTrace", new object[0]);
					});
				}
				MemoryManagement.FlushMemory();
			}
			catch (Exception ex)
			{
				GlobalObjects.AppLogger.LogException("frmResult.ShowCreditCardResult(): ", ex);
			}
			finally
			{
				dicResult = null;
				oStringBuilder = null;
			}
		}

		/// <summary>
		/// Follows the same flow for social security numbers under a "SocialSecurityNos" column. It
		/// keeps every item whose trimmed number is non-blank.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ShowSocialSecurityResult()
		{
			Dictionary<eBaseSubScanType, List<object>> dicResult = null;
			StringBuilder oStringBuilder = new StringBuilder();
			try
			{
				int nCount = 0;
				int nRowNumber = 0;
				ShowHideLoading("SocialSecurity", true);
				webResults.UIThread(delegate
				{
					webResults.Document.InvokeScript("ClearAll", new object[0]);
				});
				eResultTableType oResultTableType = eResultTableType.Browser;
				switch (oLeftMainScan)
				{
				case eBaseScanType.IE:
					dicResult = new Dictionary<eBaseSubScanType, List<object>>(Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicInternetExplorerResult);
					break;
				case eBaseScanType.FireFox:
					dicResult = new Dictionary<eBaseSubScanType, List<object>>(Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFirefoxResult);
					break;
				case eBaseScanType.Chrome:
					dicResult = new Dictionary<eBaseSubScanType, List<object>>(Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicGoogleChromeResult);
					break;
				case eBaseScanType.FileAndFolder:
					oResultTableType = eResultTableType.Files;
					dicResult = new Dictionary<eBaseSubScanType, List<object>>(Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFileFolderResult);
					break;
				case eBaseScanType.Outlook:
					oResultTableType = eResultTableType.Outlook;
					dicResult = new Dictionary<eBaseSubScanType, List<object>>(Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicOutlookResult);
					break;
				}
				webResults.UIThread(delegate
				{
					webResults.Document.InvokeScript("SetHeaderCount", new object[2]
					{
						StringLoader.GetString("Type"),
						StringLoader.GetString("SocialSecurityNos")
					});
				});
				if (dicResult != null)
				{
					if (dicResult.ContainsKey(eBaseSubScanType.SocialSecurity))
					{
						if (dicResult[eBaseSubScanType.SocialSecurity].Count > 0)
						{
							dicResult[eBaseSubScanType.SocialSecurity].Cast<cSocialSecurity>().All(delegate(cSocialSecurity oSocialSecurity)
							{
								if (oSocialSecurity.sSocialSecurityNumber.Trim().Length > 0)
								{
									// Each kept cSocialSecurity item is passed, with the running
									// row number and table type, to GetWebPageResult_IpAddress.
									oStringBuilder.Append(HTML_WebScript.GetWebPageResult_IpAddress(nRowNumber, oSocialSecurity, oResultTableType));
									nRowNumber++;
									nCount++;
								}
								return true;
							});
							if (oStringBuilder.ToString().Length > 0)
							{
								webResults.UIThread(delegate
								{
									webResults.Document.InvokeScript("SetResult", new object[1]
									{
										oStringBuilder.ToString()
									});
								});
							}
						}
						else
						{
							NoResult("SocialSecurity");
						}
					}
					else
					{
						NoResult("SocialSecurity");
					}
				}
				// Unlike the password and credit card views, this method sets the row count
				// without sending ShowHideTotalTrace.
				SetResultRowCount(nCount, "SocialSecurity");
				MemoryManagement.FlushMemory();
			}
			catch (Exception ex)
			{
				GlobalObjects.AppLogger.LogException("frmResult.ShowSocialSecurityResult()", ex);
			}
			finally
			{
				// As in the other views, the locals are cleared on every exit.
				dicResult = null;
				oStringBuilder = null;
			}
		}
    }
}
