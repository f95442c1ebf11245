/*
 * Main window that opens each screen as a modal dialog from its own button and saves the
 * operations archive when it closes.
 */
using System;
using System.Windows.Forms;
using WisdmDesktopAppShared.DAL;

namespace WisdmDesktopAppShared.GUI
{
    /// <summary>
    /// A program's main window: one button per screen, each opening its screen as a dialog. On
    /// exit it saves the operations archive.
    /// </summary>
    public class ScreensMainForm : Form
    {
        private FlowLayoutPanel flowLayoutPanel_Screens;

        public ScreensMainForm()
        {
            Text = Application.ProductName;
            StartPosition = FormStartPosition.CenterScreen;
            flowLayoutPanel_Screens = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, Padding = new Padding(12) };
            Controls.Add(flowLayoutPanel_Screens);
        }

        protected void AddScreenButton(string name, string text, Func<Form> createScreen)
        {
            Button button = new Button { Name = name, Text = text, Width = 280 };
            button.Click += (sender, e) =>
            {
                // Each click makes a new screen and disposes it once the dialog closes.
                using (Form screen = createScreen())
                {
                    screen.ShowDialog(this);
                }
            };
            flowLayoutPanel_Screens.Controls.Add(button);
            // The window grows 30 pixels per button above a 36 pixel base, e.g. two buttons give a
            // height of 96.
            ClientSize = new System.Drawing.Size(320, 36 + flowLayoutPanel_Screens.Controls.Count * 30);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // Saved after the window has closed, when no modal screen can still be open.
            WisdmOperationsArchive.SaveToFile();
            base.OnFormClosed(e);
        }
    }
}
