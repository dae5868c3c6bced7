/*
 * Downloads over HTTP in three ways: a web page read into a string with caching turned off, a
 * resumable upgrade file checked against its MD5 hash and reported through events, and a plain
 * file that is always fetched from scratch. Both file downloads read the body in chunks of
 * 1,024,000 bytes. After each chunk they check the shared PauseDownload and StopDownload flags.
 * Those flags must be set from another thread or from a DownloadProgress handler while a download
 * runs. For the resumable download, DownloadInitiated fires first, then DownloadProgress after
 * each chunk and once at the end, then DownloadCompleted.
 */
using System;
using System.IO;
using System.Net.Cache;
using System.Net;
using System.Threading;

namespace GalriTo.Upgrader
{
	public class DownloadManager
	{
    public event delDownloadInitiated DownloadInitiated;
    public delegate void delDownloadInitiated(cUpgrade oUpdate);
    public event delDownloadProgress DownloadProgress;
    /// <summary>
    /// totalFileSize is the cUpgrade's FileLength; downloadFileSize is the running count, including
    /// bytes already on disk when resuming.
    /// </summary>
    public delegate void delDownloadProgress(long totalFileSize, long downloadFileSize);
    public event delDownloadCompleted DownloadCompleted;
    /// <summary>
    /// Raised from the finally block of DownloadResumableFile whenever it has a subscriber,
    /// regardless of bRaiseEvents, so it fires on early success, abort and failure alike.
    /// </summary>
    public delegate void delDownloadCompleted(cUpgrade oUpdate, eDownloadStatus DownloadStatus);

    /// <summary>
    /// Checked only after a chunk has been written, so up to one more chunk lands on disk before
    /// the loop breaks and a partial file is left.
    /// </summary>
    public bool StopDownload { get; set; }
    /// <summary>
    /// While true, the download loop waits in 250 ms steps after writing the current chunk, keeping
    /// the response open.
    /// </summary>
    public bool PauseDownload { get; set; }

    /// <summary>
    /// Uses the system proxy and bypasses all caching; a timeout of zero or less keeps the
    /// request's default. The caller owns the returned response and must close it.
    /// </summary>
    public WebResponse GetWebResponseNoCache(Uri uri, int nMilliSecTimeOut)
    {
      var request = WebRequest.Create(uri);
      request.Proxy = WebRequest.GetSystemWebProxy();
      if (nMilliSecTimeOut > 0)
      {
        request.Timeout = nMilliSecTimeOut;
      }
      request.CachePolicy = new HttpRequestCachePolicy(HttpRequestCacheLevel.NoCacheNoStore);
      var response = request.GetResponse();
      return response;
    }

    /// <summary>
    /// Returns false and logs on any failure, leaving PageContent empty; the reader, stream and
    /// response are closed in the finally block either way.
    /// </summary>
    public bool DownloadWebPage(string Url, out string PageContent)
    {
      PageContent = string.Empty;
      WebResponse objResponse = null;
      Stream oStreamWrapper = null;
      StreamReader oReader = null;
      bool DownloadWebPage;
      try
      {
        objResponse = GetWebResponseNoCache(new Uri(Url), 0);
        oStreamWrapper = objResponse.GetResponseStream();
        oReader = new StreamReader(oStreamWrapper);
        PageContent = oReader.ReadToEnd();
        DownloadWebPage = true;
      }
      catch (Exception ex)
      {
        GlobalObjects.AppLogger.LogException("EXCEPTION IN: DownloadWebPage (Url = " + Url, ex);
        DownloadWebPage = false;
      }
      finally
      {
        if (oReader != null) oReader.Close();
        if (oStreamWrapper != null) oStreamWrapper.Close();
        if (objResponse != null) objResponse.Close();
      }
      return DownloadWebPage;
    }

