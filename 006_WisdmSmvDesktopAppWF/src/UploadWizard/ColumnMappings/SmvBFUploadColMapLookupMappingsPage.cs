/*
 * Shows one wizard page where each distinct value in a source file column gets a lookup mapping,
 * and keeps those mappings in the column mapping's CustomLookupValues. OnLoad fills read-only
 * details and counts, then builds grid rows sorted by file value, each row carrying its record in
 * the item Tag. An edit dialog, or IPSG best-match auto mapping, changes rows; the stored lookups
 * are then rebuilt from every grid row, and the complete and remaining counts are recomputed from
 * those stored lookups. HandleNextButton holds the wizard back while any value is unmapped, and
 * UpdateStateBeforeClose writes the grid back once more.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using WisdmDesktopAppShared.DAL;
using WisdmDesktopAppShared.DAL.BatchFiles;
using WisdmDesktopAppShared.Utilities;
using WisdmSmvDesktopAppWF.DAL;


namespace WisdmSmvDesktopAppWF.UploadWizard.ColumnMappings
{
    public class SmvBFUploadColMapLookupMappingsPage : SmvBFUploadColMapWizardBasePage
    {
        private IContainer components;
        private Label label1;
        private GroupBox groupBox1;
        private TextBox textBox_DisplayType;
        private Label label6;
        private TextBox textBox_IsRequired;
        private Label label5;
        private TextBox textBox_ColumnType;
        private Label label4;
        private TextBox textBox_ColumnName;
        private Label label3;
        private GroupBox groupBox3;
        private TextBox textBox_FileColumn;
        private Label label2;
        private TextBox textBox_SourceType;
        private Label label10;
        private Label label7;
        /// <summary>
        /// Each row's Tag holds its SmvBFUColLookupMapsListViewItemRecord, and
        /// BuildNewCustomLookupValues reads those records, so the grid is the working copy of the
        /// mappings.
        /// </summary>
        private ListView listView_Lookups;
        private Label label8;
        private Button button_Edit;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private GroupBox groupBox2;
        private TextBox textBox_NumberRemaining;
        private Label label12;
        private TextBox textBox_NumberComplete;
        private Label label11;
        private TextBox textBox_NumberInFile;
        private Label label9;
        private TextBox textBox_TranslationType;
        private Label label13;
        private ColumnHeader columnHeader4;
        private Label label14;
        private Button button_AutoMap;

        /// <summary>
        /// Only the controls are built here; their contents are filled in OnLoad.
        /// </summary>
        public SmvBFUploadColMapLookupMappingsPage(WisdmDesktopAppShared.DAL.BatchFiles.ColumnMapping columnMapping) : base(columnMapping) { InitializeComponent();  }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            textBox_ColumnName.Text = ThisColumnMapping.TargetColumn.DisplayName;
            textBox_IsRequired.Text = ThisColumnMapping.TargetColumn.Required ? "Yes" : "No";
            // Enum.GetName returns null for a value with no defined name, such as a combination of
            // flags, which leaves the box empty.
            textBox_ColumnType.Text = Enum.GetName(ThisColumnMapping.TargetColumn.DataType.GetType(), ThisColumnMapping.TargetColumn.DataType);
            textBox_DisplayType.Text = Enum.GetName(ThisColumnMapping.TargetColumn.DisplayDataType.GetType(), ThisColumnMapping.TargetColumn.DisplayDataType);
            textBox_SourceType.Text = Enum.GetName(ThisColumnMapping.SourceType.GetType(), ThisColumnMapping.SourceType);
            textBox_TranslationType.Text = Enum.GetName(ThisColumnMapping.TranslationType.GetType(), ThisColumnMapping.TranslationType);
            // The null-conditional chain leaves the box empty when no file column has been chosen.
            textBox_FileColumn.Text = ThisColumnMapping?.SourceFileColumn?.ColumnHeader;

            textBox_NumberInFile.Text = GetNumberOfMappingsInFile();
            textBox_NumberComplete.Text = GetNumberOfMappingsComplete();
            int numRemaining = GetNumberOfMappingsRemainingAsInt();
            textBox_NumberRemaining.Text = numRemaining.ToString();

            PopulateListOfMappings(BuildListviewRecordsSorted());

            // Auto mapping is offered only for IPSG lookups with at least one unmapped value.
            if (numRemaining > 0 && ThisColumnMapping.TargetColumn.IsIpsgLookup())
            {
                string message = 
                    $"There are {numRemaining} remaining mappings to define. Would you like to automatically map them to the IPSG table?";
                if (MessageBox.Show(this, message, MessageBoxCaption,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // Accepting replaces every row's mapped value with the best-match result,
                    // including rows that already had a stored mapping.
                    PopulateListOfMappings(BuildListviewRecordsSorted(true));
                    // Stored lookups must be rebuilt before UpdateStatistics, because the counts
                    // read CustomLookupValues rather than the grid.
                    ThisColumnMapping.CustomLookupValues = BuildNewCustomLookupValues();
                    UpdateStatistics();
                }
            }

        }

        private string GetNumberOfMappingsRemaining()
        {
            return GetNumberOfMappingsRemainingAsInt().ToString("N0");
        }

        /// <summary>
        /// Remaining is the number of distinct file values minus those with a non-empty mapping.
        /// For example, 12 values with 9 mapped leaves 3. HandleNextButton blocks the step while
        /// this is above zero.
        /// </summary>
        private int GetNumberOfMappingsRemainingAsInt()
        {
            int numComplete = GetNumberOfMappingsCompleteAsInt();
            return GetNumberOfMappingsInFileAsInt() - numComplete;
        }

        private int GetNumberOfMappingsInFileAsInt()
        {
            // When SourceFileColumn is null the Count expression is null, the int pattern fails,
            // and the count is 0.
            if (ThisColumnMapping.SourceFileColumn?.RepeatingValues.Count is int c)
                return c;
            return 0;
        }

        private int GetNumberOfMappingsCompleteAsInt()
        {
            // For example, file values A, B and C with stored lookups A to x and D to y give 1
            // complete and 2 remaining, since D is ignored.
            int numResult = 0;
            // Only the file's values count: a stored mapping of a value the file does not hold
            // completes nothing.
            foreach (RepeatingColumnValue repeatingColumnValue in ThisColumnMapping.SourceFileColumn?.RepeatingValues ?? new List<RepeatingColumnValue>())
            {
                // A stored mapping with an empty target value counts as incomplete.
                if (!string.IsNullOrEmpty(FindCurrentMappedValue(repeatingColumnValue.Value))) numResult++;
            }
            return numResult;
        }

        private string GetNumberOfMappingsComplete()
        {
            return GetNumberOfMappingsCompleteAsInt().ToString("N0");
        }

        /// <summary>
        /// Get the number from the file of the items found. May be null if the information cannot be found.
        /// </summary>
        private string GetNumberOfMappingsInFile()
        {
            return ThisColumnMapping?.SourceFileColumn?.RepeatingValues.Count.ToString("N0");
        }

        private void PopulateListOfMappings(List<SmvBFUColLookupMapsListViewItemRecord> listviewRecords)
        {
            listView_Lookups.Columns.Clear();

            const int totalColumns = 5;
            // Integer division: a 627-pixel list gives five columns of 125. For non-IPSG lookups
            // only four are added, so some width stays unused.
            int colWidth = listView_Lookups.Width / totalColumns;

            listView_Lookups.Columns.Add(new ColumnHeader { Text = @"Number", Width = colWidth});
            listView_Lookups.Columns.Add(new ColumnHeader { Text = @"File Value", Width = colWidth});
            listView_Lookups.Columns.Add(new ColumnHeader {Text = @"Number Found", Width = colWidth});
            // For IPSG lookups the mapped value is shown as an IPSG code, with its English name in
            // a fifth column.
            if (ThisColumnMapping.TargetColumn.IsIpsgLookup())
            {
                listView_Lookups.Columns.Add(new ColumnHeader { Text = @"IPSG Code", Width = colWidth });
                listView_Lookups.Columns.Add(new ColumnHeader { Text = @"English Name", Width = colWidth });
            }
            else
            {
                listView_Lookups.Columns.Add(new ColumnHeader { Text = @"Mapped Value", Width = colWidth });
            }

            listView_Lookups.Items.Clear();
            if (listviewRecords != null)
            {
                int ctr = 0;
                foreach (SmvBFUColLookupMapsListViewItemRecord listviewRecord in listviewRecords)
                {
                    ctr++;
                    // The shown number is the position after sorting, not the record's RowNumber,
                    // which was set in file order.
                    ListViewItem item = new ListViewItem() {Text = ctr.ToString(), Tag = listviewRecord};
                    listView_Lookups.Items.Add(item);
                    item.SubItems.Add(new ListViewItem.ListViewSubItem() {Text = listviewRecord.FileValue});
                    item.SubItems.Add(new ListViewItem.ListViewSubItem() {Text = listviewRecord.NumberOfOccurancesInFile.ToString("N0")});
                    // Sub-item order is fixed: 1 file value, 2 count, 3 mapped value, 4 English
                    // name. UpdateSelectedListViewItem writes to indexes 3 and 4 by position.
                    item.SubItems.Add(new ListViewItem.ListViewSubItem() {Text = listviewRecord.MappedValue});
                    if (ThisColumnMapping.TargetColumn.IsIpsgLookup())
                    {
                        // The English name is looked up from the column's IPSG table using the
                        // mapped code.
                        item.SubItems.Add(new ListViewItem.ListViewSubItem()
                        {Text = SmvRecordLookupTablesAccessor.GetNameForValueByIpsgTableName2(
                            ThisColumnMapping.TargetColumn.LookupTableName, listviewRecord.MappedValue)});
                    }
                }
            }
        }

        /// <summary>
        /// This method is used for infection_control_table lookups as well as the others. It will look up the current value in the
        /// custom lookup table and use that value.
        /// </summary>
        private List<SmvBFUColLookupMapsListViewItemRecord> BuildListviewRecordsSorted(bool findBestMatch = false)
        {
            List<SmvBFUColLookupMapsListViewItemRecord> listResult = BuildListviewRecords(findBestMatch);
            listResult?.Sort(delegate(SmvBFUColLookupMapsListViewItemRecord left, SmvBFUColLookupMapsListViewItemRecord right)
            {
                // Rows are ordered by file value with the culture-aware string comparison. That
                // order decides the row numbers and the order of rebuilt CustomLookupValues.
                return left.FileValue.CompareTo(right.FileValue);
            }); 
            return listResult;
        }

        /// <summary>
        /// This method is used for infection_control_table lookups as well as the others. It will look up the current value in the
        /// custom lookup table and use that value.
        /// </summary>
        private List<SmvBFUColLookupMapsListViewItemRecord> BuildListviewRecords(bool findBestMatch = false)
        {
            var listviewRecords = new List<SmvBFUColLookupMapsListViewItemRecord>();
            // With no file column or no repeating values the result is an empty list, so the grid
            // shows no rows.
            if (ThisColumnMapping.SourceFileColumn != null && ThisColumnMapping.SourceFileColumn.RepeatingValues != null)
            {
                int ctr = 0;
                foreach (RepeatingColumnValue repeatingColumnValue in ThisColumnMapping.SourceFileColumn.RepeatingValues)
                {
                    ctr++;
                    // One record is made per distinct file value, with the number of times that
                    // value occurs in the file.
                    var listviewRecord = new SmvBFUColLookupMapsListViewItemRecord { RowNumber = ctr, FileValue = repeatingColumnValue.Value, NumberOfOccurancesInFile = repeatingColumnValue.NumberFound};
                    if (ThisColumnMapping.TargetColumn.IsIpsgLookup() && findBestMatch)
                    {
                        string ipsgTable = ThisColumnMapping.TargetColumn.LookupTableName;
                        // The table's records are fetched and passed to FindBestMatch with the
                        // table name and the file value. Whatever it returns becomes the mapped
                        // value, without checking the existing mapping.
                        List<LookupRecord> ipsgRecords = SmvRecordLookupTablesAccessor.GetLookupRecordsForIpsgTableName(ipsgTable);
                        listviewRecord.MappedValue = IpsgLookupMatchFinder.FindBestMatch(ipsgTable, ipsgRecords, repeatingColumnValue.Value);
                    }
                    else
                    {
                        // Without auto matching, a row starts from its stored mapping, or empty
                        // text when there is none.
                        listviewRecord.MappedValue = FindCurrentMappedValue(repeatingColumnValue.Value);
                    }
                    listviewRecords.Add(listviewRecord);
                }
            }
            return listviewRecords;
        }

        private string FindCurrentMappedValue(string sourceValue)
        {
            if (ThisColumnMapping.HasCustomLookupValues)
            {
                foreach (CustomLookup customLookup in ThisColumnMapping.CustomLookupValues)
                {
                    // The first stored lookup whose source equals the value wins. The comparison
                    // is exact and case-sensitive, so "abc" does not match "ABC".
                    if (customLookup.SourceValue == sourceValue) return customLookup.TargetValue;
                }
            }
            return string.Empty;
        }

        private void listView_Lookups_DoubleClick(object sender, EventArgs e) { EditSelectedLookupMapping(); }
        private void button_Edit_Click(object sender, EventArgs e) { EditSelectedLookupMapping(); }

        private void EditSelectedLookupMapping()
        {
            SmvBFUColLookupMapsListViewItemRecord selectedItem = GetSelectedLookupMapping();
            // Without a selection the user is told to pick a row, and nothing changes.
            if (selectedItem == null)
            {
                string message = "You must first select a mapping to edit from the list above.";
                MessageBox.Show(this, message, MessageBoxCaption,
                    MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }

            // if ipsg type of lookup, do this one. Otherwise use the do-it-yourself style dialog.
            if (ThisColumnMapping.TargetColumn.IsIpsgLookup())
            {
                var valueSelectForm = new SmvBFUpldColLookupValueSelectDialog(selectedItem, ThisColumnMapping);
                if (valueSelectForm.ShowDialog(this) == DialogResult.OK)
                {
                    UpdateSelectedListViewItem(valueSelectForm.ResultCustomLookup);
                    UpdateCustomLookupMappingInColumnMapping(valueSelectForm.ResultCustomLookup);
                    UpdateStatistics();
                }            }
            else
            {
                var valueSelectForm = new SmvBFUpldColLookupValueEnterDialog(selectedItem, ThisColumnMapping);
                if (valueSelectForm.ShowDialog(this) == DialogResult.OK)
                {
                    UpdateSelectedListViewItem(valueSelectForm.ResultCustomLookup);
                    UpdateCustomLookupMappingInColumnMapping(valueSelectForm.ResultCustomLookup);
                    UpdateStatistics();
                }
                
            }
        }

        private void UpdateStatistics()
        {
            textBox_NumberComplete.Text = GetNumberOfMappingsComplete();
            textBox_NumberRemaining.Text = GetNumberOfMappingsRemaining();
        }

        private void UpdateCustomLookupMappingInColumnMapping(CustomLookup resultingCustomLookup)
        {
            // The whole list is rebuilt from every grid row, not patched for the one edited entry,
            // so the stored lookups mirror the grid exactly.
            ThisColumnMapping.CustomLookupValues = BuildNewCustomLookupValues();
        }

        private void UpdateSelectedListViewItem(CustomLookup resultCustomLookup)
        {
            // This is called only after EditSelectedLookupMapping has found a selected row, so
            // index 0 exists.
            ListViewItem selectedItem = listView_Lookups?.SelectedItems[0];
            if (selectedItem != null)
            {
                var selectedLookup = (SmvBFUColLookupMapsListViewItemRecord) selectedItem.Tag;
                if (selectedLookup != null && resultCustomLookup != null)
                {
                    // The record in the Tag is updated as well as the visible text, because
                    // BuildNewCustomLookupValues reads the record, not the cell text.
                    selectedLookup.MappedValue = resultCustomLookup.TargetValue;
                    selectedItem.SubItems[3].Text = resultCustomLookup.TargetValue;
                    if (ThisColumnMapping.TargetColumn.IsIpsgLookup())
                    {
                        var result = SmvRecordLookupTablesAccessor.GetNameForValueByIpsgTableName2(
                            ThisColumnMapping.TargetColumn.LookupTableName,
                            resultCustomLookup.TargetValue);
                        // The English name is refreshed so it matches the newly chosen IPSG code.
                        selectedItem.SubItems[4].Text = result;
                    }
                }
            }
        }

        private SmvBFUColLookupMapsListViewItemRecord GetSelectedLookupMapping()
        {
            // When several rows are selected, only the first one is edited.
            if (listView_Lookups.SelectedItems != null &&
                listView_Lookups.SelectedItems.Count > 0)
            {
                ListViewItem item = listView_Lookups.SelectedItems[0];
                if (item != null)
                {
                    return (SmvBFUColLookupMapsListViewItemRecord)item.Tag;
                }
            }
            return null;
        }

        public override bool HandleNextButton()
        {
            // Remaining is computed from the stored lookups, which every edit and auto-map path
            // rebuilds from the grid before this runs.
            int remaining = GetNumberOfMappingsRemainingAsInt();
            if (remaining > 0)
            {
                string message = $"There are {remaining} remaining to be mapped.";

                MessageBox.Show(this, message, MessageBoxCaption,
                    MessageBoxButtons.OK, MessageBoxIcon.Stop);
                // Returning false keeps the wizard on this page.
                return false;
            }

            return true;
        }

        public override void UpdateStateBeforeClose()
        {
            base.UpdateStateBeforeClose();
            // The grid's mappings replace whatever CustomLookupValues held, so it always holds
            // exactly one entry per grid row.
            ThisColumnMapping.CustomLookupValues = BuildNewCustomLookupValues();
        }

        private List<CustomLookup> BuildNewCustomLookupValues()
        {
            var customLookupValues = new List<CustomLookup>();
            foreach(ListViewItem lvi in listView_Lookups.Items)
            {
                // Rows added by PopulateListOfMappings always carry a record, so a null entry
                // comes only from a row without a Tag.
                CustomLookup customLookup = BuildCustomLookupFromListViewItem(lvi);
                customLookupValues.Add(customLookup);
            }
            return customLookupValues;
        }

        private CustomLookup BuildCustomLookupFromListViewItem(ListViewItem item)
        {
            var record = (SmvBFUColLookupMapsListViewItemRecord) item.Tag;
            if (record != null)
            {
                return new CustomLookup
                {
                    SourceValue = record.FileValue,
                    TargetValue = record.MappedValue
                };
            }
            return null;
        }

        private void button_AutoMap_Click(object sender, EventArgs e)
        {
            // For non-IPSG lookups the click does nothing and shows no message.
            if (!ThisColumnMapping.TargetColumn.IsIpsgLookup()) return;

            string message = $"This will scan the {ThisColumnMapping.TargetColumn.LookupTableName} lookup table for likely matches to each file value.\n Do you want to proceed?";
            if (MessageBox.Show(this, message, MessageBoxCaption,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;
            
            // Same sequence as accepting the offer in OnLoad: rebuild rows with best matches,
            // store them, then refresh the counts.
            PopulateListOfMappings(BuildListviewRecordsSorted(true));
            ThisColumnMapping.CustomLookupValues = BuildNewCustomLookupValues();
            UpdateStatistics();
        }

        protected override void Dispose(bool disposing)
        {
            // Releases the container's components along with the control.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets up the fixed page layout and wires Edit, list double-click and Auto Map to their
        /// handlers. The four designer columns here are cleared and replaced by
        /// PopulateListOfMappings when the page loads.
        /// </summary>
        private void InitializeComponent()
        {
            this.label8 = new Label();
            this.button_Edit = new Button();
            this.groupBox2 = new GroupBox();
            this.textBox_NumberRemaining = new TextBox();
            this.label12 = new Label();
            this.textBox_NumberComplete = new TextBox();
            this.label11 = new Label();
            this.textBox_NumberInFile = new TextBox();
            this.label9 = new Label();
            this.listView_Lookups = new ListView();
            this.columnHeader1 = new ColumnHeader();
            this.columnHeader2 = new ColumnHeader();
            this.columnHeader3 = new ColumnHeader();
            this.columnHeader4 = new ColumnHeader();
            this.label7 = new Label();
            this.groupBox3 = new GroupBox();
            this.textBox_TranslationType = new TextBox();
            this.label13 = new Label();
            this.textBox_FileColumn = new TextBox();
            this.label2 = new Label();
            this.textBox_SourceType = new TextBox();
            this.label10 = new Label();
            this.groupBox1 = new GroupBox();
            this.textBox_DisplayType = new TextBox();
            this.label6 = new Label();
            this.textBox_IsRequired = new TextBox();
            this.label5 = new Label();
            this.textBox_ColumnType = new TextBox();
            this.label4 = new Label();
            this.textBox_ColumnName = new TextBox();
            this.label3 = new Label();
            this.label1 = new Label();
            this.label14 = new Label();
            this.button_AutoMap = new Button();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label8
            // 
            this.label8.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.label8.Location = new Point(5, 499);
            this.label8.Name = "label8";
            this.label8.Size = new Size(162, 23);
            this.label8.TabIndex = 14;
            this.label8.Text = "Edit selected . . . . . . . . .";
            // 
            // button_Edit
            // 
            this.button_Edit.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.button_Edit.Location = new Point(173, 499);
            this.button_Edit.Name = "button_Edit";
            this.button_Edit.Size = new Size(80, 25);
            this.button_Edit.TabIndex = 13;
            this.button_Edit.Text = "Edit...";
            this.button_Edit.UseVisualStyleBackColor = true;
            this.button_Edit.Click += new EventHandler(this.button_Edit_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.groupBox2.Controls.Add(this.textBox_NumberRemaining);
            this.groupBox2.Controls.Add(this.label12);
            this.groupBox2.Controls.Add(this.textBox_NumberComplete);
            this.groupBox2.Controls.Add(this.label11);
            this.groupBox2.Controls.Add(this.textBox_NumberInFile);
            this.groupBox2.Controls.Add(this.label9);
            this.groupBox2.Location = new Point(2, 524);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(635, 53);
            this.groupBox2.TabIndex = 12;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Statistics:";
            // 
            // textBox_NumberRemaining
            // 
            this.textBox_NumberRemaining.Location = new Point(506, 18);
            this.textBox_NumberRemaining.Name = "textBox_NumberRemaining";
            this.textBox_NumberRemaining.ReadOnly = true;
            this.textBox_NumberRemaining.Size = new Size(81, 22);
            this.textBox_NumberRemaining.TabIndex = 11;
            // 
            // label12
            // 
            this.label12.Location = new Point(409, 21);
            this.label12.Name = "label12";
            this.label12.Size = new Size(91, 20);
            this.label12.TabIndex = 10;
            this.label12.Text = "Remaining";
            this.label12.TextAlign = ContentAlignment.TopRight;
            // 
            // textBox_NumberComplete
            // 
            this.textBox_NumberComplete.Location = new Point(309, 18);
            this.textBox_NumberComplete.Name = "textBox_NumberComplete";
            this.textBox_NumberComplete.ReadOnly = true;
            this.textBox_NumberComplete.Size = new Size(80, 22);
            this.textBox_NumberComplete.TabIndex = 9;
            // 
            // label11
            // 
            this.label11.Location = new Point(215, 21);
            this.label11.Name = "label11";
            this.label11.Size = new Size(88, 17);
            this.label11.TabIndex = 8;
            this.label11.Text = "Complete";
            this.label11.TextAlign = ContentAlignment.TopRight;
            // 
            // textBox_NumberInFile
            // 
            this.textBox_NumberInFile.Location = new Point(129, 18);
            this.textBox_NumberInFile.Name = "textBox_NumberInFile";
            this.textBox_NumberInFile.ReadOnly = true;
            this.textBox_NumberInFile.Size = new Size(80, 22);
            this.textBox_NumberInFile.TabIndex = 7;
            // 
            // label9
            // 
            this.label9.Location = new Point(19, 18);
            this.label9.Name = "label9";
            this.label9.Size = new Size(104, 17);
            this.label9.TabIndex = 6;
            this.label9.Text = "Number In File";
            this.label9.TextAlign = ContentAlignment.TopRight;
            // 
            // listView_Lookups
            // 
            this.listView_Lookups.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.listView_Lookups.Columns.AddRange(new ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4});
            this.listView_Lookups.FullRowSelect = true;
            this.listView_Lookups.HideSelection = false;
            this.listView_Lookups.Location = new Point(8, 330);
            this.listView_Lookups.Name = "listView_Lookups";
            this.listView_Lookups.Size = new Size(627, 163);
            this.listView_Lookups.TabIndex = 11;
            this.listView_Lookups.UseCompatibleStateImageBehavior = false;
            this.listView_Lookups.View = View.Details;
            this.listView_Lookups.DoubleClick += new EventHandler(this.listView_Lookups_DoubleClick);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Number";
            this.columnHeader1.Width = 70;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "File Value";
            this.columnHeader2.Width = 200;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Mapped Value";
            this.columnHeader3.Width = 200;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "Number Found";
            this.columnHeader4.Width = 120;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new Font("Microsoft Sans Serif", 10.2F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new Point(4, 307);
            this.label7.Name = "label7";
            this.label7.Size = new Size(145, 20);
            this.label7.TabIndex = 10;
            this.label7.Text = "Lookup Mappings:";
            // 
            // groupBox3
            // 
            this.groupBox3.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.groupBox3.Controls.Add(this.textBox_TranslationType);
            this.groupBox3.Controls.Add(this.label13);
            this.groupBox3.Controls.Add(this.textBox_FileColumn);
            this.groupBox3.Controls.Add(this.label2);
            this.groupBox3.Controls.Add(this.textBox_SourceType);
            this.groupBox3.Controls.Add(this.label10);
            this.groupBox3.Location = new Point(8, 184);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new Size(627, 120);
            this.groupBox3.TabIndex = 9;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Selections:";
            // 
            // textBox_TranslationType
            // 
            this.textBox_TranslationType.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.textBox_TranslationType.Location = new Point(129, 83);
            this.textBox_TranslationType.Name = "textBox_TranslationType";
            this.textBox_TranslationType.ReadOnly = true;
            this.textBox_TranslationType.Size = new Size(492, 22);
            this.textBox_TranslationType.TabIndex = 7;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new Point(6, 83);
            this.label13.Name = "label13";
            this.label13.Size = new Size(115, 17);
            this.label13.TabIndex = 6;
            this.label13.Text = "Translation Type";
            // 
            // textBox_FileColumn
            // 
            this.textBox_FileColumn.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.textBox_FileColumn.Location = new Point(129, 55);
            this.textBox_FileColumn.Name = "textBox_FileColumn";
            this.textBox_FileColumn.ReadOnly = true;
            this.textBox_FileColumn.Size = new Size(492, 22);
            this.textBox_FileColumn.TabIndex = 5;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(6, 58);
            this.label2.Name = "label2";
            this.label2.Size = new Size(104, 17);
            this.label2.TabIndex = 4;
            this.label2.Text = "Source Column";
            // 
            // textBox_SourceType
            // 
            this.textBox_SourceType.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.textBox_SourceType.Location = new Point(129, 27);
            this.textBox_SourceType.Name = "textBox_SourceType";
            this.textBox_SourceType.ReadOnly = true;
            this.textBox_SourceType.Size = new Size(491, 22);
            this.textBox_SourceType.TabIndex = 1;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new Point(6, 32);
            this.label10.Name = "label10";
            this.label10.Size = new Size(89, 17);
            this.label10.TabIndex = 0;
            this.label10.Text = "Source Type";
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.groupBox1.Controls.Add(this.textBox_DisplayType);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.textBox_IsRequired);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.textBox_ColumnType);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.textBox_ColumnName);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Location = new Point(8, 41);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(627, 137);
            this.groupBox1.TabIndex = 8;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Target SMV Column";
            // 
            // textBox_DisplayType
            // 
            this.textBox_DisplayType.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.textBox_DisplayType.Location = new Point(129, 81);
            this.textBox_DisplayType.Name = "textBox_DisplayType";
            this.textBox_DisplayType.ReadOnly = true;
            this.textBox_DisplayType.Size = new Size(492, 22);
            this.textBox_DisplayType.TabIndex = 2;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new Point(7, 81);
            this.label6.Name = "label6";
            this.label6.Size = new Size(90, 17);
            this.label6.TabIndex = 6;
            this.label6.Text = "Display Type";
            // 
            // textBox_IsRequired
            // 
            this.textBox_IsRequired.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.textBox_IsRequired.Location = new Point(129, 109);
            this.textBox_IsRequired.Name = "textBox_IsRequired";
            this.textBox_IsRequired.ReadOnly = true;
            this.textBox_IsRequired.Size = new Size(492, 22);
            this.textBox_IsRequired.TabIndex = 3;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new Point(7, 109);
            this.label5.Name = "label5";
            this.label5.Size = new Size(88, 17);
            this.label5.TabIndex = 4;
            this.label5.Text = "Is Required?";
            // 
            // textBox_ColumnType
            // 
            this.textBox_ColumnType.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.textBox_ColumnType.Location = new Point(129, 53);
            this.textBox_ColumnType.Name = "textBox_ColumnType";
            this.textBox_ColumnType.ReadOnly = true;
            this.textBox_ColumnType.Size = new Size(492, 22);
            this.textBox_ColumnType.TabIndex = 1;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(7, 53);
            this.label4.Name = "label4";
            this.label4.Size = new Size(91, 17);
            this.label4.TabIndex = 2;
            this.label4.Text = "Column Type";
            // 
            // textBox_ColumnName
            // 
            this.textBox_ColumnName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.textBox_ColumnName.Location = new Point(129, 25);
            this.textBox_ColumnName.Name = "textBox_ColumnName";
            this.textBox_ColumnName.ReadOnly = true;
            this.textBox_ColumnName.Size = new Size(492, 22);
            this.textBox_ColumnName.TabIndex = 0;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(7, 25);
            this.label3.Name = "label3";
            this.label3.Size = new Size(96, 17);
            this.label3.TabIndex = 0;
            this.label3.Text = "Column Name";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Microsoft Sans Serif", 13.8F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new Point(3, 0);
            this.label1.Name = "label1";
            this.label1.Size = new Size(281, 29);
            this.label1.TabIndex = 7;
            this.label1.Text = "Define Lookup Mappings";
            // 
            // label14
            // 
            this.label14.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.label14.Location = new Point(350, 501);
            this.label14.Name = "label14";
            this.label14.Size = new Size(178, 23);
            this.label14.TabIndex = 18;
            this.label14.Text = "Automatically map values";
            // 
            // button_AutoMap
            // 
            this.button_AutoMap.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.button_AutoMap.Location = new Point(534, 499);
            this.button_AutoMap.Name = "button_AutoMap";
            this.button_AutoMap.Size = new Size(97, 25);
            this.button_AutoMap.TabIndex = 17;
            this.button_AutoMap.Text = "Auto Map";
            this.button_AutoMap.UseVisualStyleBackColor = true;
            this.button_AutoMap.Click += new EventHandler(this.button_AutoMap_Click);
            // 
            // SmvBFUploadColMapLookupMappingsPage
            // 
            this.AutoScaleDimensions = new SizeF(8F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.label14);
            this.Controls.Add(this.button_AutoMap);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.button_Edit);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.listView_Lookups);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.label1);
            this.Name = "SmvBFUploadColMapLookupMappingsPage";
            this.Size = new Size(638, 576);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
