/*
 * Gathers the choices of the wizard's first step into WizardState: a new file with its header,
 * refresh and thread options, or a saved upload picked from the list to continue or restart.
 * OnLoad fills the list from the settings archive and puts back whatever the state already holds,
 * so coming back with Prev shows the earlier choice. HandleNextButton checks the choice; for a new
 * file it first stores the options and then calls ScanFile, which reads every line once to count
 * the lines, find the columns and collect each column's distinct values through AddRepeatingValue.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using VelviRa.Common;
using WisdmDesktopAppShared.DAL.BatchFiles;
using WisdmDesktopAppShared.Utilites;

namespace WisdmDesktopAppShared.GUI
{
    /// <summary>
    /// First step of a batch upload wizard: choose a new file and its options, or pick an
    /// unfinished upload from BatchFileSettingsArchiveAccessor to continue or restart.
    /// </summary>
    public class BatchFileUploadChooseFilePage : BatchFileUploadWizardPageBaseControl
    {
        #region Fields

        /// <summary>
        /// A column keeps its distinct values (for lookup mappings) only while it has no more than
        /// this many; a column of mostly unique values (a document number) keeps none.
        /// </summary>
        const int MaximumRepeatingValues = 200;

        /// <summary>
        /// The three radio buttons are all direct children of the page, so they form one group and
        /// checking one unchecks the others.
        /// </summary>
        RadioButton radioButton_NewFile;
        TextBox textBox_FilePath;
        Button button_Browse;
        CheckBox checkBox_FirstLineIsHeader;
        CheckBox checkBox_FullRefresh;
        NumericUpDown numericUpDown_Threads;
        /// <summary>
        /// Each row's Tag holds the saved BatchFileSettings it shows, which HandleNextButton takes
        /// over as the wizard state.
        /// </summary>
        ListView listView_Unfinished;
        RadioButton radioButton_Continue;
        RadioButton radioButton_Restart;

        #endregion

        #region Constructors

        public BatchFileUploadChooseFilePage()
        {
            InitializeComponent();
        }

        public BatchFileUploadChooseFilePage(BatchFileSettings state, IParentWizard parentWizard)
            : base(state, parentWizard)
        {
            InitializeComponent();
        }

        void InitializeComponent()
        {
            var label_Title = new Label { Text = "Step 1:  Choose the batch file", Location = new Point(12, 9), AutoSize = true, Font = new Font(Font.FontFamily, 12F, FontStyle.Bold) };
            radioButton_NewFile = new RadioButton { Name = "radioButton_NewFile", Text = "Upload a new file:", Location = new Point(12, 44), AutoSize = true, Checked = true };
            textBox_FilePath = new TextBox { Name = "textBox_FilePath", Location = new Point(32, 70), Width = 600 };
            button_Browse = new Button { Name = "button_Browse", Text = "Browse...", Location = new Point(640, 68), Width = 90 };
            checkBox_FirstLineIsHeader = new CheckBox { Name = "checkBox_FirstLineIsHeader", Text = "The first line holds the column headers", Location = new Point(32, 100), AutoSize = true, Checked = true };
            checkBox_FullRefresh = new CheckBox { Name = "checkBox_FullRefresh", Text = "Full refresh: the records that are not in this file are removed", Location = new Point(32, 126), AutoSize = true };
            var label_Threads = new Label { Text = "Number of threads:", Location = new Point(12, 164), AutoSize = true };
            numericUpDown_Threads = new NumericUpDown { Name = "numericUpDown_Threads", Location = new Point(150, 162), Width = 60, Minimum = 1, Maximum = AppConfigAccessor.GetTopLevelSettingAsInteger("MaximumNumberOfThreads", 30), Value = 4 };
            var label_Unfinished = new Label { Text = "Or resume an unfinished upload:", Location = new Point(12, 200), AutoSize = true };
            listView_Unfinished = new ListView { Name = "listView_Unfinished", Location = new Point(32, 222), Size = new Size(700, 190), View = View.Details, FullRowSelect = true, MultiSelect = false, HideSelection = false };
            listView_Unfinished.Columns.Add("File", 330);
            listView_Unfinished.Columns.Add("Processed", 90);
            listView_Unfinished.Columns.Add("Lines", 90);
            listView_Unfinished.Columns.Add("Status", 80);
            listView_Unfinished.Columns.Add("Last run", 100);
            radioButton_Continue = new RadioButton { Name = "radioButton_Continue", Text = "Continue where it stopped", Location = new Point(32, 420), AutoSize = true };
            radioButton_Restart = new RadioButton { Name = "radioButton_Restart", Text = "Restart from the first line", Location = new Point(260, 420), AutoSize = true };

            button_Browse.Click += button_Browse_Click;
            listView_Unfinished.SelectedIndexChanged += listView_Unfinished_SelectedIndexChanged;

            Controls.AddRange(new Control[] { label_Title, radioButton_NewFile, textBox_FilePath, button_Browse, checkBox_FirstLineIsHeader, checkBox_FullRefresh,
                label_Threads, numericUpDown_Threads, label_Unfinished, listView_Unfinished, radioButton_Continue, radioButton_Restart });
            Size = new Size(760, 460);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Lists the saved uploads that still have lines left and shows the current choice again
        /// when the wizard comes back to this step.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Records that cannot be read, or that cannot be resumed, get no row.
            foreach (var recordId in BatchFileSettingsArchiveAccessor.GetAllRecordIds())
            {
                var record = BatchFileSettingsArchiveAccessor.GetRecordFromId(recordId);
                if (record == null || !record.CanBeResumed) continue;

                var item = new ListViewItem(new[] { record.FilePath, record.LinesProcessed.ToString("N0"), record.LinesCount.ToString("N0"),
                    record.GetStatusShort(), record.FinishedTime.ToString("g") }) { Tag = record };
                listView_Unfinished.Items.Add(item);
                // Selects the row again only when the state is already resuming that same upload.
                item.Selected = WizardState.IsResuming && record.Id == WizardState.Id;
            }
            // Continue and Restart stay disabled while there is nothing to resume.
            radioButton_Continue.Enabled = radioButton_Restart.Enabled = listView_Unfinished.Items.Count > 0;

            if (WizardState.IsResuming)
            {
                // Checking Continue or Restart here also unchecks the new file button, as they
                // share one group.
                radioButton_Continue.Checked = WizardState.IsResumeContinue;
                radioButton_Restart.Checked = WizardState.IsResumeRestart;
            }
            else if (WizardState.FilePath.NotNullOrEmpty())
            {
                textBox_FilePath.Text = WizardState.FilePath;
                checkBox_FirstLineIsHeader.Checked = WizardState.FirstLineIsHeader;
                checkBox_FullRefresh.Checked = WizardState.IsFullRefresh;
            }
            if (WizardState.NumberOfThreads > 0)
            {
                // The box's Maximum comes from the configuration and may be lower than a saved
                // thread count; a Value above Maximum would throw, so it is capped.
                numericUpDown_Threads.Value = Math.Min(WizardState.NumberOfThreads, numericUpDown_Threads.Maximum);
            }
        }

        void button_Browse_Click(object sender, EventArgs e)
        {
            using (var dialog = new OpenFileDialog { Filter = "CSV files (*.csv;*.txt)|*.csv;*.txt|All files (*.*)|*.*" })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    textBox_FilePath.Text = dialog.FileName;
                    // A browsed file means a new upload, even when a row of the list is selected.
                    radioButton_NewFile.Checked = true;
                }
            }
        }

        void listView_Unfinished_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only switches away from a new file; a Restart already chosen is left as it is.
            if (listView_Unfinished.SelectedItems.Count > 0 && radioButton_NewFile.Checked)
            {
                radioButton_Continue.Checked = true;
            }
        }

        /// <summary>
        /// A new file becomes a new upload (a fresh Id) with its lines counted and its columns
        /// read; a resumed upload goes on with its saved settings and mappings.
        /// </summary>
        public override bool HandleNextButton()
        {
            if (radioButton_NewFile.Checked)
            {
                string filePath = textBox_FilePath.Text.Trim();
                // An empty path also fails this check.
                if (!File.Exists(filePath))
                {
                    MessageBox.Show(this, "Please choose an existing batch file.", MessageBoxCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }

                if (WizardState.IsResuming)
                {
                    // The state may still be the saved record taken from the list; without a new
                    // object the new file's settings would be written into that record.
                    WizardState = new BatchFileSettings();
                }
                // These must be set before ScanFile, which reads FirstLineIsHeader to decide
                // whether the first line gives the headers.
                WizardState.FirstLineIsHeader = checkBox_FirstLineIsHeader.Checked;
                WizardState.IsFullRefresh = checkBox_FullRefresh.Checked;
                WizardState.NumberOfThreads = (int)numericUpDown_Threads.Value;
                ScanFile(filePath);
                // The scan rebuilt the columns, so mappings made for an earlier file are dropped.
                WizardState.ColumnMappings = new List<ColumnMapping>();
                return true;
            }

            if (listView_Unfinished.SelectedItems.Count == 0)
            {
                MessageBox.Show(this, "Please select the upload to resume.", MessageBoxCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            // The saved record object itself becomes the state, with its settings and mappings.
            WizardState = (BatchFileSettings)listView_Unfinished.SelectedItems[0].Tag;
            WizardState.IsResuming = true;
            // Any choice other than Continue means Restart.
            WizardState.ResumeSelection = radioButton_Continue.Checked ? BatchFileSettings.eResumeOption.Continue : BatchFileSettings.eResumeOption.Restart;
            // The thread count of the box replaces the one saved with the upload.
            WizardState.NumberOfThreads = (int)numericUpDown_Threads.Value;
            return true;
        }

        /// <summary>
        /// Counts the lines and builds one FileColumn per column (numbered from 1) with its
        /// header, first value and the values that repeat in it.
        /// </summary>
        void ScanFile(string filePath)
        {
            WizardState.FilePath = filePath;
            WizardState.NumberOfBytes = new FileInfo(filePath).Length;
            // The separator is found before the loop, which splits every line with it.
            WizardState.ColumnSeparator = ColumnSeparatorFileScanner.ScanFileForColumnSeparator(filePath);

            var fileColumns = new List<FileColumn>();
            var repeatingValues = new List<Dictionary<string, RepeatingColumnValue>>();
            int linesCount = 0;
            // Blank lines are counted and parsed too; an empty line gives one empty value.
            foreach (var line in File.ReadLines(filePath))
            {
                linesCount++;
                var values = CsvLineToColumnsParser.ParseCsvLineIntoColumns(line, WizardState.ColumnSeparatorSafe);
                for (int index = 0; index < values.Length; index++)
                {
                    // A column is made when a line first has that many values, e.g. lines of 3
                    // then 5 values give 5 columns, the last two made by the second line, each
                    // named "Column n" until a header replaces it.
                    if (index == fileColumns.Count)
                    {
                        fileColumns.Add(new FileColumn { ColumnNumber = index + 1, ColumnHeader = "Column " + (index + 1), FileColumnType = FileColumn.eFileColumnType.Text });
                        repeatingValues.Add(new Dictionary<string, RepeatingColumnValue>());
                    }
                    // The header line names the columns but gives no sample and no repeating
                    // values; it is still counted in LinesCount.
                    if (linesCount == 1 && WizardState.FirstLineIsHeader)
                    {
                        fileColumns[index].ColumnHeader = values[index];
                        continue;
                    }
                    if (fileColumns[index].SampleValue == null)
                    {
                        // The first data value is kept even when it is empty.
                        fileColumns[index].SampleValue = values[index];
                    }
                    // Once the dictionary of a column is null it stays null for the rest of the
                    // file.
                    repeatingValues[index] = AddRepeatingValue(repeatingValues[index], fileColumns[index].ColumnNumber, values[index]);
                }
            }

            for (int index = 0; index < fileColumns.Count; index++)
            {
                // A column that had too many distinct values gets an empty list.
                fileColumns[index].RepeatingValues = repeatingValues[index] == null ? new List<RepeatingColumnValue>() : new List<RepeatingColumnValue>(repeatingValues[index].Values);
            }
            WizardState.LinesCount = linesCount;
            WizardState.FileColumns = fileColumns;
        }

        /// <summary>
        /// Counts the value; gives null (no repeating values) once the column has too many
        /// distinct values.
        /// </summary>
        Dictionary<string, RepeatingColumnValue> AddRepeatingValue(Dictionary<string, RepeatingColumnValue> values, int columnNumber, string value)
        {
            // A column already past the limit stays without values.
            if (values == null) return null;

            RepeatingColumnValue found;
            if (values.TryGetValue(value, out found))
            {
                found.NumberFound++;
                return values;
            }
            // With 200 distinct values kept, a 201st distinct value drops them all; repeats of
            // values already kept still count before that.
            if (values.Count == MaximumRepeatingValues) return null;

            // IDs follow the order of first appearance, from 1.
            values.Add(value, new RepeatingColumnValue { ID = values.Count + 1, FileColumnId = columnNumber, Value = value, NumberFound = 1 });
            return values;
        }

        #endregion
    }
}
