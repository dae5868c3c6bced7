/*
 * Works on the scan findings held in
 * Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFileFolderResult under four sub-scan keys:
 * Passwords, CreditCard, SocialSecurity and Telephone. One method writes a selection flag onto
 * findings whose sGuid is in a given list. The other counts how many listed findings are currently
 * selected. Each method first runs a pass over only the sub-scan type in oInnerMainSubScan, then
 * covers all four types, skipping any key the dictionary lacks. The only state they share is
 * bIsSelected on those findings, so a count taken after a set sees the new flags.
 */
using GalriTo;
using GalriTo.Base;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace FenvoTo.PS
{
  public partial class frmResult : Form
  {
    
    /// <summary>
    /// Applies bStat to every finding whose sGuid is in lstGuilds. Findings not in the list are
    /// left unchanged. Exceptions are logged, not rethrown, so any changes made before the
    /// failure stay in place.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void SetAllFileSelectedStatusResult(List<string> lstGuilds, bool bStat)
    {
	    List<string> lstFles = null;
	    try
	    {
		    // Receives sFileOrSite of each finding of the current sub-scan type that is not in
		    // lstGuilds and whose flag differs from bStat; the list is local to this call.
		    lstFles = new List<string>();
		    // Only the type in oInnerMainSubScan is handled here; any other value matches no case,
		    // and only the four passes after the switch run.
		    switch (this.oInnerMainSubScan)
		    {
		    case cEnumsAll.eBaseSubScanType.Passwords:
			    // ContainsKey guards the indexer, which would throw KeyNotFoundException for a
			    // sub-scan type with no entry.
			    if (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFileFolderResult.ContainsKey(cEnumsAll.eBaseSubScanType.Passwords))
			    {
				    // Where is lazy, so the All call after it is what runs the predicate and its
				    // flag writes; because the All delegate always returns true, All never stops
				    // early and every finding is visited.
				    Enumerable.Cast<cPassword>(Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFileFolderResult[cEnumsAll.eBaseSubScanType.Passwords]).Where(delegate (cPassword s)
				    {
					    bool result;
					    // The predicate has a side effect: listed findings get the flag written
					    // and are always filtered out, while unlisted ones pass only when their
					    // flag differs from bStat. Example: lstGuilds {a}, bStat true, a=false,
					    // b=true, c=false: a becomes true and is dropped, b is dropped, and c
					    // passes, so its sFileOrSite is added.
					    if (!lstGuilds.Contains(s.sGuid))
					    {
						    result = (bStat != s.bIsSelected);
					    }
					    else
					    {
						    if (s.bIsSelected != bStat)
						    {
							    s.bIsSelected = bStat;
						    }
						    result = false;
					    }
					    return result;
				    }).All(delegate (cPassword x)
				    {
					    lstFles.Add(x.sFileOrSite);
					    return true;
				    });
			    }
			    break;
		    // Same pass as the Passwords case, applied to the credit-card findings.
		    case cEnumsAll.eBaseSubScanType.CreditCard:
			    if (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFileFolderResult.ContainsKey(cEnumsAll.eBaseSubScanType.CreditCard))
			    {
				    // Cast throws InvalidCastException during enumeration if a stored element is
				    // not a cCreditCard; that lands in the catch, and flags already written stay
				    // as they are.
				    Enumerable.Cast<cCreditCard>(Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFileFolderResult[cEnumsAll.eBaseSubScanType.CreditCard]).Where(delegate (cCreditCard s)
				    {
					    bool result;
					    if (!lstGuilds.Contains(s.sGuid))
					    {
						    result = (bStat != s.bIsSelected);
					    }
					    else
					    {
						    if (s.bIsSelected != bStat)
						    {
							    s.bIsSelected = bStat;
						    }
						    result = false;
					    }
					    return result;
				    }).All(delegate (cCreditCard x)
				    {
					    lstFles.Add(x.sFileOrSite);
					    return true;
				    });
			    }
			    break;
		    // Same pass for social-security findings.
		    case cEnumsAll.eBaseSubScanType.SocialSecurity:
			    if (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFileFolderResult.ContainsKey(cEnumsAll.eBaseSubScanType.SocialSecurity))
			    {
				    Enumerable.Cast<cSocialSecurity>(Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFileFolderResult[cEnumsAll.eBaseSubScanType.SocialSecurity]).Where(delegate (cSocialSecurity s)
				    {
					    bool result;
					    if (!lstGuilds.Contains(s.sGuid))
					    {
						    result = (bStat != s.bIsSelected);
					    }
					    else
					    {
						    if (s.bIsSelected != bStat)
						    {
							    s.bIsSelected = bStat;
						    }
						    result = false;
					    }
					    return result;
				    }).All(delegate (cSocialSecurity x)
				    {
					    lstFles.Add(x.sFileOrSite);
					    return true;
				    });
			    }
			    break;
		    // Same pass for telephone findings.
		    case cEnumsAll.eBaseSubScanType.Telephone:
			    if (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFileFolderResult.ContainsKey(cEnumsAll.eBaseSubScanType.Telephone))
			    {
				    Enumerable.Cast<cTelephone>(Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFileFolderResult[cEnumsAll.eBaseSubScanType.Telephone]).Where(delegate (cTelephone s)
				    {
					    bool result;
					    if (!lstGuilds.Contains(s.sGuid))
					    {
						    result = (bStat != s.bIsSelected);
					    }
					    else
					    {
						    if (s.bIsSelected != bStat)
						    {
							    s.bIsSelected = bStat;
						    }
						    result = false;
					    }
					    return result;
				    }).All(delegate (cTelephone x)
				    {
					    lstFles.Add(x.sFileOrSite);
					    return true;
				    });
			    }
			    break;
		    }
		    // These four passes run whatever oInnerMainSubScan holds, so every sub-scan type
		    // present gets the new flag. The type handled in the switch is visited a second time,
		    // which changes nothing, since each write only moves a flag to bStat.
		    if (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFileFolderResult.ContainsKey(cEnumsAll.eBaseSubScanType.Passwords))
		    {
			    Enumerable.Cast<cPassword>(Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFileFolderResult[cEnumsAll.eBaseSubScanType.Passwords]).Where(delegate (cPassword s)
			    {
				    bool result;
				    if (!lstGuilds.Contains(s.sGuid))
				    {
					    result = (bStat != s.bIsSelected);
				    }
				    else
				    {
					    if (s.bIsSelected != bStat)
					    {
						    s.bIsSelected = bStat;
					    }
					    result = false;
				    }
				    return result;
			    }).All(delegate (cPassword x)
			    {
				    // Same predicate as above, but this All collects nothing; it is there only to
				    // enumerate so that the flag writes happen.
				    return true;
			    });
		    }
		    // Applies the flag to the credit-card findings, if present.
		    if (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFileFolderResult.ContainsKey(cEnumsAll.eBaseSubScanType.CreditCard))
		    {
			    Enumerable.Cast<cCreditCard>(Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFileFolderResult[cEnumsAll.eBaseSubScanType.CreditCard]).Where(delegate (cCreditCard s)
			    {
				    bool result;
				    if (!lstGuilds.Contains(s.sGuid))
				    {
					    result = (bStat != s.bIsSelected);
				    }
				    else
				    {
					    if (s.bIsSelected != bStat)
					    {
						    s.bIsSelected = bStat;
					    }
					    result = false;
				    }
				    return result;
			    }).All(delegate (cCreditCard x)
			    {
				    return true;
			    });
		    }
		    // Applies the flag to the social-security findings, if present.
		    if (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFileFolderResult.ContainsKey(cEnumsAll.eBaseSubScanType.SocialSecurity))
		    {
			    Enumerable.Cast<cSocialSecurity>(Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFileFolderResult[cEnumsAll.eBaseSubScanType.SocialSecurity]).Where(delegate (cSocialSecurity s)
			    {
				    bool result;
				    if (!lstGuilds.Contains(s.sGuid))
				    {
					    result = (bStat != s.bIsSelected);
				    }
				    else
				    {
					    if (s.bIsSelected != bStat)
					    {
						    s.bIsSelected = bStat;
					    }
					    result = false;
				    }
				    return result;
			    }).All(delegate (cSocialSecurity x)
			    {
				    return true;
			    });
		    }
		    // Applies the flag to the telephone findings, if present.
		    if (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFileFolderResult.ContainsKey(cEnumsAll.eBaseSubScanType.Telephone))
		    {
			    Enumerable.Cast<cTelephone>(Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFileFolderResult[cEnumsAll.eBaseSubScanType.Telephone]).Where(delegate (cTelephone s)
			    {
				    bool result;
				    if (!lstGuilds.Contains(s.sGuid))
				    {
					    result = (bStat != s.bIsSelected);
				    }
				    else
				    {
					    if (s.bIsSelected != bStat)
					    {
						    s.bIsSelected = bStat;
					    }
					    result = false;
				    }
				    return result;
			    }).All(delegate (cTelephone x)
			    {
				    return true;
			    });
		    }
	    }
	    catch (Exception ex)
	    {
		    // A null lstGuilds throws only once a finding is reached, because Contains is first
		    // called inside a predicate; with no findings at all, the method returns without
		    // error.
		    GlobalObjects.AppLogger.LogException("050e6ebf8\u0003\u00026\u0002\u0006\u00017â€½ï¿½7\u00062ï¿½Ó ï¿½â†’ï¿½ËœÂˆÖ…", ex);
	    }
    }

    
    /// <summary>
    /// Returns how many findings, across all four sub-scan types, have an sGuid in lstGuids and are
    /// currently selected. The switch pass beforehand only gathers sFileOrSite values into a local
    /// list and does not affect the count. Example: Passwords {a selected, b not} and CreditCard {c
    /// selected} with lstGuids {a, b, c} gives 1 + 1 = 2. An empty lstGuids gives 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private int GetAnyOtherTracesSelectedOfFile(List<string> lstGuids)
    {
	    // The running total is declared outside the try so the catch can return whatever has been
	    // summed so far.
	    int num = 0;
	    List<string> lstFles = null;
	    int result;
	    try
	    {
		    lstFles = new List<string>();
		    switch (this.oInnerMainSubScan)
		    {
		    case cEnumsAll.eBaseSubScanType.Passwords:
			    if (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFileFolderResult.ContainsKey(cEnumsAll.eBaseSubScanType.Passwords))
			    {
				    Enumerable.Cast<cPassword>(Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFileFolderResult[cEnumsAll.eBaseSubScanType.Passwords]).Where(delegate (cPassword s)
				    {
					    bool bSelected;
					    // Passes flagged findings that are outside lstGuids and excludes listed
					    // ones; unlike the set method, this predicate only reads the flag.
					    if (!lstGuids.Contains(s.sGuid))
					    {
						    bSelected = s.bIsSelected;
					    }
					    else
					    {
						    bSelected = false;
					    }
					    return bSelected;
				    }).All(delegate (cPassword x)
				    {
					    lstFles.Add(x.sFileOrSite);
					    return true;
				    });
			    }
			    break;
		    case cEnumsAll.eBaseSubScanType.CreditCard:
			    if (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFileFolderResult.ContainsKey(cEnumsAll.eBaseSubScanType.CreditCard))
			    {
				    Enumerable.Cast<cCreditCard>(Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFileFolderResult[cEnumsAll.eBaseSubScanType.CreditCard]).Where(delegate (cCreditCard s)
				    {
					    bool bSelected;
					    if (!lstGuids.Contains(s.sGuid))
					    {
						    bSelected = s.bIsSelected;
					    }
					    else
					    {
						    bSelected = false;
					    }
					    return bSelected;
				    }).All(delegate (cCreditCard x)
				    {
					    lstFles.Add(x.sFileOrSite);
					    return true;
				    });
			    }
			    break;
		    case cEnumsAll.eBaseSubScanType.SocialSecurity:
			    if (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFileFolderResult.ContainsKey(cEnumsAll.eBaseSubScanType.SocialSecurity))
			    {
				    Enumerable.Cast<cSocialSecurity>(Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFileFolderResult[cEnumsAll.eBaseSubScanType.SocialSecurity]).Where(delegate (cSocialSecurity s)
				    {
					    bool bSelected;
					    if (!lstGuids.Contains(s.sGuid))
					    {
						    bSelected = s.bIsSelected;
					    }
					    else
					    {
						    bSelected = false;
					    }
					    return bSelected;
				    }).All(delegate (cSocialSecurity x)
				    {
					    lstFles.Add(x.sFileOrSite);
					    return true;
				    });
			    }
			    break;
		    case cEnumsAll.eBaseSubScanType.Telephone:
			    if (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFileFolderResult.ContainsKey(cEnumsAll.eBaseSubScanType.Telephone))
			    {
				    Enumerable.Cast<cTelephone>(Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFileFolderResult[cEnumsAll.eBaseSubScanType.Telephone]).Where(delegate (cTelephone s)
				    {
					    bool bSelected;
					    if (!lstGuids.Contains(s.sGuid))
					    {
						    bSelected = s.bIsSelected;
					    }
					    else
					    {
						    bSelected = false;
					    }
					    return bSelected;
				    }).All(delegate (cTelephone x)
				    {
					    lstFles.Add(x.sFileOrSite);
					    return true;
				    });
			    }
			    break;
		    }
		    // The count spans every sub-scan type present, not just oInnerMainSubScan; a missing
		    // key adds 0.
		    if (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFileFolderResult.ContainsKey(cEnumsAll.eBaseSubScanType.Passwords))
		    {
			    // Each matching finding counts once, so duplicate entries in lstGuids do not
			    // inflate the total, but two findings sharing an sGuid in different types both
			    // count.
			    num += Enumerable.Count<cPassword>(Enumerable.Cast<cPassword>(Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFileFolderResult[cEnumsAll.eBaseSubScanType.Passwords]), (cPassword s) => lstGuids.Contains(s.sGuid) && s.bIsSelected);
		    }
		    if (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFileFolderResult.ContainsKey(cEnumsAll.eBaseSubScanType.CreditCard))
		    {
			    num += Enumerable.Count<cCreditCard>(Enumerable.Cast<cCreditCard>(Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFileFolderResult[cEnumsAll.eBaseSubScanType.CreditCard]), (cCreditCard s) => lstGuids.Contains(s.sGuid) && s.bIsSelected);
		    }
		    if (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFileFolderResult.ContainsKey(cEnumsAll.eBaseSubScanType.SocialSecurity))
		    {
			    num += Enumerable.Count<cSocialSecurity>(Enumerable.Cast<cSocialSecurity>(Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFileFolderResult[cEnumsAll.eBaseSubScanType.SocialSecurity]), (cSocialSecurity s) => lstGuids.Contains(s.sGuid) && s.bIsSelected);
		    }
		    if (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFileFolderResult.ContainsKey(cEnumsAll.eBaseSubScanType.Telephone))
		    {
			    num += Enumerable.Count<cTelephone>(Enumerable.Cast<cTelephone>(Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFileFolderResult[cEnumsAll.eBaseSubScanType.Telephone]), (cTelephone s) => lstGuids.Contains(s.sGuid) && s.bIsSelected);
		    }
		    result = num;
	    }
	    catch (Exception ex)
	    {
		    GlobalObjects.AppLogger.LogException("050e5ebf8\u0003\u00026\u0002\u0006\u00017â€½à¬±Ãµê„“Ýœà¤¥ØŒï¿½â‡œï¿½ï¿½ï¿½Ç‹â„¥ï¿½Ñ¯ìŠ€", ex);
		    // Returns the sum from the passes completed before the failure rather than a marker
		    // value.
		    result = num;
	    }
	    finally
	    {
		    lstFles = null;
	    }
	    return result;
    }


  }
}
