/*
 * Converts between the eight-digit YYYYMMDD date form, held as an int or a string, and DateTime,
 * and also turns SQL-style date text, booleans and ints into each other. Most parsers catch their
 * own exceptions and return a sentinel instead, such as 0, false, an empty string or
 * DateTime.MinValue, some after logging through Logger. The date readers take year, month and day
 * from the fixed positions 0-3, 4-5 and 6-7.
 */
using System;
using System.Text;
using System.Globalization;
using System.Windows.Forms;

using VelviRa.Common;

namespace WisdmDesktopAppShared.Utilities
{
	public static class IpsgValuesTranslator
	{
    private static string _digits = "0123456789";

    public static DateTime GetDatetimeFromIspgIntDate(int intDate)
		{
			return BuildDateTimeFromYYYYMMDD(intDate.ToString(), false);
		}

    public static DateTime GetDatetimeFromIspgDate(string ipsgDate)
    {
			return BuildDateTimeFromYYYYMMDD(ipsgDate, false);
    }
		
		/// <summary>
		/// Month and day are zero-padded to two digits, so month 3 and day 7 end the value in 0307.
		/// </summary>
		public static int GetIspgIntDateFromDatetime(DateTime inDateTime)
		{
			return Convert.ToInt32(string.Format("{0}{1:D2}{2:D2}", inDateTime.Year, inDateTime.Month, inDateTime.Day));
		}

		public static string GetIspgIntDateFromDatetimeAsString(DateTime inDateTime)
		{
			return string.Format("{0}{1:D2}{2:D2}", inDateTime.Year, inDateTime.Month, inDateTime.Day);
		}

    /// <summary>
    /// Empty or null gives 0; text that Convert.ToInt32 cannot read, including out-of-range
    /// numbers, is logged and also gives 0.
    /// </summary>
    public static int BuildIpsgDateFromString(string rawValue)
    {
      try
      {
        if (string.IsNullOrEmpty(rawValue))
        {
          return 0;
        }
        return Convert.ToInt32(rawValue);
      }
      catch (Exception ex)
      {
        Logger.WriteException(ex);
        return 0;
      }
    }

		/// <summary>
		/// Only ASCII 0-9 pass, so signs, spaces and other Unicode digits fail.
		/// </summary>
		private static bool IsAllNumbers(string value)
		{
			if (string.IsNullOrEmpty(value))
			{
				return false;
			}
			foreach (char chr in value)
			{
				if (_digits.IndexOf(chr) == -1)
				{
					return false;
				}
			}
			return true;
		}

		public static bool IsValidDate(string rawDate)
		{
			try
			{
				// Only the first eight characters are read; any later digits pass without a check.
				if (string.IsNullOrEmpty(rawDate) || rawDate.Length < 8 || !IsAllNumbers(rawDate))
				{
					return false;
				}
				string year = rawDate.Substring(0, 4);
				string month = rawDate.Substring(4, 2);
				string day = rawDate.Substring(6, 2);
				// Parsing as month/day/year under the invariant culture rejects impossible dates
				// such as day 30 of month 02, which are logged and return false.
				DateTime.Parse(string.Format("{0}/{1}/{2}", month, day, year), CultureInfo.InvariantCulture);
				return true;
			}
			catch (Exception ex)
			{
				Logger.WriteException(ex);
			}
			return false;
		}

    public static string ConvertIpsgDateToLongDate(string ipsgDate)
    {
      return BuildDateTimeFromYYYYMMDD(ipsgDate).ToString("d MMMM yyyy");
    }

