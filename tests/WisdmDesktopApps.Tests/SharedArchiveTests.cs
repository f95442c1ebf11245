/*
 * Tests round trips through the shared stores on disk: the settings file and the AuditTrail folder
 * under Application.CommonAppDataPath, the batch file settings archive, and the time-stamped files
 * of errored-out lines and logged messages. These tests work on the machine's real folders. The
 * settings test keeps the text of any existing file, and the batch test moves any existing archive
 * folder aside; both put them back in finally blocks. Loaded settings are held in a static field,
 * which ForgetLoadedSettings clears whenever the next read must come from the file.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using VelviRa.Common.Serialization;
using WisdmDesktopAppShared;
using WisdmDesktopAppShared.DAL;
using WisdmDesktopAppShared.DAL.BatchFiles;
using Xunit;

namespace WisdmDesktopApps.Tests
{
    public class SharedArchiveTests
    {
        /// <summary>The UTC time stamp in a file name, e.g. "..._20230305134501.csv" or "..._20230305134501_2.xml".</summary>
        private static void AssertStampedNow(string filePath)
        {
            string name = Path.GetFileNameWithoutExtension(filePath);
            // The first run of 14 digits is taken as the stamp, so "Wisdm_Ops_20230305134501_2"
            // gives 2023-03-05 13:45:01. A name with no such run leaves an empty match, and
            // ParseExact throws on it.
            DateTime stamp = DateTime.ParseExact(System.Text.RegularExpressions.Regex.Match(name, @"\d{14}").Value, "yyyyMMddHHmmss", CultureInfo.InvariantCulture);
            // The stamp is compared with UtcNow, allowing one minute either way. A stamp written
            // in local time would therefore fail wherever the offset from UTC is an hour or more.
            Assert.InRange((DateTime.UtcNow - stamp).TotalMinutes, -1, 1);
        }

        private static void ForgetLoadedSettings()
        {
            // Nulls the private static _settings field so that the next Settings access loads
            // again. If that field were renamed, GetField would return null and this line would
            // throw.
            typeof(Settings).GetField("_settings", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        }

        [Fact]
        public void SettingsComeFromAppConfigUntilSavedAndAreReadBackFromTheSavedFile()
        {
            string file = Path.Combine(Application.CommonAppDataPath, "UserDefinedSettings.xml");
            string previous = File.Exists(file) ? File.ReadAllText(file) : null;
            try
            {
                // With no file present, the values must come from the application configuration,
                // and WereValidated is expected to be false.
                File.Delete(file);
                ForgetLoadedSettings();
                Assert.False(Settings.WereValidated);

                SettingsRecord record = Settings.CurrentSettings;
                record.WebServiceUrl = "http://localhost:9248/v2/wisdm/sltd/1.0/sltd.asmx";
                record.WebServiceUserId = "user1";
                record.WebServicePassword = "secret";
                record.WebServiceUserInfoUserName = "Officer One";
                record.CountryCode = "FRA";
                record.WereValidated = true;
                Settings.SaveSettings(record);
                // The saved file must not hold the password as plain text, yet the next read must
                // give it back as "secret".
                Assert.DoesNotContain("secret", File.ReadAllText(file));
                // Without this, CurrentSettings would return the cached record, and the read below
                // would not touch the saved file.
                ForgetLoadedSettings();

                SettingsRecord read = Settings.CurrentSettings;
                Assert.Equal(new[] { record.WebServiceUrl, "user1", "secret", "Officer One", "FRA" },
                    new[] { read.WebServiceUrl, read.WebServiceUserId, read.WebServicePassword, read.WebServiceUserInfoUserName, read.CountryCode });
                Assert.True(Settings.WereValidated);
                // The service settings used for calls are expected to take their URL from the
                // saved record.
                Assert.Equal(record.WebServiceUrl, WisdmDesktopAppShared.Utilities.HelperFunctions.GetIpsgServiceSettings().Url);

                // A file saved with the password as plain text is still read.
                File.WriteAllText(file, "<SettingsRecord><WebServicePassword>plain</WebServicePassword><WereValidated>true</WereValidated></SettingsRecord>");
                ForgetLoadedSettings();
                Assert.Equal("plain", Settings.WebServicePassword);
            }
            finally
            {
                // An absent file before the test means the file is deleted again; otherwise the
                // earlier text is restored.
                if (previous == null) File.Delete(file); else File.WriteAllText(file, previous);
                ForgetLoadedSettings();
            }
        }

        [Fact]
        public void OperationsArchiveIsWrittenToTheAuditTrailAndReadsBack()
        {
            string itemId = Guid.NewGuid().ToString();
            var operation = new WisdmOperation { Operation = WisdmOperation.eWisdmOperation.Delete, ResultDocItemId = itemId };
            operation.Parameters.Add(new WisdmOperationParameter { Name = "DocumentId", Value = "D-1" });
            WisdmOperationsArchive.AddOperation(operation);
            // SaveToFile writes the operations added since the previous save.
            WisdmOperationsArchive.SaveToFile();
            // A second save within the same second starts a file of its own.
            string secondItemId = Guid.NewGuid().ToString();
            WisdmOperationsArchive.AddOperation(new WisdmOperation { Operation = WisdmOperation.eWisdmOperation.Delete, ResultDocItemId = secondItemId });
            WisdmOperationsArchive.SaveToFile();

            // Both saved files are found by the unique item id each contains. If the first
            // operation were written into the second file as well, both files would contain itemId
            // and Single would throw. If the two saves shared one file, it would be deleted on the
            // next line and the Load below would fail.
            string[] files = Directory.GetFiles(Path.Combine(Application.CommonAppDataPath, "AuditTrail"), "Wisdm_Ops_*.xml");
            string file = files.Single(f => File.ReadAllText(f).Contains(itemId));
            File.Delete(files.Single(f => File.ReadAllText(f).Contains(secondItemId)));
            AssertStampedNow(file);
            new System.Xml.XmlDocument().Load(file); // its declared encoding is the one it is written in
            // The file is read back as a serialized List<WisdmOperation>.
            WisdmOperation read = XmlSerializationHelper.Deserialize<List<WisdmOperation>>(File.ReadAllText(file))
                .Single(o => o.ResultDocItemId == itemId);
            Assert.Equal(WisdmOperation.eWisdmOperation.Delete, read.Operation);
            // Parameters are joined as "Name=Value" pairs separated by ";", so the one parameter
            // gives "DocumentId=D-1".
            Assert.Equal("DocumentId=D-1", string.Join(";", read.Parameters.Select(p => p.Name + "=" + p.Value)));
            File.Delete(file);
        }

        [Fact]
        public void BatchFileSettingsAreStoredAndReadBackById()
        {
            var settings = new BatchFileSettings
            {
                FilePath = "/data/documents.csv",
                ColumnSeparator = ';',
                FirstLineIsHeader = true,
                IsFullRefresh = true,
                LinesCount = 10,
                LinesProcessed = 4,
                NumberOfThreads = 3,
                ResumeSelection = BatchFileSettings.eResumeOption.Continue,
                ColumnMappings = new List<ColumnMapping>
                {
                    new ColumnMapping(new RecordColumn { Name = "nr" })
                    {
                        SourceType = ColumnMapping.eSourceType.File_Column,
                        SourceFileColumn = new FileColumn { ColumnNumber = 2, ColumnHeader = "DIN" },
                        TranslationType = ColumnMapping.eTranslationType.Copy
                    }
                }
            };
            // 10:00:00 to 10:02:30 adds 150 seconds, which is checked below as
            // CumulativeDurration.
            settings.AddSessionDuration(new DateTime(2023, 3, 5, 10, 0, 0), new DateTime(2023, 3, 5, 10, 2, 30));
            string folder = BatchFileSettingsArchiveAccessor.GetArchiveFolderPath();
            // Moving an existing archive folder aside lets GetAllRecords start empty and keeps
            // earlier records out of the Single calls.
            if (Directory.Exists(folder)) Directory.Move(folder, folder + ".kept");
            try
            {
                Assert.Empty(BatchFileSettingsArchiveAccessor.GetAllRecords());
                Assert.True(BatchFileSettingsArchiveAccessor.StoreRecord(settings));
                Assert.Equal(settings.Id, BatchFileSettingsArchiveAccessor.GetAllRecords().Single().Id);
                Assert.Contains(settings.Id, BatchFileSettingsArchiveAccessor.GetAllRecordIds());

                BatchFileSettings read = BatchFileSettingsArchiveAccessor.GetRecordFromId(settings.Id);
                // LinesProcessed was set to 4 and is expected back as StartingLineIndex.
                Assert.Equal(new object[] { "/data/documents.csv", ';', true, true, 10, 4, 3, BatchFileSettings.eResumeOption.Continue, TimeSpan.FromSeconds(150) },
                    new object[] { read.FilePath, read.ColumnSeparator, read.FirstLineIsHeader, read.IsFullRefresh, read.LinesCount, read.StartingLineIndex, read.NumberOfThreads, read.ResumeSelection, read.CumulativeDurration });
                ColumnMapping mapping = read.ColumnMappings.Single();
                Assert.Equal(new object[] { "nr", 2, "DIN" }, new object[] { mapping.TargetColumn.Name, mapping.SourceFileColumn.ColumnNumber, mapping.SourceFileColumn.ColumnHeader });
                // An id with no stored record gives null rather than an exception.
                Assert.Null(BatchFileSettingsArchiveAccessor.GetRecordFromId(Guid.NewGuid().ToString()));
            }
            finally
            {
                // The folder built by the test is removed before the kept one is moved back, since
                // Directory.Move fails when the target exists.
                if (Directory.Exists(folder)) Directory.Delete(folder, true);
                if (Directory.Exists(folder + ".kept")) Directory.Move(folder + ".kept", folder);
            }
        }

        [Fact]
        public void ErroredOutLinesAndLoggedMessagesAreAppendedToTimeStampedFiles()
        {
            var lines = new ErroredOutLinesSaver("SLTD");
            lines.Append("X1,PAS,FRA");
            lines.Append("X2,\"PAS\",DEU");
            // Each appended line is written verbatim, quotes included, and ends with "\n", not
            // Environment.NewLine.
            Assert.Equal("X1,PAS,FRA\nX2,\"PAS\",DEU\n", File.ReadAllText(lines.FilePath));
            Assert.StartsWith("SLTD_ErroredOutLines_", Path.GetFileName(lines.FilePath));
            AssertStampedNow(lines.FilePath);

            var messages = new LoggedMessagesFileSaver("SmvBatchUpload");
            messages.Append("started");
            messages.Append(new List<string> { "line 2 failed", "finished" });
            // Appending one string ends it with "\n". Appending a list ends each item with
            // Environment.NewLine, which is "\r\n" on Windows, so the expected text mixes both
            // endings.
            Assert.Equal("started\nline 2 failed" + Environment.NewLine + "finished" + Environment.NewLine, File.ReadAllText(messages.FilePath));
            Assert.StartsWith("SmvBatchUpload_Log_", Path.GetFileName(messages.FilePath));
            AssertStampedNow(messages.FilePath);

            File.Delete(lines.FilePath);
            File.Delete(messages.FilePath);
        }
    }
}
