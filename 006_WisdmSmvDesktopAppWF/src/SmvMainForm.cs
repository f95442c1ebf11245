using WisdmDesktopAppShared.GUI;
using WisdmSmvDesktopAppWF.UploadWizard;

namespace WisdmSmvDesktopAppWF
{
    /// <summary>
    /// The SMV program's main window: one button per screen.
    /// </summary>
    public class SmvMainForm : ScreensMainForm
    {
        public SmvMainForm()
        {
            AddScreenButton("button_BatchUpload", "&Batch upload", () => new SmvBFUploadWizard());
            AddScreenButton("button_About", "&About", () => new SmvAboutDialog());
        }
    }
}
