/*
 * Reads lookup tables from the sltd_record schema through LookupTablesAccessor and turns rows into
 * display names. The getters for document types, theft types and ICPO countries convert raw
 * LookupRecord lists into LookupTableRecord lists. Their GetEnglishName helpers resolve a value
 * against a freshly fetched list. The generic methods take a table name and return raw or
 * converted rows, one row found by value, or a name in a chosen language. Nothing is cached, so
 * every call queries the table again.
 */
using VelviRa.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using WisdmDesktopAppShared.DAL;

namespace WismdDesktopAppWF.DAL
{
	public static class SltdRecordLookupTablesAccessor
	{
		public enum eIpsgLanguageCode { Unknown, English, French, Spanish, Arabic }

		/// <summary>
		/// Every query in this class is scoped to this schema, so changing it redirects all
		/// lookups.
		/// </summary>
		private static string _schemaName = "sltd_record";

		#region Document Type 
		public static List<LookupTableRecord> GetDocumentTypeLookups()
		{
			List<LookupRecord> lookups = LookupTablesAccessor.GetLookupTableRecords(_schemaName, "IPSGT_Document_Type");

			return BaseLookupTablesAccessor.ConvertToLookupRecords(lookups);
		}

		public static string GetEnglishNameDocumentType(string value)
		{
			// Fetches the whole table on each call and passes it to GetDisplayNameForValue, so
			// repeated lookups repeat the query.
			return BaseLookupTablesAccessor.GetDisplayNameForValue(value, GetDocumentTypeLookups());
		}


		#endregion

		#region Theft Type 
		public static List<LookupTableRecord> GetTheftTypeLookups()
		{
			List<LookupRecord> lookups = LookupTablesAccessor.GetLookupTableRecords(_schemaName, "IPSGT_Theft_Type");

			return BaseLookupTablesAccessor.ConvertToLookupRecords(lookups);
		}

		public static string GetEnglishNameTheftType(string value)
		{
			return BaseLookupTablesAccessor.GetDisplayNameForValue(value, GetTheftTypeLookups());
		}


		#endregion

		#region ICPO Countries 
		public static List<LookupTableRecord> GetIcpoCountriesLookups()
		{
			List<LookupRecord> lookups = LookupTablesAccessor.GetLookupTableRecords(_schemaName, "IPSGT_ICPO_Countries");

			return BaseLookupTablesAccessor.ConvertToLookupRecords(lookups);
		}

		public static string GetEnglishNameIcpoCountries(string value)
		{
			return BaseLookupTablesAccessor.GetDisplayNameForValue(value, GetIcpoCountriesLookups());
		}
		#endregion

		#region GetLookupsForIpsgTableName
		internal static List<LookupRecord> GetLookupRecordsForIpsgTableName(string lookupTableName)
		{
			return LookupTablesAccessor.GetLookupTableRecords(_schemaName, lookupTableName);
		}

		internal static List<LookupTableRecord> GetLookupsForIpsgTableName(string lookupTableName)
		{
			List<LookupRecord> lookups = LookupTablesAccessor.GetLookupTableRecords(_schemaName, lookupTableName);
			// A null table result is passed on as null rather than converted.
			if (lookups == null)
				return null;
			return BaseLookupTablesAccessor.ConvertToLookupRecords(lookups);
		}
		#endregion

		#region GetLookupForIpsgTableNameAndValue
		internal static LookupRecord GetLookupForIpsgTableNameAndValue(string lookupTableName, string valueToFind)
		{
			List<LookupRecord> lookups = LookupTablesAccessor.GetLookupTableRecords(_schemaName, lookupTableName);
			if (lookups == null)
				return null;
			// Returns the first row whose Value equals valueToFind under ordinal, case-sensitive
			// string equality, or null when none match.
			return lookups.Where(r => r.Value == valueToFind).FirstOrDefault();
		}

		#endregion

		public static string GetNameForValueByIpsgTableName(string lookupTableName, string valueToFind, eIpsgLanguageCode languageCode = eIpsgLanguageCode.English)
		{
			// This check runs before any query, so a value that fails IsNullOrEmpty yields
			// string.Empty without touching the table.
			if (valueToFind.IsNullOrEmpty())
				return string.Empty;
			List<LookupRecord> lookups = LookupTablesAccessor.GetLookupTableRecords(_schemaName, lookupTableName);
			if (lookups == null)
				return string.Empty;

			foreach (LookupRecord r in lookups)
			{
				if (r.Value == valueToFind)
				{
					// Unknown and English both fall to the default branch, so Unknown returns
					// r.English.
					switch (languageCode)
					{
						case eIpsgLanguageCode.French:
							return r.French;
						case eIpsgLanguageCode.Spanish:
							return r.Spanish;
						case eIpsgLanguageCode.Arabic:
							return r.Arabic;
						default:
							return r.English;
					}
				}

			}
			// Also reached when no row matches, so callers cannot tell a missing row from an empty
			// name.
			return string.Empty;
		}
	}
}
