/*
 * Tests the CSV path of batch files: choosing the column separator of a file or set of lines,
 * splitting a line into fields, and turning the fields into named, translated columns through
 * ColumnMapping rules.
 */
using System;
using System.Collections.Generic;
using System.IO;
using WisdmDesktopAppShared.DAL.BatchFiles;
using WisdmDesktopAppShared.Utilites;
using Xunit;

namespace WisdmDesktopApps.Tests
{
    public class SharedBatchFileTests
    {
        [Fact]
        public void SeparatorIsVotedLineByLineWithSemicolonWinningTiesAndCommaAsDefault()
        {
            string file = Path.GetTempFileName();
            // The header and two data lines use commas and one line uses semicolons, so the lines
            // vote 3 to 1 for ','.
            File.WriteAllLines(file, new[] { "DIN,TYPE,COUNTRY", "X1,PAS,FRA", "X2;PAS;FRA", "X3,\"PAS\",FRA" });
            Assert.Equal(',', ColumnSeparatorFileScanner.ScanFileForColumnSeparator(file));
            File.Delete(file);

            // One line for each separator ties, and a tie goes to ';'.
            Assert.Equal(';', ColumnSeparatorFileScanner.ScanLinesForColumnSeparator(new List<string> { "a,b", "a;b" }));
            // Two commas and two semicolons within a single line also count as a tie and give ';'.
            Assert.Equal(';', ColumnSeparatorFileScanner.ScanLinesForColumnSeparator(new List<string> { "a,b,c;d;e" }));
            // Lines without either separator, an empty line and a null line give no vote, leaving
            // the default ','.
            Assert.Equal(',', ColumnSeparatorFileScanner.ScanLinesForColumnSeparator(new List<string> { "abc", "", null }));
        }

        [Fact]
        public void CsvLineIsSplitOutsideQuotesKeepingEmptyFieldsAndSpaces()
        {
            // Quotes are removed from a quoted field and a separator inside them is kept. A
            // doubled quote inside quotes becomes one quote, and ",," and the final comma each
            // give an empty field, for five fields.
            Assert.Equal(new[] { "a", "b,c", "", "say \"hi\"", "" },
                CsvLineToColumnsParser.ParseCsvLineIntoColumns("a,\"b,c\",,\"say \"\"hi\"\"\",", ','));
            // Spaces around fields are not trimmed.
            Assert.Equal(new[] { " a ", " b" }, CsvLineToColumnsParser.ParseCsvLineIntoColumns(" a ; b", ';'));
            // An empty line gives one empty field, while a null line gives no fields at all.
            Assert.Equal(new[] { "" }, CsvLineToColumnsParser.ParseCsvLineIntoColumns("", ','));
            Assert.Empty(CsvLineToColumnsParser.ParseCsvLineIntoColumns(null, ','));
            // A quote that is never closed runs to the end of the line, so "y,z" stays one field.
            Assert.Equal(new[] { "x", "y,z" }, CsvLineToColumnsParser.ParseCsvLineIntoColumns("x,\"y,z", ','));
        }

        /// <summary>
        /// A fileColumn of 0 leaves SourceFileColumn null, for Constant and Ignore mappings. File
        /// column numbers are 1-based: column 1 maps to "X123" below.
        /// </summary>
        private static ColumnMapping Map(string name, ColumnMapping.eSourceType source, int fileColumn,
            ColumnMapping.eTranslationType translation = ColumnMapping.eTranslationType.Copy)
        {
            return new ColumnMapping(new RecordColumn { Name = name })
            {
                SourceType = source,
                SourceFileColumn = fileColumn > 0 ? new FileColumn { ColumnNumber = fileColumn } : null,
                TranslationType = translation
            };
        }

        [Fact]
        public void LineIsTranslatedThroughEachKindOfColumnMapping()
        {
            var lookup = Map("color", ColumnMapping.eSourceType.File_Column, 4, ColumnMapping.eTranslationType.Lookup);
            lookup.CustomLookupValues.Add(new CustomLookup { SourceValue = "red", TargetValue = "RED" });
            var country = Map("country", ColumnMapping.eSourceType.Constant, 0);
            country.ConstantValue = "FRA";
            var mappings = new List<ColumnMapping>
            {
                Map("nr", ColumnMapping.eSourceType.File_Column, 1),
                Map("stolen", ColumnMapping.eSourceType.File_Column, 2, ColumnMapping.eTranslationType.Date),
                Map("issued", ColumnMapping.eSourceType.File_Column, 3, ColumnMapping.eTranslationType.IPSG_Date),
                lookup,
                country,
                Map("notes", ColumnMapping.eSourceType.Ignore, 0)
            };

            // There are five values for six mappings. The fifth value "n" is not read, because
            // "notes" is an Ignore mapping, which gives "".
            TranslatedLine line = CsvLineTranslator.TranslateLine(7, new List<string> { "X123", "2023-03-05", "20230230", "red", "n" }, mappings);
            Assert.Equal(7, line.LineNumber);
            Assert.Equal(new[] { "nr", "stolen", "issued", "color", "country", "notes" }, line.Columns.ConvertAll(c => c.ColumnName));
            // Date turns "2023-03-05" into "20230305". IPSG_Date gives "99999999" for "20230230",
            // which is not a real date. "red" finds its custom lookup "RED", and the constant
            // gives "FRA".
            Assert.Equal(new[] { "X123", "20230305", "99999999", "RED", "FRA", "" }, line.Columns.ConvertAll(c => c.TranslatedValue));
            Assert.Equal("20230230", line.Columns[2].OriginalValue);

            // A lookup value with no matching custom entry is passed through unchanged.
            Assert.Equal("blue", CsvLineTranslator.GetTranslatedValue(new List<string> { "", "", "", "blue" }, lookup));
            // Only the second value is read here, and a Date value that cannot be parsed
            // translates to "ERROR".
            Assert.Equal("ERROR", CsvLineTranslator.GetTranslatedValue(new List<string> { "", "not a date" }, mappings[1]));
            // The "issued" mapping reads file column 3 of a two-value line, and that index is out
            // of range.
            Assert.Throws<ArgumentOutOfRangeException>(() => CsvLineTranslator.TranslateLine(8, new List<string> { "X1", "2023-03-05" }, mappings));
        }
    }
}
