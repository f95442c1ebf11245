using System.Windows.Forms;
using WisdmDesktopAppShared.DAL.BatchFiles;

namespace WisdmSmvDesktopAppWF.UploadWizard.ColumnMappings
{
    /// <summary>
    /// Column mapping wizard page: how the source values are translated before upload. Lookup
    /// continues to the lookup mappings page, every other choice finishes the wizard.
    /// </summary>
    public class SmvBFUploadColMapTranslationTypePage : SmvBFUploadColMapWizardBasePage
    {
        private RadioButton radioButton_Copy;
        private RadioButton radioButton_Date;
        private RadioButton radioButton_IpsgDate;
        private RadioButton radioButton_Lookup;

        public SmvBFUploadColMapTranslationTypePage(ColumnMapping columnMapping) : base(columnMapping)
        {
            AddTitle("Translation", "How are the values translated before they are uploaded?");
            radioButton_Copy = AddChoice("radioButton_Copy", "Copy the value as it is", 100, ColumnMapping.eTranslationType.Copy);
            radioButton_Date = AddChoice("radioButton_Date", "A date in the local date format", 130, ColumnMapping.eTranslationType.Date);
            radioButton_IpsgDate = AddChoice("radioButton_IpsgDate", "A date written as YYYYMMDD", 160, ColumnMapping.eTranslationType.IPSG_Date);
            // Only file values are translated (a constant is uploaded as entered), and only a
            // file column has the distinct values the lookup mappings page lists.
            bool isFileColumn = ThisColumnMapping.SourceType == ColumnMapping.eSourceType.File_Column;
            radioButton_Lookup = AddChoice("radioButton_Lookup", "Map each file value to a lookup value", 190, ColumnMapping.eTranslationType.Lookup);
            radioButton_Lookup.Enabled = isFileColumn;
            if (!isFileColumn) radioButton_Lookup.Checked = false;
        }

        private RadioButton AddChoice(string name, string text, int top, ColumnMapping.eTranslationType translationType)
        {
            return AddControl(new RadioButton { Text = text, Checked = ThisColumnMapping.TranslationType == translationType }, name, 20, top, 600);
        }

        public override bool HandleNextButton()
        {
            ThisColumnMapping.TranslationType =
                radioButton_Copy.Checked ? ColumnMapping.eTranslationType.Copy :
                radioButton_Date.Checked ? ColumnMapping.eTranslationType.Date :
                radioButton_IpsgDate.Checked ? ColumnMapping.eTranslationType.IPSG_Date :
                radioButton_Lookup.Checked ? ColumnMapping.eTranslationType.Lookup : ColumnMapping.eTranslationType.Undefined;
            if (ThisColumnMapping.TranslationType == ColumnMapping.eTranslationType.Undefined)
                return RefuseNext("Choose how the values are translated.");
            return true;
        }
    }
}
