/*
 * Builds and compares the column mappings that tie a batch file's columns to target record
 * columns. A first batch file gets one blank mapping per record column. A later file reuses the
 * previous file's mappings, re-pointing each at the matching column of the new file, and then adds
 * blank mappings for any selected record column still unmapped. GetThoseOnlyInLeftList is a
 * value-based list difference, built on IsMatch overloads that compare mappings field by field
 * down to their file columns, repeating values and custom lookups. The class holds no state; its
 * methods work only on their arguments.
 */
using VelviRa.Common;
using System;
using System.Collections.Generic;
using System.Linq;

namespace WisdmDesktopAppShared.DAL.BatchFiles
{
    public static class BatchFileColumnMappingsUtility
    {
        /// <summary>
        /// Produces one mapping per record column, in input order, each built by the
        /// ColumnMapping(RecordColumn) constructor; an empty sequence yields an empty list.
        /// </summary>
        public static List<ColumnMapping> BuildInitialColumnMappings(IEnumerable<RecordColumn> recordColumns)
        {
            var columnMappings = new List<ColumnMapping>();
            foreach (var column in recordColumns)
            {
                var columnMapping = new ColumnMapping(column);
                columnMappings.Add(columnMapping);
            }
            return columnMappings;
        }
        public static List<ColumnMapping> GetColumnMappingsOfKnownFilePattern(ICollection<FileColumn> fileColumns)
        {
            return null;
        }
        /// <summary>
        /// Output order is the previous mappings first, in their order, then new mappings for
        /// selected columns that no mapping targets yet. Previous mappings are kept even when their
        /// target column is not in sltdColumns. Example: previous maps are A from file column 2
        /// 'Name' and B from a constant, the new file has column 2 'Name', and A, B and C are
        /// selected. A is copied onto the new file's column, B is copied with no file column, and a
        /// blank mapping for C is appended.
        /// </summary>
        public static List<ColumnMapping> BuildCopyOfPreviousColumnMappings(
                                    List<RecordColumn> sltdColumns,
                                    List<FileColumn> thisBatchFileColumns,
                                    List<ColumnMapping> prevBatchFileColumnMaps)
        {
            // Since this is a subsequent batch file...

            // attempt to copy over the previous batch file colum mappings

            var columnMappings = new List<ColumnMapping>();
            foreach (var prevBatchFileColMap in prevBatchFileColumnMaps)
            {
                if (prevBatchFileColMap.SourceType == ColumnMapping.eSourceType.File_Column)
                {
                    // A file-sourced mapping survives only when the new file has a column with the
                    // same type, number and header. Otherwise it is replaced by a blank mapping
                    // for the same target, which drops its constant, lookup and date format
                    // settings.
                    FileColumn newBatchFileColumn = FindMatchingBatchFileColumn(prevBatchFileColMap.SourceFileColumn, thisBatchFileColumns);
                    if (newBatchFileColumn != null)
                    {
                        var columnMapping = CopyColumnMapping(prevBatchFileColMap, newBatchFileColumn);
                        columnMappings.Add(columnMapping);
                    }
                    else
                    {
                        var columnMapping = new ColumnMapping(prevBatchFileColMap.TargetColumn);
                        columnMappings.Add(columnMapping);
                    }
                }
                else
                {
                    // Mappings sourced from anything other than a file column carry no file
                    // column, so the copy keeps the rest of the settings and sets SourceFileColumn
                    // to null.
                    FileColumn newBatchFileColumn = null;
                    var columnMapping = CopyColumnMapping(prevBatchFileColMap, newBatchFileColumn);
                    columnMappings.Add(columnMapping);
                }
            }            

            // Match compares ten record column properties, so a selected column that differs from
            // a mapped target in any of them, even only in its display name, gets a second, blank
            // mapping.
            foreach(var recCol in sltdColumns)
            {
                if (NoMatchingColumnMapping(columnMappings, recCol))
                {
                    var columnMapping = new ColumnMapping(recCol);
                    columnMappings.Add(columnMapping);
                }
            }
       

            return columnMappings;
        }

        private static bool NoMatchingColumnMapping(List<ColumnMapping> columnMappings, RecordColumn recordColumn)
        {
            return !HasMatchingColumnMapping(columnMappings, recordColumn);
        }

