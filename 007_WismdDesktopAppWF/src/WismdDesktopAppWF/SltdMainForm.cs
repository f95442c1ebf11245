using System;
using System.Windows.Forms;
using WisdmDesktopAppShared.DAL;

namespace WismdDesktopAppWF
{
    /// <summary>
    /// The SLTD program's main window: one button per screen.
    /// </summary>
    public class SltdMainForm : Form
    {
        private FlowLayoutPanel flowLayoutPanel_Screens;

        public SltdMainForm()
        {
            Text = Application.ProductName;
            ClientSize = new System.Drawing.Size(320, 160);
            StartPosition = FormStartPosition.CenterScreen;
            flowLayoutPanel_Screens = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, Padding = new Padding(12) };
            Controls.Add(flowLayoutPanel_Screens);
            AddScreenButton("button_CreateSltdRecord", "Create SLTD record", (sender, e) => ShowScreen(new CreateSltdForm()));
            AddScreenButton("button_StatisticsReport", "Statistics report", (sender, e) => ShowScreen(new SltdStatisticsReportForm()));
            AddScreenButton("button_Settings", "Settings", (sender, e) => ShowScreen(new SettingsDialog()));
            AddScreenButton("button_BatchUpload", "Batch upload", (sender, e) => ShowScreen(new WisdmDesktopAppWF.UploadWizard.SltdBFUploadWizard()));
        }

        private void ShowScreen(Form screen)
        {
            using (screen)
            {
                screen.ShowDialog(this);
            }
        }

        private void AddScreenButton(string name, string text, EventHandler onClick)
        {
            Button button = new Button { Name = name, Text = text, Width = 280 };
            button.Click += onClick;
            flowLayoutPanel_Screens.Controls.Add(button);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            WisdmOperationsArchive.SaveToFile();
            base.OnFormClosed(e);
        }
    }
}
