/*
 * Each test starts StandInServer in-process on a free loopback port and saves a settings record
 * pointing the web service URL at it, keeping the settings file's earlier text so Dispose can
 * restore or delete it. Tests write CSV files into a temporary folder and drive the wizard through
 * OpenAtValidation, Upload or UploadFromTheChosenFile, which end in WaitForTheUpload returning the
 * wizard's BatchFileSettings with its counters. Results are checked against the vehicles the
 * server stored, the audit files in the common application data folder, and the errored-lines and
 * log files the upload writes.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using VelviRa.Common.Serialization;
using WisdmDesktopAppShared.DAL;
using WisdmDesktopAppShared.DAL.BatchFiles;
using WisdmDesktopAppShared.GUI;
using WisdmServicesStandIn;
using WisdmSmvDesktopAppWF;
using WisdmSmvDesktopAppWF.UploadWizard;
using WisdmSmvDesktopAppWF.UploadWizard.ColumnMappings;
using Xunit;

namespace WisdmDesktopApps.Tests
{
    /// <summary>
    /// The SMV batch upload wizard as the main window opens it, walked with its buttons against the
    /// stand-in server started in-process: choose the file, map its columns, validate, upload.
    /// They rely on the test assembly running no two tests at once (SltdScreensTests.cs): the
    /// wizards read the process's one saved settings and previous column mappings, and modal
    /// windows are answered from Application.OpenForms.
    /// </summary>
    public class SmvUploadWizardTests : IDisposable
    {
        /// <summary>
        /// MapColumns maps its target names to file columns 0 to 4 by position, so it relies on
        /// this order of the five headers.
        /// </summary>
        private const string Header = "VIN,Make,Model,Colour,Engine";
        private readonly string _folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        /// <summary>
        /// A file shared by the whole process; its earlier content is kept in _previousSettings,
        /// which is null when the file didn't exist.
        /// </summary>
        private readonly string _settingsFile = Path.Combine(Application.CommonAppDataPath, "UserDefinedSettings.xml");
        private readonly string _previousSettings;
        private readonly StandInServer _server;

        public SmvUploadWizardTests()
        {
            ShippedDataFiles.PlaceBesideStartupPath();
            Directory.CreateDirectory(_folder);
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            // Port 0 lets the system pick a free port; the listener is released so the server can
            // take it.
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            _server = StandInServer.Start(port);

            _previousSettings = File.Exists(_settingsFile) ? File.ReadAllText(_settingsFile) : null;
            // The URL points at the server's SMV path and WereValidated is saved as true, so the
            // wizards call that server with these credentials.
            Settings.SaveSettings(new SettingsRecord { WebServiceUrl = "http://localhost:" + port + StandInServer.SmvPath, WebServiceUserId = "user", WebServicePassword = "secret", WebServiceUserInfoUserName = "officer", WereValidated = true });
        }

        public void Dispose()
        {
            _server.Dispose();
            // Puts back the settings file as it was before the test, or deletes it if there was
            // none.
            if (_previousSettings == null) File.Delete(_settingsFile); else File.WriteAllText(_settingsFile, _previousSettings);
            // Sets the private static _settings field of Settings to null by reflection, so what
            // this test saved isn't left in that field for the next test.
            typeof(Settings).GetField("_settings", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).SetValue(null, null);
            Directory.Delete(_folder, true);
        }

        [Fact]
        public void MainWindowOpensTheWizardAtTheChoiceOfTheFile()
        {
            using (var mainForm = new SmvMainForm())
            {
                mainForm.Show();
                var opened = new List<Form>();
                // The batch upload button opens the wizard modally; it is recorded and closed at
                // once so the click can return.
                WhileModal(() => Find<Button>(mainForm, "button_BatchUpload").PerformClick(), form => { opened.Add(form); form.Close(); });
                Assert.IsType<SmvBFUploadWizard>(opened.Single());
                Assert.IsType<BatchFileUploadChooseFilePage>(((SmvBFUploadWizard)opened.Single()).CurrentPage);
            }
        }

        [Fact]
        public void ValidationListsTheLinesThatBreakARuleOrALookup_AndPassesACleanFile()
        {
            string file = WriteFile(Header, "VIN0000001,FORD,Focus,Red,E1", "AB1,FORD,Focus,Blue,E2", "VIN0000003,BMW,X5,Green,E3", "VIN0000004,BMW,X3,Black,E4", "");
            using (var wizard = OpenAtValidation(file, fullRefresh: false))
            {
                ListView errors = Find<ListView>(wizard, "listView_ValidationErrors");
                Assert.True(errors.Visible);
                // The errors are sorted as text before comparing, so their listing order doesn't
                // matter.
                Assert.Equal(new[] { "3: 'VIN' must be at least 5 characters in length.", "4: The field Color does not have a custom lookup mapping for file value 'Green'", "6: The line has fewer columns than the column mappings read." },
                    errors.Items.Cast<ListViewItem>().Select(i => i.Text + ": " + i.SubItems[2].Text).OrderBy(t => t));
                Assert.Equal(new[] { "3", "4", "6" }, Find<ListView>(wizard, "listView_SourceLine").Items.Cast<ListViewItem>().Select(i => i.Text).OrderBy(t => t));
                Assert.Equal("BLU", Find<ListView>(wizard, "listView_Translations").Items.Cast<ListViewItem>().Single(i => i.Text == "3").SubItems
                    .Cast<ListViewItem.ListViewSubItem>().Skip(1).ElementAt(Column("color_id", wizard)).Text);
                wizard.Close();
            }

            string clean = WriteFile(Header, "VIN0000001,FORD,Focus,Red,E1", "VIN0000004,BMW,X3,Black,E4");
            // Both lines are valid, so the no-errors label shows in place of the error list.
            using (var wizard = OpenAtValidation(clean, fullRefresh: false))
            {
                Assert.True(Find<Label>(wizard, "label_NoErrorsMessage").Visible);
                Assert.False(Find<ListView>(wizard, "listView_ValidationErrors").Visible);
                wizard.Close();
            }
        }

        [Fact]
        public void AFileOfSeveralVehiclesUploads_AndTheSameFileAgainUpdatesThem()
        {
            DateTime started = DateTime.UtcNow;
            string file = WriteFile(Header, "UPD0000001,FORD,Focus,Red,E1", "UPD0000002,BMW,X5,Blue,E2", "UPD0000003,TOYO,Yaris,Black,");
            // The VIN mapping is made here through the mapping wizard rather than set directly.
            BatchFileSettings first = Upload(file, fullRefresh: false, mapVinWithTheMappingWizard: true);
            // Four lines processed for three vehicles: the header line counts as processed and
            // successful, while only the three data lines create records.
            Assert.Equal(new[] { 4, 4, 0, 3, 0 }, new[] { first.LinesProcessed, first.LinesSuccessful, first.LinesFailed, first.NumberOfCreates, first.NumberOfUpdates });
            // The third line has an empty engine column, so no number is stored and its text ends
            // after the country.
            Assert.Equal(new[] { "UPD0000001 FORD Focus RED FRA ENG:E1", "UPD0000002 BMW X5 BLU FRA ENG:E2", "UPD0000003 TOYO Yaris BLK FRA " }, StoredVehicles());

            // The second file keeps the columns of the first, so the previous mappings are carried over as they are.
            File.WriteAllLines(file, new[] { Header, "UPD0000001,FORD,Focus,Blue,E1", "UPD0000002,BMW,X5,Blue,E9", "UPD0000003,TOYO,Yaris,Black," });
            // mapColumns false leaves the previous mappings file in place, so the mapping page is
            // passed unchanged.
            BatchFileSettings second = Upload(file, fullRefresh: false, mapColumns: false);
            Assert.Equal(new[] { 4, 4, 0, 0, 3 }, new[] { second.LinesProcessed, second.LinesSuccessful, second.LinesFailed, second.NumberOfCreates, second.NumberOfUpdates });
            Assert.Equal(new[] { "UPD0000001 FORD Focus BLU FRA ENG:E1", "UPD0000002 BMW X5 BLU FRA ENG:E9", "UPD0000003 TOYO Yaris BLK FRA " }, StoredVehicles());

            // The audit trail keeps both uploads: the create (no item id sent) and the update.
            string itemId = _server.Smv.Vehicles.Single(v => v.vin == "UPD0000001").item_id;
            // The create sent an empty item id and got one back; the update sent that id, got the
            // same one back and carried the new colour.
            Assert.Equal(new[] { "=" + itemId + " RED", itemId + "=" + itemId + " BLU" }, AuditedOperations(started, "UPD0000001"));
        }

        [Fact]
        public void ARefusedLineIsCountedFailedAndWrittenToTheErroredOutLinesFile()
        {
            // The empty line has none of the mapped columns: it fails translation, and the upload goes on.
            string file = WriteFile(Header, "VIN0000001,FORD,Focus,Red,E1", "", ",BMW,X5,Blue,E2");
            BatchFileSettings state = Upload(file, fullRefresh: false);

            Assert.Equal(new[] { 4, 2, 2, 1, 1, 1 }, new[] { state.LinesProcessed, state.LinesSuccessful, state.LinesFailed, state.NumberOfCreates, state.NumberOfFailedCreates, state.NumberOfFailedTranslations });
            // The errored-out file holds the raw text of both failed lines.
            Assert.Equal(new[] { "", ",BMW,X5,Blue,E2" }, File.ReadAllLines(state.ErroredOutLinesFilePath).OrderBy(l => l));
            Assert.Contains("Failed to create SMV record for line 4", File.ReadAllText(state.LoggedMessagesFilePath));
            Assert.Contains("Failed to translate line 3", File.ReadAllText(state.LoggedMessagesFilePath));
            Assert.Equal(new[] { "VIN0000001 FORD Focus RED FRA ENG:E1" }, StoredVehicles());
        }

        [Fact]
        public void AFullRefreshRemovesTheVehiclesTheFileNoLongerHolds()
        {
            Upload(WriteFile(Header, "VIN0000001,FORD,Focus,Red,E1", "VIN0000002,BMW,X5,Blue,E2", "VIN0000003,BMW,X3,Black,E3"), fullRefresh: false);

            // The second file leaves out VIN0000001 and VIN0000003, changes VIN0000002 to red and
            // adds VIN0000004.
            BatchFileSettings state = Upload(WriteFile(Header, "VIN0000002,BMW,X5,Red,E2", "VIN0000004,FORD,Ka,Red,E4"), fullRefresh: true);
            Assert.Equal(new[] { 1, 1 }, new[] { state.NumberOfCreates, state.NumberOfUpdates });
            Assert.Equal(new[] { "VIN0000002 BMW X5 RED FRA ENG:E2", "VIN0000004 FORD Ka RED FRA ENG:E4" }, StoredVehicles());
        }

        [Fact]
        public void AnInterruptedUploadContinuesAfterTheLinesItHasProcessed()
        {
            string file = WriteFile(Header, "VIN0000001,FORD,Focus,Red,E1", "VIN0000002,BMW,X5,Blue,E2");
            BatchFileSettings uploaded = Upload(file, fullRefresh: false);
            // As an upload of the whole file stops after its first three lines.
            File.AppendAllLines(file, new[] { "VIN0000003,BMW,X3,Black,E3", "VIN0000004,FORD,Ka,Red,E4" });
            // Reads the finished upload's record back from the archive and raises LinesCount to 5,
            // so its three processed lines cover only part of the longer file.
            BatchFileSettings interrupted = BatchFileSettingsArchiveAccessor.GetRecordFromId(uploaded.Id);
            interrupted.LinesCount = 5;
            BatchFileSettingsArchiveAccessor.StoreRecord(interrupted);

            using (var wizard = new SmvBFUploadWizard())
            {
                wizard.Show();
                ListView unfinished = Find<ListView>(wizard, "listView_Unfinished");
                // Rows of the unfinished list carry their BatchFileSettings in Tag; the row of
                // this upload is picked by its Id.
                unfinished.Items.Cast<ListViewItem>().Single(i => ((BatchFileSettings)i.Tag).Id == uploaded.Id).Selected = true;
                Assert.True(Find<RadioButton>(wizard, "radioButton_Continue").Checked);
                BatchFileSettings resumed = UploadFromTheChosenFile(wizard);

                Assert.Equal(uploaded.Id, resumed.Id);
                // The counts carry on from the first run: 3 lines processed plus 2 new ones gives
                // 5, and 2 earlier creates plus 2 more gives 4.
                Assert.Equal(new[] { 5, 5, 0, 4, 0 }, new[] { resumed.LinesProcessed, resumed.LinesSuccessful, resumed.LinesFailed, resumed.NumberOfCreates, resumed.NumberOfUpdates });
            }
            Assert.Equal(new[] { "VIN0000001 FORD Focus RED FRA ENG:E1", "VIN0000002 BMW X5 BLU FRA ENG:E2", "VIN0000003 BMW X3 BLK FRA ENG:E3", "VIN0000004 FORD Ka RED FRA ENG:E4" }, StoredVehicles());
            Assert.False(BatchFileSettingsArchiveAccessor.GetRecordFromId(uploaded.Id).CanBeResumed);
        }

        [Fact]
        public void AFileThatCanNoLongerBeReadIsReportedByTheValidationAndFailsTheUpload()
        {
            // Without a header, both lines are data, which matches the checkbox cleared below.
            string file = WriteFile("VIN0000001,FORD,Focus,Red,E1", "VIN0000002,BMW,X5,Blue,E2");
            using (var wizard = new SmvBFUploadWizard())
            {
                wizard.Show();
                Find<TextBox>(wizard, "textBox_FilePath").Text = file;
                Find<CheckBox>(wizard, "checkBox_FirstLineIsHeader").Checked = false;
                // Deleted so that no earlier test's mappings are carried onto this file.
                File.Delete(Path.Combine(Application.CommonAppDataPath, "Prev_Column_Mappings.xml"));
                Next(wizard);
                MapColumns(wizard, false);
                // The file is deleted after its columns were read and mapped, so only the
                // validation's read of it fails.
                File.Delete(file);

                Next(wizard);
                string message = null;
                // The box reporting the failed read appears while the file loads in the
                // background, after Next has returned; WaitFor pumps messages so this timer can
                // tick, keep the box's text and close it.
                WhileModal(() => WaitFor(() => !Find<ProgressBar>(wizard, "progressBar_FileLoading").Visible), box => { message = box.Text; box.Close(); });
                Assert.NotNull(message);
                // The upload can still be started, and its progress page then reports it as
                // failed.
                Next(wizard);
                Assert.IsType<SmvBFUploadProgressPage3>(wizard.CurrentPage);
                WaitFor(() => Find<Button>(wizard, "button_Next").Enabled);
                Assert.Equal("Failed", Find<TextBox>(wizard, "textBox_Status").Text);
                Assert.Contains("The batch file processing failed", File.ReadAllText(wizard.WizardState.LoggedMessagesFilePath));
                wizard.Close();
            }
            Assert.Empty(StoredVehicles());
        }

        #region Helpers

        private string WriteFile(params string[] lines)
        {
            // Random names inside the test's folder, which Dispose deletes.
            string file = Path.Combine(_folder, Path.GetRandomFileName() + ".csv");
            File.WriteAllLines(file, lines);
            return file;
        }

        private string[] StoredVehicles()
        {
            // One text per vehicle: VIN, make, model, colour, theft country and its numbers as
            // type:number joined by commas, sorted so the storing order doesn't matter.
            return _server.Smv.Vehicles.Select(v => string.Join(" ", v.vin, v.make, v.model, v.color_id, v.theft_country_id,
                string.Join(",", v.numbers.Select(n => n.type_id + ":" + n.number)))).OrderBy(v => v).ToArray();
        }

        /// <summary>
        /// The operations on the vin in the audit files written since a time: item id sent=item id
        /// answered, and the colour.
        /// </summary>
        private static string[] AuditedOperations(DateTime since, string vin)
        {
            // Files last written before since are skipped, which leaves out operations of earlier
            // tests; the remaining files are read in name order.
            return new DirectoryInfo(Path.Combine(Application.CommonAppDataPath, "AuditTrail")).GetFiles("Wisdm_Ops_*.xml")
                .Where(f => f.LastWriteTimeUtc >= since).OrderBy(f => f.Name)
                .SelectMany(f => XmlSerializationHelper.Deserialize<List<WisdmOperation>>(File.ReadAllText(f.FullName)))
                .Select(o => new { Sent = o.Parameters.ToDictionary(p => p.Name, p => p.Value), Answered = o.ResultDocItemId })
                .Where(o => o.Sent["vin"] == vin)
                .Select(o => o.Sent["item_id"] + "=" + o.Answered + " " + o.Sent["color_id"]).ToArray();
        }

        /// <summary>
        /// Walks from the file page to the validation page and returns once the file has loaded
        /// there, with the wizard still open on that page.
        /// </summary>
        private static SmvBFUploadWizard OpenAtValidation(string file, bool fullRefresh, bool mapColumns = true, bool mapVinWithTheMappingWizard = false)
        {
            var wizard = new SmvBFUploadWizard();
            wizard.Show();
            Find<TextBox>(wizard, "textBox_FilePath").Text = file;
            Find<CheckBox>(wizard, "checkBox_FullRefresh").Checked = fullRefresh;
            if (mapColumns)
            {
                // No previous mappings (of another test) are carried over.
                File.Delete(Path.Combine(Application.CommonAppDataPath, "Prev_Column_Mappings.xml"));
            }
            // Goes to the mapping page, where the previous mappings are carried over unless their
            // file was just deleted.
            Next(wizard);

            Assert.IsType<SmvBFUploadColumnMappingsPage>(wizard.CurrentPage);
            if (mapColumns)
            {
                // The mappings are written into the wizard state before the next Next, which takes
                // them to validation.
                MapColumns(wizard, mapVinWithTheMappingWizard);
            }
            Next(wizard);

            Assert.IsType<SmvBFUploadValidateTranslationsPageMT>(wizard.CurrentPage);
            // The validation page loads the file in the background; the progress bar hides when
            // loading is done.
            WaitFor(() => !Find<ProgressBar>(wizard, "progressBar_FileLoading").Visible);
            return wizard;
        }

        private static BatchFileSettings Upload(string file, bool fullRefresh, bool mapColumns = true, bool mapVinWithTheMappingWizard = false)
        {
            using (var wizard = OpenAtValidation(file, fullRefresh, mapColumns, mapVinWithTheMappingWizard))
            {
                // From validation to the progress page, where the upload starts.
                Next(wizard);
                return WaitForTheUpload(wizard);
            }
        }

        private static BatchFileSettings UploadFromTheChosenFile(SmvBFUploadWizard wizard)
        {
            // File page, then mapping page with the resumed upload's mappings, then validation
            // page.
            Next(wizard);
            Next(wizard);
            WaitFor(() => !Find<ProgressBar>(wizard, "progressBar_FileLoading").Visible);
            Next(wizard);
            return WaitForTheUpload(wizard);
        }

        private static BatchFileSettings WaitForTheUpload(SmvBFUploadWizard wizard)
        {
            Assert.IsType<SmvBFUploadProgressPage3>(wizard.CurrentPage);
            Button finish = Find<Button>(wizard, "button_Next");
            // The Next button serves as Finish and is enabled only once the upload has ended.
            WaitFor(() => finish.Enabled);
            Assert.Equal("Finished", Find<TextBox>(wizard, "textBox_Status").Text);
            finish.PerformClick();
            Assert.False(wizard.Visible);
            return wizard.WizardState;
        }

        /// <summary>
        /// The mappings as the column mapping wizard leaves them: VIN, make, model, colour (looked
        /// up) and engine number from the file, the theft country a constant, the rest not
        /// uploaded. The VIN's mapping is optionally made with the mapping wizard, opened from
        /// the page's Edit button.
        /// </summary>
        private static void MapColumns(SmvBFUploadWizard wizard, bool mapVinWithTheMappingWizard)
        {
            // The mappings and file columns are edited in place in the wizard's state, which the
            // next Next passes on.
            List<ColumnMapping> mappings = wizard.WizardState.ColumnMappings;
            List<FileColumn> fileColumns = wizard.WizardState.FileColumns;
            foreach (ColumnMapping mapping in mappings)
            {
                // The position in this list picks the file column: vin takes column 0 (VIN),
                // color_id column 3 (Colour), Engine_number column 4; -1 means no file column, and
                // the target is ignored.
                int column = new[] { "vin", "make", "model", "color_id", "Engine_number" }.ToList().IndexOf(mapping.TargetColumn.Name);
                mapping.SourceType = column >= 0 ? ColumnMapping.eSourceType.File_Column : ColumnMapping.eSourceType.Ignore;
                mapping.SourceFileColumn = column >= 0 ? fileColumns[column] : null;
                mapping.TranslationType = ColumnMapping.eTranslationType.Copy;
            }
            ColumnMapping colour = mappings.Single(m => m.TargetColumn.Name == "color_id");
            colour.TranslationType = ColumnMapping.eTranslationType.Lookup;
            // Green has no entry, which the validation test relies on.
            colour.CustomLookupValues = new List<CustomLookup>
            {
                new CustomLookup { SourceValue = "Red", TargetValue = "RED" }, new CustomLookup { SourceValue = "Blue", TargetValue = "BLU" },
                new CustomLookup { SourceValue = "Black", TargetValue = "BLK" }
            };
            ColumnMapping country = mappings.Single(m => m.TargetColumn.Name == "theft_country_id");
            country.SourceType = ColumnMapping.eSourceType.Constant;
            country.ConstantValue = "FRA";

            if (mapVinWithTheMappingWizard)
            {
                int vin = mappings.FindIndex(m => m.TargetColumn.Name == "vin");
                // A copy with source and translation undefined replaces the VIN mapping, so the
                // mapping wizard starts with no choice made.
                mappings[vin] = new ColumnMapping(mappings[vin]) { SourceType = ColumnMapping.eSourceType.Undefined, SourceFileColumn = null, TranslationType = ColumnMapping.eTranslationType.Undefined };
                // The list rows follow the order of the mappings, so the VIN's index selects its
                // row.
                Find<ListView>(wizard, "listView_Mappings").Items[vin].Selected = true;
                // Edit opens the mapping wizard modally; Next's own timer skips that wizard, so
                // only the boxes it raises are closed as failures.
                WhileModal(() => Find<Button>(wizard, "button_Edit").PerformClick(), mappingWizard =>
                {
                    Assert.IsType<SmvBFUploadColumnMappingWizard>(mappingWizard);
                    Find<RadioButton>(mappingWizard, "radioButton_FileColumn").PerformClick();
                    Next(mappingWizard);
                    Find<ListView>(mappingWizard, "listView_FileColumns").Items[0].Selected = true;
                    Next(mappingWizard);
                    Find<RadioButton>(mappingWizard, "radioButton_Copy").PerformClick();
                    Next(mappingWizard);
                });
                // The row after the wizard closed: the target name with its asterisk, the source
                // type, the chosen column's header, the translation and the state.
                Assert.Equal(new[] { "VIN *", "File_Column", "VIN", "Copy", "Complete" },
                    Find<ListView>(wizard, "listView_Mappings").Items[vin].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text));
            }
        }

        private static int Column(string name, SmvBFUploadWizard wizard)
        {
            return wizard.WizardState.ColumnMappings.FindIndex(m => m.TargetColumn.Name == name);
        }

        /// <summary>
        /// A message box (a refused Next) would wait for an answer: it is closed and fails the test.
        /// </summary>
        private static void Next(Form wizard)
        {
            string message = null;
            using (var timer = new System.Windows.Forms.Timer { Interval = 20 })
            {
                timer.Tick += (s, e) =>
                {
                    // Looks for a visible modal while the click is blocked; the column mapping
                    // wizard is expected and left alone, and anything else is treated as a
                    // refusal.
                    Form modal = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
                    if (modal == null || modal is SmvBFUploadColumnMappingWizard) return;
                    // The texts of the box's controls are kept as the failure message.
                    message = string.Join(" ", modal.Controls.Cast<Control>().Select(c => c.Text));
                    modal.Close();
                };
                timer.Start();
                Find<Button>(wizard, "button_Next").PerformClick();
            }
            // Fails the test with the refused box's text, after the box was closed so the click
            // could return.
            Assert.Null(message);
        }

        private static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        private static void WaitFor(Func<bool> condition)
        {
            Stopwatch stopwatch = Stopwatch.StartNew();
            // Application.DoEvents lets queued messages, timers included, run on this thread while
            // it waits; after 60 seconds the test fails.
            while (!condition())
            {
                Assert.True(stopwatch.Elapsed < TimeSpan.FromSeconds(60), "Timed out");
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Runs the action; the modal window it opens is handed to answer from a timer.
        /// </summary>
        private static void WhileModal(Action action, Action<Form> answer)
        {
            // Only the first modal found is answered; the flag stops later ticks from handing the
            // same or another window to answer.
            bool answered = false;
            using (var timer = new System.Windows.Forms.Timer { Interval = 20 })
            {
                timer.Tick += (s, e) =>
                {
                    Form modal = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
                    if (modal == null || answered) return;
                    answered = true;
                    answer(modal);
                };
                timer.Start();
                action();
            }
            // Fails when action returned without any modal appearing.
            Assert.True(answered);
        }

        #endregion
    }
}
