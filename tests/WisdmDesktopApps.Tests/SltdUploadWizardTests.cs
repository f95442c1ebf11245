/*
 * Runs the SLTD batch upload wizard end to end: each test writes CSV files to a temp folder, walks
 * the wizard pages with Next, pumps until the progress page enables Next again, and then checks
 * the BatchFileSettings counters, log and error files, and the record total reported by a
 * StandInServer. The constructor starts the server on a free loopback port and saves validated
 * settings that point at it. Dispose restores the settings file and deletes the folder. Every test
 * body runs through OnUiThread, on a new STA thread whose PumpedSynchronizationContext runs posted
 * completions only when the test pumps. A watchdog timer on that thread answers message boxes and
 * records unexpected ones.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using WebServiceHelper.Wisdm;
using WebServiceHelper.Wisdm.Results;
using WisdmDesktopAppShared.DAL;
using WisdmDesktopAppShared.DAL.BatchFiles;
using WisdmDesktopAppShared.GUI;
using WisdmDesktopAppWF.UploadWizard;
using WisdmServicesStandIn;
using Xunit;

namespace WisdmDesktopApps.Tests
{
    /// <summary>
    /// The SLTD batch upload wizard as the main window opens it: choose the file, map the columns,
    /// upload into the stand-in started on a free loopback port.
    /// </summary>
    public class SltdUploadWizardTests : IDisposable
    {
        /// <summary>
        /// Each column name matches a mapping combo box name after its "comboBox_" prefix, which is
        /// how StartUpload and the unreadable-file test map fields.
        /// </summary>
        const string Header = "DocumentNR,DocumentTypeId,TheftTypeId,TheftCountryId,TheftDate,OfficeReference";

        readonly StandInServer _server;
        readonly IpsgServiceSettings _serviceSettings;
        /// <summary>
        /// A random name under the temp folder, so each test instance writes its files apart from
        /// the others.
        /// </summary>
        readonly string _folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        readonly string _settingsFile = Path.Combine(Application.CommonAppDataPath, "UserDefinedSettings.xml");
        readonly string _previousSettings;

        public SltdUploadWizardTests()
        {
            // Port 0 makes the OS choose an unused loopback port, which is read back and released
            // before the server binds it.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            // Started and called on pool threads: WCF under Mono hands its work to the calling
            // thread's synchronization context, which a test thread may not run meanwhile.
            _server = Task.Run(() => StandInServer.Start(port)).Result;

            // null marks that no settings file existed, so Dispose deletes the file instead of
            // rewriting it.
            _previousSettings = File.Exists(_settingsFile) ? File.ReadAllText(_settingsFile) : null;
            var settings = new SettingsRecord { WebServiceUrl = "http://localhost:" + port + StandInServer.SltdPath, WebServiceUserId = "user", WebServicePassword = "secret", WebServiceUserInfoUserName = "officer", CountryCode = "FRA", WereValidated = true };
            Settings.SaveSettings(settings);
            // Built from the settings just saved, so the test's own statistics and lookup calls
            // reach the same server as the wizard.
            _serviceSettings = WisdmDesktopAppShared.Utilities.HelperFunctions.GetIpsgServiceSettings();
            Directory.CreateDirectory(_folder);
        }

        public void Dispose()
        {
            _server.Dispose();
            if (_previousSettings == null) File.Delete(_settingsFile); else File.WriteAllText(_settingsFile, _previousSettings);
            // Recursive delete: it also removes the CSV files the tests wrote.
            Directory.Delete(_folder, true);
        }

        #region Helpers

        /// <summary>
        /// The header is always the first line, so a file of N records has N + 1 lines; three
        /// records give the LinesCount of 4 asserted in the first test.
        /// </summary>
        string WriteCsv(string name, IEnumerable<string> lines)
        {
            string path = Path.Combine(_folder, name);
            File.WriteAllLines(path, new[] { Header }.Concat(lines));
            return path;
        }

        /// <summary>
        /// Six comma-separated fields in Header order. The document type, country and date are
        /// fixed; only the document number, theft type and office reference vary.
        /// </summary>
        static string Line(string documentNr, string theftType = "STL", string officeReference = "OR-1")
        {
            return string.Join(",", documentNr, "PAS", theftType, "FRA", "20240201", officeReference);
        }

        int StoredRecords()
        {
            // Runs on a pool thread for the reason given in the constructor. Single throws unless
            // exactly one TOTAL entry is returned, and int.Parse throws on text that is not a
            // number.
            StatisticsQueryAnswer answer = Task.Run(() => SltdServiceHelper.GetStatistics(_serviceSettings, true)).Result;
            return int.Parse(answer.Statistics.Items.Single(i => i.type == "TOTAL").value);
        }

        /// <summary>
        /// Runs the calls posted to it (BackgroundWorker's completion) when the test pumps. Under
        /// Mono, WindowsFormsSynchronizationContext posts to the first thread that ever made a
        /// control, which may be another test's thread that pumps no more.
        /// </summary>
        sealed class PumpedSynchronizationContext : SynchronizationContext
        {
            /// <summary>
            /// A concurrent queue, because Post can be called from the worker threads a
            /// BackgroundWorker uses.
            /// </summary>
            readonly ConcurrentQueue<Action> posted = new ConcurrentQueue<Action>();

            /// <summary>
            /// Post only queues the call; Send is not overridden, so the base class runs it at once
            /// on the caller's thread.
            /// </summary>
            public override void Post(SendOrPostCallback d, object state)
            {
                posted.Enqueue(() => d(state));
            }

            /// <summary>
            /// Drains until the queue is empty, so calls posted while draining also run in this
            /// pass.
            /// </summary>
            public void RunPosted()
            {
                Action call;
                while (posted.TryDequeue(out call)) call();
            }
        }

        /// <summary>
        /// Static, so the watchdog and the helpers share them with the test body. OnUiThread resets
        /// them at the start of each test, and xUnit runs the tests of one class one at a time.
        /// </summary>
        static PumpedSynchronizationContext _uiContext;
        /// <summary>
        /// Set by a test just before an action that shows a message box; AnswerMessageBox uses it
        /// for one box and then clears it.
        /// </summary>
        static DialogResult? _expectedAnswer;
        /// <summary>
        /// Holds the text of the first unexpected event. PumpUntil and Click fail the test when it
        /// is set.
        /// </summary>
        static string _unexpected;

        /// <summary>
        /// Each test runs on a thread of its own whose posted calls run when PumpUntil pumps. A
        /// message box (modal) or an exception in an event handler that the test did not expect
        /// fails it instead of hanging it.
        /// </summary>
        static void OnUiThread(Action action)
        {
            // Under Mono its posting control is made by the first thread that touches it: let
            // that be the test runner's thread, which the other screen tests pump.
            RuntimeHelpers.RunClassConstructor(typeof(WindowsFormsSynchronizationContext).TypeHandle);
            // Written on the new thread and read here after Join, which makes the write visible to
            // this thread.
            Exception failure = null;
            var thread = new Thread(() =>
            {
                // With AutoInstall off, creating the wizard's controls does not replace the
                // context installed on the next lines.
                WindowsFormsSynchronizationContext.AutoInstall = false;
                _uiContext = new PumpedSynchronizationContext();
                SynchronizationContext.SetSynchronizationContext(_uiContext);
                _expectedAnswer = null;
                _unexpected = null;
                // Records an unhandled exception from an event handler instead of letting it show
                // a dialog.
                ThreadExceptionEventHandler onException = (sender, e) => _unexpected = e.Exception.ToString();
                Application.ThreadException += onException;
                // Ticks every 100 ms whenever this thread pumps, including inside a message box's
                // modal loop, so a box can be answered while it blocks.
                var watchdog = new System.Windows.Forms.Timer { Interval = 100 };
                watchdog.Tick += (sender, e) => AnswerMessageBox();
                watchdog.Start();
                // The exception is kept and rethrown on the calling thread after Join.
                try { action(); } catch (Exception ex) { failure = ex; }
                finally
                {
                    watchdog.Dispose();
                    Application.ThreadException -= onException;
                    // Put back for the other test classes, which rely on the default behaviour.
                    WindowsFormsSynchronizationContext.AutoInstall = true;
                }
            });
            // Windows Forms requires a single-threaded apartment on the thread that creates its
            // forms.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            // ExceptionDispatchInfo rethrows with the original stack trace, so an xUnit assertion
            // failure appears as itself.
            if (failure != null) ExceptionDispatchInfo.Capture(failure).Throw();
        }

        static void AnswerMessageBox()
        {
            Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
            if (box == null) return;
            // A box no test expected is still answered with Cancel to unblock the thread, but it
            // fails the test at the next check.
            if (_expectedAnswer == null) _unexpected = "Unexpected message box";
            // Setting DialogResult on a form shown modally closes it, ending the message box's
            // modal loop.
            box.DialogResult = _expectedAnswer ?? DialogResult.Cancel;
            _expectedAnswer = null;
        }

        static void PumpUntil(Func<bool> condition)
        {
            // One deadline for the whole wait, two minutes from the first call.
            DateTime end = DateTime.Now.AddMinutes(2);
            while (!condition())
            {
                // Checked on each pass, so a failure in an event handler stops the wait at once
                // instead of waiting for the time limit.
                Assert.Null(_unexpected);
                Assert.True(DateTime.Now < end, "Timed out");
                Application.DoEvents();
                // Runs BackgroundWorker completions here, on this thread, where the wizard's
                // controls were created.
                _uiContext.RunPosted();
                Thread.Sleep(10);
            }
        }

        static T Find<T>(Control form, string name) where T : Control
        {
            // Single throws unless exactly one control of that name exists at any depth.
            return (T)form.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// The click runs synchronously; DoEvents then handles the messages it queued before the
        /// check for unexpected events.
        /// </summary>
        static void Click(Form wizard, string buttonName)
        {
            Find<Button>(wizard, buttonName).PerformClick();
            Application.DoEvents();
            Assert.Null(_unexpected);
        }

        static SltdBFUploadWizard OpenWizard()
        {
            // Shown modeless; the first DoEvents lets it finish loading before its controls are
            // read.
            var wizard = new SltdBFUploadWizard();
            wizard.Show();
            Application.DoEvents();
            return wizard;
        }

        /// <summary>
        /// Step 1 with a new file; step 2 maps each record field to the file column of its name,
        /// unless the previous upload's mappings are to be kept.
        /// </summary>
        static SltdBFUploadWizard StartUpload(string filePath, bool fullRefresh = false, int threads = 4, bool keepPreviousMappings = false)
        {
            var wizard = OpenWizard();
            Find<TextBox>(wizard, "textBox_FilePath").Text = filePath;
            Find<CheckBox>(wizard, "checkBox_FullRefresh").Checked = fullRefresh;
            // With four workers by default, the order in which lines are sent is not fixed, so
            // tests that need a small count pass 1.
            Find<NumericUpDown>(wizard, "numericUpDown_Threads").Value = threads;
            Click(wizard, "button_Next");

            // A type check on the page confirms that Next moved on and was not refused by page
            // validation.
            Assert.IsType<SltdBFUploadColumnMappingsPage>(wizard.CurrentPage);
            if (!keepPreviousMappings)
            {
                foreach (var comboBox in wizard.CurrentPage.Controls.Find("tableLayoutPanel_Mappings", true).Single().Controls.OfType<ComboBox>())
                {
                    string targetName = comboBox.Name.Substring("comboBox_".Length);
                    // A field with no column of the same name falls back to the first item in the
                    // combo box.
                    comboBox.SelectedItem = comboBox.Items.OfType<FileColumn>().FirstOrDefault(c => c.ColumnHeader == targetName) ?? comboBox.Items[0];
                }
            }
            // This Next starts the upload, which goes on in the background while the progress page
            // shows.
            Click(wizard, "button_Next");
            Assert.IsType<SltdBFUploadProgressPage3>(wizard.CurrentPage);
            return wizard;
        }

        static BatchFileSettings WaitUntilFinished(SltdBFUploadWizard wizard)
        {
            // The progress page enables Next again only once the upload has ended, whether it
            // finished, failed or was cancelled.
            PumpUntil(() => Find<Button>(wizard, "button_Next").Enabled);
            return wizard.CurrentPage.WizardState;
        }

        static BatchFileSettings Upload(string filePath, bool fullRefresh = false, bool keepPreviousMappings = false)
        {
            var wizard = StartUpload(filePath, fullRefresh, keepPreviousMappings: keepPreviousMappings);
            var state = WaitUntilFinished(wizard);
            // The final Next closes the wizard, which is asserted as disposed.
            Click(wizard, "button_Next");
            Assert.True(wizard.IsDisposed);
            return state;
        }

        #endregion

        [Fact]
        public void FileUploadsThenASecondRunWithTheSameMappingsUpdatesItsRecords()
        {
            OnUiThread(() =>
            {
                string file = WriteCsv("documents.csv", new[] { Line("X1000001"), Line("X1000002"), Line("X1000003") });

                BatchFileSettings first = Upload(file);
                // LinesCount and LinesProcessed are both 4 because the header line is counted
                // along with the three records.
                Assert.Equal(new[] { 4, 4, 0, 3, 0 }, new[] { first.LinesCount, first.LinesProcessed, first.LinesFailed, first.NumberOfCreates, first.NumberOfUpdates });
                Assert.Equal(3, StoredRecords());

                // Keeping the previous mappings reuses the first run's column choices, so all
                // three lines become updates and the total stays at three.
                BatchFileSettings second = Upload(file, keepPreviousMappings: true);
                Assert.Equal(new[] { 4, 0, 0, 3 }, new[] { second.LinesProcessed, second.LinesFailed, second.NumberOfCreates, second.NumberOfUpdates });
                Assert.Equal(3, StoredRecords());

                // Read back from the archive by the run's id; it must hold the same counters the
                // wizard reported.
                BatchFileSettings archived = BatchFileSettingsArchiveAccessor.GetRecordFromId(second.Id);
                Assert.Equal(new[] { 4, 3 }, new[] { archived.LinesProcessed, archived.NumberOfUpdates });
                Assert.Contains("Successfully updated SLTD record for line 2", File.ReadAllText(second.LoggedMessagesFilePath));
            });
        }

        [Fact]
        public void ChangedTheftTypeIsDeletedAndCreatedAgainAndARefusedLineFailsIntoTheErroredOutLines()
        {
            OnUiThread(() =>
            {
                // Seeds the server with the two records the second file changes or repeats.
                Upload(WriteCsv("first.csv", new[] { Line("X2000001"), Line("X2000002") }));

                string refusedLine = Line("", officeReference: "no number");
                // The empty line has none of the mapped columns: it fails translation, and the upload goes on.
                BatchFileSettings state = Upload(WriteCsv("second.csv", new[] { Line("X2000001", theftType: "LST"), refusedLine, "", Line("X2000002") }));

                // Five lines processed are the header plus four data lines. The two failures are
                // the refused line, which fails to create, and the empty line, which fails
                // translation. The two updates are the record whose theft type changed and the
                // unchanged repeat.
                Assert.Equal(new[] { 5, 2, 1, 1, 0, 2 }, new[] { state.LinesProcessed, state.LinesFailed, state.NumberOfFailedCreates, state.NumberOfFailedTranslations, state.NumberOfCreates, state.NumberOfUpdates });
                Assert.Equal(2, StoredRecords());
                var lost = new WebServiceHelper.Wisdm.Parameters.SltdRecordParameter { DocumentNR = "X2000001", DocumentTypeId = "PAS", TheftTypeId = "LST" };
                // The record must now be found under its new theft type.
                Assert.Equal(WebServiceHelper.Wisdm.WisdmSltdServiceRef.Result.NO_ERROR, Task.Run(() => SltdServiceHelper.FindAndUpdateSltdRecord(_serviceSettings, lost, out _, true)).Result.ResultCode);
                // Sorted, so the check does not depend on which worker wrote its failed line
                // first.
                Assert.Equal(new[] { "", refusedLine }, File.ReadAllLines(state.ErroredOutLinesFilePath).OrderBy(l => l));
            });
        }

        [Fact]
        public void FullRefreshRemovesTheRecordsNotInTheFile()
        {
            OnUiThread(() =>
            {
                // Three records are stored first; the refresh file leaves out the middle one.
                Upload(WriteCsv("all.csv", new[] { Line("X3000001"), Line("X3000002"), Line("X3000003") }));
                BatchFileSettings state = Upload(WriteCsv("refresh.csv", new[] { Line("X3000001"), Line("X3000003") }), fullRefresh: true);

                // Three lines are the header plus two records, both updates; the total of two
                // shows the missing record was removed.
                Assert.Equal(new[] { 3, 0, 2 }, new[] { state.LinesProcessed, state.LinesFailed, state.NumberOfUpdates });
                Assert.Equal(2, StoredRecords());
            });
        }

        [Fact]
        public void AFileThatCanNoLongerBeReadFailsTheUpload()
        {
            OnUiThread(() =>
            {
                string file = Path.Combine(_folder, "gone.csv");
                // Written without the header line, hence the header box is unchecked below and the
                // columns are mapped by position.
                File.WriteAllLines(file, new[] { Line("X5000001"), Line("X5000002") });
                var wizard = OpenWizard();
                Find<TextBox>(wizard, "textBox_FilePath").Text = file;
                Find<CheckBox>(wizard, "checkBox_FirstLineIsHeader").Checked = false;
                Click(wizard, "button_Next");
                string[] names = Header.Split(',');
                foreach (var comboBox in wizard.CurrentPage.Controls.Find("tableLayoutPanel_Mappings", true).Single().Controls.OfType<ComboBox>())
                {
                    // "(none)" first, then the file's columns in order.
                    comboBox.SelectedIndex = Array.IndexOf(names, comboBox.Name.Substring("comboBox_".Length)) + 1;
                }
                // Deleted after the mappings are read but before the upload starts, so the first
                // read during processing fails.
                File.Delete(file);
                Click(wizard, "button_Next");

                BatchFileSettings state = WaitUntilFinished(wizard);
                // The status box shows the outcome once the progress page enables Next.
                Assert.Equal("Failed", Find<TextBox>(wizard, "textBox_Status").Text);
                Assert.Contains("The batch file processing failed", File.ReadAllText(state.LoggedMessagesFilePath));
                Click(wizard, "button_Next");
                Assert.Equal(0, StoredRecords());
            });
        }

        [Fact]
        public void CancelledUploadContinuesWhereItStopped()
        {
            OnUiThread(() =>
            {
                // One hundred records, "X4000001" to "X4000100", after the header line.
                string file = WriteCsv("many.csv", Enumerable.Range(1, 100).Select(n => Line("X4" + n.ToString("000000"))));
                // Runs with a single worker thread.
                var wizard = StartUpload(file, threads: 1);
                // Since the header is counted, three processed lines mean at least two records
                // have been sent.
                PumpUntil(() => wizard.CurrentPage.WizardState.LinesProcessed >= 3);
                // The wizard asks to confirm the cancel; the watchdog answers that box with Yes.
                _expectedAnswer = DialogResult.Yes;
                Click(wizard, "button_Cancel");
                BatchFileSettings cancelled = WaitUntilFinished(wizard);
                Click(wizard, "button_Next");
                Assert.True(cancelled.WasCancelled);
                Assert.InRange(cancelled.LinesProcessed, 3, 100);
                // Every processed line except the header created a record; for example, 5
                // processed lines leave 4 stored records.
                Assert.Equal(cancelled.LinesProcessed - 1, StoredRecords());

                wizard = OpenWizard();
                // Selects the unfinished upload whose Tag has the cancelled run's id; the Continue
                // choice must be already selected.
                Find<ListView>(wizard, "listView_Unfinished").Items.Cast<ListViewItem>().Single(i => ((BatchFileSettings)i.Tag).Id == cancelled.Id).Selected = true;
                Assert.True(Find<RadioButton>(wizard, "radioButton_Continue").Checked);
                // The first Next accepts the resume choice and the second starts the upload again.
                Click(wizard, "button_Next");
                Click(wizard, "button_Next");
                BatchFileSettings resumed = WaitUntilFinished(wizard);
                Click(wizard, "button_Next");

                // The counters cover the whole file, header included, with no updates. The lines
                // sent before the cancel are counted once, not sent again.
                Assert.Equal(new[] { 101, 0, 100, 0 }, new[] { resumed.LinesProcessed, resumed.LinesFailed, resumed.NumberOfCreates, resumed.NumberOfUpdates });
                Assert.Equal(100, StoredRecords());
                // Once resumed and finished, the cancelled run can no longer be resumed.
                Assert.False(BatchFileSettingsArchiveAccessor.GetRecordFromId(cancelled.Id).CanBeResumed);
            });
        }
    }
}