    /// <summary>
    /// Checks any existing local file against oUpdate.Md5Hash and returns Success at once if it
    /// matches. Otherwise it appends to a shorter partial file or rewrites the file, asking the
    /// server for the missing byte range. Exceptions are logged and turned into Failed.
    /// </summary>
    public eDownloadStatus DownloadResumableFile(cUpgrade oUpdate, bool bRaiseEvents = true, bool bVerifyHash = true)
    {
      if (bRaiseEvents)
      {
        if (DownloadInitiated != null)
          DownloadInitiated(oUpdate);
      }
      var DownloadFile = eDownloadStatus.NotStarted;

      long lFileLength = 0;
      int nReadBytes = 1024;
      nReadBytes = nReadBytes * 1000; // About 1MB;
      long nDownloadedBytes = 0;
      FileStream oStreamWriter = null;

      try
      {
        if (File.Exists((oUpdate.LocalSavePath)))
        {
          var oFileInfo = new FileInfo(oUpdate.LocalSavePath);
          nDownloadedBytes = oFileInfo.Length;
          oFileInfo = null;

          if (bVerifyHash)
          {
            // Only runs when hash checking is on. With bVerifyHash false, the status stays
            // NotStarted, so an existing file is always resumed or rewritten.
            DownloadFile = oUpdate.Md5Hash.ToLower() == oUpdate.LocalSavePath.GetMD5Hash().ToLower() ? eDownloadStatus.Success : eDownloadStatus.PartialDownload;
          }
        }

        if (DownloadFile == eDownloadStatus.Success)
        {
          if (bRaiseEvents)
          {
            if (DownloadProgress != null)
              DownloadProgress(lFileLength, lFileLength);
          }
          return DownloadFile;
        }

        // Open File in append mode if the Download was broken,
        // start from a fresh the full file size is not available
        if (nDownloadedBytes > 0 & nDownloadedBytes < oUpdate.FileLength)
        {
          // Example: 400 bytes on disk with FileLength 1000 appends and requests from byte 400. A
          // 1000-byte file whose hash did not match fails the size test, so it is recreated from
          // byte 0.
          oStreamWriter = new FileStream(oUpdate.LocalSavePath, FileMode.Append, FileAccess.Write, FileShare.ReadWrite);
        }
        else
        {
          oStreamWriter = new FileStream(oUpdate.LocalSavePath, FileMode.Create, FileAccess.Write, FileShare.ReadWrite);
          nDownloadedBytes = 0;
        }

        var oReq = (HttpWebRequest)WebRequest.Create(oUpdate.UpgradeUrl);

        oReq.AddRange((int)nDownloadedBytes);

        var oResponse = (HttpWebResponse)oReq.GetResponse();
        var oStreamReader = oResponse.GetResponseStream();

        lFileLength = oUpdate.FileLength;

        int nRetBytes;
        var arrContent = new byte[nReadBytes];

        // Starts at the resumed offset so progress reports absolute position, e.g. 400 + each
        // chunk.
        var lCurrBytes = nDownloadedBytes;

        while ((nRetBytes = oStreamReader.Read(arrContent, 0, arrContent.Length)) > 0)
        {
          oStreamWriter.Write(arrContent, 0, nRetBytes);

          lCurrBytes += nRetBytes;

          if (bRaiseEvents)
          {
            if (DownloadProgress != null)
            {
              // Runs only when there is a progress subscriber, adding a half-second wait per chunk
              // before the event is raised.
              Thread.Sleep(500);
              DownloadProgress(lFileLength, lCurrBytes);
            }
          }

          while (PauseDownload)
            Thread.Sleep(250);

          if (StopDownload) break;
        }

        oStreamWriter.Close();
        Thread.Sleep(2000);
        // A stop request yields DownloadAborted and skips the hash check.
        if (StopDownload)
        {
          DownloadFile = eDownloadStatus.DownloadAborted;
        }
        else if (bVerifyHash)
        {
          // The writer is already closed above; setting it to null keeps the finally block from
          // closing it again.
          if (oStreamWriter != null)
          {
            try
            {
              oStreamWriter.Dispose();
              oStreamWriter = null;
              MemoryManagement.FlushMemory();
            }
            catch (Exception ex)
            {
              GlobalObjects.AppLogger.LogException("Dispose Exception For oFileStream Object", ex);
            }
          }
          
          GlobalObjects.AppLogger.WriteLogVerbose("LocalHash == oUpdate.Md5Hash.ToLower(): {0} == {1}. LocalPath: {2}. DownloadFile: {3}", new object[] { oUpdate.LocalSavePath.GetMD5Hash().ToLower(), oUpdate.Md5Hash.ToLower(), oUpdate.LocalSavePath, DownloadFile});
          
          DownloadFile = oUpdate.Md5Hash.ToLower() == oUpdate.LocalSavePath.GetMD5Hash().ToLower() ? eDownloadStatus.Success : eDownloadStatus.PartialDownload;

          if (DownloadFile == eDownloadStatus.PartialDownload)
          {
            // Let's try one more time in case the first time wasn't good
            Thread.Sleep(2000);

            GlobalObjects.AppLogger.WriteLogVerbose("(second check) LocalHash == oUpdate.Md5Hash.ToLower(): {0} == {1}. LocalPath: {2}. DownloadFile: {3}", new object[] { oUpdate.LocalSavePath.GetMD5Hash().ToLower(), oUpdate.Md5Hash.ToLower(), oUpdate.LocalSavePath, DownloadFile});
            
            DownloadFile = oUpdate.Md5Hash.ToLower() == oUpdate.LocalSavePath.GetMD5Hash().ToLower() ? eDownloadStatus.Success : eDownloadStatus.PartialDownload;
          }
        }
        else
        {
          // Without hash checking, any download that finishes without an exception or stop counts
          // as Success.
          DownloadFile = eDownloadStatus.Success;
        }

        if (bRaiseEvents)
        {
          if (DownloadProgress != null)
            DownloadProgress(lFileLength, lFileLength);
        }
        
      }
      catch (Exception ex)
      {
        GlobalObjects.AppLogger.LogException("EXCEPTION IN: ResumableDownloadFile", ex);
        DownloadFile = eDownloadStatus.Failed;
      }
      finally
      {
        if (oStreamWriter != null) oStreamWriter.Close();
        
        // This hashes the save path again for logging, even after a failure.
        if (DownloadCompleted != null)
        {
          GlobalObjects.AppLogger.WriteLogVerbose("LocalHash == oUpdate.Md5Hash.ToLower(): {0} == {1}. LocalPath: {2}. DownloadFile: {3}", new object[] { oUpdate.LocalSavePath.GetMD5Hash().ToLower(), oUpdate.Md5Hash.ToLower(), oUpdate.LocalSavePath, DownloadFile});
          
          DownloadCompleted(oUpdate, DownloadFile);
        }
      }

      return DownloadFile;
    }

