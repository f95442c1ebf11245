using System.Threading;
using WisdmDesktopAppShared.DAL.BatchFiles;

namespace WisdmDesktopAppWF.UploadWizard
{
    /// <summary>
    /// What one upload worker thread of SltdBFUploadProgressPage3 works with: the shared
    /// counters, the shared file reader, the page and the token that stops the thread.
    /// </summary>
    public class ProcessLine2Parameters
    {
        public ProcessLine2Parameters(ConcurrentUploadStatistics statistics, ConcurrentFileAccessor fileAccessor, SltdBFUploadProgressPage3 page, CancellationToken token)
        {
            Statistics = statistics;
            FileAccessor = fileAccessor;
            Page = page;
            Token = token;
        }

        public ConcurrentUploadStatistics Statistics { get; private set; }
        public ConcurrentFileAccessor FileAccessor { get; private set; }
        public SltdBFUploadProgressPage3 Page { get; private set; }
        public CancellationToken Token { get; private set; }
    }
}
