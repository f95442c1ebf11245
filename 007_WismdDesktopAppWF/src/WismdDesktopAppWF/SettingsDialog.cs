/*
 * Lets the user edit the WISDM service URL, user id, password, user-info user name and country
 * code, which are filled from Settings.CurrentSettings when the form loads. OK copies the fields
 * into a new unvalidated SettingsRecord, freezes the inputs and passes service settings built from
 * that record to backgroundWorker1. Its DoWork calls SltdServiceHelper.GetStatistics off the UI
 * thread and wraps the answer, or the exception text, in a GetStatisticsResult. RunWorkerCompleted
 * re-enables the inputs and turns that result into a problem text. An empty text saves the record
 * and closes the dialog; any other text is shown in the pane and in a message box.
 */
using System;
using System.Text;
using System.Windows.Forms;
using WebServiceHelper.Wisdm;
using WebServiceHelper.Wisdm.Results;
using WebServiceHelper.Wisdm.WisdmSltdServiceRef;
using WisdmDesktopAppShared.DAL;
using WisdmDesktopAppShared.Utilities;

namespace WismdDesktopAppWF
{
    /// <summary>
    /// Edits the WISDM service settings. OK checks them with a read-only call to the service
    /// (GetStatistics) and saves them as validated only when the service answers NO_ERROR;
    /// otherwise the dialog says why and stays open.
    /// </summary>
    public partial class SettingsDialog : Form
    {
        /// <summary>
        /// The URL dialog's last choices, kept for the session so it reopens as it was left.
        /// </summary>
        private static UrlSettingsDialogSelections _lastUrlSelections;

        /// <summary>
        /// The settings being checked by the worker; saved once the service accepts them.
        /// </summary>
        private SettingsRecord _settingsBeingChecked;

        public SettingsDialog()
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            Text = FormUtilities.AmmendDialogTitle(Text);

            SettingsRecord settings = Settings.CurrentSettings;
            textBoxUrl.Text = settings.WebServiceUrl;
            textBoxUserId.Text = settings.WebServiceUserId;
            textBoxPassword.Text = settings.WebServicePassword;
            textBoxUserInfoUserName.Text = settings.WebServiceUserInfoUserName;
            textBoxCountryCode.Text = settings.CountryCode;
            label_MessagesPane.Text = settings.WereValidated ? "These settings were checked with the WISDM service." : "These settings have not been checked with the WISDM service yet.";
        }

        private void buttonUrl_Click(object sender, EventArgs e)
        {
            // _lastUrlSelections is static and stays null until the URL dialog first returns OK in
            // this process, so that first opening gets null selections.
            using (UrlSettingsDialog dlg = new UrlSettingsDialog() { Selections = _lastUrlSelections })
            {
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    textBoxUrl.Text = dlg.ResultUrl;
                    _lastUrlSelections = dlg.Selections;
                }
            }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Built from the boxes as they are at click time, with WereValidated false; the record
            // is only flagged and saved after the service check succeeds.
            _settingsBeingChecked = new SettingsRecord()
            {
                WebServiceUrl = textBoxUrl.Text,
                WebServiceUserId = textBoxUserId.Text,
                WebServicePassword = textBoxPassword.Text,
                WebServiceUserInfoUserName = textBoxUserInfoUserName.Text,
                CountryCode = textBoxCountryCode.Text,
                WereValidated = false
            };
            label_MessagesPane.Text = "Checking the settings with the WISDM service...";
            // Disabling OK stops a second RunWorkerAsync while the worker is busy, which
            // BackgroundWorker rejects with an InvalidOperationException. textBoxUrl needs no
            // disabling because it is read-only and buttonUrl is disabled.
            EnableDisableControls(false);
            backgroundWorker1.RunWorkerAsync(HelperFunctions.BuildIpsgServiceSettings(_settingsBeingChecked));
        }

        private void EnableDisableControls(bool enable)
        {
            textBoxUserId.Enabled = enable;
            textBoxPassword.Enabled = enable;
            textBoxUserInfoUserName.Enabled = enable;
            textBoxCountryCode.Enabled = enable;
            buttonUrl.Enabled = enable;
            buttonOK.Enabled = enable;
            buttonCancel.Enabled = enable;
        }

        private void backgroundWorker1_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            string exceptionMessage = string.Empty;
            StatisticsQueryAnswer answer = null;
            try
            {
                answer = SltdServiceHelper.GetStatistics((IpsgServiceSettings)e.Argument, true);
            }
            catch (Exception ex)
            {
                // Catching every exception keeps e.Error null and e.Result set, which the
                // completion handler needs, because reading e.Result after DoWork has thrown
                // raises an exception.
                exceptionMessage = ex.Message;
            }
            e.Result = new GetStatisticsResult() { Answer = answer, ExceptionMessage = exceptionMessage };
        }

        private void backgroundWorker1_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            EnableDisableControls(true);
            GetStatisticsResult result = (GetStatisticsResult)e.Result;
            string problem = result.ExceptionMessage;
            // An exception message takes precedence; the answer is only examined when the call
            // returned normally.
            if (string.IsNullOrEmpty(problem))
            {
                problem = DescribeProblem(result.Answer);
            }

            if (string.IsNullOrEmpty(problem))
            {
                _settingsBeingChecked.WereValidated = true;
                Settings.SaveSettings(_settingsBeingChecked);
                // Setting DialogResult closes the dialog when it was opened with ShowDialog.
                DialogResult = DialogResult.OK;
                return;
            }

            // On failure nothing is saved and the dialog stays open; the next OK builds a fresh
            // record.
            string message = "The WISDM service did not accept these settings:" + Environment.NewLine + problem;
            label_MessagesPane.Text = message;
            MessageBox.Show(this, message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Returns an empty string when the service answered NO_ERROR, otherwise what it said.
        /// </summary>
        private static string DescribeProblem(StatisticsQueryAnswer answer)
        {
            if (answer == null)
            {
                return "The service did not answer.";
            }
            if (answer.ResultCode == Result.NO_ERROR)
            {
                return string.Empty;
            }

            // Each error info line, then the error message, goes on its own line. When the answer
            // carries neither, the codes are reported instead, so a failed answer never gives an
            // empty string and is never mistaken for success.
            StringBuilder sb = new StringBuilder();
            if (answer.HasErrorInfos())
            {
                foreach (var infosInfo in answer.ErrorInfos.info)
                {
                    foreach (var errorInfo in infosInfo.i)
                    {
                        sb.AppendLine(errorInfo.Value);
                    }
                }
            }
            if (answer.HasErrorMessage())
            {
                sb.AppendLine(answer.ErrorMessage);
            }
            if (sb.Length == 0)
            {
                sb.AppendFormat("Error: Code '{0}' '{1}'", answer.ResultCode, answer.ResultOtherCode);
            }
            return sb.ToString();
        }
    }
}
