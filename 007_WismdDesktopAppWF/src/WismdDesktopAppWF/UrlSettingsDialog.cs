/*
 * Lets the user compose a service URL from a domain (default or custom), a port and a path (test,
 * production or custom each), showing the result in a read-only preview. Every radio change and
 * every Leave of a custom box calls UpdatePreview, which rebuilds the preview through BuildFullUrl
 * and the three Get pickers. A caller may assign Selections before showing the dialog; Load
 * restores it. OK writes the preview into ResultUrl and a fresh snapshot into Selections. Radio
 * choices travel as small numbers, and any unknown number maps back to the first choice.
 */
using System;
using System.Windows.Forms;
using WebServiceHelper.Wisdm;
using WisdmDesktopAppShared.Utilities;
using WisdmDesktopAppShared.DAL;
using VelviRa.Common;

namespace WismdDesktopAppWF
{
    public partial class UrlSettingsDialog : Form
    {
        public UrlSettingsDialog()
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            Text=FormUtilities.AmmendDialogTitle(Text);
            
        }

        /// <summary>
        /// This runs before the dialog closes, because button_Ok carries DialogResult.OK, so
        /// ResultUrl and Selections are set by the time ShowDialog returns.
        /// </summary>
        private void button_Ok_Click(object sender, EventArgs e)
        {
            // Enter (AcceptButton) in a custom box does not refresh the preview, so it is rebuilt
            // here before it is returned.
            UpdatePreview();
            ResultUrl = textBoxUrlPreview.Text;

            Selections = GetSelections();

             GetSelections();
        }

        /// <summary>
        /// Snapshots the three custom texts, the three radio choices as numbers and the preview
        /// text; SetSelections reads the same fields back.
        /// </summary>
        private UrlSettingsDialogSelections GetSelections()
        {
            var result = new UrlSettingsDialogSelections()
            {
                CustomDomainName = textBox_CustomDomain.Text,
                CustomPort = textboxPortCustom.Text,
                CustomSubUrl = textboxSubUrlCustom.Text,
                RadioSelectionDomainName = GetRadioSelectionForDomainName(),
                RadioSelectionPort = GetRadioSelectionForPort(),
                RadioSelectionSubUrl = GetRadioSelectionForSubUrl(),
                FullUrl = textBoxUrlPreview.Text
            };

            return result;
        }

        /// <summary>
        /// Without a snapshot the designer defaults stay: default domain, test port and test path.
        /// Radios are set first, and their CheckedChanged handlers unlock the matching custom box
        /// and rebuild the preview from texts not yet restored. Assigning the texts afterwards does
        /// not refresh the preview, because only Leave is wired. The UpdatePreview that follows in
        /// UrlSettingsDialog_Load then overwrites the stored FullUrl.
        /// </summary>
        private void SetSelections()
        {
            if(Selections==null){return;}
            SetRadioSelectionForDomainName(Selections.RadioSelectionDomainName);

            SetRadioSelectionForPort(Selections.RadioSelectionPort);

            SetRadioSelectionForSubUrl(Selections.RadioSelectionSubUrl);

            textboxSubUrlCustom.Text = Selections.CustomSubUrl;

            textboxPortCustom.Text = Selections.CustomPort;

            textBox_CustomDomain.Text = Selections.CustomDomainName;

            textBoxUrlPreview.Text = Selections.FullUrl;
        }

        private UrlSettingsDialogSelections _selections ;
        /// <summary>
        /// The caller sets this before showing the dialog to restore earlier choices, and OK
        /// replaces it with a fresh snapshot.
        /// </summary>
        public UrlSettingsDialogSelections Selections
        {
            get { return _selections; }
            set { _selections = value; }
        }


        /// <summary>
        /// Encodes the path choice as 1 test, 2 production, 3 custom. With no radio checked it
        /// reports 1, the same choice SetRadioSelectionForSubUrl makes for any unknown number, so a
        /// bad stored value falls back to the test path.
        /// </summary>
        private int GetRadioSelectionForSubUrl()
        {
            if (radioButtonSubUrlTest.Checked)
            {
                return 1;
            }
            if (radioButtonSubUrlProduction.Checked)
            {
                return 2;
            }
            if (radioButtonSubUrlCustom.Checked)
            {
                return 3;
            }

            return 1;
        }

        private void SetRadioSelectionForSubUrl(int selection)
        {
            switch (selection)
            {
                    case 1:
                    radioButtonSubUrlTest.Checked = true;
                    break;
                    case 2:
                    radioButtonSubUrlProduction.Checked = true;
                    break;
                    case 3:
                    radioButtonSubUrlCustom.Checked = true;
                    break;
                default:
                    radioButtonSubUrlTest.Checked = true;
                    break;
            }
        }

        /// <summary>
        /// Uses the same encoding as the path (1 test, 2 production, 3 custom), with 1 as the
        /// fallback in both directions.
        /// </summary>
        private int GetRadioSelectionForPort()
        {
            if (radioButtonPortTest.Checked)
            {
                return 1;
            }
            if (radioButtonPortProduction.Checked)
            {
                return 2;
            }
            if (radioButtonPortCustom.Checked)
            {
                return 3;
            }

            return 1;
        }

