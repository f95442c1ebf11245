using System;
using System.Collections.Generic;

using WisdmDesktopAppShared.DAL;
using VelviRa.Common;

namespace WisdmDesktopAppShared.Utilities
{
  public static class IpsgLookupMatchFinder
  {
    /// <summary>
    /// Returns the code of the record with the highest rank. Ties keep the earlier record because
    /// the comparison is strict. A rank of 0 never counts as a match, so with no hit the result is
    /// an empty string.
    /// </summary>
    public static string FindBestMatch(string lookupTableName, List<LookupRecord> lookups, string sourceValue)
    {
      if (sourceValue.IsNullOrEmpty() || lookups == null)
      {
        return string.Empty;
      }
      int highestRank = 0;
      LookupRecord mostLikelyMatch = null;
      // go thru all the lookup records for this lookup table, and compare the source value to the values in the record
      foreach (LookupRecord record in lookups)
      {
        int matchRank = CalculateMatchRank(record, sourceValue, lookupTableName);
        // if rank higher than any rank found so far, capture this as the most likely match
        if (matchRank > highestRank)
        {
          highestRank = matchRank;
          mostLikelyMatch = record;
        }
      }
      if (mostLikelyMatch != null)
      {
        return mostLikelyMatch.Value;
      }
      return string.Empty;
    }

    // primitive but quick/easy matching function
    private static int CalculateMatchRank(LookupRecord lookup, string sourceValue, string lookupTableName)
    {
      // NOTE!! if adding to the ranking system, add to the ReferenceDataChooser also (with same rank?)
      sourceValue = sourceValue.ToUpper();

      // first if value matches the code, that is the first choice
      if (sourceValue == lookup.Value.ToUpper())
      {
        return 100;
      }

      // next if value matches the English or one of the other languages
      if (sourceValue == lookup.English.ToUpper())
      {
        return 90;
      }
      if (sourceValue == lookup.French.ToUpper())
      {
        return 90;
      }
      if (sourceValue == lookup.Spanish.ToUpper())
      {
        return 90;
      }
      if (sourceValue == lookup.Arabic.ToUpper())
      {
        return 90;
      }

      // CUSTOM VALUE - special case for countries - data is soured by the ISO 3166 alpha 2 value
      if (lookupTableName == "IPSGT_ICPO_Countries")
      {
        string iso3166_alpha2 = ParseIso3166CodeFromAddInfo(lookup.AddInfo);
        if (sourceValue == iso3166_alpha2.ToUpper())
        {
          return 95;
        }
      }

      // unable to find primary matches on the values, try our work matching algorithm
      int bestWorkRankSoFar = 0;
      int workRankEnglish = CalculateWorkMatchRank(sourceValue, lookup.English);
      if (workRankEnglish > bestWorkRankSoFar)
      {
        bestWorkRankSoFar = workRankEnglish;
      }
      int workRankFrench = CalculateWorkMatchRank(sourceValue, lookup.French);
      if (workRankFrench > bestWorkRankSoFar)
      {
        bestWorkRankSoFar = workRankFrench;
      }
      int workRankSpanish = CalculateWorkMatchRank(sourceValue, lookup.Spanish);
      if (workRankSpanish > bestWorkRankSoFar)
      {
        bestWorkRankSoFar = workRankSpanish;
      }
      return bestWorkRankSoFar;
    }

    /// <summary>
    /// Returns the value of the "iso3166-alpha2" pair, or an empty string when it is absent. For
    /// the sample below, that is "IM".
    /// </summary>
    private static string ParseIso3166CodeFromAddInfo(string addInfo)
    {
      try
      {
        if (addInfo.IsNullOrEmpty())
        {
          return string.Empty;
        }
        // raw values "translation_of_value=Aisle;iso3166-alpha2=IM;iso3166-numeric=833;u.n.-recommendation=Y"
        string[] values = addInfo.Split(';');
        if (values == null || values.Length == 0)
        {
          return string.Empty;
        }
        foreach (string pairValue in values)
        {
          string[] onePairsTable = pairValue.Split('=');
          // Segments without exactly one '=' are skipped rather than treated as errors.
          if (onePairsTable == null || onePairsTable.Length != 2)
          {
            continue;
          }
          string key = onePairsTable[0];
          string value = onePairsTable[1];
          if (key == "iso3166-alpha2")
          {
            return value;
          }
        }
      }
      catch (Exception ex)
      {
        Logger.WriteException(ex);
      }
      return string.Empty;
    }

    private static int CalculateWorkMatchRank(string sourceValue, string valueDescription)
    {
      return 0;
    }
  }
}
