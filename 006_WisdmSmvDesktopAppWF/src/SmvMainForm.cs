using System;
using System.Windows.Forms;
using WisdmDesktopAppShared.DAL;
using WisdmSmvDesktopAppWF.UploadWizard;

namespace WisdmSmvDesktopAppWF
{
    /// <summary>
    /// The SMV program's main window: one button per screen.
    /// </summary>
    public class SmvMainForm : Form
    {
        private FlowLayoutPanel flowLayoutPanel_Screens;

        public SmvMainForm()
        {
            Text = Application.ProductName;
            ClientSize = new System.Drawing.Size(320, 120);
            flowLayoutPanel_Screens = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, Padding = new Padding(12) };
            Controls.Add(flowLayoutPanel_Screens);
            AddScreenButton("button_BatchUpload", "&Batch upload", (s, e) => { using (var wizard = new SmvBFUploadWizard()) wizard.ShowDialog(this); });
            AddScreenButton("button_About", "&About", (s, e) => { using (var dialog = new SmvAboutDialog()) dialog.ShowDialog(this); });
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
