/*
 * Turns extension-reason lookup values from the review_date_sltd schema into display names, and
 * maps action request codes to English labels. Lookup rows are fetched through
 * LookupTablesAccessor, converted by BaseLookupTablesAccessor, and then searched for the given
 * value.
 */
using System.Collections.Generic;
using WisdmDesktopAppShared.DAL;

namespace WismdDesktopAppWF.DAL
{
    /// <summary>
    /// Does the work to get SLTD change retention date lookup data for: 
    ///      1. Extension Reasons
    /// </summary>
    public static class SltdChangeRetentionDateLookupTablesAccessor
    {
        /// <summary>
        /// Schema that every lookup query in this class reads from.
        /// </summary>
        static string _schemaName = "review_date_sltd";

        //--------------------- Public Methods -------------------------------
        
        public static string GetEnglishNameForExtensionReason(string value)
        {
            // Fetches the whole lookup list again on every call, because this class keeps no
            // cached copy.
            return BaseLookupTablesAccessor.GetDisplayNameForValue(value
                , GetsLookupsForExtensionReason());
        }

        
        //------------------------------------------------------------
        /// <summary>
        /// Gets list of Extension Reason lookups.
        /// </summary>
        public static List<LookupTableRecord> GetsLookupsForExtensionReason()
        {
            var lookups = LookupTablesAccessor.GetLookupTableRecords(_schemaName, "IPSGT_Extension_Reason");
            return BaseLookupTablesAccessor.ConvertToLookupRecords(lookups);
        }

        //------------------------------------------------------------
        public static string GetEnglishNameForActionRequestCode(string code)
        {
            // Only this code has a label; any other code, null included, is returned unchanged.
            if (code == "CHG_REV_DATE")
            {
                return "Change Revision Date";
            }

            return code;
        }
    }
}
