using System.Collections.Generic;

namespace WisdmDesktopAppShared.DAL
{
    /// <summary>
    /// Turns lookup table records into combo box items and decodes a value through them; shared by
    /// the typed lookup accessors of both programs.
    /// </summary>
    public static class BaseLookupTablesAccessor
    {
        /// <summary>
        /// Copies only the English text and the value into a new list. Null input gives an empty
        /// list, so a missing table shows as an empty combo box.
        /// </summary>
        public static List<LookupTableRecord> ConvertToLookupRecords(List<LookupRecord> ipsgLookupRecords)
        {
            List<LookupTableRecord> listLookup = new List<LookupTableRecord>();
            if (ipsgLookupRecords == null) return listLookup;

            foreach (LookupRecord record in ipsgLookupRecords)
            {
                listLookup.Add(new LookupTableRecord
                {
                    name = record.English,
                    value = record.Value
                });
            }

            return listLookup;
        }

        public static string GetDisplayNameForValue(string value, List<LookupTableRecord> lookupRecords)
        {
            // Falls back to the raw value when the table could not be read or holds no match, so a
            // display still shows something.
            if (lookupRecords == null) return value;

            foreach (LookupTableRecord record in lookupRecords)
            {
                // Plain == comparison, which is ordinal and case-sensitive. The first of any duplicate
                // values wins.
                if (record.value == value) return record.name;
            }

            return value;  // No match found
        }
    }
}
