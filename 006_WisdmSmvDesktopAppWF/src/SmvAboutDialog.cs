/*
 * Fills the About dialog: the designer layout holds placeholder texts, which OnLoad replaces with
 * the running assembly's version, the application's product and company names, and the current
 * year. Clicking a contact link or the logo passes a mailto or web address to Process.Start for
 * the system to open.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace WisdmSmvDesktopAppWF
{
    /// <summary>
    /// This class implements the About box. It doesn't do anything other than some display, unless the
    /// link buttons are clicked.
    /// </summary>
    public partial class SmvAboutDialog : Form
    {
        /// <summary>
        /// Our one and only constructor.
        /// </summary>
        public SmvAboutDialog()
        {
            // Must run before OnLoad, since it creates the labels that OnLoad writes to.
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            Version version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
            label_Version.Text = String.Format("Version {0}.{1} (build {2})", version.Major, version.Minor, version.Build);
            // Read from the assembly's product and company attributes.
            label_AppName.Text = Application.ProductName;
            label_Copyright.Text = String.Format("Copyright © {0}", DateTime.Now.Year);
            label_Publisher.Text = Application.CompanyName;
        }

        private void linkLabel_Email1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens the mail program registered for mailto with a new message.
            Process.Start("mailto:training@bureau.example");
        }

        private void linkLabel_Email2_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start("mailto:training@office.example");
        }

        private void pictureBox_Terminus_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("https://www.partner-program.example/");
        }

        private void pictureBox_BRISARA_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("https://www.bureau.example/");
        }

        private void pictureBox_DoS_BCT_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("https://www.agency.example/");

        }

        private void linkLabel_EULA_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {

        }
    }
}
