using System.Windows.Forms;
using WisdmDesktopAppShared.DAL.BatchFiles;

namespace WisdmSmvDesktopAppWF.UploadWizard.ColumnMappings
{
    /// <summary>
    /// First page of the column mapping wizard: where the column's values come from.
    /// </summary>
    public class SmvBFUploadColMapSourceTypePage : SmvBFUploadColMapWizardBasePage
    {
        private RadioButton radioButton_FileColumn;
        private RadioButton radioButton_Constant;
        private RadioButton radioButton_Ignore;

        public SmvBFUploadColMapSourceTypePage(ColumnMapping columnMapping) : base(columnMapping)
        {
            AddTitle("Source of the Values", "Where do the values of this column come from?");
            ColumnMapping.eSourceType sourceType = ThisColumnMapping.SourceType;
            radioButton_FileColumn = AddControl(new RadioButton { Text = "A column of the batch file",
                Checked = sourceType == ColumnMapping.eSourceType.File_Column }, "radioButton_FileColumn", 20, 100, 500);
            radioButton_Constant = AddControl(new RadioButton { Text = "The same constant value on every record",
                Checked = sourceType == ColumnMapping.eSourceType.Constant }, "radioButton_Constant", 20, 130, 500);
            // A required column can not be left empty, so it can not be ignored.
            radioButton_Ignore = AddControl(new RadioButton { Text = "Do not upload data for this column",
                Checked = sourceType == ColumnMapping.eSourceType.Ignore, Enabled = !ThisColumnMapping.TargetColumn.Required },
                "radioButton_Ignore", 20, 160, 500);
        }

        public override bool HandleNextButton()
        {
            ThisColumnMapping.SourceType =
                radioButton_FileColumn.Checked ? ColumnMapping.eSourceType.File_Column :
                radioButton_Constant.Checked ? ColumnMapping.eSourceType.Constant :
                radioButton_Ignore.Checked ? ColumnMapping.eSourceType.Ignore : ColumnMapping.eSourceType.Undefined;
            if (ThisColumnMapping.SourceType == ColumnMapping.eSourceType.Undefined)
                return RefuseNext("Choose where the values of this column come from.");
            return true;
        }
    }
}
