/*
 * Lets the user pick the IPSG code for one file value of a column mapping. OnLoad reads the target
 * column of the mapping, fills the combo box from that column's lookup table and preselects the
 * value already mapped; OK builds a CustomLookup from the file value and the chosen code, which
 * the caller reads after the dialog closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using WisdmDesktopAppShared.DAL.BatchFiles;
using WisdmDesktopAppShared.Utilities;
using WisdmSmvDesktopAppWF.DAL;

namespace WisdmSmvDesktopAppWF.UploadWizard.ColumnMappings
{
    /// <summary>
    /// Modal dialog that maps one file value to a code of the target column's IPSG lookup table,
    /// picked from a combo box of that table.
    /// </summary>
    public class SmvBFUpldColLookupValueSelectDialog : Form
    {
        /// <summary>
        /// The row being mapped; its file value and current mapped value fill the dialog.
        /// </summary>
        private SmvBFUColLookupMapsListViewItemRecord RecordToMap;
        private ColumnMapping ParentColumnMapping;
        /// <summary>
        /// Stays null unless OK is pressed.
        /// </summary>
        public CustomLookup ResultCustomLookup;

        private Label label_Column;
        private Label label7;
        private TextBox textBox_FileValue;
        private Label label1;
        private ComboBox comboBox_MappedValue;
        private Button button_OK;
        private Button button_Cancel;

        /// <summary>
        /// The fields are set after InitializeComponent but before the dialog is shown, and OnLoad
        /// depends on them.
        /// </summary>
        public SmvBFUpldColLookupValueSelectDialog(SmvBFUColLookupMapsListViewItemRecord recordToMap, ColumnMapping parentColumnMapping)
        {
            InitializeComponent();
            RecordToMap = recordToMap;
            ParentColumnMapping = parentColumnMapping;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            Text = FormUtilities.AmmendDialogTitle(Text);
            RecordColumn target = ParentColumnMapping.TargetColumn;
            label_Column.Text = $"Target SMV column: {target.DisplayName} (IPSG table {target.LookupTableName})";
            textBox_FileValue.Text = RecordToMap.FileValue;
            // A table that can not be read leaves the list empty.
            var lookups = SmvRecordLookupTablesAccessor.GetLookupsForIpsgTableName(target.LookupTableName);
            if (lookups != null) comboBox_MappedValue.Items.AddRange(lookups.ToArray());
            // Preselects the code the value is already mapped to, if any.
            FormUtilities.SetComboboxSelection(comboBox_MappedValue, RecordToMap.MappedValue);
        }

        private void button_OK_Click(object sender, EventArgs e)
        {
            // The OK button's DialogResult closes the dialog after this handler, so the result is
            // ready when ShowDialog returns OK.
            ResultCustomLookup = new CustomLookup
            {
                SourceValue = RecordToMap.FileValue,
                TargetValue = FormUtilities.GetSelectedCodeFromLookupCombobox(comboBox_MappedValue)
            };
        }

        private void InitializeComponent()
        {
            label_Column = new Label { Name = "label_Column", Location = new Point(12, 12), Size = new Size(500, 20) };
            label7 = new Label { Name = "label7", Text = "File Value", Location = new Point(12, 47), Size = new Size(110, 20) };
            textBox_FileValue = new TextBox { Name = "textBox_FileValue", ReadOnly = true, Location = new Point(125, 44), Size = new Size(387, 22) };
            label1 = new Label { Name = "label1", Text = "IPSG Code", Location = new Point(12, 79), Size = new Size(110, 20) };
            comboBox_MappedValue = new ComboBox { Name = "comboBox_MappedValue", DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(125, 76), Size = new Size(387, 24) };
            button_OK = new Button { Name = "button_OK", Text = "&OK", DialogResult = DialogResult.OK, Location = new Point(176, 120), Size = new Size(80, 30) };
            button_OK.Click += button_OK_Click;
            button_Cancel = new Button { Name = "button_Cancel", Text = "&Cancel", DialogResult = DialogResult.Cancel, Location = new Point(268, 120), Size = new Size(80, 30) };
            AcceptButton = button_OK;
            CancelButton = button_Cancel;
            ClientSize = new Size(524, 162);
            Controls.AddRange(new Control[] { label_Column, label7, textBox_FileValue, label1, comboBox_MappedValue, button_OK, button_Cancel });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            Name = "SmvBFUpldColLookupValueSelectDialog";
            StartPosition = FormStartPosition.CenterParent;
            Text = "SMV Column Lookup Mapping Selection";
        }
    }
}
