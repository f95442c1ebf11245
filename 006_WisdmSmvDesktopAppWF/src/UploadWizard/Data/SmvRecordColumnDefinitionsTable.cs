/*
 * Builds the fixed set of column definitions for an upload record. LoadAll is the internal entry
 * point and hands the work to LoadAllFromCode, which constructs every RecordColumn in code. Each
 * call creates a new list and new column objects, so callers get independent instances and no
 * state is shared between calls. Each definition pairs a Name and DisplayName with a storage
 * DataType and a DisplayDataType. Depending on that kind, it also sets length limits, a lookup
 * table name or a display format.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using WisdmDesktopAppShared.DAL.BatchFiles;

namespace WisdmSmvDesktopAppWF.UploadWizard.Data
{
    /// <summary>
    ///  Provides the column definitions of an upload record.
    /// </summary>
    public static class SmvRecordColumnDefinitionsTable
    {
        /// <summary>
        /// Gets all the record columns.
        /// </summary>
        internal static List<RecordColumn> LoadAll()
        {
            // Delegates without caching, so every call builds all sixteen definitions again and
            // returns its own copy.
            return LoadAllFromCode();
        }

        /// <summary>
        /// List order follows the initializer below, so anything that relies on column position
        /// sees vin first and security_number last.
        /// </summary>
        private static List<RecordColumn> LoadAllFromCode()
        {
            // Only vin is Required, with a length range of 5 to 30. The other text columns allow a
            // length of 0 up to their MaxLength: 10 for registration_mark, 25 for the two
            // reference columns and 30 for the rest. Only VIN, Make and Model carry a non-empty
            // ExpectedFileHeader. The three Lookup columns are stored as Int and each names a
            // LookupTableName, with both country columns sharing one table. Those columns and the
            // DateTime theft_date set no length limits, and theft_date alone sets DisplayFormat.
            List<RecordColumn> columns = new List<RecordColumn>()
                    {
                        new RecordColumn() { Required = true, Name = "vin", DisplayName = "VIN", ExpectedFileHeader = "VIN", DataType = RecordColumn.eDataType.String, DisplayDataType = RecordColumn.eDisplayDataType.Text, MaxLength = 30, MinLength = 5},
                        new RecordColumn() { Required = false, Name = "make", DisplayName = "Make", ExpectedFileHeader = "Make", DataType = RecordColumn.eDataType.String, DisplayDataType = RecordColumn.eDisplayDataType.Text, MaxLength = 30, MinLength = 0 },
                        new RecordColumn() { Required = false, Name = "model", DisplayName = "Model", ExpectedFileHeader = "Model", DataType = RecordColumn.eDataType.String, DisplayDataType = RecordColumn.eDisplayDataType.Text, MaxLength = 30, MinLength = 0 },
                        new RecordColumn() { Required = false, Name = "registration_mark", DisplayName = "Registration Mark", ExpectedFileHeader = "", DataType = RecordColumn.eDataType.String, DisplayDataType = RecordColumn.eDisplayDataType.Text, MaxLength = 10, MinLength = 0},
                        new RecordColumn() { Required = false, Name = "registration_country_id", DisplayName = "Registration Country", ExpectedFileHeader = "", DataType = RecordColumn.eDataType.Int, DisplayDataType = RecordColumn.eDisplayDataType.Lookup, LookupTableName = "IPSGT_ICPO_Countries" },
                        new RecordColumn() { Required = false, Name = "color_id", DisplayName = "Color", ExpectedFileHeader = "", DataType = RecordColumn.eDataType.Int, DisplayDataType = RecordColumn.eDisplayDataType.Lookup, LookupTableName = "IPSGT_Colors" },
                        new RecordColumn() { Required = false, Name = "theft_date", DisplayName = "Theft Date", ExpectedFileHeader = "", DataType = RecordColumn.eDataType.DateTime, DisplayDataType = RecordColumn.eDisplayDataType.Date, DisplayFormat = "ToShortDateString" },
                        new RecordColumn() { Required = false, Name = "theft_country_id", DisplayName = "Theft Country", ExpectedFileHeader = "", DataType = RecordColumn.eDataType.Int, DisplayDataType = RecordColumn.eDisplayDataType.Lookup, LookupTableName = "IPSGT_ICPO_Countries"},
                        new RecordColumn() { Required = false, Name = "office_reference", DisplayName = "Office Reference", ExpectedFileHeader = "", DataType = RecordColumn.eDataType.String, DisplayDataType = RecordColumn.eDisplayDataType.Text, MaxLength = 25, MinLength = 0 },
                        new RecordColumn() { Required = false, Name = "national_reference", DisplayName = "National Reference", ExpectedFileHeader = "", DataType = RecordColumn.eDataType.String, DisplayDataType = RecordColumn.eDisplayDataType.Text, MaxLength = 25 , MinLength = 0},
                        new RecordColumn() { Required = false, Name = "AirbagNumber", DisplayName = "Airbag Number", ExpectedFileHeader = "", DataType = RecordColumn.eDataType.String, DisplayDataType = RecordColumn.eDisplayDataType.Text, MaxLength = 30, MinLength = 0},
                        new RecordColumn() { Required = false, Name = "infotainment_number", DisplayName = "Infotainment Number", ExpectedFileHeader = "", DataType = RecordColumn.eDataType.String, DisplayDataType = RecordColumn.eDisplayDataType.Text, MaxLength = 30, MinLength = 0},
                        new RecordColumn() { Required = false, Name = "Engine_number", DisplayName = "Engine Number", ExpectedFileHeader = "", DataType = RecordColumn.eDataType.String, DisplayDataType = RecordColumn.eDisplayDataType.Text, MaxLength = 30 , MinLength = 0},
                        new RecordColumn() { Required = false, Name = "gearbox_number", DisplayName = "Gear Box Number", ExpectedFileHeader = "", DataType = RecordColumn.eDataType.String, DisplayDataType = RecordColumn.eDisplayDataType.Text, MaxLength = 30, MinLength = 0},
                        new RecordColumn() { Required = false, Name = "production_number", DisplayName = "Production Number", ExpectedFileHeader = "", DataType = RecordColumn.eDataType.String, DisplayDataType = RecordColumn.eDisplayDataType.Text, MaxLength = 30, MinLength = 0 },
                        new RecordColumn() { Required = false, Name = "security_number", DisplayName = "Security Number", ExpectedFileHeader = "", DataType = RecordColumn.eDataType.String, DisplayDataType = RecordColumn.eDisplayDataType.Text, MaxLength = 30, MinLength = 0}
                    };

            // The caller owns the returned list, so adding, removing or editing entries changes
            // only that copy.
            return columns;
        }
    }
}