        private static bool HasMatchingColumnMapping(List<ColumnMapping> columnMappings, RecordColumn recordColumn)
        {
            foreach (var colMap in columnMappings)
            {
                if (Match(colMap.TargetColumn, recordColumn))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Strings here are compared with ==, so a null and an empty value differ, unlike in
        /// IsMatch(string). The check is also stricter than IsMatch(RecordColumn), which looks at
        /// only five properties.
        /// </summary>
        private static bool Match(RecordColumn targetColumn, RecordColumn recordColumn)
        {
            if (targetColumn.Name != recordColumn.Name) { return false; }
            if (targetColumn.DisplayName != recordColumn.DisplayName) { return false; }
            if (targetColumn.DataType != recordColumn.DataType) { return false; }
            if (targetColumn.Required != recordColumn.Required) { return false; }
            if (targetColumn.MaxLength != recordColumn.MaxLength) { return false; }
            if (targetColumn.MinLength != recordColumn.MinLength) { return false; }
            if (targetColumn.DisplayFormat != recordColumn.DisplayFormat) { return false; }
            if (targetColumn.ValidationRegex != recordColumn.ValidationRegex) { return false; }
            if (targetColumn.LookupTableName != recordColumn.LookupTableName) { return false; }
            if (targetColumn.ExpectedFileHeader != recordColumn.ExpectedFileHeader) { return false; }

            return true;
        }

        /// <summary>
        /// Returns the first column in list order that matches, or null when none does; a later
        /// duplicate in the list is never chosen.
        /// </summary>
        private static FileColumn FindMatchingBatchFileColumn(FileColumn prevBatchFileColumn, List<FileColumn> thisBatchFileColumns)
        {
            foreach (var thisBatchFileCol in thisBatchFileColumns)
            {
                if (DoesMatch(prevBatchFileColumn, thisBatchFileCol))
                {
                    return thisBatchFileCol;
                }
            }
            return null;
        }

        /// <summary>
        /// Sample values and repeating values are ignored here. Headers compare ordinally and
        /// case-sensitively, so 'Name' and 'name' do not match.
        /// </summary>
        private static bool DoesMatch(FileColumn column1, FileColumn column2)
        {
            return column1.FileColumnType == column2.FileColumnType
                   && column1.ColumnNumber == column2.ColumnNumber
                   && column1.ColumnHeader == column2.ColumnHeader;
        }

        /// <summary>
        /// Copies every mapping setting except the source file column, which is replaced by
        /// newBatchFileColumn (possibly null).
        /// </summary>
        private static ColumnMapping CopyColumnMapping(ColumnMapping prevBatchColMap, FileColumn newBatchFileColumn)
        {
            var result = new ColumnMapping()
            {
                ConstantValue = prevBatchColMap.ConstantValue,
                CustomLookupValues = prevBatchColMap.CustomLookupValues,
                DateTimeParsingFormat = prevBatchColMap.DateTimeParsingFormat,
                SourceFileColumn = newBatchFileColumn,
                SourceType = prevBatchColMap.SourceType,
                TargetColumn = prevBatchColMap.TargetColumn,
                TranslationType = prevBatchColMap.TranslationType,
            };
            return result;
        }

        /// <summary>
        /// Keeps left's order and any duplicates in it. Each item is checked against every item of
        /// right, so the cost grows with the product of the two lengths. Matching is by value
        /// through IsMatch, not by reference.
        /// </summary>
        public static List<ColumnMapping> GetThoseOnlyInLeftList(List<ColumnMapping> left, List<ColumnMapping> right)
        {
            var result = new List<ColumnMapping>();
            foreach(var item in left)
            {
                if (NotInList(item, right))
                {
                    result.Add(item);
                }
            }
            return result;
        }

        private static bool NotInList(ColumnMapping columMap, List<ColumnMapping> columnMappings)
        {
            return !IsInList(columMap, columnMappings);
        }
        private static bool IsInList(ColumnMapping columMap, List<ColumnMapping> columnMappings)
        {
            foreach (var item in columnMappings)
            {
                if (IsMatch(item, columMap))
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Two mappings match only when all seven compared properties match; strings and nested
        /// objects go through the IsMatch overloads, and enums are compared with !=.
        /// </summary>
        private static bool IsMatch(ColumnMapping left, ColumnMapping right)
        {
            if (!IsMatch(left.ConstantValue, right.ConstantValue)) { return false; }
            if (!IsMatch(left.DateTimeParsingFormat, right.DateTimeParsingFormat)) { return false; }
            if (!IsMatch(left.SourceFileColumn, right.SourceFileColumn)) { return false; }
            if (left.SourceType != right.SourceType) { return false; }
            if (!IsMatch(left.TargetColumn, right.TargetColumn)) { return false; }
            if (left.TranslationType != right.TranslationType) { return false; }
            
            if (!IsMatch(left.CustomLookupValues, right.CustomLookupValues)) { return false; }

            return true;
        }
        /// <summary>
        /// Compares only display name, the two lengths, name and the required flag; data type,
        /// format, regex, lookup table and expected header are not considered.
        /// </summary>
        private static bool IsMatch(RecordColumn left, RecordColumn right)
        {
            if (!IsMatch(left.DisplayName, right.DisplayName)) { return false; }
            if (left.MaxLength != right.MaxLength) { return false; }
            if (left.MinLength != right.MinLength) { return false; }
            if (!IsMatch(left.Name, right.Name)) { return false; }
            if (left.Required != right.Required) { return false; }

            return true;
        }
        /// <summary>
        /// Two nulls count as a match and a single null as a mismatch, so mappings without a file
        /// column compare equal on this property.
        /// </summary>
        private static bool IsMatch(FileColumn left, FileColumn right)
        {
            if (left == null && right == null) { return true; }
            if (left == null && right != null) { return false; }
            if (left != null && right == null) { return false; }

            if (!IsMatch(left.ColumnHeader, right.ColumnHeader)) { return false; }
            if (left.ColumnNumber != right.ColumnNumber) { return false; }
            if (left.FileColumnType != right.FileColumnType) { return false; }
            if (!IsMatch(left.SampleValue, right.SampleValue)) { return false; }
            if (!AreAllEqual(left.RepeatingValues, right.RepeatingValues)) { return false; }

            return true;
        }

        /// <summary>
        /// Lists compare by position and by Value only, so the same values in another order do not
        /// match. Two null lists match; a null list and an empty list do not.
        /// </summary>
        private static bool AreAllEqual(List<RepeatingColumnValue> repeatingValues1, List<RepeatingColumnValue> repeatingValues2)
        {
            if (repeatingValues1 == null && repeatingValues2 == null) { return true; }
            if (repeatingValues1 == null && repeatingValues2 != null) { return false; }
            if (repeatingValues1 != null && repeatingValues2 == null) { return false; }
            if (repeatingValues1.Count != repeatingValues2.Count) { return false; }
            
            for(int index = 0; index < repeatingValues1.Count; index++)
            {
                var left = repeatingValues1[index];
                var right = repeatingValues2[index];
                if(left.Value != right.Value)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Two values that both satisfy IsNullOrEmpty match each other, and one such value never
        /// matches a non-empty one. Anything else uses ordinal ==.
        /// </summary>
        private static bool IsMatch(string left, string right)
        {
            if (left.IsNullOrEmpty() && !right.IsNullOrEmpty()) { return false; }
            if (!left.IsNullOrEmpty() && right.IsNullOrEmpty()) { return false; }
            if (left.IsNullOrEmpty() && right.IsNullOrEmpty()) { return true; }

            return left == right;
        }

        /// <summary>
        /// Like AreAllEqual, this compares position by position, so reordered lookups count as
        /// different; two null lists match.
        /// </summary>
        private static bool IsMatch(List<CustomLookup> list1, List<CustomLookup> list2)
        {
            if (list1 == null && list2 == null) { return true; }
            if (list1 == null && list2 != null) { return false; }
            if (list1 != null && list2 == null) { return false; }
            if (list1.Count != list2.Count) { return false; }

            for(int index = 0; index < list1.Count; index++)
            {
                var left = list1[index];
                var right = list2[index];

                if (!IsMatch(left, right))
                {
                    return false;
                }
            }
            return true;
        }

        private static bool IsMatch(CustomLookup left,  CustomLookup right)
        {
            if (left.SourceValue != right.SourceValue) { return false; }
            if (left.TargetValue != right.TargetValue) { return false; }
            return true;
        }
    }
}
