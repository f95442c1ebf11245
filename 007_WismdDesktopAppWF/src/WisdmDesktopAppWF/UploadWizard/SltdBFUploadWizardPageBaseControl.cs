using WisdmDesktopAppShared.DAL.BatchFiles;
using WisdmDesktopAppShared.GUI;

namespace WisdmDesktopAppWF.UploadWizard
{
    /// <summary>
    /// Base of the SLTD batch upload wizard pages; all of it is shared with the SMV wizard.
    /// </summary>
    public class SltdBFUploadWizardPageBaseControl : BatchFileUploadWizardPageBaseControl
    {
        public SltdBFUploadWizardPageBaseControl()
        {
        }

        public SltdBFUploadWizardPageBaseControl(BatchFileSettings state, IParentWizard parentWizard)
            : base(state, parentWizard)
        {
        }
    }
}
