/*
 * Wraps an UploadStatistics object that upload workers update while another thread reads it. Each
 * Increment method adds one to LinesProcessed and to LinesSuccessful or LinesFailed, and most also
 * to one outcome counter, so starting from zero LinesProcessed equals LinesSuccessful plus
 * LinesFailed. Only Initialize, FetchStatistics and SetTotalNumberOfLines take _locker; the
 * increments use the Interlocked methods of UploadStatistics.
 */
namespace WisdmDesktopAppShared.DAL.BatchFiles
{
	public class ConcurrentUploadStatistics
	{
		UploadStatistics Statistics = new UploadStatistics();
		public string StatusText { get; set; }

		object _locker = new object();

		/// <summary>
		/// Keeps the passed object itself, not a copy.
		/// </summary>
		public void Initialize(UploadStatistics statistics)
		{
			lock (_locker)
			{
				Statistics = statistics;
			}
		}

		/// <summary>
		/// Returns a copy, so the caller's figures stay fixed while workers keep counting.
		/// </summary>
		public UploadStatistics FetchStatistics()
		{
			lock (_locker)
			{
				return new UploadStatistics(Statistics);
			}
		}

		public void SetTotalNumberOfLines(int value)
		{
			lock (_locker)
			{
				Statistics.LinesTotal = value;
			}
		}

		public void IncrementGeneralError()
		{
			Statistics.IncrementLinesFailed();
			Statistics.IncrementNumberOfFailedOther();
			Statistics.IncrementLinesProcessed();
		}

		public void IncrementFailedUpdates()
		{
			Statistics.IncrementLinesFailed();
			Statistics.IncrementNumberOfFailedUpdates();
			Statistics.IncrementLinesProcessed();
		}

		public void IncrementFailedCreates()
		{
			Statistics.IncrementLinesFailed();
			Statistics.IncrementNumberOfFailedCreates();
			Statistics.IncrementLinesProcessed();
		}

		public void IncrementFailedTranslations()
		{
			Statistics.IncrementLinesFailed();
			Statistics.IncrementNumberOfFailedTranslations();
			Statistics.IncrementLinesProcessed();
		}

		public void IncrementSuccessfulUpdates()
		{
			Statistics.IncrementLinesSuccessful();
			Statistics.IncrementNumberOfUpdates();
			Statistics.IncrementLinesProcessed();
		}

		public void IncrementSuccessfulCreates()
		{
			Statistics.IncrementLinesSuccessful();
			Statistics.IncrementNumberOfCreates();
			Statistics.IncrementLinesProcessed();
		}

		public void IncrementSuccessfulOtherLine()
		{
			Statistics.IncrementLinesSuccessful();
			Statistics.IncrementLinesProcessed();
		}
	}
}
