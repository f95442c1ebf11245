/*
 * Drives the column mapping wizard non-modally from the test thread, clicking its radio buttons
 * and Next as a user would, and reads ResultColumnMapping once it closes with OK. Each test starts
 * either from the initial mapping built for one SMV target column or from one already filled in,
 * plus two fixed file columns, the second carrying three distinct values. Message boxes and
 * dialogs raised during a click are answered by WhileModal from a WinForms timer, whose ticks run
 * inside the modal's own message loop while the click is still blocked.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using WisdmDesktopAppShared.DAL.BatchFiles;
using WisdmSmvDesktopAppWF.UploadWizard.ColumnMappings;
using WisdmSmvDesktopAppWF.UploadWizard.Data;
using Xunit;

namespace WisdmDesktopApps.Tests
{
    /// <summary>
    /// The SMV column mapping wizard, opened as the upload wizard opens it: on one target column's
    /// mapping and the batch file's columns, then walked page by page with its buttons.
    /// </summary>
    public class SmvColumnMappingWizardTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so this runs before every wizard is opened.
        /// </summary>
        public SmvColumnMappingWizardTests()
        {
            ShippedDataFiles.PlaceBesideStartupPath();
        }

        [Fact]
        public void MapsAFileColumnThroughALookupOfIpsgCodes_ByAutoMapAndByHand()
        {
            using (var wizard = Open("color_id"))
            {
                Choose(wizard, "radioButton_FileColumn");
                Next(wizard);
                // Item 1 is the second file column, "Colour", whose three repeating values become
                // the rows of the lookup page.
                Find<ListView>(wizard, "listView_FileColumns").Items[1].Selected = true;
                Next(wizard);
                Choose(wizard, "radioButton_Lookup");
                // The lookup page offers to map the file values to the IPSG table on opening.
                Assert.Equal(new[] { "Yes" }, WhileModal(() => Next(wizard), Answer(DialogResult.Yes)));
                ListView lookups = Find<ListView>(wizard, "listView_Lookups");
                // The fourth sub-item holds the mapped code: Black and rouge were matched, while
                // the middle row, "Dark grey", stays empty.
                Assert.Equal(new[] { "BLK", "", "RED" }, lookups.Items.Cast<ListViewItem>().Select(i => i.SubItems[3].Text));

                // "Dark grey" matches nothing, so Next is refused until it is mapped by hand.
                Assert.Single(WhileModal(() => Next(wizard), Answer(DialogResult.OK)));
                // Row 1 is the empty "Dark grey" row; Edit opens a modal dialog, answered here by
                // picking the code by hand and clicking OK.
                lookups.Items[1].Selected = true;
                WhileModal(() => Find<Button>(wizard, "button_Edit").PerformClick(), dialog =>
                {
                    var combo = Find<ComboBox>(dialog, "comboBox_MappedValue");
                    // Single throws unless exactly one entry reads "Silver (SIL)", so a missing or
                    // duplicated entry fails here.
                    combo.SelectedItem = combo.Items.Cast<object>().Single(i => i.ToString() == "Silver (SIL)");
                    Find<Button>(dialog, "button_OK").PerformClick();
                });
                // With every value mapped, this Next on the last page closes the wizard instead of
                // refusing.
                Next(wizard);

                Assert.Equal(DialogResult.OK, wizard.DialogResult);
                ColumnMapping result = wizard.ResultColumnMapping;
                Assert.Equal(ColumnMapping.eSourceType.File_Column, result.SourceType);
                Assert.Equal(2, result.SourceFileColumn.ColumnNumber);
                Assert.Equal(ColumnMapping.eTranslationType.Lookup, result.TranslationType);
                Assert.Equal(new[] { "Black=BLK", "Dark grey=SIL", "rouge=RED" },
                    result.CustomLookupValues.Select(l => l.SourceValue + "=" + l.TargetValue));
            }
        }

        [Fact]
        public void MapsAConstant()
        {
            using (var wizard = Open("registration_mark"))
            {
                Choose(wizard, "radioButton_Constant");
                Next(wizard);
                Find<TextBox>(wizard, "textBox_ConstantValue").Text = "AB-123";
                Next(wizard);
                // A constant has no distinct file values to map, so a lookup is not offered.
                Assert.False(Find<RadioButton>(wizard, "radioButton_Lookup").Enabled);
                Choose(wizard, "radioButton_Copy");
                Next(wizard);

                Assert.Equal(DialogResult.OK, wizard.DialogResult);
                Assert.Equal(ColumnMapping.eSourceType.Constant, wizard.ResultColumnMapping.SourceType);
                Assert.Equal("AB-123", wizard.ResultColumnMapping.ConstantValue);
                Assert.Equal(ColumnMapping.eTranslationType.Copy, wizard.ResultColumnMapping.TranslationType);
            }
        }

        [Fact]
        public void IgnoresAColumnAndFinishesAtOnce()
        {
            using (var wizard = Open("office_reference"))
            {
                Choose(wizard, "radioButton_Ignore");
                // Ignore needs no source column or translation, so the first Next already closes
                // the wizard with OK.
                Next(wizard);

                Assert.Equal(DialogResult.OK, wizard.DialogResult);
                Assert.Equal(ColumnMapping.eSourceType.Ignore, wizard.ResultColumnMapping.SourceType);
            }
        }

        [Fact]
        public void RefusesNextWhileAChoiceIsMissing()
        {
            using (var wizard = Open("theft_date"))
            {
                // With no source type chosen, Next raises exactly one box, answered OK, and the
                // wizard stays on its first page.
                Assert.Single(WhileModal(() => Next(wizard), Answer(DialogResult.OK)));
                Assert.NotNull(Find<RadioButton>(wizard, "radioButton_FileColumn"));
                Choose(wizard, "radioButton_FileColumn");
                Next(wizard);

                Assert.Single(WhileModal(() => Next(wizard), Answer(DialogResult.OK)));
                Find<ListView>(wizard, "listView_FileColumns").Items[0].Selected = true;
                Next(wizard);

                // The third page, which here offers radioButton_IpsgDate, refuses Next too, and
                // DialogResult stays None because the wizard never closed.
                Assert.Single(WhileModal(() => Next(wizard), Answer(DialogResult.OK)));
                Assert.NotNull(Find<RadioButton>(wizard, "radioButton_IpsgDate"));
                Assert.Equal(DialogResult.None, wizard.DialogResult);
            }
        }

        [Fact]
        public void StoredMappingsOfValuesNoLongerInTheFileLeaveTheFileValuesToMap()
        {
            // Carried over from an earlier file: "Dark grey" and "rouge" are new, "Blue" and "Green" are gone.
            ColumnMapping previous = MappingFor("color_id");
            previous.SourceType = ColumnMapping.eSourceType.File_Column;
            previous.SourceFileColumn = FileColumns()[1];
            previous.TranslationType = ColumnMapping.eTranslationType.Lookup;
            previous.CustomLookupValues = new List<CustomLookup>
            {
                new CustomLookup { SourceValue = "Black", TargetValue = "BLK" },
                new CustomLookup { SourceValue = "Blue", TargetValue = "BLU" },
                new CustomLookup { SourceValue = "Green", TargetValue = "GRN" }
            };
            using (var wizard = Open(previous))
            {
                // The source and file column pages open already filled from the previous mapping,
                // so a plain Next passes each of them.
                Next(wizard);
                Next(wizard);
                // Only "Black" of the file's three values is mapped: auto-map is offered, and Next is refused.
                Assert.Equal(new[] { "No" }, WhileModal(() => Next(wizard), Answer(DialogResult.No)));
                // Three file values, one of them mapped ("Black"): rouge and Dark grey remain, so
                // the count reads 2.
                Assert.Equal("2", Find<TextBox>(wizard, "textBox_NumberRemaining").Text);
                Assert.Single(WhileModal(() => Next(wizard), Answer(DialogResult.OK)));
                Assert.Equal(DialogResult.None, wizard.DialogResult);
            }
        }

        private static List<FileColumn> FileColumns()
        {
            // New list and column objects on each call; RepeatingValues uses a nested collection
            // initializer, which adds to the collection the new FileColumn already holds.
            return new List<FileColumn>
            {
                new FileColumn { ColumnNumber = 1, ColumnHeader = "VIN", SampleValue = "WVWZZZ1JZXW000001" },
                new FileColumn
                {
                    ColumnNumber = 2, ColumnHeader = "Colour", SampleValue = "Black",
                    RepeatingValues =
                    {
                        new RepeatingColumnValue { Value = "Black", NumberFound = 3 },
                        new RepeatingColumnValue { Value = "rouge", NumberFound = 2 },
                        new RepeatingColumnValue { Value = "Dark grey", NumberFound = 1 }
                    }
                }
            };
        }

        /// <summary>
        /// A new mapping of one SMV target column, as the upload wizard builds them.
        /// </summary>
        private static ColumnMapping MappingFor(string columnName)
        {
            // LoadAll is private and static, so it is found by reflection and invoked with no
            // target and no arguments.
            MethodInfo loadAll = typeof(SmvRecordColumnDefinitionsTable).GetMethod("LoadAll", BindingFlags.Static | BindingFlags.NonPublic);
            var columns = (List<RecordColumn>)loadAll.Invoke(null, null);
            // Single throws unless exactly one initial mapping targets the named column.
            return BatchFileColumnMappingsUtility.BuildInitialColumnMappings(columns).Single(m => m.TargetColumn.Name == columnName);
        }

        private static SmvBFUploadColumnMappingWizard Open(string columnName)
        {
            return Open(MappingFor(columnName));
        }

        private static SmvBFUploadColumnMappingWizard Open(ColumnMapping mapping)
        {
            // The file columns and batch file details are set before Show raises the form's Load.
            var wizard = new SmvBFUploadColumnMappingWizard(mapping)
            {
                FileColumns = FileColumns(), BatchFilePath = "vehicles.csv", BatchFileSeparatorCharacter = ',', BatchFileIsFirstLineHeaders = true
            };
            // Shown non-modally, so the call returns and the test keeps driving the wizard from
            // this thread.
            wizard.Show();
            return wizard;
        }

        private static void Next(Form wizard)
        {
            Find<Button>(wizard, "button_Next").PerformClick();
        }

        private static void Choose(Control parent, string name)
        {
            // PerformClick checks the radio button and raises its Click, as a user's click would.
            Find<RadioButton>(parent, name).PerformClick();
        }

        private static T Find<T>(Control parent, string name) where T : Control
        {
            // Searches all nested controls; Single throws when the name matches no control or
            // several, and the cast throws on a control of another type.
            return (T)parent.Controls.Find(name, true).Single();
        }

        private static Action<Form> Answer(DialogResult answer)
        {
            // Setting DialogResult on a modal form ends its ShowDialog with that value.
            return form => form.DialogResult = answer;
        }

        /// <summary>
        /// Runs the action; each modal window it opens (message box or dialog) is handed to the
        /// next answer. Returns what each answered window returned.
        /// </summary>
        private static List<string> WhileModal(Action action, params Action<Form>[] answers)
        {
            // Answers are used in the order the windows appear; results collects their
            // DialogResult texts, such as "Yes" or "OK".
            var results = new List<string>();
            var pending = new Queue<Action<Form>>(answers);
            // An answered form can still be open and visible on the next tick, so it is remembered
            // and not handed a second answer.
            var answered = new HashSet<Form>();
            // A WinForms timer ticks on this thread; while action is blocked in a modal's
            // ShowDialog, that modal's message loop still dispatches the ticks.
            using (var timer = new Timer { Interval = 20 })
            {
                timer.Tick += (s, e) =>
                {
                    // LastOrDefault takes the most recently opened visible modal not yet answered,
                    // the inner one when dialogs nest.
                    Form modal = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible && !answered.Contains(f));
                    if (modal == null || pending.Count == 0) return;
                    answered.Add(modal);
                    pending.Dequeue()(modal);
                    // Read after the answer ran, so it records the result that answer set.
                    results.Add(modal.DialogResult.ToString());
                };
                timer.Start();
                action();
            }
            // Every answer must have been used: a window that never appeared fails the test here.
            Assert.Empty(pending);
            return results;
        }
    }
}
