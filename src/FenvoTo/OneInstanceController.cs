using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using GalriTo;

namespace FenvoTo
{
    /// <summary>
    /// One running copy per user. The first copy holds a lock file in the temp folder open and
    /// locked (FileShare.None, and a byte-range lock, which Mono also keeps between processes) and
    /// listens on a loopback port written beside it. A later copy sends its arguments to that
    /// port; the first copy hands them, split on '~' as WndProc does, to
    /// frmOuterFrame.InstaneManager_MessageReceived on the main window's thread.
    /// </summary>
    internal static class OneInstanceController
    {
        private static FileStream oLockFile;
        private static TcpListener oListener;

        private static string GetFilePath(string sExtension)
        {
            return Path.Combine(Path.GetTempPath(), Application.ProductName + sExtension);
        }

        /// <summary>
        /// True when this is the first copy; it then keeps the lock and starts listening.
        /// </summary>
        internal static bool StartInstance()
        {
            try
            {
                oLockFile = new FileStream(GetFilePath(".lock"), FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None);
                oLockFile.Lock(0, 1);
            }
            catch (IOException)
            {
                oLockFile = null;
                return false;
            }
            oListener = new TcpListener(IPAddress.Loopback, 0);
            oListener.Start();
            File.WriteAllText(GetFilePath(".port"), ((IPEndPoint)oListener.LocalEndpoint).Port.ToString());
            new Thread(Listen) { IsBackground = true }.Start();
            return true;
        }

        private static void Listen()
        {
            while (true)
            {
                try
                {
                    string sArgs;
                    using (TcpClient oClient = oListener.AcceptTcpClient())
                    using (StreamReader oReader = new StreamReader(oClient.GetStream(), Encoding.UTF8))
                    {
                        sArgs = oReader.ReadToEnd();
                    }
                    frmOuterFrame oMainFrm = Program.oMainfrmRef;
                    if (oMainFrm != null)
                    {
                        // On the window's thread, as WndProc hands them on: the handler clears
                        // CURARGS_LIST when it returns, so its work must not wait for later.
                        oMainFrm.UIThread(delegate
                        {
                            GlobalObjects.CURARGS_LIST = sArgs.Split('~').ToList();
                            oMainFrm.InstaneManager_MessageReceived(GlobalObjects.CURARGS_LIST);
                        });
                    }
                }
                catch (Exception ex)
                {
                    GlobalObjects.AppLogger.LogException("OneInstanceController.Listen", ex);
                }
            }
        }

        /// <summary>
        /// Hands sArgs to the first copy. Nothing happens when it cannot be reached.
        /// </summary>
        internal static void ShowFirstInstance(string sArgs)
        {
            try
            {
                int nPort = int.Parse(File.ReadAllText(GetFilePath(".port")));
                using (TcpClient oClient = new TcpClient())
                {
                    oClient.Connect(IPAddress.Loopback, nPort);
                    byte[] arrBytes = Encoding.UTF8.GetBytes(sArgs);
                    oClient.GetStream().Write(arrBytes, 0, arrBytes.Length);
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
