using System;
using System.Diagnostics;
using GalriTo;
using GalriTo.Base;

namespace FenvoTo.UIClass
{
    /// <summary>
    /// UI-wide objects and helpers: the page loader, the notifier manager, the online licence
    /// manager, and the links the screens open.
    /// </summary>
    public static class UIGlobalObjects
    {
        public static UIHelper oUIHelper = new UIHelper();

        public static cNotificationManager oNotificationManager = new cNotificationManager();

        public static LCMWeb LicMWeb = new LCMWeb();

        /// <summary>
        /// Shortens sText to nMaxLength characters, keeping its start and end around "...".
        /// </summary>
        public static string EllipseString(string sText, int nMaxLength = 40)
        {
            if (string.IsNullOrEmpty(sText) || sText.Length <= nMaxLength || nMaxLength < 5)
                return sText ?? "";
            int nHead = (nMaxLength - 3) / 2;
            int nTail = nMaxLength - 3 - nHead;
            return sText.Substring(0, nHead) + "..." + sText.Substring(sText.Length - nTail);
        }

        /// <summary>
        /// Every how many items the scan progress is shown: about a hundred times per scan.
        /// </summary>
        public static int GetProgressDisplayOnCount(int nTotal)
        {
            return Math.Max(1, nTotal / 100);
        }

        public static T GetKeyFromConfig<T>(string key) => GlobalObjects.GetKeyFromConfig<T>(key);

        public static void ShowSplashForm()
        {
            SplashScreen.ShowSplashScreen();
        }

        /// <summary>
        /// Opens sUrl in the default browser, or starts the browser sBrowserOrUrl with sArgs.
        /// </summary>
        public static void LaunchBrowser(string sBrowserOrUrl, string sArgs)
        {
            try
            {
                if (string.IsNullOrEmpty(sBrowserOrUrl))
                    return;
                if (string.IsNullOrEmpty(sArgs))
                    Process.Start(sBrowserOrUrl);
                else
                    Process.Start(sBrowserOrUrl, sArgs);
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("LaunchBrowser(): ", ex);
            }
        }

        public static void OpenBuyNowUrl(string sButtonId = "", eDiscount oDiscount = eDiscount.None, eUtmContentType oUtmContentType = eUtmContentType.None)
        {
            LaunchBrowser(GlobalObjects.BuildUrl(GlobalObjects.GetURLBuyNow(), true, (int)oDiscount, oUtmContentType.DescriptionOf(), sButtonId), "");
        }

        public static void OpenRecommendedUrl(string sButtonId = "", eDiscount oDiscount = eDiscount.None, eUtmContentType oUtmContentType = eUtmContentType.None)
        {
            LaunchBrowser(GlobalObjects.BuildUrl(GlobalObjects.GetRecommendedBuyNow(), true, (int)oDiscount, oUtmContentType.DescriptionOf(), sButtonId), "");
        }

        public static void OpenIDTheftLearnMoreURL(cEnumsAll.eIdentityBlog oIdentityBlog)
        {
            LaunchBrowser(GlobalObjects.BuildIdentityBlogUrl(GlobalObjects.GetIDTheftLearnMoreURL(), oIdentityBlog), "");
        }

        public static void OpenLearnMoreUrl()
        {
            OpenIDTheftLearnMoreURL(cEnumsAll.eIdentityBlog.Non);
        }

        public static void OpenCompanyUrl()
        {
            LaunchBrowser(GlobalObjects.GetURLWeb(), "");
        }

        public static void OpenSubmitFeedbackURL()
        {
            LaunchBrowser(GlobalObjects.GetFeedbackURL(), "");
        }

        public static void OpenForgotPasswordURL()
        {
            LaunchBrowser(GlobalObjects.GetForgotPwURL(), "");
        }

        public static void OpenMoneyBackURL()
        {
            LaunchBrowser(GlobalObjects.GetMoneyBackURL(), "");
        }

        public static void OpenMcAfeeSecureLink()
        {
            LaunchBrowser(GlobalObjects.GetMcAfeeSecureLink(), "");
        }

        public static void OpenNortonSecureLink()
        {
            LaunchBrowser(GlobalObjects.GetNortonSecureLink(), "");
        }

        public static void OpenEULALink()
        {
            LaunchBrowser(GlobalObjects.GetLicenseAggrementURL(), "");
        }

        public static void OpenPrivacyPolicyLink()
        {
            LaunchBrowser(GlobalObjects.GetPrivacyPolicyURL(), "");
        }

        public static void OpenUninstallInstructionLink()
        {
            LaunchBrowser(GlobalObjects.GetUninstallInstructionLink(), "");
        }
    }
}
