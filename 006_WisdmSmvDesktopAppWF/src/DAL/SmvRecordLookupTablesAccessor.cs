/*
 * Reads lookup tables of the schema in _schemaName and turns stored values into display names for
 * colors, vehicle makes, vehicle number types and country names. Each category pairs a loader with
 * a name method. The loader fetches raw records through LookupTablesAccessor and converts them
 * with BaseLookupTablesAccessor, and the name method passes that list to GetDisplayNameForValue.
 * Every call reads the table again, because nothing is cached here. The internal methods do the
 * same for any table name, returning the raw records, the converted list, or the first record
 * whose Value matches.
 */
using VelviRa.Common;
using System.Collections.Generic;
using System.Linq;
using WisdmDesktopAppShared.DAL;

namespace WisdmSmvDesktopAppWF.DAL
{
  public static class SmvRecordLookupTablesAccessor
  {
    #region Lookup tables
    /// <summary>
    /// Schema under which every table in this class is read.
    /// </summary>
    private static string _schemaName = "SMV_smv_record";

    #region Colors
    public static List<LookupTableRecord> GetColorsLookups()
    {
      List<LookupRecord> ipsgLookupRecords = LookupTablesAccessor.GetLookupTableRecords(_schemaName, "IPSGT_Colors");
      // A null read is passed on instead of converted, so the name method then hands a null list
      // to GetDisplayNameForValue.
      if (ipsgLookupRecords == null) return null;

      return BaseLookupTablesAccessor.ConvertToLookupRecords(ipsgLookupRecords); 
    }

    /// <summary>
    /// Loads the color table on each call, so translating many values repeats the read.
    /// </summary>
    public static string GetEnglishNameForColor(string value)
    {
      return BaseLookupTablesAccessor.GetDisplayNameForValue(value, GetColorsLookups());
    }
    #endregion Colors

    #region Vehicle Makes
    public static List<LookupTableRecord> GetLookupsForVehicleMake()
    {
      List<LookupRecord> ipsgLookupRecords = LookupTablesAccessor.GetLookupTableRecords(_schemaName, "IPSGT_Vehicle_Make");
      if (ipsgLookupRecords == null) return null;

      return BaseLookupTablesAccessor.ConvertToLookupRecords(ipsgLookupRecords);
    }

    public static string GetEnglishNameVehicleMake(string value)
    {
      return BaseLookupTablesAccessor.GetDisplayNameForValue(value, GetLookupsForVehicleMake());
    }
    #endregion Vehicle Make

    #region Vehicle Number Type
    public static List<LookupTableRecord> GetLookupsForVehicleNumberType()
    {
      List<LookupRecord> ipsgLookupRecords = LookupTablesAccessor.GetLookupTableRecords(_schemaName, "IPSGT_Vehicle_Number_Type");
      if (ipsgLookupRecords == null) return null;

      return BaseLookupTablesAccessor.ConvertToLookupRecords(ipsgLookupRecords);
    }

    public static string GetEnglishNameForVehicleNumberType(string value)
    {
      return BaseLookupTablesAccessor.GetDisplayNameForValue(value, GetLookupsForVehicleNumberType());
    }
    #endregion Vehicle Number Type

    #region ICPO country names
    public static List<LookupTableRecord> GetLookupsForIcpoCountries()
    {
      List<LookupRecord> ipsgLookupRecords = LookupTablesAccessor.GetLookupTableRecords(_schemaName, "IPSGT_ICPO_Countries");
      if (ipsgLookupRecords == null) return null;

      return BaseLookupTablesAccessor.ConvertToLookupRecords(ipsgLookupRecords);
    }

    public static string GetEnglishNameForIcpoCountry(string value)
    {
      return BaseLookupTablesAccessor.GetDisplayNameForValue(value, GetLookupsForIcpoCountries());
    }
    #endregion ICPO country names


    #region Common methods
    public enum eIpsgLanguageCode
    {
      Unknown,
      English,
      French,
      Spanish,
      Arabic
    }
    #endregion Common methods


    /// <summary>
    /// Returns the raw records without conversion; a null result goes straight to the caller.
    /// </summary>
    internal static List<LookupRecord> GetLookupRecordsForIpsgTableName(string lookupTableName)
    {
      return LookupTablesAccessor.GetLookupTableRecords(_schemaName, lookupTableName);
    }

    /// <summary>
    /// Same load-and-convert step as the category loaders, but for a table name chosen by the
    /// caller.
    /// </summary>
    internal static List<LookupTableRecord> GetLookupsForIpsgTableName(string lookupTableName)
    {
      List<LookupRecord> ipsgLookupRecords = LookupTablesAccessor.GetLookupTableRecords(_schemaName, lookupTableName);
      if (ipsgLookupRecords == null) return null;

      return BaseLookupTablesAccessor.ConvertToLookupRecords(ipsgLookupRecords);
    }

    /// <summary>
    /// Compares Value with ==, so the match is exact and case-sensitive; returns null when the read
    /// gives null or no record matches.
    /// </summary>
    internal static LookupRecord GetLookupForIpsgTableNameAndValue(string lookupTableName, string valueToFind)
    {
      List<LookupRecord> ipsgLookupRecords = LookupTablesAccessor.GetLookupTableRecords(_schemaName, lookupTableName);
      if (ipsgLookupRecords == null) return null;

      return ipsgLookupRecords.Where(record => record.Value == valueToFind)
                              .FirstOrDefault();
    }


    /// <summary>
    /// Works like the category name methods, but for any table name passed in.
    /// </summary>
    public static string GetNameForValueByIpsgTableName2(string lookupTableName, string valueToFind)
    {
      // Null or empty input returns an empty string before any table is read. A failed read also
      // yields empty, unlike GetDisplayNameForValue, which returns the raw value.
      if (valueToFind.IsNullOrEmpty()) return string.Empty;

      List<LookupRecord> ipsgLookupRecords = LookupTablesAccessor.GetLookupTableRecords(_schemaName, lookupTableName);
      if (ipsgLookupRecords == null) return string.Empty;  // IPSG problem

      List<LookupTableRecord> lookupTableRecords = BaseLookupTablesAccessor.ConvertToLookupRecords(ipsgLookupRecords);

      return BaseLookupTablesAccessor.GetDisplayNameForValue(valueToFind, lookupTableRecords);
    }
    #endregion Lookup tables

  }
}
