/*
 * Appends timestamped text lines to a log file and echoes each line to Trace. The default file is
 * whatever GlobalObjects.GetErrorLogPath returned at construction. WriteToFile does all the file
 * output. WriteLogVerbose and LogInfo write only while bVerboseLogging is set, but LogException
 * always writes. Any failure while writing is swallowed, so logging never throws back to callers.
 */
namespace GalriTo
{
using System;
using System.IO;
using System.Diagnostics;
using System.Windows.Forms;
using System.Text;


public class App_Log
{
    /// <summary>
    /// Set to true by the constructor; clearing it silences WriteLogVerbose and LogInfo but not
    /// LogException.
    /// </summary>
    public Boolean bVerboseLogging;
    private string sLogFilePath;
    private string sLogFileSQLPath;
    private string sLogDir;
    private Boolean bLogStackTrace;


    public App_Log()
    {
        bVerboseLogging = true;
        sLogFilePath = String.Empty;
        sLogFileSQLPath = String.Empty;
        sLogDir = String.Empty;
        try
        {
            sLogFilePath = GlobalObjects.GetErrorLogPath();
        }
        catch (Exception f)
        {
            GlobalObjects.AppLogger.LogException("App Log", f);
        }
    }

    /// <summary>
    /// An empty FileName falls back to sLogFilePath. A missing file is created first, then opened
    /// as UTF-16 text; it is appended to when Append is true and overwritten otherwise.
    /// </summary>
    public void WriteToFile(String msg, string FileName = "", Boolean Append = true)
    {
        FileStream fs = null;
        StreamWriter sw = null;
        try
        {
            //Write to File	
            if (FileName == "")
            {
                FileName = sLogFilePath;
            }

            if (!File.Exists(FileName))
            {
                fs = new FileStream(FileName, FileMode.CreateNew, FileAccess.Write);
                fs.Close();
                fs.Dispose();
            }
            sw = new StreamWriter(FileName, Append, Encoding.Unicode);
            sw.WriteLine(msg);
            sw.Close();
            sw.Dispose();

            // Trace output comes after the file write, so a failed write skips it too.
            Trace.WriteLine(msg);
        }
        catch (Exception) { }
    }

    public void WriteLogVerbose(string format, params object[] args)
    {
        if (bVerboseLogging)
        {
            // For example, LogInfo("ready") writes the current time followed by ": Trace: ready".
            WriteToFile(String.Format("{0}: {1}", DateTime.Now.ToString("MM/dd/yyy hh:mm:ss.fff tt"), String.Format(format, args)));
        }
    }

    private static String GetStackTrace()
    {
        var sb = new StringBuilder();
        var stackTrace = new StackTrace(true);
        for (var i = 0; i < stackTrace.FrameCount; i++)
        {
            var frame = stackTrace.GetFrame(i);
            sb.AppendLine(frame.ToString().Replace(@"   at ", ""));
        }
        return sb.ToString();
    }

    public void LogInfo(string message, LogInfoTypes type = LogInfoTypes.Trace)
    {
        WriteLogVerbose("{0}: {1}", type, message);
    }

    public void LogException(int nMessage, Exception ex)
    {
        // Turns nMessage into text through the PRyNfW6mjuaTGj2S0j call and passes that text to the
        // string overload.
        LogException(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(nMessage), ex);
    }

    public void LogException(string message, Exception ex)
    {
        try
        {
            // Writes the message, a line break, the timestamp and the full exception text. A null
            // ex throws inside the try, and then nothing is written.
            WriteToFile(String.Format("{0}{1}{2}: {3}", message, Environment.NewLine, DateTime.Now.ToString("MM/dd/yyy hh:mm:ss.fff tt"), ex.ToString()));

        }
        catch (Exception) { }
    }
}

public enum LogInfoTypes
{
    Trace
}
}
