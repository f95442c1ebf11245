/*
 * Builds in code the ordered list of column descriptions for an Sltd batch record. LoadAll hands
 * out a freshly built list with one RecordColumn per column, each giving its data type, display
 * type, length limits, lookup table and expected header. Only the first two columns are required,
 * and only they carry a non-empty expected file header.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using WisdmDesktopAppShared.DAL.BatchFiles;
using WisdmDesktopAppShared.DAL;

namespace WismdDesktopAppWF.UploadWizard.Data
{
    public static class SltdRecordColumnDefinitionsTable
    {

        #region public methods

        /// <summary>
        /// Single entry point; it returns the definitions built in code below.
        /// </summary>
        internal static List<RecordColumn> LoadAll()
        {
            return LoadAllFromCode();
        }

        #endregion

        #region private methods

        /// <summary>
        /// Creates a new list and new RecordColumn objects on every call, so a caller that edits
        /// the result does not affect later callers. List order is the order of the Add calls
        /// below.
        /// </summary>
        private static List<RecordColumn> LoadAllFromCode()
        {
            List<RecordColumn> finalList = new List<RecordColumn>();

            // Required text of 5 to 15 characters, matched to the DIN header. The same 5 to 15
            // bounds appear on DocumentNumber in SltdFieldRequirements, so change both together to
            // keep the two checks in agreement.
            var recCol = new RecordColumn() {
                  Required = true
                , Name = "DocumentNR"
                , DisplayName = "Document Number"
                , ExpectedFileHeader = "DIN"
                , DataType = RecordColumn.eDataType.String
                , DisplayDataType = RecordColumn.eDisplayDataType.Text
                , MinLength = 5
                , MaxLength = 15
            };
            finalList.Add(recCol);

            // Stored as a long but shown as a lookup against IPSGT_Document_Type.
            recCol = new RecordColumn()
            {
                  Required = true
                , Name = "DocumentTypeId"
                , DisplayName = "Document Type"
                , ExpectedFileHeader = "Type"
                , DataType = RecordColumn.eDataType.Long
                , DisplayDataType = RecordColumn.eDisplayDataType.Lookup
                , LookupTableName= "IPSGT_Document_Type"
            };
            finalList.Add(recCol);

            // Optional lookup columns leave ExpectedFileHeader empty, unlike the two required
            // columns above.
            recCol = new RecordColumn()
            {
                Required = false
                , Name=  "TheftTypeId"
                , DisplayName =	"Theft Type"
                , ExpectedFileHeader =	""
                , DataType =	RecordColumn.eDataType.Long
                , DisplayDataType =	RecordColumn.eDisplayDataType.Lookup
                , LookupTableName = "IPSGT_Theft_Type"
            };
            finalList.Add(recCol);

            // Optional like the theft type, and also held as a long id shown through a lookup
            // table.
            recCol = new RecordColumn()
            {
                Required = false
                , Name = "TheftCountryId"
                , DisplayName = "Theft Country"
                , ExpectedFileHeader = ""
                , DataType = RecordColumn.eDataType.Long
                , DisplayDataType = RecordColumn.eDisplayDataType.Lookup
                , LookupTableName = "IPSGT_ICPO_Countries"
            };
            finalList.Add(recCol);

            // Date columns name ToShortDateString as their display format rather than giving a
            // format pattern.
            recCol = new RecordColumn()
            {
                Required = false
                , Name = "TheftDate"
                , DisplayName = "Date of Theft"
                , ExpectedFileHeader = ""
                , DataType = RecordColumn.eDataType.DateTime
                , DisplayDataType = RecordColumn.eDisplayDataType.Date
                , DisplayFormat ="ToShortDateString"
            };
            finalList.Add(recCol);

            recCol = new RecordColumn()
            {
                Required = false
                , Name = "DateOfIssuance"
                , DisplayName = "Date of Issue"
                , ExpectedFileHeader = ""
                , DataType = RecordColumn.eDataType.DateTime
                , DisplayDataType = RecordColumn.eDisplayDataType.Date
                , DisplayFormat = "ToShortDateString"
            };
            finalList.Add(recCol);

            recCol = new RecordColumn()
            {
                Required = false
                , Name = "ExpiryDate"
                , DisplayName = "Date of Expiration"
                , ExpectedFileHeader = ""
                , DataType = RecordColumn.eDataType.DateTime
                , DisplayDataType = RecordColumn.eDisplayDataType.Date
                , DisplayFormat = "ToShortDateString"
            };
            finalList.Add(recCol);

            // A MinLength of 0 lets the text be empty; the 25-character cap matches
            // OfficeReference in SltdFieldRequirements.
            recCol = new RecordColumn()
            {
                Required = false
                , Name = "OfficeReference"
                , DisplayName = "Office Reference"
                , ExpectedFileHeader = ""
                , DataType = RecordColumn.eDataType.String
                , DisplayDataType = RecordColumn.eDisplayDataType.Text
                , MinLength = 0
                , MaxLength = 25
            };
            finalList.Add(recCol);

            // Same 0 to 25 length range as NationalReference in SltdFieldRequirements.
            recCol = new RecordColumn()
            {
                Required = false
                , Name = "NationalReference"
                , DisplayName = "National Reference"
                , ExpectedFileHeader = ""
                , DataType = RecordColumn.eDataType.String
                , DisplayDataType = RecordColumn.eDisplayDataType.Text
                , MinLength = 0
                , MaxLength = 25
            };
            finalList.Add(recCol);

            // Longest text column, 0 to 40 characters, matching TheftAddInfo in
            // SltdFieldRequirements.
            recCol = new RecordColumn()
            {
                Required = false
                , Name = "TheftAddInfo"
                , DisplayName = "Additional Info"
                , ExpectedFileHeader = ""
                , DataType = RecordColumn.eDataType.String
                , DisplayDataType = RecordColumn.eDisplayDataType.Text
                , MinLength = 0
                , MaxLength = 40
            };
            finalList.Add(recCol);



            // Ten columns in total, returned in the order they were added.
            return finalList;
        }

        #endregion
    }
}
