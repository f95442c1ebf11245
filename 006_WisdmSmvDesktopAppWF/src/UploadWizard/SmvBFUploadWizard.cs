using WisdmDesktopAppShared.GUI;

namespace WisdmSmvDesktopAppWF.UploadWizard
{
    /// <summary>
    /// The SMV batch file upload wizard: choose the file (or resume an unfinished upload), map
    /// its columns, validate the translations, then upload.
    /// </summary>
    public class SmvBFUploadWizard : BatchFileUploadWizard
    {
        public SmvBFUploadWizard()
            : base("SMV Batch File Upload Wizard",
                  (state, wizard) => new BatchFileUploadChooseFilePage(state, wizard),
                  (state, wizard) => new SmvBFUploadColumnMappingsPage(state, wizard),
                  (state, wizard) => new SmvBFUploadValidateTranslationsPageMT(state, wizard),
                  (state, wizard) => new SmvBFUploadProgressPage3(state, wizard))
        {
        }
    }
}
