using System;
using System.Collections.Generic;
using VelviRa.Common;

namespace WisdmDesktopAppShared.Utilities
{
  /// <summary>
  /// Track the ops per second, up to 1 minute in the past
  /// NOTE! In exceedingly unlikely case that one ops occurs in second 1, and 2nd op in very
  /// last micro second of 1st minute, leaving nothing for the remainder of the first minute,
  /// we'd get a rate of 2 at the 60-64 second (i.e. 120/min).
  /// </summary>
  public class RateCounter
  {
    /// <summary>
    /// All counter state is read and changed only under this lock.
    /// </summary>
    private object _locker = new object();

    // nominal configuration option, 1 minute
    private int DepthOfCounters = 60;
    // track the DateTime of when the current second started
    private DateTime CurrentSecondStartAtTime = DateTime.MinValue;
    // track the count during the current second
    private int CurrentSecondOpsCounter = 0;

    // per second counts, most recent first
    private List<int> PreviousSecondsOpsCounters = new List<int>();
  
    /// <summary>
    /// records the current second and current seconds "count"
    /// when the second changes, we move the counter to the previous second structure
    /// and then we reset the counter (and update the second time either way)
    /// </summary>
    public void Increment()
    {
      // The first call after a gap pushes the finished second's count into the history. Seconds
      // with no calls are not recorded as zeros.
      lock (_locker)
      {
        // is this in the same seconds as the start time?
        if (IsInSameSecond(DateTime.Now))
        {
          // yes - increment the counter
          CurrentSecondOpsCounter++;
        }
        else
        {
          // NO - new second - capture the current and new time there. The very first call has
          // no finished second to capture.
          if (CurrentSecondStartAtTime != DateTime.MinValue)
          {
            AddToPreviousSecondsOpsCounters(CurrentSecondOpsCounter);
          }
          // Starts at 1 because this call is the first op of the new second.
          CurrentSecondOpsCounter = 1;
          DateTime tempTime = DateTime.Now;
          // wack the milliseconds?
          CurrentSecondStartAtTime = new DateTime(tempTime.Year, tempTime.Month, tempTime.Day, 
            tempTime.Hour, tempTime.Minute, tempTime.Second);
        }
      }
    }

    private void AddToPreviousSecondsOpsCounters(int curCounter)
    {
      PreviousSecondsOpsCounters.Insert(0, curCounter);
      if (PreviousSecondsOpsCounters.Count > DepthOfCounters)
      {
        // Keeps only the newest 60 entries. The oldest are dropped from the end.
        PreviousSecondsOpsCounters.RemoveRange(DepthOfCounters, PreviousSecondsOpsCounters.Count - DepthOfCounters);
      }
    }

    /// <summary>
    /// find the average per second over the time described by this object
    /// </summary>
    public int GetAverageRatePerSecond()
    {
      // The current, still-open second is left out, and the result is an integer average. For
      // example, counts 3, 4, 4 give 11/3 = 3.
      lock (_locker)
      {
        int total = 0;
        int secondsCounter = 0;
        for (int index = 0; index < this.DepthOfCounters && index < this.PreviousSecondsOpsCounters.Count; index++)
        {
          total += this.PreviousSecondsOpsCounters[index];
          secondsCounter++;
        }
        if (secondsCounter > 0)
        {
          return total/secondsCounter;
        }
        return 0;
      }
    }

    /// <summary>
    /// find the operations per minute over the time described by this object
    /// </summary>
    public int GetRatePerMinute()
    {
      lock (_locker)
      {
        int total = 0;
        int secondsCounter = 0;
        for (int index = 0; index < this.DepthOfCounters && index < this.PreviousSecondsOpsCounters.Count; index++)
        {
          total += this.PreviousSecondsOpsCounters[index];
          secondsCounter++;
        }
        // With fewer than 60 seconds of history, the total is scaled by integer 60/n. For example,
        // 7 seconds totalling 14 give 14 * 8 = 112.
        if (secondsCounter < 60)
        {
          int multiplier = secondsCounter > 0 ? 60/secondsCounter : 0;
          return total*multiplier;
        }
        return total;
      }
    }
  
   private bool IsInSameSecond(DateTime now)
    {
      // Uses DateTime.Now, not the argument, and the start time has its milliseconds removed, so a
      // "second" can be shorter than one second.
      return (DateTime.Now - this.CurrentSecondStartAtTime).TotalSeconds < 1.0;
    }
  }
}
