/*
 * Appends raw lines, one per call, to a CSV file in the shared application data folder and ignores
 * any write failure. The file name is fixed the first time FilePath is read, from the data domain
 * and the UTC time, so every later append from the same instance goes to that one file.
 */
using System;
using System.IO;
using System.Windows.Forms;
using VelviRa.Common;

namespace WisdmDesktopAppShared
{
 
    public class ErroredOutLinesSaver
    {
        private string IpsgDataDomain = string.Empty;
        private string _filePath;

        // don't want this called - must set the data domain
        private ErroredOutLinesSaver()
        {
        }

        public ErroredOutLinesSaver(string ipsgDataDomain)
        {
            IpsgDataDomain = ipsgDataDomain;
        }

        public void Append(string rawLine)
        {
            try
            {
                // Each line ends with a bare \n, not Environment.NewLine.
                string tempLogMessage = rawLine + "\n";
                File.AppendAllText(FilePath, tempLogMessage);
            }
            catch (Exception)
            {
                // ignore this - it is a "best attempt" at saving the logs
            }
        }

        public string FilePath
        {
            get
            {
                if (string.IsNullOrEmpty(_filePath))
                {
                    _filePath = BuildNewFilePath();
                }

                return _filePath;
            }
        }

        private string BuildNewFilePath()
        {
            // Second resolution: two instances with the same domain whose paths are built within
            // the same second get the same file name.
            string tempDateTimeStr = DateTime.UtcNow.ToString("yyyyMMddHHmmss");
            string filename = string.Format("{0}_ErroredOutLines_{1}.csv", IpsgDataDomain, tempDateTimeStr);
            return Path.Combine(Application.CommonAppDataPath, filename);
        }

   
    }
}
