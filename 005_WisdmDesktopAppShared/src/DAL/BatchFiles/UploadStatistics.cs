/*
 * Counts the outcome of a batch upload: lines processed, successful and failed; creates and
 * updates done or failed; failed translations; other failures; and the expected total. Each
 * counter can be set directly through its property or raised atomically through an internal
 * Interlocked method, which the concurrent wrappers in this namespace use from worker threads. The
 * copy constructor takes a snapshot of all ten values.
 */
using System.Threading;

namespace WisdmDesktopAppShared.DAL.BatchFiles
{
	public class UploadStatistics
	{
		public UploadStatistics()
		{
		}

		/// <summary>
		/// The source must not be null.
		/// </summary>
		public UploadStatistics(UploadStatistics copy)
		{
			LinesFailed = copy.LinesFailed;
			LinesProcessed = copy.LinesProcessed;
			LinesSuccessful = copy.LinesSuccessful;
			LinesTotal = copy.LinesTotal;
			NumberOfCreates = copy.NumberOfCreates;
			NumberOfFailedCreates = copy.NumberOfFailedCreates;
			NumberOfFailedOther = copy.NumberOfFailedOther;
			NumberOfFailedTranslations = copy.NumberOfFailedTranslations;
			NumberOfFailedUpdates = copy.NumberOfFailedUpdates;
			NumberOfUpdates = copy.NumberOfUpdates;
		}

		/// <summary>
		/// Plain fields are needed here, since Interlocked.Increment takes a ref, which a property
		/// cannot supply.
		/// </summary>
		int numberOfFailedOther = 0;
		int linesFailed = 0;
		int numberOfFailedTranslations = 0;
		int numberOfUpdates = 0;
		int numberOfCreates = 0;
		int linesSuccessful = 0;
		int linesProcessed = 0;
		int numberOfFailedCreates = 0;
		int numberOfFailedUpdates = 0;

		public int LinesProcessed
		{
			get { return linesProcessed; }
			set { linesProcessed = value; }
		}

		public int LinesSuccessful
		{
			get { return linesSuccessful; }
			set { linesSuccessful = value; }
		}

		public int LinesFailed
		{
			get { return linesFailed; }
			set { linesFailed = value; }
		}

		public int NumberOfCreates
		{
			get { return numberOfCreates; }
			set { numberOfCreates = value; }
		}

		public int NumberOfUpdates
		{
			get { return numberOfUpdates; }
			set { numberOfUpdates = value; }
		}

		public int NumberOfFailedTranslations
		{
			get { return numberOfFailedTranslations; }
			set { numberOfFailedTranslations = value; }
		}

		public int NumberOfFailedCreates
		{
			get { return numberOfFailedCreates; }
			set { numberOfFailedCreates = value; }
		}

		public int NumberOfFailedUpdates
		{
			get { return numberOfFailedUpdates; }
			set { numberOfFailedUpdates = value; }
		}

		public int NumberOfFailedOther
		{
			get { return numberOfFailedOther; }
			set { numberOfFailedOther = value; }
		}

		public int LinesTotal { get; set; }

		public int RemainingLines
		{
			// This value can go negative. With LinesTotal at 100 and 30 lines processed it gives
			// 70, but if LinesTotal was never set, 5 processed lines give -5.
			get { return LinesTotal - LinesProcessed; }
		}

		internal void IncrementNumberOfFailedUpdates()
		{
			// Interlocked keeps concurrent increments from being lost, while a read through the
			// property is a plain read.
			Interlocked.Increment(ref numberOfFailedUpdates);
		}

		internal void IncrementLinesProcessed()
		{
			Interlocked.Increment(ref linesProcessed);
		}

		internal void IncrementLinesSuccessful()
		{
			Interlocked.Increment(ref linesSuccessful);
		}

		internal void IncrementNumberOfFailedCreates()
		{
			Interlocked.Increment(ref numberOfFailedCreates);
		}

		internal void IncrementNumberOfCreates()
		{
			Interlocked.Increment(ref numberOfCreates);
		}

		internal void IncrementNumberOfUpdates()
		{
			Interlocked.Increment(ref numberOfUpdates);
		}

		internal void IncrementNumberOfFailedTranslations()
		{
			Interlocked.Increment(ref numberOfFailedTranslations);
		}

		internal void IncrementLinesFailed()
		{
			Interlocked.Increment(ref linesFailed);
		}

		internal void IncrementNumberOfFailedOther()
		{
			Interlocked.Increment(ref numberOfFailedOther);
		}
	}
}
