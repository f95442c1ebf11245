using System;
using System.Text;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

using VelviRa.Common;

namespace WisdmDesktopAppShared
{
  /// <summary>
  /// Writes the log messages (normally from the Utility collector) to a file, for auditing later.
  /// The file path is the common AppData folder (Application.CommonAppDataPath)
  /// <para>Code called by the drain pipe process should not use this, there is a log message queue 
  /// and the utilitiy must then dequeue and call this class to append to the file.
  /// </para>
  /// </summary>
  public class LoggedMessagesFileSaver
  {
    private string OperationName = string.Empty;
    private string _filePath;

    // don't want this called - must set the operation name
    private LoggedMessagesFileSaver()
    {
    }

    /// <summary>
    /// The operation name becomes the log file name prefix.
    /// </summary>
    public LoggedMessagesFileSaver(string operationName)
    {
      OperationName = operationName;
    }

    public void Append(string logMessage)
    {
      try
      {
        string tempLogMessage = logMessage + "\n";
        File.AppendAllText(FilePath, tempLogMessage);
      }
      catch (Exception)
      {
        // ignore this - it is a "best attempt" at saving the logs
      }
    }

    /// <summary>
    /// Builds one string and writes it in a single append. Each line ends with the platform
    /// newline, whereas the single-line Append uses "\n".
    /// </summary>
    public void Append(List<string> lines)
    {
      if (lines == null || lines.Count <= 0)
      {
        return;
      }
      try
      {
        var sBuilder = new StringBuilder();
        foreach (var line in lines)
        {
          sBuilder.AppendLine(line);
        }
        File.AppendAllText(FilePath, sBuilder.ToString());
      }
      catch (Exception)
      {
        // ignore this - it is a "best attempt" at saving the logs
      }
    }
   
    /// <summary>
    /// Built once per instance, so all appends from this instance go to one file.
    /// </summary>
    public string FilePath
    {
      get
      {
        if (string.IsNullOrEmpty(_filePath))
        {
          _filePath = BuildNewLogFilePath();
        }

        return _filePath;
      }
    }

    private string BuildNewLogFilePath()
    {
      string tempDateTimeStr = DateTime.UtcNow.ToString("yyyyMMddHHmmss");
      // For example, operation "Import" gives "Import_Log_<timestamp>.txt".
      string filename = string.Format("{0}_Log_{1}.txt", OperationName, tempDateTimeStr);
      return Path.Combine(Application.CommonAppDataPath, filename);
    }

  }
}