		/// <summary>
		/// A year outside 1900 to 2500 is clamped to 1900. For example, "18991231" becomes 31 Dec
		/// 1900. A month or day outside its range, such as an unknown day "00", becomes 1. Any
		/// failure returns DateTime.MinValue unless rethrow is set.
		/// </summary>
		public static DateTime BuildDateTimeFromYYYYMMDD(string oldValue, bool rethrow = false)
		{
			try
			{
				int year = Convert.ToInt32(oldValue.Substring(0, 4));
				if (year < 1900 || year > 2500)
				{
					year = 1900;
				}
				int month = Convert.ToInt32(oldValue.Substring(4, 2));
				if (month < 1 || month > 12)
				{
					month = 1;
				}
				int day = Convert.ToInt32(oldValue.Substring(6, 2));
				if (day < 1 || day > 31)
				{
					day = 1;
				}
				// Clamping only handles ranges, so day 31 in a 30-day month makes the constructor
				// throw and yields DateTime.MinValue.
				return new DateTime(year, month, day);
			}
			catch (Exception ex)
			{
			  if (rethrow)
			  {
			    throw ex;
			  }
				return DateTime.MinValue;
			}
		}

		public static DateTime? BuildDateTimeNullableFromYYYYMMDD(string ipsgDate)
		{
			if (!IsValidDate(ipsgDate))
				return null;

			DateTime dt = BuildDateTimeFromYYYYMMDD(ipsgDate, true);
			if (dt == DateTime.MinValue)
				return null;
			return dt;
		}

		/// <summary>
		/// Reads fixed positions for a layout like "yyyy-MM-dd HH:mm:ss"; the separator characters
		/// are not checked.
		/// </summary>
		private static DateTime BuildDateTimeFromModifiedString(string valueIn)
		{
			try
			{
				int year = Convert.ToInt32(valueIn.Substring(0, 4));
				int month = Convert.ToInt32(valueIn.Substring(5, 2));
				int day = Convert.ToInt32(valueIn.Substring(8, 2));
				int hour = Convert.ToInt32(valueIn.Substring(11, 2));
				int minute = Convert.ToInt32(valueIn.Substring(14, 2));
				int second = Convert.ToInt32(valueIn.Substring(17, 2));
				return new DateTime(year, month, day, hour, minute, second);
			}
			catch (Exception)
			{
				return DateTime.MinValue;
			}
		}

		/// <summary>
		/// Keeps the text before the first '+' and appends ".000", so "yyyy-MM-ddTHH:mm:ss+hh:mm"
		/// becomes "yyyy-MM-ddTHH:mm:ss.000". Text with no '+' makes Substring throw, which is
		/// logged and gives an empty string.
		/// </summary>
		public static string GetSqlDateTimeStringFromRaw(string rawDateTimeString)
		{
			try
			{
				int index = rawDateTimeString.IndexOf('+');
				StringBuilder sb = new StringBuilder();
				sb.Append(rawDateTimeString.Substring(0, index));	
				sb.Append('.');
				// add some milliseconds - probably not needed - but MSSQL does not like it without this
				sb.Append("000");
				return sb.ToString();
			}
			catch (Exception ex)
			{
				Logger.WriteException(ex);
			}
			return string.Empty;
		}

    public static DateTime BuildDateTimeFromSqltring(string valueIn)
    {
      try
      {
        return DateTime.Parse(valueIn);
      }
      catch (Exception)
      {
      }
      return DateTime.MinValue;
    }

		/// <summary>
		/// "1" or any casing of "true" is true; null makes ToLower throw and falls through to
		/// false.
		/// </summary>
		public static bool GetBoolFromString(string valueIn)
		{
			try
			{
				return valueIn == "1" || valueIn.ToLower() == "true";
			}
			catch (Exception)
			{
			}
			return false;
		}

		/// <summary>
		/// Text that TryParse rejects, including null, gives 0.
		/// </summary>
		public static int GetIntFromString(string valueIn)
		{
			try
			{
        Int32 value = -1;
        if (Int32.TryParse(valueIn, out value))
        {
          return value;
        }
        return 0;
			}
			catch (Exception)
			{
			}
			return -1;
		}

		public static int GetIntFromBool(bool value)
		{
			if (value)
				return 1;
			else
				return 0;
		}

		public static string GetSqlIntStringFromBool(bool value)
		{
			if (value)
				return "1";
			else
				return "0";
		}
	}
}
