using System;
using System.Collections.Generic;
using System.Windows.Forms;
using WisdmDesktopAppShared.DAL.BatchFiles;

namespace WisdmSmvDesktopAppWF.UploadWizard.ColumnMappings
{
    /// <summary>
    /// Column mapping wizard page for a file column: which column of the batch file holds the
    /// values. The chosen column is copied into the mapping with its repeating values, which the
    /// lookup mappings page lists.
    /// </summary>
    public class SmvBFUploadColMapFileColumnPage : SmvBFUploadColMapWizardBasePage
    {
        private Label label_File;
        private ListView listView_FileColumns;

        public SmvBFUploadColMapFileColumnPage(ColumnMapping columnMapping) : base(columnMapping)
        {
            AddTitle("Batch File Column", "Select the column of the batch file that holds the values of this column.");
            label_File = AddControl(new Label(), "label_File", 8, 85, 620);
            listView_FileColumns = AddControl(new ListView { View = View.Details, FullRowSelect = true, HideSelection = false,
                MultiSelect = false, Height = 380 }, "listView_FileColumns", 8, 110, 620);
            listView_FileColumns.Anchor |= AnchorStyles.Bottom;
            listView_FileColumns.Columns.Add("Number", 70);
            listView_FileColumns.Columns.Add("Header", 200);
            listView_FileColumns.Columns.Add("Sample Value", 250);
        }

        // Set by the wizard after construction, so the page is filled in OnLoad.
        public string BatchFilePath { get; set; }
        public bool BatchFileIsFirstLineHeaders { get; set; }
        public char BatchFileSeparatorCharacter { get; set; }
        public List<FileColumn> FileColumns { get; set; }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            label_File.Text = $"File: {BatchFilePath}   (separator '{BatchFileSeparatorCharacter}'" +
                              (BatchFileIsFirstLineHeaders ? ", first line is the header)" : ")");
            foreach (FileColumn fileColumn in FileColumns ?? new List<FileColumn>())
            {
                ListViewItem item = new ListViewItem(fileColumn.ColumnNumber.ToString()) { Tag = fileColumn };
                item.SubItems.Add(fileColumn.ColumnHeader);
                item.SubItems.Add(fileColumn.SampleValue);
                listView_FileColumns.Items.Add(item);
                item.Selected = fileColumn.ColumnNumber == ThisColumnMapping.SourceFileColumn?.ColumnNumber;
            }
        }

        public override bool HandleNextButton()
        {
            if (listView_FileColumns.SelectedItems.Count == 0)
                return RefuseNext("Select the batch file column.");
            ThisColumnMapping.SourceFileColumn = new FileColumn((FileColumn)listView_FileColumns.SelectedItems[0].Tag);
            return true;
        }
    }
}
