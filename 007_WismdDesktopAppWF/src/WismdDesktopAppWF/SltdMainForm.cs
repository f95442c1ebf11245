/*
 * Builds the main window by registering four screen buttons on ScreensMainForm, each with a name,
 * a caption and a lambda that creates a new form or wizard for that screen.
 */
using WisdmDesktopAppShared.GUI;

namespace WismdDesktopAppWF
{
    /// <summary>
    /// The SLTD program's main window: one button per screen.
    /// </summary>
    public class SltdMainForm : ScreensMainForm
    {
        public SltdMainForm()
        {
            AddScreenButton("button_CreateSltdRecord", "Create SLTD record", () => new CreateSltdForm());
            AddScreenButton("button_StatisticsReport", "Statistics report", () => new SltdStatisticsReportForm());
            AddScreenButton("button_Settings", "Settings", () => new SettingsDialog());
            AddScreenButton("button_BatchUpload", "Batch upload", () => new WisdmDesktopAppWF.UploadWizard.SltdBFUploadWizard());
        }
    }
}
