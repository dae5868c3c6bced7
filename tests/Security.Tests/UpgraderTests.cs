using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading;
using GalriTo.Helper;
using GalriTo.Upgrader;
using Xunit;

namespace Security.Tests
{
    public class UpgraderTests
    {
        [Fact]
        public void UpdateXmlIsReadIntoUpgradesUnderItsElementNames()
        {
            string sFile = Path.GetTempFileName();
            try
            {
                File.WriteAllText(sFile,
                    "<ArrayOfUPD>" +
                    "<UPD><UpdateUrl>http://127.0.0.1/setup.exe</UpdateUrl><UpdateName>Setup</UpdateName>" +
                    "<UpdateType>AppMandatoryUpdate</UpdateType><IsMandtory>true</IsMandtory><UpdateVersion>2.1.0.0</UpdateVersion>" +
                    "<FileLength>5242880</FileLength><Key>setup.exe</Key><Md5Hash>abc</Md5Hash>" +
                    "<SourcePhones><Source>web</Source><Phone>555</Phone></SourcePhones></UPD>" +
                    "<UPD><Offer><Id>7</Id><OfferDisplayType>OpenInBrowser</OfferDisplayType><OfferUrlOnClick>http://127.0.0.1/o</OfferUrlOnClick></Offer>" +
                    "<UpdateType>OfferNotification</UpdateType></UPD>" +
                    "</ArrayOfUPD>");

                List<cUpgrade> lsUpgrades = null;
                Assert.True(new Serializer().DeserializeObjectFromXML(ref lsUpgrades, sFile));

                Assert.Equal(2, lsUpgrades.Count);
                cUpgrade oApp = lsUpgrades[0];
                Assert.Equal("http://127.0.0.1/setup.exe", oApp.UpgradeUrl);
                Assert.Equal("Setup", oApp.UpgradeName);
                Assert.Equal(eUpgradeType.AppMandatoryUpdate, oApp.UpdateType);
                Assert.True(oApp.IsMandtory);
                Assert.Equal("2.1.0.0", oApp.UpdateVersion);
                Assert.Equal(5242880L, oApp.FileLength);
                Assert.Equal("setup.exe", oApp.Key);
                Assert.Equal("555", oApp.SourcePhones[0].phone);
                Assert.Equal(7, lsUpgrades[1].Notification.OfferId);
                Assert.Equal(eNotifyDisplayType.OpenInBrowser, lsUpgrades[1].Notification.OfferDisplayType);
                Assert.Equal("http://127.0.0.1/o", lsUpgrades[1].Notification.OfferUrlOnClick);
            }
            finally
            {
                File.Delete(sFile);
            }
        }

        [Fact]
        public void StoppedDownloadIsReportedAbortedNotSuccessful()
        {
            HttpListener oListener = new HttpListener();
            oListener.Prefixes.Add("http://127.0.0.1:18731/");
            oListener.Start();
            new Thread(() =>
            {
                try
                {
                    HttpListenerContext oContext = oListener.GetContext();
                    byte[] arrBody = new byte[3 * 1024 * 1024];
                    oContext.Response.OutputStream.Write(arrBody, 0, arrBody.Length);
                    oContext.Response.Close();
                }
                catch (HttpListenerException)
                {
                    // The listener closed first, or the client hung up.
                }
                catch (IOException)
                {
                }
            }) { IsBackground = true }.Start();
            string sFile = Path.Combine(Path.GetTempPath(), "upgrader_test_setup.exe");
            try
            {
                cUpgrade oUpdate = new cUpgrade { UpgradeUrl = "http://127.0.0.1:18731/setup.exe", LocalSavePath = sFile, FileLength = 3 * 1024 * 1024 };
                DownloadManager oDownloader = new DownloadManager { StopDownload = true };

                Assert.Equal(eDownloadStatus.DownloadAborted, oDownloader.DownloadResumableFile(oUpdate, false, false));
            }
            finally
            {
                oListener.Close();
                File.Delete(sFile);
            }
        }
    }
}
