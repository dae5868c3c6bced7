/*
 * Handles requests from the hosted HTML page and from a second launched instance, switches between
 * the web container and the settings and account controls, runs the tray icon and its three-frame
 * animation, and routes help-menu choices to purchase, key, sign-in, tutorial or logout flows. A
 * second instance signals with a custom window message; WndProc reads a '~'-separated argument
 * string from the user registry and hands the list to InstaneManager_MessageReceived, which acts
 * on the first argument on the UI thread and otherwise shows the main window. Dialogs are shown
 * over a translucent backdrop form kept in oFadeInBasefrom, which SHOW_DIALOG_FADED_BG creates and
 * CLOSE_DIALOG_FADED_BG closes. CurrentSelectedTab and CurrentChildTab hold the last screen, so
 * repeated HTML requests for the same screen are ignored.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Security;
using System.Security.AccessControl;
using System.Security.Cryptography;
using System.Security.Principal;
using System.Text;
using System.Web;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Xml.XPath;
using GalriTo;
using GalriTo.Base;
using GalriTo.Helper;
using FenvoTo.NG;
using FenvoTo.Properties;
using FenvoTo.PS;
using FenvoTo.UC;
using FenvoTo.UIClass;
using Microsoft.Win32;
using Newtonsoft.Json;

namespace FenvoTo
{
	public partial class frmOuterFrame : Form
	{
		#region JsObject Bridge..
		/// <summary>
		/// The form is hidden in both modes. In normal mode the tray icon is shown with a balloon.
		/// In silent mode the icon is shown only when the first launch argument is /autoupdate,
		/// compared case-insensitively. It is hidden when there are no arguments, and left as it
		/// was for any other first argument. Either way AppMinimizedToShellTray is set, and
		/// StopShellTrayAnimation uses that flag to choose the tray tooltip.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Htmf_MinimizeToSystemTray()
		{
			try
			{
				if (!GlobalObjects.SILENT_APP)
				{
					this.Hide();
					notifyIconShellTray.Visible = true;
					ShowShellTrayIcon(3, GlobalObjects.GetProductNameDesc(), StringLoader.GetString("s4s7E15EiYpoPhmAKJFwpgfmM"), ToolTipIcon.Info, StringLoader.GetString("s4s7E15EiYpoPhmAKJFwpgfmM"));
					AppMinimizedToShellTray = true;
				}
				else
				{
					this.Hide();
					if (LOCAL_CURR_PARAMS.Count > 0)
					{
						if (LOCAL_CURR_PARAMS[0].ToLower() == "/autoupdate".ToLower())
						{
							notifyIconShellTray.Visible = true;
						}
					}
					else
					{
						notifyIconShellTray.Visible = false;
					}					
					AppMinimizedToShellTray = true;
				}
				child.HideForm(false);
			}
			catch (Exception ex)
			{
				GlobalObjects.AppLogger.LogException(string.Format("{0}"), ex);
			}
		}

		/// <summary>
		/// Marshals onto the form's UI thread, so this wrapper can be called from a thread that
		/// does not own the form.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void MiniminzeToSystemTray()
		{
			this.UIThread(() =>
			{
				Htmf_MinimizeToSystemTray();
			});                                  
		}

		/// <summary>
		/// While the app is busy the call does nothing, and no popup is queued for later.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Htmf_ViewSettings()
		{
			try
			{
				if (!GlobalObjects.IsAppBusy())
				{
					UIGlobalObjects.oNotificationManager.ShowPopup(cNotificationManager.ePopupType.Settings, eDiscount.None);
				}
			}
			catch (Exception ex)
			{
				GlobalObjects.AppLogger.LogException("Error in Htmf_ViewSettings_inframeapp", ex);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ViewAboutus()
		{
			UIGlobalObjects.oNotificationManager.ShowNag(cNotificationManager.eNagType.Aboutus);
		}

		#endregion

		#region commonMethods..
		/// <summary>
		/// The ints are cast to the enums without a range check. When the call comes from HTML and
		/// the target is already current, Home, Dashboard, Myaccount and Settings return at once.
		/// For example, a request for Myaccount while Myaccount is showing does nothing, but the
		/// same call with bIsFromHTML false runs the account initialization again.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Htmf_ChangeScreens(int nMainScreen, int nChildTab,bool bIsFromHTML =true,bool bIsCustom = false)
		{
			eMainScreen om;
			eChildTabs oChildTab;

			try
			{
				om = (eMainScreen)nMainScreen;
				oChildTab = (eChildTabs)nChildTab;

				if (bIsFromHTML)
				{
					if (om == CurrentSelectedTab)
						switch (om)
						{
							case eMainScreen.Home:
							case eMainScreen.Dashboard:
							case eMainScreen.Myaccount:
							case eMainScreen.Settings:
								return;
						}
				}
				// Runs before CurrentSelectedTab is assigned below, so here it still names the
				// screen being left. Coming from Settings, the settings and account controls keep
				// their visibility unless bIsCustom is true.
				Action oAction = () =>
				{
					switch (oChildTab)
					{
						case eChildTabs.MainContainer:
							if (CurrentSelectedTab == eMainScreen.Settings && !bIsCustom)
								return;
							oSettingUC.UIThread(() =>
							{
								oSettingUC.Visible = false;
							});

							oMyAccountUC.UIThread(() =>
							{
								oMyAccountUC.Visible = false;
							});
							break;
						default:
							break;
					}
				};

				switch (om)
				{
					case eMainScreen.Home:
					case eMainScreen.Dashboard:
						webMainContainer.UIThread(() =>
						{
							webMainContainer.Visible = true;
						});
						oAction.Invoke();
						BringChildTabToFront(oChildTab);
						break;
					case eMainScreen.Myaccount:
						webMainContainer.UIThread(() =>
						{
							webMainContainer.Visible = false;
						});

						oMyAccountUC.UIThread(()=>
						{
							oMyAccountUC.Htmf_MyAccountInitialization(true);
							oMyAccountUC.Visible = true;								
							oMyAccountUC.BringToFront();
						});
						break;
					case eMainScreen.Settings:
						webMainContainer.UIThread(() =>
						{
							webMainContainer.Visible = false;
						});

						oSettingUC.UIThread(() =>
						{
							if (CurrentSelectedTab == eMainScreen.Settings && !bIsCustom)
								return;
							oSettingUC.Init_Settings_Loader(true);								
							oSettingUC.Visible = true;
							oSettingUC.BringToFront();
						});
						break;
					// Skipped while the app is busy, but CurrentSelectedTab still becomes
					// HelpAndSupport afterwards.
					case eMainScreen.HelpAndSupport:
						if (GlobalObjects.IsAppBusy() == false)
						{
							ShowHelpMenuItem(cEnumsAll.eHelpMenu.RegisterNow, false, false);
						}
						break;
					default:
						break;
				}

				// Recorded only after the switch, because both the early-return check and oAction
				// compare against the previous screen.
				CurrentSelectedTab = om;
				CurrentChildTab = oChildTab;
				// Pumps pending messages so the visibility changes paint before the caller goes
				// on; silent mode skips it.
				if (!GlobalObjects.SILENT_APP)
					System.Windows.Forms.Application.DoEvents();
			}
			catch (Exception ex)
			{
				GlobalObjects.AppLogger.LogException("Error in Htmf_ChangeScreens", ex);
			}
		}
		#endregion

		/// <summary>
		/// The array is positional. The phone number and application version sit between resource
		/// strings, so adding or removing an entry shifts every later index. One resource key is
		/// upper-cased before lookup.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		string[] GetlocalizedStrings()
		{
			List<string> oStrList = null;
			try
			{
				oStrList = new List<string>();
				oStrList.AddRange(new string[]
					{
						StringLoader.GetString("j2YxByEPRv2fQB08XFnykvjQh"),
						StringLoader.GetString("Bcx_OvStLx0TlnOG9rTnxfnvz"),
						StringLoader.GetString("09ZT3XsF2rQDfybbcbIrN91FL"),
						StringLoader.GetString("s4s7E15EiYpoPhmAKJFwpgfmM"),
						StringLoader.GetString("xpGTRhhwKahR_6Yhz8eMVw1f9"),
						StringLoader.GetString("F_WS0QCFkDfSYStYPrAxMEvCP"),
						StringLoader.GetString("aWLq99Pio1fM9uUciXGRW4kQh"),
						StringLoader.GetString("u8uF7OVfikiPDRKkYA1izr7Nr"),
						GlobalObjects.GetPhoneNo(),
						StringLoader.GetString("dmMp5AbFj0izNCRu8ISF4C_vV".ToUpper()),
						StringLoader.GetString("OiKFQ0oYskSD889mFhvlIHxf1"),                                                                                    
						StringLoader.GetString("vebdkQDFg0GCEGRnxAzJtz4Wx"),
						GlobalObjects.GetApplicationVersion(),
						StringLoader.GetString("HskYI7Hg4UGLq4OQXgrLdaF8N"),
						StringLoader.GetString("gWzCEUivt0Osl5xbzKBDnEec5")                                           
					});
			}
			catch (Exception ex)
			{
				GlobalObjects.AppLogger.LogException(string.Format("Error in localizing strings- {0}", this), ex);
			}
			return oStrList.ToArray();
		}

		/// <summary>
		/// The argument must be a Form, or the cast throws. A new backdrop sized to this form is
		/// created on every call. When ShowDlg is true, the main form is activated again and the
		/// backdrop hidden once Show returns.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SHOW_DIALOG_FADED_BG(object frmObject, bool ShowDlg = true)
		{
			Form frm=(Form)frmObject;
			frm.StartPosition = FormStartPosition.CenterParent;
			if (oFadeInBasefrom != null)
			{
				oFadeInBasefrom = null;
			}
			oFadeInBasefrom = new frmTransBackGround();
			oFadeInBasefrom.Size = this.Size;
			oFadeInBasefrom.Owner = this;
			oFadeInBasefrom.Show(this,ref frm, ShowDlg);

			if (ShowDlg)
			{
				this.Activate();
				oFadeInBasefrom.Hide();
			}
		}      

		/// <summary>
		/// Does the same activate-and-hide step as the ShowDlg path above and returns true boxed as
		/// an object.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private object oFadeInBasefrom_ShowDlgCompleted()
		{
			this.Activate();
			oFadeInBasefrom.Hide();
			return true;
		}

		/// <summary>
		/// This message-only overload keeps the existing backdrop unless it is null or disposed. It
		/// passes false for the dialog flag together with the text.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SHOW_DIALOG_FADED_BG(string sMessage)
		{
			if (oFadeInBasefrom == null || oFadeInBasefrom.IsDisposed)
			{
				oFadeInBasefrom = new frmTransBackGround();
			}
			oFadeInBasefrom.Size = this.Size;
			oFadeInBasefrom.Owner = this;
			oFadeInBasefrom.Show(this, false,sMessage);			
		}

		/// <summary>
		/// Does nothing when no backdrop has been created.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void CLOSE_DIALOG_FADED_BG()
		{
			if (oFadeInBasefrom != null)
			{
				oFadeInBasefrom.CloseFadeInDialogue();
			}
		}

		/// <summary>
		/// WM_MAININSTANCESHOW is consumed here and never reaches base.WndProc. Other messages, and
		/// this one when its handling throws, fall through to the base handler. For example, the
		/// registry value "/clickone~a~tip" becomes ["/clickone","a","tip"]. An empty value gives
		/// one empty element, which matches no command, so the main window is shown.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void WndProc(ref Message m)
		{
			try
			{
				if (m.Msg == NativeWin32Calls.WM_MAININSTANCESHOW)
				{
					string sArgs = string.Empty;
					//Get the args from regs/
					sArgs = Convert.ToString(GlobalObjects.GetUserRegValue<string>(GlobalDefs.Const_QAValue, string.Empty));
					GlobalObjects.CURARGS_LIST = sArgs.Split('~').ToList();
					InstaneManager_MessageReceived(GlobalObjects.CURARGS_LIST);
					return;
				}
			}
			catch (Exception ex)
			{
				GlobalObjects.AppLogger.LogException("frmouterframe inside the WndProcedure", ex);
			}
			base.WndProc(ref m);
		}      

		/// <summary>
		/// The work is queued with UIThreadAsync. The finally block clears
		/// GlobalObjects.CURARGS_LIST, the same list WndProc passes in.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void InstaneManager_MessageReceived(List<string> lsParams)
		{
			try
			{
				this.UIThreadAsync(() =>
				{
					GlobalObjects.bIsWmCopyData = true;
					if (lsParams != null)
					{
						if (lsParams.Count > 0)
						{
							// The first argument is matched exactly and case-sensitively. Each
							// matched command returns without showing the main window.
							if (lsParams[0] == "/show-regpopup")
							{
								fnShow_Regpopup();
								return;
							}
							else if (lsParams[0] == "/clickone")
							{
								// With two or more arguments, a non-empty third one becomes the
								// tooltip text and the method returns. A lone /clickone falls
								// through to ShowMainWindow.
								if (lsParams.Count > 1)
								{
									if (lsParams.Count > 2)
									{
										if (!string.IsNullOrEmpty(lsParams[2]))
										{
											GlobalObjects.sArgsToolTip = lsParams[2];
										}
									}
									return;
								}
							}
							else if (lsParams[0] == "/viewsettings")
							{
								GlobalObjects.AppLogger.LogInfo("WM_COPYDATA-recievied viewsettings");
								// Turns off button animation and saves the config before flagging
								// the notify-icon click.
								if (GlobalObjects.AppConfigSetting != null)
								{
									GlobalObjects.AppConfigSetting.bIsButtonAnimation = false;
									GlobalObjects.UpdateAppConfig(GlobalObjects.AppConfigSetting);
								}
								GlobalObjects.bIsNotifyIconClick = true;
								return;
							}
							else if (lsParams[0] == Const_s._GRANTPC_ARG)
							{
								GlobalObjects.AppLogger.LogInfo("WM_COPYDATA-recievied Const_s._GRANTPC_ARG");
								Htmf_ChangeScreens((int)eMainScreen.HelpAndSupport, (int)eChildTabs.HelpAndSupport);
								return;
							}
							else if (lsParams[0] == "/autoupdate")
							{
								this.UIThread(() =>
								{
									// The startup window opens only if the page has not loaded
									// yet; otherwise /autoupdate does nothing.
									if (!GlobalObjects.blIspageloaded)
									{
										this.OpenStartupWindow();
									}
								});
								return;
							}
						}
					}
					// Reached for a null or empty list, for an unmatched first argument and for a
					// lone /clickone.
					ShowMainWindow();
				});
			}
			catch (Exception ex)
			{
				GlobalObjects.AppLogger.LogException(string.Format("Error in method InstaneManager_MessageReceived_{0}", this), ex);
			}
			finally
			{
				if (GlobalObjects.CURARGS_LIST != null)
				{
					GlobalObjects.CURARGS_LIST.Clear();
				}
			}
		}       

		/// <summary>
		/// Compares form names case-insensitively. It also returns false when enumeration throws.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool IsFormOpen(string sFormName)
		{
			try
			{
				foreach (Form oFrm in Application.OpenForms)
				{
					if (oFrm.Name.ToLower() == sFormName.ToLower())
						return true;
				}
			}
			catch (Exception ex)
			{
				GlobalObjects.AppLogger.LogException(string.Format("Error in IsFormOpen_{0}", this), ex);
			}
			return false;
		}     

		/// <summary>
		/// Skips disposed and hidden forms and any form named like this one. Closing a form changes
		/// Application.OpenForms, so after each close the loop stops and recurses on the fresh
		/// collection. Each level closes one form until none match. For example, three visible
		/// dialogs give three nested calls plus a final one that finds nothing. With specificForm
		/// set, only forms of that name, compared case-insensitively, are closed.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void CloseOtherWindows(string specificForm = "", FormCollection oFrmColl = null)
		{
			try
			{
				if (oFrmColl == null)
				{
					oFrmColl = Application.OpenForms;
				}
				foreach (Form oFrm in oFrmColl)
				{
					if (oFrm.IsDisposed || oFrm == null || !oFrm.Visible || oFrm.Name == this.Name || oFrm.IsDisposed || oFrm == null)
						continue;
					if (string.IsNullOrEmpty(specificForm))
					{
						oFrm.UIThread(() =>
						{
							oFrm.Close();
						});
						oFrmColl = Application.OpenForms;
						CloseOtherWindows(specificForm, oFrmColl);
						break;
					}
					else
					{
						if (oFrm.Name.ToLower() == specificForm.ToLower())
						{
							oFrm.UIThread(() =>
							{
								oFrm.Close();
							});
							oFrmColl = Application.OpenForms;
							CloseOtherWindows(specificForm, oFrmColl);
							break;
						}
					}
				}
			}
			catch (Exception ex)
			{
				GlobalObjects.AppLogger.LogException(string.Format("Error in CloseOtherWindows_{0}", this), ex);
			}
		}

		/// <summary>
		/// Uses the same filter as CloseOtherWindows and returns true on the first visible form
		/// other than the main one.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool OtherWindowsOpened(FormCollection oFrmColl = null)
		{
			bool bOpened = false;
			try
			{
				if (oFrmColl == null)
				{
					oFrmColl = Application.OpenForms;
				}           

				foreach (Form oFrm in oFrmColl)
				{
					if (oFrm.IsDisposed || oFrm == null || !oFrm.Visible || oFrm.Name == this.Name || oFrm.IsDisposed || oFrm == null)
						continue;                
					bOpened = true;
					break;
				}
			}
			catch (Exception ex)
			{
				GlobalObjects.AppLogger.LogException(string.Format("Error in CloseOtherWindows_{0}", this), ex);
			}
			return bOpened;
		}

		/// <summary>
		/// ReallyVisible is set first. If the script side has reported the outer frame ready but
		/// the page has not loaded, the window is not brought to front. The flag is read after the
		/// web container's UIThread call returns.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ShowMainWindow()
		{
			try
			{
				ReallyVisible = true;
				bool isReadyState = true;
				webMainContainer.UIThread(() =>
				{
					if (!GlobalObjects.blIspageloaded && GlobalObjects.blIsOuterframeReadyfromJS)
					{
						isReadyState = false;
					}
				});

				if (isReadyState)
				{
					this.UIThread(Default_BringToFront);
				}
			}
			catch (Exception ex)
			{
				GlobalObjects.AppLogger.LogException(string.Format("Error in frmMAIN_ShowMainWindow_{0}", this), ex);
			}
		}

		#region ShellTray code..
		/// <summary>
		/// Nothing happens in silent mode. The tray tooltip is replaced only when a non-empty one
		/// is supplied.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ShowShellTrayIcon(int timeout, string sTitle, string sText, ToolTipIcon oIcon, string sNotifyToolTopText = "")
		{
			try
			{
				if (!GlobalObjects.SILENT_APP)
				{
					if (!string.IsNullOrEmpty(sNotifyToolTopText))
					{
						notifyIconShellTray.SetNotifyIconText(sNotifyToolTopText);
					}
					notifyIconShellTray.BalloonTipText = sText;
					notifyIconShellTray.BalloonTipTitle = sTitle;
					notifyIconShellTray.BalloonTipIcon = oIcon;
					notifyIconShellTray.ShowBalloonTip(timeout);
				}
			}
			catch (Exception ex)
			{
				GlobalObjects.AppLogger.LogException(string.Format("Error in ShowShellTrayIcon_{0}", this), ex);
			}
		}

		/// <summary>
		/// Sets the static 16x16 icon and starts the cycle at frame 1. The timer is not enabled
		/// here; AnimateShellTray enables it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void InitializeShellTrayForAnimation()
		{
			notifyIconShellTray.Icon = new Icon(Resources.application, new Size(16, 16));
			_IconImage = 1;
			oShellTrayAnimaton_Timer.Interval = 298;
			oShellTrayAnimaton_Timer.Elapsed += new System.Timers.ElapsedEventHandler(oShellTrayAnimaton_Timer_Elapsed);
		}

		/// <summary>
		/// Cycles _IconImage 1, 2, 3, 1, showing resources _2, _1 and _3 in that order. Any other
		/// value leaves the icon unchanged.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		void oShellTrayAnimaton_Timer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
		{
			switch (_IconImage)
			{
				case 1:
					notifyIconShellTray.Icon = Resources._2;
					_IconImage = 2;
					break;
				case 2:
					notifyIconShellTray.Icon = Resources._1;
					_IconImage = 3;
					break;
				case 3:
					notifyIconShellTray.Icon = Resources._3;
					_IconImage = 1;
					break;
			}
		}

		/// <summary>
		/// The balloon appears only in normal mode. The tooltip, visibility, frame reset to 1 and
		/// timer start apply in silent mode too.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void AnimateShellTray(string sToolTip = "")
		{
			try
			{
				if (!GlobalObjects.SILENT_APP)
				{
					if (string.IsNullOrEmpty(sToolTip) && sToolTip.Length > 65)
					{
						sToolTip = sToolTip.Substring(0, 62) + "...";
					}
					ShowShellTrayIcon(3, GlobalObjects.GetProductNameDesc(), sToolTip, ToolTipIcon.Info);
				}
				_IconImage = 1;
				notifyIconShellTray.Text = sToolTip;
				notifyIconShellTray.Visible = true;
				oShellTrayAnimaton_Timer.Enabled = true;
			}
			catch (Exception ex)
			{
				GlobalObjects.AppLogger.LogException(string.Format("Error in AnimateShellTray_{0}", this), ex);
			}
		}

		/// <summary>
		/// Stops the cycle and restores the static icon. The tooltip is the product name unless the
		/// app was minimized to the tray.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void StopShellTrayAnimation()
		{
			try
			{
				oShellTrayAnimaton_Timer.Enabled = false;
				notifyIconShellTray.Text = AppMinimizedToShellTray == false ? GlobalObjects.GetProductNameDesc() : StringLoader.GetString("lF09LI0gZtk7tam6FqJ5JxdMR");
				notifyIconShellTray.Icon = new Icon(Resources.application, new Size(16, 16));
			}
			catch (Exception ex)
			{
				GlobalObjects.AppLogger.LogException(string.Format("Error in StopShellTrayAnimation_{0}", this), ex);
			}
		}

		/// <summary>
		/// Hides the slider child first if that form is open and the child reports itself open,
		/// then shows the main window.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void notifyIconShellTray_Click(object sender, EventArgs e)
		{
			if (IsFormOpen("frmsupportusslider"))
			{
				if (child.isOpned)
				{
					child.HideForm(false);
				}
			}

			ShowMainWindow();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ConMenuItemshowApp_Click(object sender, EventArgs e)
		{
			ShowMainWindow();
		}

		/// <summary>
		/// Passes true to CloseMainApp.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ConMenuItemExit_Click(object sender, EventArgs e)
		{
			CloseMainApp(true);
		}
		#endregion

		#region UtilityFunctions..

		/// <summary>
		/// Opens the purchase page with no discount and no UTM content type.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ActivateNow()
		{
			UIGlobalObjects.OpenBuyNowUrl("", eDiscount.None, eUtmContentType.None);
		}
		#endregion

		/// <summary>
		/// Items without a Tag are ignored; tagged items are treated as cMenuItem. ovverrideCTA is
		/// true here, so RegisterNow opens the purchase page tagged Free_from_HELP_Menu.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ctHelpMenu_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
			if (e.ClickedItem.Tag == null)
				return;

			cMenuItem oMenuItem = e.ClickedItem.Tag as cMenuItem;
			ShowHelpMenuItem(oMenuItem.oMenuType, true, false);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ShowHelpMenuItem(cEnumsAll.eHelpMenu oMenuType, bool ovverrideCTA = false, bool bIsShowTrialNage = true)
		{			
			// With both flags false the key dialog opens instead. Htmf_ChangeScreens passes false,
			// false, so RegisterNow from that path opens no purchase page.
			Action OpenActivationWindow = () =>
			{
				if (ovverrideCTA || bIsShowTrialNage)
				{					
					// The UTM content is Default when only bIsShowTrialNage is set, and
					// Free_from_HELP_Menu when ovverrideCTA is set.
					UIGlobalObjects.OpenBuyNowUrl("", eDiscount.None, ovverrideCTA == false ? eUtmContentType.Default:eUtmContentType.Free_from_HELP_Menu);                   
					return;
				}                             
				UIGlobalObjects.oNotificationManager.ShowNag(cNotificationManager.eNagType.RegisterKey);
			};

			Action LoginActionFailed = () =>
			{
				CreateMasterPassword();
			};

			switch (oMenuType)
			{
				case cEnumsAll.eHelpMenu.AdvancedSupport:
					UIGlobalObjects.OpenLearnMoreUrl();
					return;                    
				case cEnumsAll.eHelpMenu.AboutUs:
					UIGlobalObjects.OpenCompanyUrl();
					return;
				case cEnumsAll.eHelpMenu.RegisterNow:                    
					// Non does nothing. ActivateAndSignInUp opens activation directly.
					// SignInUpAndActivate opens it only for a signed-in user with nUserID above
					// zero, and otherwise goes to CreateMasterPassword.
					switch (GlobalObjects.oActivationFlow)
					{
						case cEnumsAll.eActivationFlow.Non:
							return;
						case cEnumsAll.eActivationFlow.ActivateAndSignInUp:
							OpenActivationWindow();
							break;
						case cEnumsAll.eActivationFlow.SignInUpAndActivate:
							if (GlobalObjects.LicManager.regDetails.nUserID > 0)
							{
								OpenActivationWindow();
							}
							else
							{
								LoginActionFailed();
							}
							break;
						default:
							break;
					}
					break;
				// Aboutus is a separate member from AboutUs: this one shows the about dialog over
				// the backdrop, while AboutUs opens the company URL.
				case cEnumsAll.eHelpMenu.Aboutus:
					frmAboutus oAboutUs = new frmAboutus();
					SHOW_DIALOG_FADED_BG(oAboutUs);
					return;
				case cEnumsAll.eHelpMenu.Tutorial:
					LaunchTutorial(true);
					break;
				case cEnumsAll.eHelpMenu.LogoutDevice:
					
					// Clears user id, email and master password in both the LicMWeb and LicManager
					// copies, then saves the LicMWeb details. On success a message is shown and
					// the sign-in menu refreshed. On failure nothing is shown, but the in-memory
					// values stay cleared.
					UIGlobalObjects.LicMWeb.regDetails.nUserID = 0;
					GlobalObjects.LicManager.regDetails.nUserID = 0;

					UIGlobalObjects.LicMWeb.regDetails.sUserEmailId = "";
					GlobalObjects.LicManager.regDetails.sUserEmailId = "";

					UIGlobalObjects.LicMWeb.regDetails.sMasterPw = "";
					GlobalObjects.LicManager.regDetails.sMasterPw = "";

					if (GlobalObjects.LicManager.SetActivationDetailsFromReg(UIGlobalObjects.LicMWeb.regDetails))
					{
						System.Windows.Forms.MessageBox.Show(this, StringLoader.GetString("pRv8xH33z0a2BZFuYOlSy5pSD"), GlobalObjects.GetProductNameDesc(), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                      
                        SetSignInOutMenu();
						return;
					}

					break;
                case cEnumsAll.eHelpMenu.IDTheftHelp:
                    UIGlobalObjects.OpenIDTheftLearnMoreURL(cEnumsAll.eIdentityBlog.AppHelp);
                    break;
				default:
					return;
			}
		}

		/// <summary>
		/// Acts only for a registered copy that lacks a user id or a master password.
		/// ActivateAndSignInUp shows the clean wizard when activation came from removal and sign-in
		/// otherwise. SignInUpAndActivate always shows sign-in. Dialogs go through
		/// Program.oMainfrmRef rather than this.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		void CreateMasterPassword()
		{
			try
			{
				if (GlobalObjects.LicManager.regDetails.RegStatus == eRegStats.Registered && (GlobalObjects.LicManager.regDetails.nUserID == 0 ||
                   string.IsNullOrEmpty(GlobalObjects.LicManager.regDetails.sMasterPw)))
				{
					switch (GlobalObjects.oActivationFlow)
					{
						case cEnumsAll.eActivationFlow.Non:
							break;
						case cEnumsAll.eActivationFlow.ActivateAndSignInUp:
							if (GlobalObjects.bIsActivationFromRemove)
							{
								frmCleanWizard oCleanWizDlg = new frmCleanWizard();
                                Program.oMainfrmRef.SHOW_DIALOG_FADED_BG(oCleanWizDlg);
							}
							else
							{
                                frmSignInUp oFrmSigninup = new frmSignInUp();
                                Program.oMainfrmRef.SHOW_DIALOG_FADED_BG(oFrmSigninup);                                
							}
							break;
						case cEnumsAll.eActivationFlow.SignInUpAndActivate:							
                            frmSignInUp oFrmSigninup_1 = new frmSignInUp();
                            Program.oMainfrmRef.SHOW_DIALOG_FADED_BG(oFrmSigninup_1);
							break;
						default:
							break;
					}
				}
			}
			catch (Exception ex)
			{
				GlobalObjects.AppLogger.LogException("Exception occur in CreateMasterPassword method", ex);
			}
		}
	}
}
