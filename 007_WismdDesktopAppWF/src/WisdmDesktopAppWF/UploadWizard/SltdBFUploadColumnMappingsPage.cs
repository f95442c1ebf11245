using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using VelviRa.Common;
using WisdmDesktopAppShared.DAL.BatchFiles;
using WisdmDesktopAppShared.GUI;
using WismdDesktopAppWF.UploadWizard.Data;

namespace WisdmDesktopAppWF.UploadWizard
{
    /// <summary>
    /// Step 2 of the SLTD batch upload wizard: for each SLTD record field, the file column its
    /// value is copied from, or none. The previous upload's mappings are offered again.
    /// </summary>
    public class SltdBFUploadColumnMappingsPage : SltdBFUploadWizardPageBaseControl
    {
        #region Fields

        const string NoFileColumn = "(none)";

        TableLayoutPanel tableLayoutPanel_Mappings;
        readonly List<ComboBox> comboBoxes = new List<ComboBox>();

        #endregion

        #region Constructors

        public SltdBFUploadColumnMappingsPage()
        {
            InitializeComponent();
        }

        public SltdBFUploadColumnMappingsPage(BatchFileSettings state, IParentWizard parentWizard)
            : base(state, parentWizard)
        {
            InitializeComponent();
        }

        void InitializeComponent()
        {
            var label_Title = new Label { Text = "Step 2:  Column mappings", Dock = DockStyle.Top, Height = 36, Font = new Font(Font.FontFamily, 12F, FontStyle.Bold) };
            tableLayoutPanel_Mappings = new TableLayoutPanel { Name = "tableLayoutPanel_Mappings", Dock = DockStyle.Fill, AutoScroll = true, ColumnCount = 3 };
            tableLayoutPanel_Mappings.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 200F));
            tableLayoutPanel_Mappings.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 260F));
            tableLayoutPanel_Mappings.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            Controls.Add(tableLayoutPanel_Mappings);
            Controls.Add(label_Title);
            Size = new Size(760, 460);
        }

        #endregion

        #region Methods

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            if (!WizardState.HasColumnMappings)
            {
                WizardState.ColumnMappings = BuildColumnMappings();
            }

            AddRow(new Label { Text = "SLTD record field (* required)", AutoSize = true }, new Label { Text = "File column", AutoSize = true }, new Label { Text = "Sample value", AutoSize = true });
            foreach (var columnMapping in WizardState.ColumnMappings)
            {
                var comboBox = new ComboBox { Name = "comboBox_" + columnMapping.TargetColumn.Name, DropDownStyle = ComboBoxStyle.DropDownList, Width = 250 };
                var label_Sample = new Label { AutoSize = true };
                comboBox.Items.Add(NoFileColumn);
                comboBox.Items.AddRange(WizardState.FileColumns.ToArray());
                comboBox.SelectedIndexChanged += (sender, args) => label_Sample.Text = (comboBox.SelectedItem as FileColumn)?.SampleValue;
                comboBox.SelectedItem = FindFileColumn(columnMapping);
                if (comboBox.SelectedIndex < 0) comboBox.SelectedIndex = 0;

                var text = columnMapping.TargetColumn.DisplayName + (columnMapping.TargetColumn.Required ? " *" : "");
                AddRow(new Label { Text = text, AutoSize = true }, comboBox, label_Sample);
                comboBoxes.Add(comboBox);
            }
        }

        void AddRow(Control target, Control source, Control sample)
        {
            tableLayoutPanel_Mappings.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel_Mappings.Controls.Add(target);
            tableLayoutPanel_Mappings.Controls.Add(source);
            tableLayoutPanel_Mappings.Controls.Add(sample);
        }

        /// <summary>
        /// One mapping per SLTD record field, in the table's order: carried over from the previous
        /// upload's mappings when there are any, else not mapped yet.
        /// </summary>
        List<ColumnMapping> BuildColumnMappings()
        {
            var recordColumns = SltdRecordColumnDefinitionsTable.LoadAll();
            var previousColumnMappings = ColumnMappingsArchive.LoadPreviousMappings();
            if (previousColumnMappings == null)
            {
                return BatchFileColumnMappingsUtility.BuildInitialColumnMappings(recordColumns);
            }

            var copiedColumnMappings = BatchFileColumnMappingsUtility.BuildCopyOfPreviousColumnMappings(recordColumns, WizardState.FileColumns, previousColumnMappings);
            return recordColumns.Select(column => copiedColumnMappings.First(m => m.TargetColumn.Name == column.Name)).ToList();
        }

        /// <summary>
        /// The mapped file column; a field never mapped yet gets the column with its expected
        /// header, if the file has one.
        /// </summary>
        FileColumn FindFileColumn(ColumnMapping columnMapping)
        {
            if (columnMapping.SourceType == ColumnMapping.eSourceType.Undefined)
            {
                return WizardState.FileColumns.FirstOrDefault(c => columnMapping.TargetColumn.ExpectedFileHeader.NotNullOrEmpty() && c.ColumnHeader == columnMapping.TargetColumn.ExpectedFileHeader);
            }
            if (columnMapping.SourceType != ColumnMapping.eSourceType.File_Column || !columnMapping.HasSourceFileColumn) return null;
            return WizardState.FileColumns.FirstOrDefault(c => c.ColumnNumber == columnMapping.SourceFileColumn.ColumnNumber);
        }

        public override bool HandleNextButton()
        {
            for (int index = 0; index < comboBoxes.Count; index++)
            {
                var targetColumn = WizardState.ColumnMappings[index].TargetColumn;
                if (targetColumn.Required && !(comboBoxes[index].SelectedItem is FileColumn))
                {
                    MessageBox.Show(this, string.Format("Please choose the file column of '{0}'.", targetColumn.DisplayName), MessageBoxCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// A chosen file column is copied as is; a field with none is left empty. The mappings are
        /// kept for the next upload.
        /// </summary>
        public override void UpdateStateBeforeClose()
        {
            base.UpdateStateBeforeClose();

            for (int index = 0; index < comboBoxes.Count; index++)
            {
                var columnMapping = WizardState.ColumnMappings[index];
                columnMapping.SourceFileColumn = comboBoxes[index].SelectedItem as FileColumn;
                columnMapping.SourceType = columnMapping.HasSourceFileColumn ? ColumnMapping.eSourceType.File_Column : ColumnMapping.eSourceType.Ignore;
                columnMapping.TranslationType = ColumnMapping.eTranslationType.Copy;
            }
            ColumnMappingsArchive.SaveMappings(WizardState.ColumnMappings);
        }

        #endregion
    }
}
