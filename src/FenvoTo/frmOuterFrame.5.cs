/*
 * Builds the language list and its context menu for the outer frame, sets up the embedded browser
 * page once it has loaded, and keeps the scan progress counters. When the page finishes loading,
 * the handler injects styles and scripts, sends localized strings, version, registration status
 * and seal state to the page, then closes the splash screen and switches to the first screen.
 * Starting a scan resets the shared CurrentScanProgress object and nCounter. The scanner callbacks
 * then move those counters and call DisplayProgress to redraw, and each ScanCount callback
 * restarts the counters against a new total.
 */
using FenvoTo.UIClass;
using GalriTo;
using GalriTo.Base;
using GalriTo.Helper;
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
namespace FenvoTo
{
	public partial class frmOuterFrame : Form
	{
		/// <summary>
		/// Fills GENERAL_SETTINGS.LanguageSettings with thirteen fixed entries, each with its own
		/// flag cropped from one shared image, then builds the language menu from that list. The
		/// list is not cleared first, so every call appends another thirteen entries.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void LoadLanguages()
		{
			try
			{
				// The resource library is loaded only long enough to fetch the flag strip. It is
				// freed before any cropping, so every crop works on the Image object already
				// returned.
				cResourceExt cResourceExt = new cResourceExt();
				cResourceExt.LoadRCDll("");
				Image image = cResourceExt.GetImageFromRCFile("TaldeLioHelpEn9", "WORLD");
				cResourceExt.FreeResourceDll();
				int xPos;
				int yPos;
				int width;
				int height;
				// Each flag is a 14x11 tile in a single row. Each later entry crops with xPos +=
				// width inside its Rectangle, so the origin moves right by one tile: English at
				// x=0, German at 14, Dutch at 28, and Russian, the thirteenth, at 12*14=168. The
				// order of the Add calls must therefore match the order of tiles in the image, and
				// inserting an entry shifts every later flag.
				xPos = 0;
				yPos = 0;
				width = 14;
				height = 11;
				GlobalObjects.GENERAL_SETTINGS.LanguageSettings.Add(new LanguageSettings
				{
					eLangId = cEnumsAll.LangId.English,
					HasVoiceOver = true,
					IniFileName = "Structure__ENGLISH_LANGUAGE_MAIN__.ini",
					FullName = "English",
					ShortNameAbv = "ENG",
					Name = "English",
					Flag = cResourceExt.cropImage(image, new Rectangle(xPos, yPos, width, height))
				});
				GlobalObjects.GENERAL_SETTINGS.LanguageSettings.Add(new LanguageSettings
				{
					eLangId = cEnumsAll.LangId.German_Standard,
					HasVoiceOver = true,
					IniFileName = "Structure__GERMANY_LANGUAGE_MAIN__.ini",
					FullName = "Deutsch",
					ShortNameAbv = "DEU",
					Name = "Deutsch",
					Flag = cResourceExt.cropImage(image, new Rectangle(xPos += width, yPos, width, height))
				});
				GlobalObjects.GENERAL_SETTINGS.LanguageSettings.Add(new LanguageSettings
				{
					eLangId = cEnumsAll.LangId.Dutch_Standard,
					HasVoiceOver = true,
					IniFileName = "Structure__NETHERLANDS_LANGUAGE_MAIN__.ini",
					FullName = "Nederlands",
					ShortNameAbv = "NLD",
					Name = "Nederlands",
					Flag = cResourceExt.cropImage(image, new Rectangle(xPos += width, yPos, width, height))
				});
				GlobalObjects.GENERAL_SETTINGS.LanguageSettings.Add(new LanguageSettings
				{
					eLangId = cEnumsAll.LangId.Danish,
					HasVoiceOver = true,
					IniFileName = "Structure__DENMARK_LANGUAGE_MAIN.ini",
					FullName = "dansk",
					ShortNameAbv = "DNK",
					Name = "dansk",
					Flag = cResourceExt.cropImage(image, new Rectangle(xPos += width, yPos, width, height))
				});
				GlobalObjects.GENERAL_SETTINGS.LanguageSettings.Add(new LanguageSettings
				{
					eLangId = cEnumsAll.LangId.Japanese,
					HasVoiceOver = true,
					IniFileName = "Structure__JAPAN_LANGUAGE_MAIN__.ini",
					FullName = "日本語",
					ShortNameAbv = "jpn",
					Name = "日本語",
					Flag = cResourceExt.cropImage(image, new Rectangle(xPos += width, yPos, width, height))
				});
				GlobalObjects.GENERAL_SETTINGS.LanguageSettings.Add(new LanguageSettings
				{
					eLangId = cEnumsAll.LangId.French_Standard,
					HasVoiceOver = true,
					IniFileName = "Structure__FRANCE_LANGUAGE_MAIN__.ini",
					FullName = "Français",
					ShortNameAbv = "FRA",
					Name = "Français",
					Flag = cResourceExt.cropImage(image, new Rectangle(xPos += width, yPos, width, height))
				});
				GlobalObjects.GENERAL_SETTINGS.LanguageSettings.Add(new LanguageSettings
				{
					eLangId = cEnumsAll.LangId.Italian_Standard,
					HasVoiceOver = true,
					IniFileName = "Structure__ITALY_LANGUAGE_MAIN__.ini",
					FullName = "Italiano",
					ShortNameAbv = "ITA",
					Name = "Italiano",
					Flag = cResourceExt.cropImage(image, new Rectangle(xPos += width, yPos, width, height))
				});
				GlobalObjects.GENERAL_SETTINGS.LanguageSettings.Add(new LanguageSettings
				{
					eLangId = cEnumsAll.LangId.Norwegian_Nynorsk,
					HasVoiceOver = true,
					IniFileName = "Structure__NORWAY_LANGUAGE_MAIN.ini",
					FullName = "Norsk",
					ShortNameAbv = "NOR",
					Name = "Norsk",
					Flag = cResourceExt.cropImage(image, new Rectangle(xPos += width, yPos, width, height))
				});
				GlobalObjects.GENERAL_SETTINGS.LanguageSettings.Add(new LanguageSettings
				{
					eLangId = cEnumsAll.LangId.Spanish_Spain,
					HasVoiceOver = true,
					IniFileName = "Structure__SPAIN_LANGUAGE_MAIN.ini",
					FullName = "Español",
					ShortNameAbv = "ESP",
					Name = "Español",
					Flag = cResourceExt.cropImage(image, new Rectangle(xPos += width, yPos, width, height))
				});
				// This entry does not set HasVoiceOver, so it keeps whatever default
				// LanguageSettings gives that property, unlike the other twelve.
				GlobalObjects.GENERAL_SETTINGS.LanguageSettings.Add(new LanguageSettings
				{
					eLangId = cEnumsAll.LangId.Finnish,
					IniFileName = "Structure__FINLAND_LANGUAGE_MAIN__.ini",
					FullName = "suomen kieli",
					ShortNameAbv = "FIN",
					Name = "suomen kieli",
					Flag = cResourceExt.cropImage(image, new Rectangle(xPos += width, yPos, width, height))
				});
				GlobalObjects.GENERAL_SETTINGS.LanguageSettings.Add(new LanguageSettings
				{
					eLangId = cEnumsAll.LangId.Swedish,
					HasVoiceOver = true,
					IniFileName = "Structure__SWEDEN_LANGUAGE_MAIN__.ini",
					FullName = "Svenska",
					ShortNameAbv = "SWE",
					Name = "Svenska",
					Flag = cResourceExt.cropImage(image, new Rectangle(xPos += width, yPos, width, height))
				});
				GlobalObjects.GENERAL_SETTINGS.LanguageSettings.Add(new LanguageSettings
				{
					eLangId = cEnumsAll.LangId.Portuguese_Brazil,
					HasVoiceOver = true,
					IniFileName = "Structure__PORTUGAL_LANGUAGE_MAIN__.ini",
					FullName = "Português do Brasil",
					ShortNameAbv = "PTB",
					Name = "Português do Brasil",
					Flag = cResourceExt.cropImage(image, new Rectangle(xPos += width, yPos, width, height))
				});
				GlobalObjects.GENERAL_SETTINGS.LanguageSettings.Add(new LanguageSettings
				{
					eLangId = cEnumsAll.LangId.Russian,
					HasVoiceOver = true,
					IniFileName = "Structure__RUSSIA_LANGUAGE_MAIN__.ini",
					FullName = "Русский язык",
					ShortNameAbv = "RUS",
					Name = "Русский язык",
					Flag = cResourceExt.cropImage(image, new Rectangle(xPos += width, yPos, width, height))
				});
				// Runs only after all entries are added. If any fetch, crop or Add throws, the
				// menu is not built and the exception is logged below.
				this.CreateLangsMenu();
			}
			catch (Exception ex)
			{
				GlobalObjects.AppLogger.LogException("Creating Languages for menu" + Environment.NewLine, ex);
			}
		}
		/// <summary>
		/// Passes the OS name and product version to the page's setVersion script, then maps
		/// nRegStatus to a localized status string for setRegStatus. The value 1 means activated, 2
		/// trial and 0 not activated; any other value leaves the page's status text untouched.
		/// After the UIThread call, it goes on to SetActivateNowOrVersion.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void SetRegStatus()
		{
			this.webMainContainer.UIThread(delegate
			{
				this.webMainContainer.Document.InvokeScript("setVersion", new object[]
				{
					GlobalObjects.GetOSFriendlyName(),
					Application.ProductVersion
				});
				// Each matched case returns at once, so at most one setRegStatus call is made per
				// invocation.
				if (GlobalObjects.GENERAL_SETTINGS.nRegStatus == 1)
				{
					this.webMainContainer.Document.InvokeScript("setRegStatus", new object[]
					{
						StringLoader.GetString("MYIT_REG_STATUS_ACTIVATED")
					});
					return;
				}
				if (GlobalObjects.GENERAL_SETTINGS.nRegStatus == 2)
				{
					this.webMainContainer.Document.InvokeScript("setRegStatus", new object[]
					{
						StringLoader.GetString("MYIT_REG_STATUS_TRIAL_ACTIVATED")
					});
					return;
				}
				if (GlobalObjects.GENERAL_SETTINGS.nRegStatus == 0)
				{
					this.webMainContainer.Document.InvokeScript("setRegStatus", new object[]
					{
						StringLoader.GetString("MYIT_REG_STATUS_NOT_ACTIVATED")
					});
				}
			});
			this.SetActivateNowOrVersion();
		}
		/// <summary>
		/// Completes startup when the browser page has loaded. It prepares the page, pushes state
		/// into it, closes the splash screen, marks the page as loaded, shows the first screen and,
		/// unless running silently, shows the main window. The whole body is wrapped in try, so a
		/// failure at any step is logged and the later steps are skipped.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void webMainContainer_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
		{
			try
			{
				GlobalObjects.AppLogger.WriteToFile(string.Format("{0} - {1} webMainContainer_DocumentCompleted called..", DateTime.Now.ToString("dd/MM/yyyy h:mm:ss"), "frmOuterFrame"), "", true);
				WebBrowser webBrowser = sender as WebBrowser;
				this.contextMenuShellTray.Enabled = true;
				// This inner try keeps a failure in script injection, in the context-menu hookup
				// or in FillLanguages from stopping the rest of startup. The error is logged and
				// execution continues with SetRegStatus.
				try
				{
					UIClass.UIGlobalObjects.oUIHelper.InsertStyleSheetAndJavaScript(ref webBrowser);
					webBrowser.Document.ContextMenuShowing += Document_ContextMenuShowing;
					webBrowser.Document.InvokeScript("FillLanguages", this.GetlocalizedStrings());
				}
				catch (Exception ex)
				{
					GlobalObjects.AppLogger.LogException(string.Format("{0} - webMainContainer_DocumentCompleted", this), ex);
				}
				this.SetRegStatus();
				// The page receives bIsHideAllSeal through SetAbsState so it can set its seal
				// state.
				webBrowser.Document.InvokeScript("SetAbsState", new object[]
				{
					GlobalObjects.bIsHideAllSeal
				});
				SplashScreen.CloseSplashScreen();
				// The flag is set only after the splash screen is closed and the page has been
				// given its strings and status.
				GlobalObjects.blIspageloaded = true;
				this.Htmf_ChangeScreens(1, 1, false, false);
				// The tray icon is made visible in both silent and normal mode. Only the main
				// window depends on SILENT_APP.
				this.notifyIconShellTray.Visible = true;
				if (!GlobalObjects.SILENT_APP)
				{
					this.notifyIconShellTray.Visible = true;
					this.ShowMainWindow();
				}
				GlobalObjects.AppLogger.WriteToFile(string.Format("{0} - {1} webMainContainer_DocumentCompleted Ended..", DateTime.Now.ToString("dd/MM/yyyy h:mm:ss"), "frmOuterFrame"), "", true);
			}
			catch (Exception ex2)
			{
				GlobalObjects.AppLogger.LogException(string.Format("{0} - webMainContainer_DocumentCompleted", this), ex2);
			}
		}
		/// <summary>
		/// Setting ReturnValue to ShiftKeyPressed lets the browser's own context menu appear only
		/// while Shift is held. In every other case the page menu is suppressed and the ctLangs
		/// menu is shown at the event's mouse position.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void Document_ContextMenuShowing(object sender, HtmlElementEventArgs e)
		{
			e.ReturnValue = e.ShiftKeyPressed;
			if (!e.ReturnValue)
			{
				this.ctLangs.Show(this, e.MousePosition.X, e.MousePosition.Y);
			}
		}
		/// <summary>
		/// Replaces the progress object instead of zeroing the old one, clears scanner data when
		/// there is any, and sets current to 0 and total to 100. This gives the display a zero
		/// starting percentage before the scanner reports a real total.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ResetVars()
		{
			try
			{
				this.CurrentScanProgress = new cProgressArgs();
				if (this.MAINSCANNER.Data != null)
				{
					this.MAINSCANNER.Data.Clear();
				}
				this.nCounter = 0;
				this.CurrentScanProgress.CurrentProgressValue = 0L;
				this.CurrentScanProgress.TotalProgressValue = 100L;
				this.DisplayProgress("");
			}
			catch (Exception ex)
			{
				GlobalObjects.AppLogger.LogException("Exception in ResetVars", ex);
			}
		}
		/// <summary>
		/// Set-up order matters. The running flags are set first, then the scan screen and tray
		/// notice are shown, then the counters are reset before the analysis control starts its
		/// scan. If a step throws, SCAN_RUNNING stays true and the steps after it do not run.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void StartCompleteScan(bool ShowWindowOnScanComplete = false)
		{
			try
			{
				GlobalObjects.AppLogger.WriteLogVerbose("frmOuterFrame.StartCompleteScan Scan Started", new object[0]);
				this.bShowWindowOnScanComplete = ShowWindowOnScanComplete;
				GlobalObjects.SCAN_RUNNING = true;
				this.bIsItemFound = false;
				this.Htmf_ChangeScreens(2, 2, false, false);
				this.AnimateShellTray(StringLoader.GetString("SHELL_TRAY_SCAN_STARTED"));
				this.ResetVars();
				this.oAnalysisUC.BringToFront();
				this.oAnalysisUC.Htmf_StartScan();
				this.webMainContainer.UIThread(delegate
				{
					this.webMainContainer.Document.InvokeScript("SetScanStartTime", new object[]
					{
						DateTime.Now.ToString("d MMMM yyyy HH:mm")
					});
				});
				// Disables the AnlyMain tab for as long as the scan runs.
				this.EnableDisableTabs("AnlyMain", false);
			}
			catch (Exception ex)
			{
				GlobalObjects.AppLogger.LogException("StartCompleteScan exception", ex);
			}
		}
		/// <summary>
		/// Sets the start time in the scanner page and replaces the progress total with the number
		/// of sections, so later percentages are measured against that count.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void oSecurityScanner_ScanInitiated(int SectionCount)
		{
			try
			{
				this.oAnalysisUC.webScanner.UIThread(delegate
				{
					this.oAnalysisUC.webScanner.Document.InvokeScript("SetScanStartTime", new object[]
					{
						DateTime.Now.ToString("d MMMM yyyy HH:mm")
					});
				});
				this.CurrentScanProgress.TotalProgressValue = (long)SectionCount;
				this.DisplayProgress("");
			}
			catch (Exception ex)
			{
				GlobalObjects.AppLogger.LogException("oSecurityScanner_ScanInitiated Exception", ex);
			}
		}
		/// <summary>
		/// Each callback adds one to both the progress value and nCounter. For FileFolder scans,
		/// the display is redrawn only when nCounter is a multiple of
		/// GetProgressDisplayOnCount(total). If that returns 50, for example, redraws happen at
		/// items 50, 100 and so on. Every other scan type redraws on each item.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void oSecurityScanner_ScanProgress(string sFilePath, cEnumsAll.eBaseScanType oBaseScanType, cEnumsAll.eBaseSubScanType oBaseSubScanType)
		{
			try
			{
				this.CurrentScanProgress.CurrentProgressValue += 1L;
				this.nCounter++;
				if (oBaseScanType == cEnumsAll.eBaseScanType.FileFolder)
				{
					// The total is cast to int before the lookup. A divisor of zero would throw
					// here, and that exception is caught and logged below.
					if (this.nCounter % UIGlobalObjects.GetProgressDisplayOnCount((int)this.CurrentScanProgress.TotalProgressValue) == 0)
					{
						this.DisplayProgress(UIGlobalObjects.EllipseString(sFilePath));
					}
				}
				else
				{
					this.DisplayProgress(UIGlobalObjects.EllipseString(sFilePath));
				}
			}
			catch (Exception ex)
			{
				GlobalObjects.AppLogger.LogException("Exception in oSecurityScanner_ScanProgress", ex);
			}
		}
		/// <summary>
		/// Redraws with an empty path so that no file name from the previous section is left on
		/// screen.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void oSecurityScanner_SectionScanChanged(GalriTo.SecBase.eSecScanType oType)
		{
			this.DisplayProgress("");
		}
		/// <summary>
		/// Restarts nCounter and the progress value from zero against the new count. It does not
		/// redraw; the next progress or section callback does that.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void oMainScannner_ScanCount(int count)
		{
			try
			{
				this.nCounter = 0;
				this.CurrentScanProgress.CurrentProgressValue = 0L;
				this.CurrentScanProgress.TotalProgressValue = (long)count;
			}
			catch (Exception ex)
			{
				GlobalObjects.AppLogger.LogException("Exception in oMainScannner_ScanCount", ex);
			}
		}
		/// <summary>
		/// Logs the progress values for diagnostics. DisplayProgress sits outside the try, so it
		/// runs even when logging fails, but an exception it throws is not caught here.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void oMainScannner_SubScanComplete(string id)
		{
			try
			{
				GlobalObjects.AppLogger.WriteLogVerbose("Progress Value: {0} ::: Progress Total Value: {1}  ::: Progress Percent Value -  {2}", new object[]
				{
					this.CurrentScanProgress.TotalProgressValue,
					this.CurrentScanProgress.CurrentProgressValue,
					this.CurrentScanProgress.CurrentProgressPercent
				});
			}
			catch (Exception ex)
			{
				GlobalObjects.AppLogger.LogException("Exception in oMainScannner_SubScanComplete - " + id, ex);
			}
			this.DisplayProgress("");
		}
	}
}
