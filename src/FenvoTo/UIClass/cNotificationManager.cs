/*
 * Picks and shows licence-driven popups, nag dialogs and browser add-on reminders for the WinForms
 * app, using registration state read from GlobalObjects.LicManager. ShowStartupPopups refreshes
 * activation details from the registry, chooses a popup type from CTA status and install age, and
 * passes it to ShowPopup. ShowNag shows a nag form chosen by eNagType and returns that form's
 * NotifierResult; a finished key activation continues into CreateMasterPassword. Forms appear in
 * one of three ways: modal over the main window with a faded background, as a plain modal dialog,
 * or on a separate STA thread that does not block the caller. ShowNag and ShowPopup return their
 * default result without showing anything when Program.oMainfrmRef is null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using FenvoTo.NG;
using FenvoTo.PS;
using GalriTo.Base;
using GalriTo.Base.BrowserBase;
using GalriTo.Upgrader;
using GalriTo;
using System.Runtime.CompilerServices;

namespace FenvoTo.UIClass
{
	public class cNotificationManager
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ShowStartupPopups(bool bShowOtherStartupNag)
		{
			// With no licence manager there is no registration state to act on, so no startup
			// popup is shown.
			if (GlobalObjects.LicManager != null)
			{
				// The registry refresh has to come before regDetails is read, so the switch below
				// sees the current status and install age.
				GlobalObjects.LicManager.GetActivationDetailsFromReg();
				// Only the four statuses listed produce a popup; any other status leaves the
				// switch without showing anything.
				switch (GlobalObjects.LicManager.regDetails.RegStatus)
				{
					case eRegStats.Registered:
					case eRegStats.SubscriptionOnGrace:
					case eRegStats.SubscriptionExpired:
					case eRegStats.Trial:
						// CTA status is checked before install age, so when it is on, the
						// day-based notifiers are skipped.
						if (GlobalObjects.GetCTAStatus())
						{
							this.ShowPopup(cNotificationManager.ePopupType.TrayNotifierCT);
						}
						else if (GlobalObjects.LicManager.regDetails.DaysInstalled <= 3)
						{
							// Covers the first three days, including day 0. For example,
							// DaysInstalled 2 with bShowOtherStartupNag true gives
							// TrayNotifierPPI, and with it false gives TrayNotifier.
							ShowPopup((!bShowOtherStartupNag ? cNotificationManager.ePopupType.TrayNotifier : cNotificationManager.ePopupType.TrayNotifierPPI));
						}
						else
						{
							// From day 4 on, the discount notifier is shown with Dis_50, and the
							// discount is passed through to the form's constructor.
							if (GlobalObjects.LicManager.regDetails.DaysInstalled > 3 && GlobalObjects.LicManager.regDetails.DaysInstalled <= 5)
							{
								this.ShowPopup(cNotificationManager.ePopupType.TrayNotiferDis, eDiscount.Dis_50);
							}
							else
							{
								this.ShowPopup(cNotificationManager.ePopupType.TrayNotiferDis, eDiscount.Dis_50);
							}
						}              
						break;
				}
			}
		}

		public enum ePopupType
		{
			AlertPPI = 0,
			TrayNotifier = 1,
			TrayNotifierPPI = 2,
			Settings = 3,
			Uninstall = 4,
			UninstallNoPhone = 5,
			TrayNotiferDis = 6,
			TrayNotifierBkp = 7,
			TrayNotifierST = 8,
			TrayNotifierCT=9
		}

		public enum eNagType
		{
			Trial,
			Clean,
			Exit,
			Aboutus,
			RegisterKey,
			CTA,
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public eNotifierDlgResult ShowNag(eNagType oNag)
		{
			// Cancel is what the caller gets when the main window is missing, for Clean, and for
			// Exit when the licence is neither Trial nor SubscriptionExpired.
			eNotifierDlgResult result = eNotifierDlgResult.Cancel;

			if (Program.oMainfrmRef == null)
				return result;

			switch (oNag)
			{
				case eNagType.Trial:
					frmTrial otrl = new frmTrial();
					Program.oMainfrmRef.SHOW_DIALOG_FADED_BG(otrl);
					result = otrl.NotifierResult;
					// The AlreadyPurchased answer opens the RegisterNow help item so the user can
					// enter a key; the Exit and CTA nags handle it the same way.
					if (result == eNotifierDlgResult.AlreadyPurchased)
					{
						Program.oMainfrmRef.ShowHelpMenuItem(cEnumsAll.eHelpMenu.RegisterNow, false, false);
					}
					break;
				case eNagType.Clean:
					break;
				case eNagType.Exit:
					if (GlobalObjects.LicManager.regDetails.RegStatus == eRegStats.Trial || GlobalObjects.LicManager.regDetails.RegStatus == eRegStats.SubscriptionExpired)
					{

						// Japanese UI gets frmCloseNag and every other language gets
						// frmExitScreen; the two results are handled the same way.
						if (GlobalObjects.GENERAL_SETTINGS.CurrentLanguage.eLangId == GalriTo.cEnumsAll.LangId.Japanese)
						{
							frmCloseNag oExit = new frmCloseNag();
							Program.oMainfrmRef.SHOW_DIALOG_FADED_BG(oExit);
							result = oExit.NotifierResult;
							if (result == eNotifierDlgResult.AlreadyPurchased)
							{
								Program.oMainfrmRef.ShowHelpMenuItem(cEnumsAll.eHelpMenu.RegisterNow, false, false);
							}
						}
						else
						{
							FenvoTo.PS.frmExitScreen oExit = new frmExitScreen();
							Program.oMainfrmRef.SHOW_DIALOG_FADED_BG(oExit);
							result = oExit.NotifierResult;
							if (result == eNotifierDlgResult.AlreadyPurchased)
							{
								Program.oMainfrmRef.ShowHelpMenuItem(cEnumsAll.eHelpMenu.RegisterNow, false, false);
							}
						}

					}
					break;
				case eNagType.Aboutus:
					frmAboutus oAbtUs = new frmAboutus();
					Program.oMainfrmRef.SHOW_DIALOG_FADED_BG(oAbtUs);
					result = oAbtUs.NotifierResult;
					break;
				case eNagType.RegisterKey:
					ActivateNow oRegKey = new ActivateNow();
					Program.oMainfrmRef.SHOW_DIALOG_FADED_BG(oRegKey);
					result = oRegKey.NotifierResult;
					
					// Activation is read from bIsActivated, not from NotifierResult, so account
					// setup follows whatever button closed the dialog.
					if (oRegKey.bIsActivated)
					{
						this.CreateMasterPassword();
					}
					break;
				case eNagType.CTA:
					frmCT oCt = new frmCT();
					Program.oMainfrmRef.SHOW_DIALOG_FADED_BG(oCt);
					result = oCt.NotifierResult;
					if (result == eNotifierDlgResult.AlreadyPurchased)
					{
						Program.oMainfrmRef.ShowHelpMenuItem(cEnumsAll.eHelpMenu.RegisterNow, false, false);
					}
					break;
				default:
					break;
			}

			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CreateMasterPassword()
		{
			// Exceptions are logged and swallowed, so a failure here does not change the result
			// ShowNag returns.
			try
			{
				// The activation flow decides whether account setup follows activation; Non goes
				// straight to the menu refresh.
				switch (GlobalObjects.oActivationFlow)
				{
					case GalriTo.cEnumsAll.eActivationFlow.Non:
						break;
					case GalriTo.cEnumsAll.eActivationFlow.ActivateAndSignInUp:
						if (GlobalObjects.LicManager.regDetails.RegStatus == eRegStats.Registered)
						{
							// Activation started from the remove path opens the clean wizard
							// instead of sign-in.
							if (GlobalObjects.bIsActivationFromRemove)
							{
								frmCleanWizard oMasterWiz = new frmCleanWizard();
								Program.oMainfrmRef.SHOW_DIALOG_FADED_BG(oMasterWiz);
							}
							else
							{
								// Sign-in or sign-up appears when either the user id or the master
								// password is missing. For example, nUserID 42 with an empty
								// sMasterPw still shows it.
								if (GlobalObjects.LicManager.regDetails.nUserID == 0 || string.IsNullOrEmpty(GlobalObjects.LicManager.regDetails.sMasterPw))
								{
									frmSignInUp oFrmSignUp = new frmSignInUp();
									Program.oMainfrmRef.SHOW_DIALOG_FADED_BG(oFrmSignUp);
								}
							}
						}
						break;
					case GalriTo.cEnumsAll.eActivationFlow.SignInUpAndActivate:
						if (GlobalObjects.LicManager.regDetails.RegStatus == eRegStats.Registered)
						{
							if (GlobalObjects.LicManager.regDetails.nUserID == 0 || string.IsNullOrEmpty(GlobalObjects.LicManager.regDetails.sMasterPw))
							{
								frmSignInUp oFrmSignUp = new frmSignInUp();
								Program.oMainfrmRef.SHOW_DIALOG_FADED_BG(oFrmSignUp);
							}
						}

						break;
				}
				// The sign-in/out menu is refreshed after any dialog so it matches the new account
				// state; an exception thrown earlier skips this refresh.
				Program.oMainfrmRef.SetSignInOutMenu();
			}
			catch (Exception Exp)
			{
				GlobalObjects.AppLogger.LogException("CreateMasterPassword", Exp);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public eNotifierDlgResult ShowPopup(ePopupType oPopup,eDiscount discount=eDiscount.None)
		{
			// Continue is returned for every type except the two uninstall dialogs, which return
			// the user's choice.
			eNotifierDlgResult oNotifierDlgResult = eNotifierDlgResult.Continue;

			if (Program.oMainfrmRef == null)
				return oNotifierDlgResult;

			switch (oPopup)
			{
				case ePopupType.AlertPPI:					
					frmPPINag oPpiNg = new frmPPINag();                    
					// Other open windows are closed by name first, then the PPI alert blocks the
					// calling thread until it is dismissed.
					Program.oMainfrmRef.CloseOtherWindows(oPpiNg.Name);
					oPpiNg.ShowDialog();
					break;
				case ePopupType.TrayNotifier:
					// The notifier is built and shown on a new STA thread, which WinForms
					// requires; ShowDialog runs its own message loop there, so ShowPopup returns
					// at once without a result.
					Thread oThrd = new Thread(() => { frmTrayNotifier oTryNotifier = new frmTrayNotifier(); Program.oMainfrmRef.CloseOtherWindows(oTryNotifier.Name); oTryNotifier.ShowDialog(); });
					oThrd.SetApartmentState(ApartmentState.STA);
					oThrd.Start();
					break;
				case ePopupType.TrayNotifierPPI:
					Thread oThrdPPI = new Thread(() => { frmTrayNotifierPPI oTryNotifier = new frmTrayNotifierPPI(); Program.oMainfrmRef.CloseOtherWindows(oTryNotifier.Name); oTryNotifier.ShowDialog(); });
					oThrdPPI.SetApartmentState(ApartmentState.STA);
					oThrdPPI.Start();
					break;
				case ePopupType.Settings:					
					break;
				case ePopupType.Uninstall:
					frmUnisNotifier oUnisWin = new frmUnisNotifier();
					// The uninstall dialogs are TopMost and block the caller, because their
					// NotifierResult becomes the return value.
					oUnisWin.TopMost = true;
					oUnisWin.ShowDialog();
					oNotifierDlgResult = oUnisWin.NotifierResult;
					break;
				case ePopupType.UninstallNoPhone:
					FenvoTo.PS.frmUnisNotifier_NPh oUnisNoPhWin = new frmUnisNotifier_NPh();
					oUnisNoPhWin.TopMost = true;
					oUnisNoPhWin.ShowDialog();
					oNotifierDlgResult = oUnisNoPhWin.NotifierResult;
					break;
				case ePopupType.TrayNotiferDis:                    
					Thread oThrdDis = new Thread(() => { frmTrayNotifierDis oTryNotifier = new frmTrayNotifierDis(discount); Program.oMainfrmRef.CloseOtherWindows(oTryNotifier.Name); oTryNotifier.ShowDialog(); });
					oThrdDis.SetApartmentState(ApartmentState.STA);
					oThrdDis.Start();
					break;
				case ePopupType.TrayNotifierBkp:					
					break;
				case ePopupType.TrayNotifierST:
					Thread oThrdST = new Thread(new ThreadStart(delegate { frmTrayNotifierST oTryNotifier = new frmTrayNotifierST(); Program.oMainfrmRef.CloseOtherWindows(oTryNotifier.Name); oTryNotifier.ShowDialog(); }));
					oThrdST.SetApartmentState(ApartmentState.STA);
					oThrdST.Start();
					break;
				case ePopupType.TrayNotifierCT:
					
					break;
				default:
					break;
			}

			return oNotifierDlgResult;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ToasterThread()
		{
			// Shows the tray notifier TopMost on the caller's thread and blocks until it closes.
			frmTrayNotifier oTryNotifier = new frmTrayNotifier();
			oTryNotifier.TopMost = true;
			Program.oMainfrmRef.CloseOtherWindows(oTryNotifier.Name);
			oTryNotifier.ShowDialog();
			
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ShowOnlineNotification(cUpgrade oOfferUpdateDetails)
		{
			frmTrayNotifierWeb oTryWeb = new frmTrayNotifierWeb(oOfferUpdateDetails);
			// Show is modeless, so this returns as soon as the web notifier is displayed.
			oTryWeb.Show();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ShowAddonReminders()
		{
			
			// The reminder delegate sets this flag, which stops later browsers from being tried
			// once a reminder has appeared.
			bool bSHown = false;
			InstalledBrowser oBrowser = null;
			cBrowserStatus oBrowserStatus = new cBrowserStatus();

			List<InstalledBrowser> oBrowsers;
			try
			{
				// Leaves quietly while the app is busy or other windows are open, so reminders
				// never stack on other dialogs.
				if (GlobalObjects.IsAppBusy())
					return;

				if (Program.oMainfrmRef.OtherWindowsOpened())
					return;

				// Registered licences and users with nUserID 0 get no reminder.
				if (GlobalObjects.LicManager.regDetails.RegStatus == eRegStats.Registered)
				{
					GlobalObjects.AppLogger.WriteLogVerbose("Addon reminder is not required");
					return;
				}

				if (GlobalObjects.LicManager.regDetails.nUserID == 0)
				{
					GlobalObjects.AppLogger.WriteLogVerbose("Addon reminder is not required");
					return;
				}

				// Acts only on GoogleChrome entries, showing a reminder when the extension is
				// NotInstalled or InstalledDisable; the status is logged in both cases.
				Action<InstalledBrowser> showReminder = delegate(InstalledBrowser obj)
			   {
				   if (obj.BrowserType == cEnumsAll.eBaseScanType.GoogleChrome)
				   {
					   cEnumsAll.eExtensionStatus eStatus = oBrowserStatus.GetChromeExtensionInstallStatus();
					   if (eStatus == cEnumsAll.eExtensionStatus.NotInstalled || eStatus == cEnumsAll.eExtensionStatus.InstalledDisable)
					   {
						   bSHown = true;
						   FenvoTo.NG.frmGCRem oGcRem = new FenvoTo.NG.frmGCRem(eStatus);
						   oGcRem.TopMost = true;
						   oGcRem.StartPosition = FormStartPosition.CenterScreen;
						   Program.oMainfrmRef.CloseOtherWindows(oGcRem.Name);
						   oGcRem.ShowDialog();
					   }
					   GlobalObjects.AppLogger.WriteLogVerbose("Chrome Status:" + eStatus);
				   }
			   };

				oBrowsers = new cInstalledBrowsers().GetInstalledBrowsers();
				if (oBrowsers != null)
				{
					oBrowser = oBrowsers.FirstOrDefault(x => x.IsDefaultBrowser);
					if (oBrowser != null)
					{
						// The default browser is removed so the name searches below cannot pick
						// the same entry again.
						oBrowsers.Remove(oBrowser);
						showReminder(oBrowser);
					}
					// Search order is the default browser, then Chrome, IE and Firefox, each
					// matched as a substring of the lower-cased executable path.
					oBrowser = oBrowsers.FirstOrDefault(X => X.Path.ToLower().Contains(GlobalObjects.ChromeExeName()));
					if (bSHown == false && oBrowser != null)
						showReminder(oBrowser);
					oBrowser = oBrowsers.FirstOrDefault(X => X.Path.ToLower().Contains(GlobalObjects.IEExeName()));
					if (bSHown == false && oBrowser != null)
						showReminder(oBrowser);
					oBrowser = oBrowsers.FirstOrDefault(X => X.Path.ToLower().Contains(GlobalObjects.FirefoxExeName()));
					if (bSHown == false && oBrowser != null)
						showReminder(oBrowser);
				}
			}
			catch (Exception Exp)
			{
				GlobalObjects.AppLogger.LogException("ShowAddonReminders", Exp);
			}

		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void StartFormThread(System.Windows.Forms.Form ofrm)
		{
			// Shows a form the caller has already built as a modal dialog on a new STA thread,
			// after closing other windows with its name; the caller does not wait for it.
			Thread oThrd = new Thread(delegate()
			{
				Program.oMainfrmRef.CloseOtherWindows(ofrm.Name);
				ofrm.ShowDialog();
			});
			oThrd.SetApartmentState(ApartmentState.STA);
			oThrd.Start();
		}
	}
}
