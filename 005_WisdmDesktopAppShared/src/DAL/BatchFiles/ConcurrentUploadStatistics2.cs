/*
 * Offers the same counting methods as ConcurrentUploadStatistics, but every increment changes its
 * fields with plain ++ inside _locker, the same lock FetchStatistics copies under, so a fetched
 * snapshot holds either all or none of one call's updates. Each call adds one to LinesProcessed
 * and to LinesSuccessful or LinesFailed, and every call except IncrementSuccessfulOtherLine also
 * adds one to an outcome counter.
 */
namespace WisdmDesktopAppShared.DAL.BatchFiles
{
	public class ConcurrentUploadStatistics2
	{
		UploadStatistics Statistics = new UploadStatistics();
		public string StatusText { get; set; }

		object _locker = new object();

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
			lock (_locker)
			{
				Statistics.LinesFailed++;
				Statistics.NumberOfFailedOther++;
				Statistics.LinesProcessed++;
			}
		}

		public void IncrementFailedUpdates()
		{
			lock (_locker)
			{
				Statistics.LinesFailed++;
				Statistics.NumberOfFailedUpdates++;
				Statistics.LinesProcessed++;
			}
		}

		public void IncrementFailedCreates()
		{
			lock (_locker)
			{
				Statistics.LinesFailed++;
				Statistics.NumberOfFailedCreates++;
				Statistics.LinesProcessed++;
			}
		}

		public void IncrementFailedTranslations()
		{
			lock (_locker)
			{
				Statistics.LinesFailed++;
				Statistics.NumberOfFailedTranslations++;
				Statistics.LinesProcessed++;
			}
		}

		public void IncrementSuccessfulUpdates()
		{
			lock (_locker)
			{
				Statistics.LinesSuccessful++;
				Statistics.NumberOfUpdates++;
				Statistics.LinesProcessed++;
			}
		}

		public void IncrementSuccessfulCreates()
		{
			lock (_locker)
			{
				Statistics.LinesSuccessful++;
				Statistics.NumberOfCreates++;
				Statistics.LinesProcessed++;
			}
		}

		public void IncrementSuccessfulOtherLine()
		{
			lock (_locker)
			{
				Statistics.LinesSuccessful++;
				Statistics.LinesProcessed++;
			}
		}

		/// <summary>
		/// Swaps in the caller's object itself, so later changes the caller makes to it show up
		/// here too.
		/// </summary>
		public void Initialize(UploadStatistics statistics)
		{
			lock (_locker)
			{
				Statistics = statistics;
			}
		}
	}
}
