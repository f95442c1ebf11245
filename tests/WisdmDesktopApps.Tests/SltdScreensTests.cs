/*
 * Drives the SLTD main window's settings, URL, create and statistics screens end to end against a
 * StandInServer on a free loopback port. Each test saves a settings record and queues ScreenDriver
 * steps that find and operate each dialog once it is open. It then starts the screen by clicking a
 * main-window button inside Run, which pumps messages until the queue is empty. Afterwards the
 * test checks dialog results, the saved settings file, new audit trail files and the counts the
 * server reports. The constructor takes a snapshot of the settings file and the audit trail
 * listing, and Dispose puts back the first, deletes audit files that are new, and resets the
 * static settings cache.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using WebServiceHelper.Wisdm;
using WebServiceHelper.Wisdm.Parameters;
using WebServiceHelper.Wisdm.Parameters.Statistics;
using WebServiceHelper.Wisdm.WisdmSltdServiceRef;
using WisdmDesktopAppShared.DAL;
using WisdmServicesStandIn;
using WismdDesktopAppWF;
using Xunit;

namespace WisdmDesktopApps.Tests
{
    /// <summary>
    /// The SLTD program's screens as its main window opens them, against the stand-in on a free
    /// port. The modal dialogs are driven from a timer (ScreenDriver); the saved settings and the
    /// audit trail files a test writes are put back as they were.
    /// </summary>
    public class SltdScreensTests : IDisposable
    {
        /// <summary>
        /// The file the tests read back after saving settings. Its text is kept in the constructor
        /// and written back, or the file is deleted, in Dispose.
        /// </summary>
        private static readonly string SettingsFile = Path.Combine(Application.CommonAppDataPath, "UserDefinedSettings.xml");
        /// <summary>
        /// Only files that appear here after construction count as a test's own: they are read in
        /// the create test and deleted in Dispose.
        /// </summary>
        private static readonly string AuditTrail = Path.Combine(Application.CommonAppDataPath, "AuditTrail");

        private readonly StandInServer _server;
        private readonly int _port;
        private readonly string _url;
        private readonly string _previousSettings;
        private readonly string[] _previousAuditFiles;
        /// <summary>
        /// xUnit builds a new class instance for each test, so each test gets a main window and a
        /// server of its own.
        /// </summary>
        private readonly SltdMainForm _mainForm = new SltdMainForm();

        public SltdScreensTests()
        {
            ShippedDataFiles.PlaceBesideStartupPath();
            _port = FreePort();
            _server = StandInServer.Start(_port);
            // The full SLTD address. The first settings test expects the URL dialog to rebuild
            // exactly this string from "localhost", this port and the test path radio.
            _url = "http://localhost:" + _port + StandInServer.SltdPath;
            // null records that no settings file existed, so Dispose deletes the file instead of
            // rewriting it.
            _previousSettings = File.Exists(SettingsFile) ? File.ReadAllText(SettingsFile) : null;
            // Full paths from GetFiles; Dispose compares them with a later GetFiles listing, which
            // is also full paths.
            _previousAuditFiles = Directory.Exists(AuditTrail) ? Directory.GetFiles(AuditTrail) : new string[0];
            // Shown modeless, so the test thread keeps running and later clicks its buttons from
            // inside ScreenDriver.Run.
            _mainForm.Show();
        }

        public void Dispose()
        {
            _mainForm.Close();
            _mainForm.Dispose();
            // The window is closed before the server stops, so no screen is left talking to a
            // stopped service.
            _server.Dispose();
            if (_previousSettings == null) File.Delete(SettingsFile); else File.WriteAllText(SettingsFile, _previousSettings);
            // Sets the private static _settings field of Settings to null by reflection. If that
            // field were renamed, GetField would return null and this line would throw
            // NullReferenceException.
            typeof(Settings).GetField("_settings", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            // Except keeps only paths missing from the snapshot, so audit files that existed
            // before the test survive.
            foreach (string file in Directory.Exists(AuditTrail) ? Directory.GetFiles(AuditTrail).Except(_previousAuditFiles) : new string[0])
            {
                File.Delete(file);
            }
        }

        /// <summary>
        /// Binding to port 0 makes the OS choose an unused loopback port, which is read back and
        /// released. The refusal test uses a second call to get a port that no server listens on.
        /// </summary>
        private static int FreePort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>
        /// The wereValidated flag decides the path the create screen takes: when it is false, the
        /// user is sent to the settings dialog first, as
        /// CreateSendsTheUserToSettingsWhileTheyWereNotValidated expects.
        /// </summary>
        private void SaveSettings(string url, bool wereValidated)
        {
            Settings.SaveSettings(new SettingsRecord { WebServiceUrl = url, WebServiceUserId = "user", WebServicePassword = "secret", WebServiceUserInfoUserName = "officer", WereValidated = wereValidated });
        }

        private IpsgServiceSettings ServiceSettings
        {
            // A new object on each read, with the same credentials SaveSettings writes, so the
            // test's own service calls reach the same server as the screens.
            get { return new IpsgServiceSettings { Url = _url, UserId = "user", Password = "secret", UserInfoUserName = "officer" }; }
        }

        /// <summary>The counts the stand-in computes, by statistics type.</summary>
        private Dictionary<string, string> StandInCounts()
        {
            // ToDictionary throws if the server reports one statistics type twice; indexing the
            // result throws KeyNotFoundException if a type is absent.
            return OffTheUiThread(() => SltdServiceHelper.GetStatistics(ServiceSettings, true)).Statistics.Items.ToDictionary(i => i.type, i => i.value);
        }

        /// <summary>
        /// A service call of the test's own: under Mono, a WCF call made on this thread, which holds
        /// the screens' synchronization context, waits for a completion posted to that context.
        /// </summary>
        private static T OffTheUiThread<T>(Func<T> call)
        {
            // Blocks the test thread until the pool thread finishes. A failure arrives wrapped in
            // an AggregateException.
            return Task.Run(call).Result;
        }

        /// <summary>
        /// PerformClick runs the handler synchronously, so if it opens a modal dialog this call
        /// does not return until the dialog closes. That is why tests pass it to ScreenDriver.Run
        /// as the start action, after the timer is running.
        /// </summary>
        private void ClickMainButton(string name)
        {
            ((Button)_mainForm.Controls.Find(name, true)[0]).PerformClick();
        }

        private static T Control<T>(Form form, string name) where T : Control
        {
            // Searches nested containers. It throws IndexOutOfRangeException when no control has
            // the name, and InvalidCastException when the type does not match.
            return (T)form.Controls.Find(name, true)[0];
        }

        private static T Open<T>() where T : Form
        {
            // Returns null while the form is not open yet; steps use this to return false and be
            // tried again at the next tick.
            return Application.OpenForms.OfType<T>().FirstOrDefault();
        }

        /// <summary>Clicks once the current event is done, so a dialog it opens does not block the driver.</summary>
        private static void Click(Form form, string buttonName)
        {
            Button button = Control<Button>(form, buttonName);
            // BeginInvoke posts the click to the form's message queue, so the current timer tick
            // ends before any modal loop the click starts.
            form.BeginInvoke((Action)button.PerformClick);
        }

        /// <summary>Steps that pick the URL in the URL dialog the settings dialog opens.</summary>
        private static void ChooseUrl(ScreenDriver driver, string domain, string port, string pathRadio)
        {
            // Three steps: press the settings dialog's URL button, fill the URL dialog once it
            // appears, then wait until it has closed. The first step assumes an earlier step has
            // already seen the SettingsDialog open.
            driver.Then(() => { Click(Open<SettingsDialog>(), "buttonUrl"); return true; })
                  .Then(() =>
                  {
                      UrlSettingsDialog dialog = Open<UrlSettingsDialog>();
                      if (dialog == null) return false;
                      Control<RadioButton>(dialog, "radioButtonDomainCustom").Checked = true;
                      Control<TextBox>(dialog, "textBox_CustomDomain").Text = domain;
                      Control<RadioButton>(dialog, "radioButtonPortCustom").Checked = true;
                      Control<TextBox>(dialog, "textboxPortCustom").Text = port;
                      // pathRadio picks the path part of the URL. For example,
                      // radioButtonSubUrlTest with "localhost" and the server's port rebuilds
                      // _url, which the first test asserts.
                      Control<RadioButton>(dialog, pathRadio).Checked = true;
                      Click(dialog, "button_Ok");
                      return true;
                  })
                  .Then(() => Open<UrlSettingsDialog>() == null);
        }

        /// <summary>
        /// The saved URL starts at port 1 and unvalidated. The test chooses the server's URL in the
        /// dialog, changes the user id, and expects OK to validate against the server and save both
        /// the new values and the validated flag.
        /// </summary>
        [Fact]
        public void SettingsAreCheckedWithTheStandInAndSavedAsValidated()
        {
            SaveSettings("http://localhost:1/nowhere", false);
            SettingsDialog settings = null;
            // The dialog is kept in a captured variable, so its DialogResult can still be read
            // after Run returns.
            var driver = new ScreenDriver().Then(() => (settings = Open<SettingsDialog>()) != null);
            ChooseUrl(driver, "localhost", _port.ToString(), "radioButtonSubUrlTest");
            driver.Then(() =>
            {
                Assert.Equal(_url, Control<TextBox>(settings, "textBoxUrl").Text);
                Control<TextBox>(settings, "textBoxUserId").Text = "user2";
                Control<TextBox>(settings, "textBoxCountryCode").Text = "FRA";
                Click(settings, "buttonOK");
                return true;
            });
            // Run starts its timer before this click, because the click blocks in the settings
            // dialog's modal loop until the steps close it.
            driver.Run(() => ClickMainButton("button_Settings"));

            Assert.Equal(DialogResult.OK, settings.DialogResult);
            Assert.True(Settings.WereValidated);
            Assert.Equal(_url, Settings.WebServiceUrl);
            Assert.Contains("<WebServiceUserId>user2</WebServiceUserId>", File.ReadAllText(SettingsFile));
            Assert.Contains("<WereValidated>true</WereValidated>", File.ReadAllText(SettingsFile));
        }

        /// <summary>
        /// A port from FreePort has no listener, so validation fails. The test closes the message
        /// box, finds the dialog still open with the refusal text, cancels, and expects the
        /// settings file to be unchanged byte for byte.
        /// </summary>
        [Fact]
        public void SettingsTheServiceDoesNotAnswerAreRefusedAndNotSaved()
        {
            SaveSettings(_url, false);
            string saved = File.ReadAllText(SettingsFile);
            SettingsDialog settings = null;
            var driver = new ScreenDriver().Then(() => (settings = Open<SettingsDialog>()) != null);
            ChooseUrl(driver, "localhost", FreePort().ToString(), "radioButtonSubUrlTest");
            driver.Then(() => { Click(settings, "buttonOK"); return true; })
                  .ThenCloseMessageBox()
                  .Then(() =>
                  {
                      Assert.True(settings.Visible);
                      // Checked only after the message box is gone, since the dialog writes its
                      // pane text while keeping itself open.
                      Assert.StartsWith("The WISDM service did not accept these settings:", Control<Label>(settings, "label_MessagesPane").Text);
                      Click(settings, "buttonCancel");
                      return true;
                  });
            driver.Run(() => ClickMainButton("button_Settings"));

            Assert.False(Settings.WereValidated);
            // The whole file text is compared, so a partial save would also fail this test.
            Assert.Equal(saved, File.ReadAllText(SettingsFile));
        }

        /// <summary>
        /// Choosing the URL twice must leave the last choice in the settings dialog, and reopening
        /// the URL dialog must restore the radios and the preview from that URL. Cancel must then
        /// keep the saved URL.
        /// </summary>
        [Fact]
        public void UrlDialogBuildsTheUrlFromItsChoicesAndReopensWithThem()
        {
            SaveSettings(_url, true);
            SettingsDialog settings = null;
            var driver = new ScreenDriver().Then(() => (settings = Open<SettingsDialog>()) != null);
            // Custom path first, then Production: the preview must follow the last radio.
            ChooseUrl(driver, "wisdm.test", "8080", "radioButtonSubUrlCustom");
            // Same domain and port as the previous choice; only the path radio differs, so a
            // preview that still used the custom path would fail the next assertion.
            ChooseUrl(driver, "wisdm.test", "8080", "radioButtonSubUrlProduction");
            driver.Then(() =>
            {
                Assert.Equal("http://wisdm.test:8080/p3/wisdm/sltd/1.0/sltd.asmx", Control<TextBox>(settings, "textBoxUrl").Text);
                Click(settings, "buttonUrl");
                return true;
            })
                  .Then(() =>
                  {
                      // The URL dialog is opened a second time here, and its state comes from the
                      // URL now in the settings dialog.
                      UrlSettingsDialog dialog = Open<UrlSettingsDialog>();
                      if (dialog == null) return false;
                      Assert.True(Control<RadioButton>(dialog, "radioButtonDomainCustom").Checked);
                      Assert.True(Control<RadioButton>(dialog, "radioButtonSubUrlProduction").Checked);
                      Assert.Equal("http://wisdm.test:8080/p3/wisdm/sltd/1.0/sltd.asmx", Control<TextBox>(dialog, "textBoxUrlPreview").Text);
                      Click(dialog, "buttonCancel");
                      return true;
                  })
                  .Then(() => Open<UrlSettingsDialog>() == null)
                  .Then(() => { Click(settings, "buttonCancel"); return true; });
            driver.Run(() => ClickMainButton("button_Settings"));

            // Cancelling the settings dialog leaves the URL saved before the test untouched.
            Assert.Equal(_url, Settings.WebServiceUrl);
        }

        /// <summary>Steps that fill the create form's fields; the document and theft types keep PAS and STL.</summary>
        private static void FillRecord(ScreenDriver driver, string documentNr)
        {
            // A single step: it waits for the create form, then fills the document number,
            // country, theft date and national reference, and presses OK.
            driver.Then(() =>
            {
                CreateSltdForm form = Open<CreateSltdForm>();
                if (form == null) return false;
                Control<TextBox>(form, "textBoxDocNo").Text = documentNr;
                ComboBox country = Control<ComboBox>(form, "comboBoxTheftCountry");
                // The country is chosen by its LookupTableRecord value; First throws if the combo
                // box has no entry with that value.
                country.SelectedItem = country.Items.Cast<LookupTableRecord>().First(i => i.value == "FRA");
                DateTimePicker theftDate = Control<DateTimePicker>(form, "dateTimePicker_TheftDate");
                theftDate.Value = new DateTime(2024, 2, 1);
                theftDate.Checked = true;
                Control<TextBox>(form, "textBoxNationalReference").Text = "NR-7";
                Click(form, "buttonOK");
                return true;
            });
        }

        /// <summary>
        /// Validated settings let OK send the record directly. The step closes the message box that
        /// follows the send. The test then checks that the server counted one record of the form's
        /// default document type and that one new audit file archives the operation and its result
        /// id.
        /// </summary>
        [Fact]
        public void RecordCreatedFromTheFormArrivesInTheStandInAndIsArchived()
        {
            SaveSettings(_url, true);
            CreateSltdForm form = null;
            var driver = new ScreenDriver().Then(() => (form = Open<CreateSltdForm>()) != null);
            FillRecord(driver, "X1234567");
            driver.ThenCloseMessageBox();
            driver.Run(() => ClickMainButton("button_CreateSltdRecord"));

            Assert.Equal(DialogResult.OK, form.DialogResult);
            Assert.Equal("1", StandInCounts()["TOTAL_FOR_PAS"]);
            _mainForm.Close();
            // Single throws unless exactly one new audit file mentions this document number.
            string archived = Directory.GetFiles(AuditTrail).Except(_previousAuditFiles).Select(File.ReadAllText).Single(f => f.Contains("X1234567"));
            Assert.Contains("<Operation>CreateOrUpdate</Operation>", archived);
            Assert.Contains("<ResultDocItemId>1</ResultDocItemId>", archived);
            Assert.Contains("<Value>20240201</Value>", archived);
        }

        /// <summary>
        /// "X12" has three characters, below the five the error message names. Only the document
        /// number box must turn red, the message pane must explain why, and after Cancel the server
        /// must still hold no records.
        /// </summary>
        [Fact]
        public void FieldBreakingItsRuleIsHighlightedAndNothingIsSent()
        {
            SaveSettings(_url, true);
            CreateSltdForm form = null;
            var driver = new ScreenDriver().Then(() => (form = Open<CreateSltdForm>()) != null);
            FillRecord(driver, "X12");
            driver.ThenCloseMessageBox()
                  .Then(() =>
                  {
                      Assert.True(form.Visible);
                      // Compared through ToArgb because Color equality also compares how the
                      // colour was named, not only its value.
                      Assert.Equal(Color.LightCoral.ToArgb(), Control<TextBox>(form, "textBoxDocNo").BackColor.ToArgb());
                      Assert.Equal(SystemColors.Window, Control<TextBox>(form, "textBoxNationalReference").BackColor);
                      Assert.Contains("must be at least 5 characters", Control<Label>(form, "label_MessagesPane").Text);
                      Click(form, "buttonCancel");
                      return true;
                  });
            driver.Run(() => ClickMainButton("button_CreateSltdRecord"));

            Assert.Equal("0", StandInCounts()["TOTAL"]);
        }

        /// <summary>
        /// With unvalidated settings, OK leads to a message box and then the settings dialog.
        /// Cancelling that dialog must return to the still-open create form without sending
        /// anything.
        /// </summary>
        [Fact]
        public void CreateSendsTheUserToSettingsWhileTheyWereNotValidated()
        {
            SaveSettings(_url, false);
            CreateSltdForm form = null;
            var driver = new ScreenDriver().Then(() => (form = Open<CreateSltdForm>()) != null);
            FillRecord(driver, "X1234567");
            driver.ThenCloseMessageBox()
                  .Then(() =>
                  {
                      SettingsDialog settings = Open<SettingsDialog>();
                      if (settings == null) return false;
                      Click(settings, "buttonCancel");
                      return true;
                  })
                  .Then(() => Open<SettingsDialog>() == null)
                  .Then(() => { Assert.True(form.Visible); Click(form, "buttonCancel"); return true; });
            driver.Run(() => ClickMainButton("button_CreateSltdRecord"));

            Assert.Equal("0", StandInCounts()["TOTAL"]);
        }

        /// <summary>Opens the statistics report from the main window and returns its "name=value" rows.</summary>
        private string[] StatisticsReportRows(out ListView list)
        {
            // The single step waits until the report is open and its progress bar is hidden, which
            // it takes as the end of loading. It then keeps the list view and closes the report.
            ListView shown = null;
            var driver = new ScreenDriver().Then(() =>
            {
                SltdStatisticsReportForm report = Open<SltdStatisticsReportForm>();
                if (report == null || Control<ProgressBar>(report, "progressBar1").Visible) return false;
                shown = Control<ListView>(report, "listViewResults");
                Click(report, "buttonClose");
                return true;
            });
            driver.Run(() => ClickMainButton("button_StatisticsReport"));
            list = shown;
            // Each row becomes "first column=second column", e.g. "Total records=3".
            return shown.Items.Cast<ListViewItem>().Select(i => i.Text + "=" + i.SubItems[1].Text).ToArray();
        }

        /// <summary>
        /// The report on an empty server shows only the total row. The test creates three records
        /// through the service helper, not the screens, and expects one row per type present, each
        /// tagged with its statisticsIndicator in the order the server returns them.
        /// </summary>
        [Fact]
        public void StatisticsReportListsTheCountsTheStandInComputed()
        {
            SaveSettings(_url, true);
            ListView list;
            Assert.Equal(new[] { "Total records=0" }, StatisticsReportRows(out list));
            foreach (string[] document in new[] { new[] { "P1000001", "PAS" }, new[] { "P1000002", "PAS" }, new[] { "I1000003", "IDC" } })
            {
                SltdRecordParameter record = new SltdRecordParameter { DocumentNR = document[0], DocumentTypeId = document[1], TheftTypeId = "STL" };
                // Runs off the UI thread through OffTheUiThread, like every service call the test
                // makes itself.
                Assert.Equal(Result.NO_ERROR, OffTheUiThread(() => SltdServiceHelper.CreateSLTDRecord(ServiceSettings, record, true)).ResultCode);
            }
            Assert.Equal(new[] { "Total records=3", "Passports=2", "Identity cards=1" }, StatisticsReportRows(out list));
            Assert.Equal(new[] { "TOTAL", "TOTAL_FOR_PAS", "TOTAL_FOR_IDC" }, list.Items.Cast<ListViewItem>().Select(i => ((statisticsIndicator)i.Tag).type));
        }
    }

    /// <summary>
    /// Runs steps from a WinForms timer while the test thread sits in a dialog's modal loop. A
    /// step returns false to be tried again at the next tick; one step runs per tick, so the
    /// screens handle what a step did before the next one looks. On a failure or after the time
    /// allowed, the open dialogs are closed so the test thread gets back, and Run rethrows.
    /// </summary>
    internal sealed class ScreenDriver
    {
        /// <summary>
        /// First in, first out: only the head step runs, and it stays at the head until it returns
        /// true.
        /// </summary>
        private readonly Queue<Func<bool>> _steps = new Queue<Func<bool>>();
        /// <summary>
        /// A Windows Forms timer ticks on the thread that pumps messages, here the test thread,
        /// whether it sits in a dialog's modal loop or in Run's DoEvents loop. One step runs every
        /// 50 ms at most.
        /// </summary>
        private readonly Timer _timer = new Timer { Interval = 50 };
        private DateTime _deadline;
        private Exception _failure;
        /// <summary>
        /// Guards against reentry: a step that pumps messages, for example by closing a form, could
        /// otherwise see Tick fire again while it is still running.
        /// </summary>
        private bool _busy;

        public ScreenDriver()
        {
            _timer.Tick += OnTick;
        }

        public ScreenDriver Then(Func<bool> step)
        {
            // Returns the same driver so steps can be chained; steps must be added before Run
            // starts.
            _steps.Enqueue(step);
            return this;
        }

        /// <summary>Steps that close the message box the code shows, then go on.</summary>
        public ScreenDriver ThenCloseMessageBox()
        {
            return Then(() =>
            {
                // Matches the message box by its runtime type name and closes it. Until such a box
                // is open the step returns false and waits.
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
                if (box == null) return false;
                box.Close();
                return true;
            });
        }

        /// <summary>
        /// The timer is disposed at the end, so each driver runs once. The start action may block
        /// in a modal loop, where ticks keep running. After it returns, messages are pumped until
        /// the queue is empty, a step has failed, or the deadline passes.
        /// </summary>
        public void Run(Action start, int seconds = 60)
        {
            _deadline = DateTime.Now.AddSeconds(seconds);
            _timer.Start();
            try
            {
                start();
                while (_steps.Count > 0 && _failure == null && DateTime.Now < _deadline)
                {
                    Application.DoEvents();
                }
            }
            finally
            {
                _timer.Stop();
                _timer.Dispose();
            }
            // The failure's ToString, with its stack trace, goes into the message; the original
            // exception is not rethrown as itself.
            if (_failure != null) throw new Xunit.Sdk.XunitException("A screen step failed: " + _failure);
            // Reached when start returned and pumping stopped at the deadline with steps still
            // queued.
            Assert.True(_steps.Count == 0, _steps.Count + " screen steps were not reached in " + seconds + " s");
        }

        private void OnTick(object sender, EventArgs e)
        {
            if (_busy) return;
            _busy = true;
            try
            {
                // Thrown inside the try block so that the catch below also closes the open dialogs
                // on a timeout.
                if (DateTime.Now > _deadline) throw new TimeoutException(_steps.Count + " steps left; open: " + string.Join(", ", Application.OpenForms.Cast<Form>().Select(f => f.GetType().Name)));
                // Dequeued only when the step returns true; an exception leaves it at the head and
                // goes to the catch.
                if (_steps.Count > 0 && _steps.Peek()())
                {
                    _steps.Dequeue();
                }
            }
            catch (Exception ex)
            {
                _failure = ex;
                _timer.Stop();
                // Closes the newest modal form first, since OpenForms lists forms in the order
                // they opened. ToList copies the list because closing a form changes OpenForms.
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal).Reverse().ToList())
                {
                    form.Close();
                }
            }
            finally
            {
                _busy = false;
            }
        }
    }
}
