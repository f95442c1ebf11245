using System.Windows.Forms;
using WisdmDesktopAppShared.DAL.BatchFiles;

namespace WisdmSmvDesktopAppWF.UploadWizard.ColumnMappings
{
    /// <summary>
    /// Column mapping wizard page for a constant: the value every record gets in this column.
    /// </summary>
    public class SmvBFUploadColMapConsantEnterValuePage : SmvBFUploadColMapWizardBasePage
    {
        private TextBox textBox_ConstantValue;

        public SmvBFUploadColMapConsantEnterValuePage(ColumnMapping columnMapping) : base(columnMapping)
        {
            AddTitle("Constant Value", "Enter the value that every uploaded record gets in this column.");
            AddControl(new Label { Text = "Constant Value" }, "label_ConstantValue", 8, 103, 120);
            textBox_ConstantValue = AddControl(new TextBox { Text = ThisColumnMapping.ConstantValue },
                "textBox_ConstantValue", 130, 100, 490);
        }

        public override bool HandleNextButton()
        {
            ThisColumnMapping.ConstantValue = textBox_ConstantValue.Text;
            if (string.IsNullOrEmpty(ThisColumnMapping.ConstantValue))
                return RefuseNext("Enter the constant value.");
            return true;
        }
    }
}
