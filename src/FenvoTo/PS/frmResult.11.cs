/*
 * Keeps the selected flags of Outlook mail findings in the shared scanner results in step with
 * check boxes toggled on the results page. OutlookTracesSelecttionState is the entry point.
 * Checking hands the ids to SetAllOutlookSelectedStatusResult, while unchecking may first ask the
 * user, while bIsShowUncheckMessage is on, whether the other selected traces should go too. Both
 * methods pick items from Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicOutlookResult by the
 * same test: a guid in the given list plus a real mail received date. Both catch and log any
 * exception, so a failure part way leaves the flags already changed as they are.
 */
using GalriTo;
using GalriTo.Base;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace FenvoTo.PS
{
	public partial class frmResult : System.Windows.Forms.Form
	{
		/// <summary>
		/// Applies a check box change for the given ids. If bStat is true, the ids are selected
		/// through the wider helper. If bStat is false, the ids are either cleared silently in the
		/// category of oInnerMainSubScan or, when GetAnyOtherTracesSelectedOfOutlook returns a
		/// count above zero and the prompt flag is still on, the user is asked with a Yes/No/Cancel
		/// box.
		/// </summary>
		private void OutlookTracesSelecttionState(System.Collections.Generic.List<string> lstGuids, bool bStat, bool bIsAll = false)
		{
			try
			{
				if (bStat)
				{
					// Checking goes through the helper, which also covers categories other than
					// the one in oInnerMainSubScan.
					SetAllOutlookSelectedStatusResult(lstGuids, true);
				}
				else if (GetAnyOtherTracesSelectedOfOutlook(lstGuids) > 0 && bIsShowUncheckMessage)
				{

					string message;
					message = GalriTo.StringLoader.GetString("APMEX028");


					DialogResult result = MessageBox.Show(message, GlobalObjects.GetProductNameDesc(), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation);
					// The flag is cleared whatever the answer, Cancel included. Later unchecks
					// therefore skip the prompt and take the silent branch below until the flag is
					// set again somewhere else.
					bIsShowUncheckMessage = false;
					switch (result)
					{
						case DialogResult.Yes:
							// Yes clears the ids in all four categories, not only the current one.
							SetAllOutlookSelectedStatusResult(lstGuids, false);
							break;
						case DialogResult.No:
							// No marks the matching items of the current category as selected and
							// leaves the other categories untouched.
							switch (oInnerMainSubScan)
							{
								case cEnumsAll.eBaseSubScanType.Passwords:
									if (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicOutlookResult.ContainsKey(cEnumsAll.eBaseSubScanType.Passwords))
									{
										// Where keeps an item only if it has a usable received
										// date and its guid is listed. All, with a delegate that
										// always returns true, works as a for-each and forces the
										// lazy query to visit every match; a false return would
										// stop it after the first item. Cast throws if an entry is
										// of another type, and the catch below logs that.
										Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicOutlookResult[cEnumsAll.eBaseSubScanType.Passwords].Cast<cPassword>().Where(delegate(cPassword x)
										{
											System.DateTime? dtimesrcmdfmodified = x.oOutlookResult.dtMailReceivedDate;
											// The date counts only if it is neither null nor
											// DateTime.MinValue. A null date is unequal to the
											// boxed MinValue and stays null. MinValue compares
											// equal and becomes null. Any other date keeps its
											// value, so HasValue is true only in that last case.
											DateTime? dateTime = (!((DateTime?)(DateTime)default(DateTime)).Equals((object)dtimesrcmdfmodified)) ? dtimesrcmdfmodified : null;
											// Contains on a List is a linear scan, so the cost
											// grows with the number of ids times the number of
											// items.
											return dateTime.HasValue && lstGuids.Contains(x.sGuid);
										}).All(delegate(cPassword x)
										{
											x.bIsSelected = true;
											return true;
										});
									}
									break;
								// The remaining cases repeat the Passwords steps with their own
								// key and item type. If the key is absent from the dictionary, the
								// case does nothing.
								case cEnumsAll.eBaseSubScanType.CreditCard:
									if (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicOutlookResult.ContainsKey(cEnumsAll.eBaseSubScanType.CreditCard))
									{
										Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicOutlookResult[cEnumsAll.eBaseSubScanType.CreditCard].Cast<cCreditCard>().Where(delegate(cCreditCard x)
										{
											System.DateTime? dtimesrcmdfmodified = x.oOutlookResult.dtMailReceivedDate;
											DateTime? dateTime = (!((DateTime?)(DateTime)default(DateTime)).Equals((object)dtimesrcmdfmodified)) ? dtimesrcmdfmodified : null;
											return dateTime.HasValue && lstGuids.Contains(x.sGuid);
										}).All(delegate(cCreditCard x)
										{
											x.bIsSelected = true;
											return true;
										});
									}
									break;
								case cEnumsAll.eBaseSubScanType.SocialSecurity:
									if (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicOutlookResult.ContainsKey(cEnumsAll.eBaseSubScanType.SocialSecurity))
									{
										Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicOutlookResult[cEnumsAll.eBaseSubScanType.SocialSecurity].Cast<cSocialSecurity>().Where(delegate(cSocialSecurity x)
										{
											System.DateTime? dtimesrcmdfmodified = x.oOutlookResult.dtMailReceivedDate;
											DateTime? dateTime = (!((DateTime?)(DateTime)default(DateTime)).Equals((object)dtimesrcmdfmodified)) ? dtimesrcmdfmodified : null;
											return dateTime.HasValue && lstGuids.Contains(x.sGuid);
										}).All(delegate(cSocialSecurity x)
										{
											x.bIsSelected = true;
											return true;
										});
									}
									break;
								case cEnumsAll.eBaseSubScanType.Telephone:
									if (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicOutlookResult.ContainsKey(cEnumsAll.eBaseSubScanType.Telephone))
									{
										Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicOutlookResult[cEnumsAll.eBaseSubScanType.Telephone].Cast<cTelephone>().Where(delegate(cTelephone x)
										{
											System.DateTime? dtimesrcmdfmodified = x.oOutlookResult.dtMailReceivedDate;
											DateTime? dateTime = (!((DateTime?)(DateTime)default(DateTime)).Equals((object)dtimesrcmdfmodified)) ? dtimesrcmdfmodified : null;
											return dateTime.HasValue && lstGuids.Contains(x.sGuid);
										}).All(delegate(cTelephone x)
										{
											x.bIsSelected = true;
											return true;
										});
									}
									break;
							}
							break;

						// Cancel: each given id's check box on the page is set back to checked.
						case DialogResult.Cancel:

							// All over the id list serves as a loop here too, with one script call
							// per id.
							lstGuids.All(delegate (string x)
							{
								// If Document is null, this throws and the catch below logs it, so
								// the ids after that point are not restored on the page.
								webResults.Document.InvokeScript("doSetCheckBox", new object[] { x, true });
								return true;
							});
							break;
					}
				}
				else
				{
					// Silent uncheck happens when no other traces are selected or the prompt was
					// already shown. Only the matching items of the current category are cleared.
					switch (oInnerMainSubScan)
					{
						case cEnumsAll.eBaseSubScanType.Passwords:
							if (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicOutlookResult.ContainsKey(cEnumsAll.eBaseSubScanType.Passwords))
							{
								Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicOutlookResult[cEnumsAll.eBaseSubScanType.Passwords].Cast<cPassword>().Where(delegate(cPassword x)
								{
									System.DateTime? dtimesrcmdfmodified = x.oOutlookResult.dtMailReceivedDate;
									DateTime? dateTime = (!((DateTime?)(DateTime)default(DateTime)).Equals((object)dtimesrcmdfmodified)) ? dtimesrcmdfmodified : null;
									return dateTime.HasValue && lstGuids.Contains(x.sGuid);
								}).All(delegate(cPassword x)
								{
									x.bIsSelected = false;
									return true;
								});
							}
							break;
						// Same steps as Passwords with the credit card key and type.
						case cEnumsAll.eBaseSubScanType.CreditCard:
							if (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicOutlookResult.ContainsKey(cEnumsAll.eBaseSubScanType.CreditCard))
							{
								Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicOutlookResult[cEnumsAll.eBaseSubScanType.CreditCard].Cast<cCreditCard>().Where(delegate(cCreditCard x)
								{
									System.DateTime? dtimesrcmdfmodified = x.oOutlookResult.dtMailReceivedDate;
									DateTime? dateTime = (!((DateTime?)(DateTime)default(DateTime)).Equals((object)dtimesrcmdfmodified)) ? dtimesrcmdfmodified : null;
									return dateTime.HasValue && lstGuids.Contains(x.sGuid);
								}).All(delegate(cCreditCard x)
								{
									x.bIsSelected = false;
									return true;
								});
							}
							break;
						case cEnumsAll.eBaseSubScanType.SocialSecurity:
							if (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicOutlookResult.ContainsKey(cEnumsAll.eBaseSubScanType.SocialSecurity))
							{
								Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicOutlookResult[cEnumsAll.eBaseSubScanType.SocialSecurity].Cast<cSocialSecurity>().Where(delegate(cSocialSecurity x)
								{
									System.DateTime? dtimesrcmdfmodified = x.oOutlookResult.dtMailReceivedDate;
									DateTime? dateTime = (!((DateTime?)(DateTime)default(DateTime)).Equals((object)dtimesrcmdfmodified)) ? dtimesrcmdfmodified : null;
									return dateTime.HasValue && lstGuids.Contains(x.sGuid);
								}).All(delegate(cSocialSecurity x)
								{
									x.bIsSelected = false;
									return true;
								});
							}
							break;
						case cEnumsAll.eBaseSubScanType.Telephone:
							if (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicOutlookResult.ContainsKey(cEnumsAll.eBaseSubScanType.Telephone))
							{
								Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicOutlookResult[cEnumsAll.eBaseSubScanType.Telephone].Cast<cTelephone>().Where(delegate(cTelephone x)
								{
									System.DateTime? dtimesrcmdfmodified = x.oOutlookResult.dtMailReceivedDate;
									DateTime? dateTime = (!((DateTime?)(DateTime)default(DateTime)).Equals((object)dtimesrcmdfmodified)) ? dtimesrcmdfmodified : null;
									return dateTime.HasValue && lstGuids.Contains(x.sGuid);
								}).All(delegate(cTelephone x)
								{
									x.bIsSelected = false;
									return true;
								});
							}
							break;
					}
				}
			}
			catch (System.Exception value)
			{
				// Exceptions from the dialog, the script calls or the casts end here, and flags
				// already changed stay changed.
				GlobalObjects.AppLogger.LogException("Outlook selection checking failed", value);
			}
		}

		/// <summary>
		/// Sets bIsSelected to bStat on every item whose guid is in lstGuilds and which has a real
		/// received date. It does this first for the category of oInnerMainSubScan and then for
		/// each of the four categories present in the dictionary. The current category is therefore
		/// written twice with the same value, and the end result equals the second pass alone.
		/// Example: with bStat false and a guid that appears under Passwords and Telephone, both
		/// items are cleared even when oInnerMainSubScan is CreditCard.
		/// </summary>
		private void SetAllOutlookSelectedStatusResult(System.Collections.Generic.List<string> lstGuilds, bool bStat)
		{
			System.Collections.Generic.List<string> lstMailEntryIds = null;
			try
			{
				lstMailEntryIds = new System.Collections.Generic.List<string>();
				
				switch (oInnerMainSubScan)
				{
					case cEnumsAll.eBaseSubScanType.Passwords:
						if (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicOutlookResult.ContainsKey(cEnumsAll.eBaseSubScanType.Passwords))
						{
							Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicOutlookResult[cEnumsAll.eBaseSubScanType.Passwords].Cast<cPassword>().Where(delegate (cPassword x)
							{
								System.DateTime? dtimesrcmdfmodified = x.oOutlookResult.dtMailReceivedDate;
								DateTime? dateTime = (!((DateTime?)(DateTime)default(DateTime)).Equals((object)dtimesrcmdfmodified)) ? dtimesrcmdfmodified : null;
								// Same filter as in OutlookTracesSelecttionState: a received date
								// that is neither null nor MinValue, and a listed guid.
								return dateTime.HasValue && lstGuilds.Contains(x.sGuid);
							}).All(delegate (cPassword x)
							{
								// The delegate captures bStat, so one body serves both selecting
								// and clearing.
								x.bIsSelected = bStat;
								return true;
							});
						}
						break;
					case cEnumsAll.eBaseSubScanType.CreditCard:
						if (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicOutlookResult.ContainsKey(cEnumsAll.eBaseSubScanType.CreditCard))
						{
							Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicOutlookResult[cEnumsAll.eBaseSubScanType.CreditCard].Cast<cCreditCard>().Where(delegate (cCreditCard x)
							{
								DateTime? dtimesrcmdfmodified = x.oOutlookResult.dtMailReceivedDate;
								DateTime? dateTime = (!((DateTime?)(DateTime)default(DateTime)).Equals((object)dtimesrcmdfmodified)) ? dtimesrcmdfmodified : null;
								return dateTime.HasValue && lstGuilds.Contains(x.sGuid);
							}).All(delegate (cCreditCard x)
							{
								x.bIsSelected = bStat;
								return true;
							});
						}
						break;
					case cEnumsAll.eBaseSubScanType.SocialSecurity:
						if (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicOutlookResult.ContainsKey(cEnumsAll.eBaseSubScanType.SocialSecurity))
						{
							Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicOutlookResult[cEnumsAll.eBaseSubScanType.SocialSecurity].Cast<cSocialSecurity>().Where(delegate (cSocialSecurity x)
							{
								DateTime? dtimesrcmdfmodified = x.oOutlookResult.dtMailReceivedDate;
								DateTime? dateTime = (!((DateTime?)(DateTime)default(DateTime)).Equals((object)dtimesrcmdfmodified)) ? dtimesrcmdfmodified : null;
								return dateTime.HasValue && lstGuilds.Contains(x.sGuid);
							}).All(delegate (cSocialSecurity x)
							{
								x.bIsSelected = bStat;
								return true;
							});
						}
						break;
					case cEnumsAll.eBaseSubScanType.Telephone:
						if (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicOutlookResult.ContainsKey(cEnumsAll.eBaseSubScanType.Telephone))
						{
							Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicOutlookResult[cEnumsAll.eBaseSubScanType.Telephone].Cast<cTelephone>().Where(delegate (cTelephone x)
							{
								DateTime? dtimesrcmdfmodified = x.oOutlookResult.dtMailReceivedDate;
								DateTime? dateTime = (!((DateTime?)(DateTime)default(DateTime)).Equals((object)dtimesrcmdfmodified)) ? dtimesrcmdfmodified : null;
								return dateTime.HasValue && lstGuilds.Contains(x.sGuid);
							}).All(delegate (cTelephone x)
							{
								x.bIsSelected = bStat;
								return true;
							});
						}
						break;
				}
				// This second pass runs for all categories regardless of oInnerMainSubScan. Each
				// ContainsKey check keeps a missing category from throwing KeyNotFoundException.
				if (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicOutlookResult.ContainsKey(cEnumsAll.eBaseSubScanType.Passwords))
				{
					// An empty lstGuilds matches nothing, so every pass leaves the flags as they
					// were. A null list throws only once an item reaches the guid test, and the
					// catch logs it.
					Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicOutlookResult[cEnumsAll.eBaseSubScanType.Passwords].Cast<cPassword>().Where(delegate (cPassword x)
					{
						System.DateTime? dtimesrcmdfmodified = x.oOutlookResult.dtMailReceivedDate;
						DateTime? dateTime = (!((DateTime?)(DateTime)default(DateTime)).Equals((object)dtimesrcmdfmodified)) ? dtimesrcmdfmodified : null;
						return dateTime.HasValue && lstGuilds.Contains(x.sGuid);
					}).All(delegate (cPassword x)
					{
						x.bIsSelected = bStat;
						return true;
					});
				}
				// Credit card items follow, using the same filter and the same value.
				if (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicOutlookResult.ContainsKey(cEnumsAll.eBaseSubScanType.CreditCard))
				{
					Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicOutlookResult[cEnumsAll.eBaseSubScanType.CreditCard].Cast<cCreditCard>().Where(delegate (cCreditCard x)
					{
						DateTime? dtimesrcmdfmodified = x.oOutlookResult.dtMailReceivedDate;
						DateTime? dateTime = (!((DateTime?)(DateTime)default(DateTime)).Equals((object)dtimesrcmdfmodified)) ? dtimesrcmdfmodified : null;
						return dateTime.HasValue && lstGuilds.Contains(x.sGuid);
					}).All(delegate (cCreditCard x)
					{
						x.bIsSelected = bStat;
						return true;
					});
				}
				if (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicOutlookResult.ContainsKey(cEnumsAll.eBaseSubScanType.SocialSecurity))
				{
					Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicOutlookResult[cEnumsAll.eBaseSubScanType.SocialSecurity].Cast<cSocialSecurity>().Where(delegate (cSocialSecurity x)
					{
						DateTime? dtimesrcmdfmodified = x.oOutlookResult.dtMailReceivedDate;
						DateTime? dateTime = (!((DateTime?)(DateTime)default(DateTime)).Equals((object)dtimesrcmdfmodified)) ? dtimesrcmdfmodified : null;
						return dateTime.HasValue && lstGuilds.Contains(x.sGuid);
					}).All(delegate (cSocialSecurity x)
					{
						x.bIsSelected = bStat;
						return true;
					});
				}
				// Telephone is the last category written, so it is the last one a mid-way failure
				// could skip.
				if (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicOutlookResult.ContainsKey(cEnumsAll.eBaseSubScanType.Telephone))
				{
					Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicOutlookResult[cEnumsAll.eBaseSubScanType.Telephone].Cast<cTelephone>().Where(delegate (cTelephone x)
					{
						DateTime? dtimesrcmdfmodified = x.oOutlookResult.dtMailReceivedDate;
						DateTime? dateTime = (!((DateTime?)(DateTime)default(DateTime)).Equals((object)dtimesrcmdfmodified)) ? dtimesrcmdfmodified : null;
						return dateTime.HasValue && lstGuilds.Contains(x.sGuid);
					}).All(delegate (cTelephone x)
					{
						x.bIsSelected = bStat;
						return true;
					});
				}
			}
			catch (System.Exception value)
			{
				// A failure in one category stops the remaining passes. Earlier categories keep
				// the new value and later ones keep the old.
				GlobalObjects.AppLogger.LogException("Outlook selection failed", value);
			}
		}
	}
}
