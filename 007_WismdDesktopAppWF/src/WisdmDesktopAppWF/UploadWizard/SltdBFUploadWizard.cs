using WisdmDesktopAppShared.GUI;

namespace WisdmDesktopAppWF.UploadWizard
{
    /// <summary>
    /// The SLTD batch upload wizard: (1) choose the file or an unfinished upload, (2) map the
    /// file's columns to the SLTD record fields, (3) upload.
    /// </summary>
    public class SltdBFUploadWizard : BatchFileUploadWizard
    {
        public SltdBFUploadWizard()
            : base("SLTD Batch File Upload",
                   (state, parentWizard) => new BatchFileUploadChooseFilePage(state, parentWizard),
                   (state, parentWizard) => new SltdBFUploadColumnMappingsPage(state, parentWizard),
                   (state, parentWizard) => new SltdBFUploadProgressPage3(state, parentWizard))
        {
        }
    }
}
