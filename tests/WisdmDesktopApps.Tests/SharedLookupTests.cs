/*
 * Tests reading lookup tables from the schema files shipped in WisdmSchemas, converting their
 * records for display and matching free text to codes, plus naming statistics types in the current
 * UI language. ShippedDataFiles must have copied those files beside Application.StartupPath before
 * any lookup runs, which is why each test's constructor calls it first.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using WisdmDesktopAppShared.DAL;
using WisdmDesktopAppShared.Utilities;
using Xunit;

namespace WisdmDesktopApps.Tests
{
    /// <summary>
    /// The programs read WisdmSchemas beside their exe (Application.StartupPath). Under the test
    /// runner that is the test host's folder, so the shipped files copied to the test output are
    /// placed there once, as an install would place them.
    /// </summary>
    internal static class ShippedDataFiles
    {
        /// <summary>
        /// Runs once per AppDomain, before the first use of the class. Passing true to File.Copy
        /// lets a later run replace copies left by an earlier one.
        /// </summary>
        static ShippedDataFiles()
        {
            string target = Path.Combine(Application.StartupPath, "WisdmSchemas");
            Directory.CreateDirectory(target);
            foreach (string file in Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "WisdmSchemas")))
            {
                File.Copy(file, Path.Combine(target, Path.GetFileName(file)), true);
            }
        }

        /// <summary>
        /// The empty body is enough: calling it makes the runtime run the static constructor above
        /// if it has not run yet.
        /// </summary>
        public static void PlaceBesideStartupPath()
        {
        }
    }

    public class SharedLookupTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test passes through here, but the
        /// files are copied only once.
        /// </summary>
        public SharedLookupTests()
        {
            ShippedDataFiles.PlaceBesideStartupPath();
        }

        [Fact]
        public void LookupTablesAreReadFromTheShippedSchemaFiles()
        {
            List<LookupRecord> documentTypes = LookupTablesAccessor.GetLookupTableRecords("sltd_record", "IPSGT_Document_Type");
            LookupRecord passport = documentTypes.Find(r => r.Value == "PAS");
            Assert.Equal(new[] { "Passport", "Passeport", "Pasaporte", "جواز سفر" },
                new[] { passport.English, passport.French, passport.Spanish, passport.Arabic });
            Assert.Contains(LookupTablesAccessor.GetLookupTableRecords("sltd_record", "IPSGT_Theft_Type"), r => r.Value == "STL");
            Assert.NotEmpty(LookupTablesAccessor.GetLookupTableRecords("review_date_sltd", "IPSGT_Extension_Reason"));
            // Here the SMV schemas are named with their "SMV_" prefix, unlike the sltd ones.
            Assert.NotEmpty(LookupTablesAccessor.GetLookupTableRecords("SMV_review_date_smv", "IPSGT_Extension_Reason"));
            foreach (string table in new[] { "IPSGT_Colors", "IPSGT_Vehicle_Make", "IPSGT_ICPO_Countries" })
            {
                Assert.NotEmpty(LookupTablesAccessor.GetLookupTableRecords("SMV_smv_record", table));
            }
            // The six codes are expected in this exact order.
            Assert.Equal(new[] { "ABN", "BEN", "ENG", "GBN", "PRN", "SEC" },
                LookupTablesAccessor.GetLookupTableRecords("SMV_smv_record", "IPSGT_Vehicle_Number_Type").ConvertAll(r => r.Value));
            // An unknown table in a known schema gives null. An unknown schema, on the next line,
            // gives an empty list.
            Assert.Null(LookupTablesAccessor.GetLookupTableRecords("sltd_record", "IPSGT_No_Such_Table"));
            Assert.Empty(LookupTablesAccessor.GetLookupTableRecords("no_such_schema", "IPSGT_Document_Type"));

            List<LookupTableRecord> items = BaseLookupTablesAccessor.ConvertToLookupRecords(documentTypes);
            // Each conversion is expected to build a new list.
            Assert.NotSame(items, BaseLookupTablesAccessor.ConvertToLookupRecords(documentTypes));
            Assert.Equal("Passport", BaseLookupTablesAccessor.GetDisplayNameForValue("PAS", items));
            // A value missing from the list is returned as its own display name.
            Assert.Equal("XYZ", BaseLookupTablesAccessor.GetDisplayNameForValue("XYZ", items));
            Assert.Empty(BaseLookupTablesAccessor.ConvertToLookupRecords(null));

            List<LookupRecord> countries = LookupTablesAccessor.GetLookupTableRecords("sltd_record", "IPSGT_ICPO_Countries");
            // A short code and a French country name are both expected to match their codes.
            Assert.Equal("FRA", IpsgLookupMatchFinder.FindBestMatch("IPSGT_ICPO_Countries", countries, "fr"));
            Assert.Equal("DEU", IpsgLookupMatchFinder.FindBestMatch("IPSGT_ICPO_Countries", countries, "Allemagne"));
        }

        [Fact]
        public void StatisticsTypesAreNamedInTheUiLanguageOrLeftAsCodes()
        {
            // The UI culture is set on this thread, so it is restored in finally to keep it from
            // affecting tests that run later on the same thread.
            CultureInfo previous = Thread.CurrentThread.CurrentUICulture;
            try
            {
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-GB");
                Assert.Equal("Passports", WisdmStatisticsTypeLookupTable.GetCategoryName("TOTAL_FOR_PAS"));
                // A code with no known name is returned unchanged.
                Assert.Equal("NEW_CODE", WisdmStatisticsTypeLookupTable.GetCategoryName("NEW_CODE"));
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("fr-FR");
                Assert.Equal("Cartes d'identité", WisdmStatisticsTypeLookupTable.GetCategoryName("TOTAL_FOR_IDC"));
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("ar");
                Assert.Equal("مجموع السجلات", WisdmStatisticsTypeLookupTable.GetCategoryName("TOTAL"));
            }
            finally
            {
                Thread.CurrentThread.CurrentUICulture = previous;
            }
        }
    }
}
