using WisdmDesktopAppShared.DAL.BatchFiles;
using WisdmDesktopAppShared.GUI;

namespace WisdmSmvDesktopAppWF.UploadWizard
{
    /// <summary>
    /// Base of the SMV batch upload wizard pages; all of it is shared with the SLTD wizard.
    /// </summary>
    public class SmvBFUploadWizardPageBaseControl : BatchFileUploadWizardPageBaseControl
    {
        public SmvBFUploadWizardPageBaseControl()
        {
        }

        public SmvBFUploadWizardPageBaseControl(BatchFileSettings state, IParentWizard parentWizard)
            : base(state, parentWizard)
        {
        }
    }
}
