using System.Threading;
using WisdmDesktopAppShared.DAL.BatchFiles;

namespace WisdmSmvDesktopAppWF.UploadWizard
{
    /// <summary>
    /// What each upload thread of SmvBFUploadProgressPage3 gets: the shared statistics, the
    /// shared file accessor, the page and the cancellation token.
    /// </summary>
    internal class ProcessLine2Parameters
    {
        public ProcessLine2Parameters(ConcurrentUploadStatistics statistics, ConcurrentFileAccessor fileAccessor, SmvBFUploadProgressPage3 page, CancellationToken token)
        {
            Statistics = statistics;
            FileAccessor = fileAccessor;
            Page = page;
            Token = token;
        }

        public ConcurrentUploadStatistics Statistics { get; }
        public ConcurrentFileAccessor FileAccessor { get; }
        public SmvBFUploadProgressPage3 Page { get; }
        public CancellationToken Token { get; }
    }
}
