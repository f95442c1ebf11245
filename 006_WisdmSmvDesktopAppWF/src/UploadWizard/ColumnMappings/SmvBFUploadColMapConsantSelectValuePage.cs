using System.Windows.Forms;
using WisdmDesktopAppShared.DAL.BatchFiles;

namespace WisdmSmvDesktopAppWF.UploadWizard.ColumnMappings
{
    /// <summary>
    /// Column mapping wizard page for a constant of a Y/N column: the value is picked, not typed,
    /// and needs no translation, so the wizard finishes after this page.
    /// </summary>
    public class SmvBFUploadColMapConsantSelectValuePage : SmvBFUploadColMapWizardBasePage
    {
        private ComboBox comboBox_ConstantValue;

        public SmvBFUploadColMapConsantSelectValuePage(ColumnMapping columnMapping) : base(columnMapping)
        {
            AddTitle("Constant Value", "Select the value that every uploaded record gets in this column.");
            AddControl(new Label { Text = "Constant Value" }, "label_ConstantValue", 8, 103, 120);
            comboBox_ConstantValue = AddControl(new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList },
                "comboBox_ConstantValue", 130, 100, 100);
            comboBox_ConstantValue.Items.AddRange(new object[] { "Y", "N" });
            comboBox_ConstantValue.SelectedItem = ThisColumnMapping.ConstantValue;
        }

        public override bool HandleNextButton()
        {
            if (comboBox_ConstantValue.SelectedItem == null)
                return RefuseNext("Select the constant value.");
            ThisColumnMapping.ConstantValue = (string)comboBox_ConstantValue.SelectedItem;
            ThisColumnMapping.TranslationType = ColumnMapping.eTranslationType.Copy;
            return true;
        }
    }
}