        private void SetRadioSelectionForPort(int selection)
        {
            switch (selection)
            {
                case 1:
                    radioButtonPortTest.Checked= true;
                    break;
                case 2:
                    radioButtonPortProduction.Checked= true;
                    break;
                case 3:
                    radioButtonPortCustom.Checked= true;
                    break;
                default:
                    radioButtonPortTest.Checked=true;
                    break;
            }
        }

        /// <summary>
        /// The domain has only two choices: 1 default and 2 custom. A stored 3, or any other
        /// number, selects the default.
        /// </summary>
        private int GetRadioSelectionForDomainName()
        {
            if (radioButtonDomainDefault.Checked)
            {
                return 1;
            }
            if (radioButtonDomainCustom.Checked)
            {
                return 2;
            }

            return 1;
        }

        private void SetRadioSelectionForDomainName(int selection)
        {
            switch (selection)
            {
                case 1:
                    radioButtonDomainDefault.Checked= true;
                    break;
                case 2:
                    radioButtonDomainCustom.Checked= true;
                    break;
                default:
                    radioButtonDomainDefault.Checked=true;
                    break;
            }
        }

        /// <summary>
        /// The OK handler sets this from the preview; cancelling leaves it as it was.
        /// </summary>
        public string ResultUrl { get; set; }

        /// <summary>
        /// Checking a radio also unchecks its sibling, and both raise CheckedChanged, so this one
        /// handler covers every domain change. Port and path have three radios each, so their test
        /// and custom handlers between them see every change.
        /// </summary>
        private void radioButtonDefaultDomain_CheckedChanged(object sender, EventArgs e)
        {
            UpdatePreview();
        }

        private void UpdatePreview()
        {
            textBoxUrlPreview.Text = BuildFullUrl();
        }

        /// <summary>
        /// Joins the scheme, domain, optional port and path without adding a separator before the
        /// path, so the path must start with a slash. The built-in test and production paths do; a
        /// custom one is used as typed. With an empty port the colon is left out as well.
        /// </summary>
        private string BuildFullUrl()
        {
            const string httpPrefix = "http://";
            string domain = GetDomain();
            string port = GetPort();
            string subUrl = GetSubUrl();
            string url = string.Empty;

            if (port.IsNullOrEmpty())
            {
                url = httpPrefix + domain + subUrl;
            }
            else
            {
                url = httpPrefix + domain + ":" + port + subUrl;
            }

            return url;
        }

        private string GetSubUrl()
        {
            if (radioButtonSubUrlTest.Checked)
            {
                return @"/v2/wisdm/sltd/1.0/sltd.asmx";
            }
            if (radioButtonSubUrlProduction.Checked)
            {
                return @"/p3/wisdm/sltd/1.0/sltd.asmx";
            }

            // Any state other than the two fixed choices falls back to the custom box, read as
            // typed whether or not it is read-only.
            return textboxSubUrlCustom.Text;
        }

        private string GetPort()
        {
            if (radioButtonPortTest.Checked)
            {
                return "9248";
            }
            if (radioButtonPortProduction.Checked)
            {
                return "248";
            }

            return textboxPortCustom.Text;
        }

        private string GetDomain()
        {
            if (radioButtonDomainDefault.Checked)
            {
                return "services.example";
            }

            return textBox_CustomDomain.Text;
        }

        private void radioButtonPortTest_CheckedChanged(object sender, EventArgs e)
        {
            UpdatePreview();
        }

        private void radioButtonSubUrlTest_CheckedChanged(object sender, EventArgs e)
        {
            UpdatePreview();
        }

        /// <summary>
        /// Typing in a custom box changes nothing until focus leaves it, because Leave is the only
        /// text event wired.
        /// </summary>
        private void textboxSubUrlCustom_Leave(object sender, EventArgs e)
        {
            UpdatePreview();
        }

        private void textboxPortCustom_Leave(object sender, EventArgs e)
        {
            UpdatePreview();
        }

        private void textBox_CustomDomain_Leave(object sender, EventArgs e)
        {
            UpdatePreview();
        }

        /// <summary>
        /// Runs when base.OnLoad raises Load. SetSelections must come first so the preview reflects
        /// the restored radios and texts.
        /// </summary>
        private void UrlSettingsDialog_Load(object sender, EventArgs e)
        {
            SetSelections();
            UpdatePreview();
        }

        /// <summary>
        /// The custom box is editable only while its radio is checked; it starts read-only from the
        /// designer.
        /// </summary>
        private void radioButtonDomainCustom_CheckedChanged(object sender, EventArgs e)
        {
            textBox_CustomDomain.ReadOnly = !radioButtonDomainCustom.Checked;
        }

        private void radioButtonPortCustom_CheckedChanged(object sender, EventArgs e)
        {
            textboxPortCustom.ReadOnly = !radioButtonPortCustom.Checked;
            UpdatePreview();
        }

        private void radioButtonSubUrlCustom_CheckedChanged(object sender, EventArgs e)
        {
            textboxSubUrlCustom.ReadOnly = !radioButtonSubUrlCustom.Checked;
            UpdatePreview();
        }
    }
}
