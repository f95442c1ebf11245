/*
 * Turns stored retention-date codes into display text. Extension reasons go through a lookup table
 * read under a fixed schema name, and action request codes through one hard-coded match.
 */
using System.Collections.Generic;
using WisdmDesktopAppShared.DAL;

namespace WisdmSmvDesktopAppWF.DAL
{
  public static class SmvChangeRetentionDateLookupTablesAccessor
  {
    #region Lookup tables
    private static string _schemaName = "SMV_review_date_smv";

    public static string GetEnglishNameForExtensionReason(string value)
    {
      return BaseLookupTablesAccessor.GetDisplayNameForValue(value, GetsLookupsForExtensionReason());
    }

    public static List<LookupTableRecord> GetsLookupsForExtensionReason()
    {
      return BaseLookupTablesAccessor.ConvertToLookupRecords(LookupTablesAccessor.GetLookupTableRecords(_schemaName, "IPSGT_Extension_Reason"));
    }

    public static string GetEnglishNameForActionRequestCode(string code)
    {
      // Only the exact code CHG_REV_DATE is translated; any other code, null included, comes back
      // unchanged.
      if (code == "CHG_REV_DATE") return "Change Revision Date";

      return code;
    }
    #endregion Lookup tables

  }
}