    /// <summary>
    /// Clears attributes such as read-only so an existing file can be deleted, then downloads the
    /// whole file with no events or hash check. It returns false only when an exception is thrown;
    /// stopping early still returns true.
    /// </summary>
    public bool DownloadFile(string sURL, string sDownloadLocation)
    {
      bool DownloadFile = true;

      int nReadBytes = 1024;
      nReadBytes = nReadBytes * 1000; // About 1MB;
      long nDownloadedBytes = 0;
      FileStream oStreamWriter = null;

      try
      {
        if (File.Exists((sDownloadLocation)))
        {
          try
          {
            File.SetAttributes(sDownloadLocation, FileAttributes.Normal);
            File.Delete(sDownloadLocation);

            oStreamWriter = new FileStream(sDownloadLocation, FileMode.Create, FileAccess.Write, FileShare.ReadWrite);
            nDownloadedBytes = 0;
          }
          catch (Exception ex)
          {
            GlobalObjects.AppLogger.LogException("Unable to delete local file", ex);
          }
        }
        else
        {
          // Open a new File
          oStreamWriter = new FileStream(sDownloadLocation, FileMode.Create, FileAccess.Write, FileShare.ReadWrite);

          nDownloadedBytes = 0;
        }

        var oReq = (HttpWebRequest)WebRequest.Create(sURL);
        // nDownloadedBytes is always 0 here, so the range requests the whole file from the start.
        oReq.AddRange((int)nDownloadedBytes);
        var oResponse = (HttpWebResponse)oReq.GetResponse();
        var oStreamReader = oResponse.GetResponseStream();

        int nRetBytes;
        var arrContent = new byte[nReadBytes];

        long lCurrBytes = nDownloadedBytes;

        while ((nRetBytes = oStreamReader.Read(arrContent, 0, arrContent.Length)) > 0)
        {
          oStreamWriter.Write(arrContent, 0, nRetBytes);

          lCurrBytes += nRetBytes;

          while (PauseDownload)
            Thread.Sleep(250);

          if (StopDownload) break;
        }

        oStreamWriter.Close();
        Thread.Sleep(2000);
      }
      catch (Exception ex)
      {
        DownloadFile = false;
        GlobalObjects.AppLogger.LogException("EXCEPTION IN: DownloadFile", ex);
      }
      finally
      {
        if ((oStreamWriter != null))
          oStreamWriter.Close();
      }
      return DownloadFile;
    }
  }
}
