/*
 * Shows the service's statistics as a two-column list of category name and formatted value. OnLoad
 * clears the list, shows the marquee bar and starts the background worker. DoWork fetches the
 * statistics off the UI thread and packs either the answer or an exception message into a
 * GetStatisticsResult. RunWorkerCompleted, back on the UI thread, hides the bar and either shows
 * an error box or fills the list. Only a NO_ERROR answer fills the list.
 */
using System;
using System.Windows.Forms;
using WebServiceHelper.Wisdm;
using VelviRa.Common;
using WisdmDesktopAppShared.Utilities;
using System.Text;
using WebServiceHelper.Wisdm.WisdmSltdServiceRef;
using WebServiceHelper.Wisdm.Results;
using WisdmDesktopAppShared.DAL;
using WebServiceHelper.Wisdm.Parameters.Statistics;

namespace WismdDesktopAppWF
{
    public partial class SltdStatisticsReportForm : Form
    {
        public SltdStatisticsReportForm()
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            Text = FormUtilities.AmmendDialogTitle(Text);

            listViewResults.Items.Clear();
            StartProgressBar();
            // The list starts empty and stays that way until the completion handler receives a
            // NO_ERROR answer.
            backgroundWorker1.RunWorkerAsync();
        }

        private void StartProgressBar()
        {
            progressBar1.Visible = true;
            progressBar1.Enabled = true;
            progressBar1.Value = 0;
        }

        private void StopProgressBar()
        {
            progressBar1.Visible = false;
            progressBar1.Enabled = false;
        }

        private void backgroundWorker1_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            string exceptionMessage = string.Empty;
            StatisticsQueryAnswer answer = null;
            // The exception is caught here rather than left to the worker. An unhandled one would
            // set e.Error, and reading e.Result in the completion handler would then throw.
            try
            {
               answer = SltdServiceHelper.GetStatistics(HelperFunctions.GetIpsgServiceSettings(),true);
            }
            catch (Exception x)
            { 
                exceptionMessage= x.Message;
            }
            // If the call returned, the answer is set and the message is empty; if it threw, the
            // answer stays null and the message is set.
            e.Result = new GetStatisticsResult() { Answer = answer, ExceptionMessage = exceptionMessage };
        }

        private void backgroundWorker1_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            var 
                    result=    (GetStatisticsResult)e.Result;
            string  exceptionMessage=result.ExceptionMessage;
            StatisticsQueryAnswer ans=result.Answer;

            StopProgressBar();

            if (!string.IsNullOrEmpty(exceptionMessage))
            {
                MessageBox.Show(this, exceptionMessage, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                DialogResult = DialogResult.None; // hence the form remains open if ok is clicked
                return;
            }

            // The message starts with every error info, then adds the error message. If neither
            // added anything, it falls back to the other-code text: no infos and no message give
            // "Other error: Code '…'" with the code filled in.
            if (ans.ResultCode == Result.OTHER_ERROR_CODE)
            {
                var sb     = new StringBuilder();
                if(ans.HasErrorInfos())
                {
                    sb.AppendLine("Errors:");
                    foreach (var infosInfo in ans.ErrorInfos.info)
                    {
                        foreach (var errorInfo in infosInfo.i)
                        {
                            sb.AppendLine(errorInfo.Value);
                        }
                    }          
                }
                if (ans.HasErrorMessage())
                {
                    sb.AppendLine(ans.ErrorMessage);
                }
                if(sb.Length==0)
                {
                    sb.AppendFormat("Other error: Code '{0}'", ans.ResultOtherCode );
                    sb.AppendLine();
                }
                var message= sb.ToString();

                MessageBox.Show(this, message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // else all good
            if(ans.ResultCode == Result.NO_ERROR)
            {
                // Any result code other than NO_ERROR and OTHER_ERROR_CODE falls through without a
                // message, leaving the list empty.
                PopluateListView(ans);
            }
        }

        /// <summary>
        /// Rebuilds the list from scratch. The first column holds the category name looked up from
        /// the indicator type, the second holds its value as a grouped integer, and each row's Tag
        /// keeps the indicator itself.
        /// </summary>
        private void PopluateListView(StatisticsQueryAnswer answer)
        {
            listViewResults.Items.Clear();
            foreach (statisticsIndicator fact in answer.Statistics.Items)
            {
                ListViewItem item = new ListViewItem();
                item.SubItems[0].Text = WisdmStatisticsTypeLookupTable.GetCategoryName(fact.type);
                item.SubItems.Add(new ListViewItem.ListViewSubItem() { Text = FormatNumber(fact.value) });
                item.Tag = fact;
                listViewResults.Items.Add(item);
            }
        }

        private string FormatNumber(string value)
        {
            // "#,0" adds the current culture's group separators, e.g. 1234567 becomes "1,234,567"
            // under en-US, and shows zero as "0".
            int intValue = ConvertSafe.ToInt(value);
            var result = string.Format("{0:#,0}", intValue);
            return result;
        }
    }
}
