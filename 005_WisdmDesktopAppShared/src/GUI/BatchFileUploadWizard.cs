using System;
using System.Drawing;
using System.Windows.Forms;
using WisdmDesktopAppShared.DAL.BatchFiles;
using WisdmDesktopAppShared.Utilities;

namespace WisdmDesktopAppShared.GUI
{
    /// <summary>
    /// Host of a batch file upload wizard: shows the pages one at a time with Prev, Next and
    /// Cancel. Each program gives the steps it has; the last step is the upload, which cannot be
    /// left by Prev and whose Next (Finish) is enabled once uploading has finished.
    /// </summary>
    public class BatchFileUploadWizard : Form, IParentWizard
    {
        #region Fields

        readonly Func<BatchFileSettings, IParentWizard, BatchFileUploadWizardPageBaseControl>[] Steps;
        int currentStepIndex = -1;

        protected Panel panel_Main;
        protected Button button_Prev;
        protected Button button_Next;
        protected Button button_Cancel;

        #endregion

        #region Constructors

        /// <summary>
        /// For the designer only.
        /// </summary>
        public BatchFileUploadWizard()
            : this("Batch File Upload")
        {
        }

        protected BatchFileUploadWizard(string title, params Func<BatchFileSettings, IParentWizard, BatchFileUploadWizardPageBaseControl>[] steps)
        {
            Steps = steps;
            WizardState = new BatchFileSettings();
            InitializeComponent(title);
        }

        void InitializeComponent(string title)
        {
            panel_Main = new Panel { Name = "panel_Main", Dock = DockStyle.Fill };
            button_Prev = new Button { Name = "button_Prev", Text = "< Prev", Size = new Size(90, 27) };
            button_Next = new Button { Name = "button_Next", Text = "Next >", Size = new Size(90, 27) };
            button_Cancel = new Button { Name = "button_Cancel", Text = "Cancel", Size = new Size(90, 27) };
            var panel_Buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 44, FlowDirection = FlowDirection.RightToLeft, Padding = new Padding(8) };
            panel_Buttons.Controls.AddRange(new Control[] { button_Cancel, button_Next, button_Prev });

            button_Prev.Click += button_Prev_Click;
            button_Next.Click += button_Next_Click;
            button_Cancel.Click += button_Cancel_Click;

            Controls.Add(panel_Main);
            Controls.Add(panel_Buttons);
            Text = FormUtilities.AmmendDialogTitle(title);
            ClientSize = new Size(780, 640);
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
        }

        #endregion

        #region Properties

        /// <summary>
        /// The settings handed to the next page; taken back from each page that is left.
        /// </summary>
        public BatchFileSettings WizardState { get; private set; }

        public BatchFileUploadWizardPageBaseControl CurrentPage { get; private set; }

        bool IsLastStep
        {
            get { return currentStepIndex == Steps.Length - 1; }
        }

        #endregion

        #region Methods

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            ShowStep(0);
        }

        void ShowStep(int stepIndex)
        {
            if (CurrentPage != null)
            {
                panel_Main.Controls.Remove(CurrentPage);
                CurrentPage.Dispose();
            }

            currentStepIndex = stepIndex;
            button_Prev.Enabled = stepIndex > 0 && !IsLastStep;
            button_Next.Enabled = !IsLastStep;
            button_Next.Text = IsLastStep ? "Finish" : "Next >";

            CurrentPage = Steps[stepIndex](WizardState, this);
            CurrentPage.Dock = DockStyle.Fill;
            panel_Main.Controls.Add(CurrentPage);
        }

        void LeaveCurrentPage()
        {
            CurrentPage.UpdateStateBeforeClose();
            WizardState = CurrentPage.WizardState;
        }

        void button_Prev_Click(object sender, EventArgs e)
        {
            LeaveCurrentPage();
            ShowStep(currentStepIndex - 1);
        }

        void button_Next_Click(object sender, EventArgs e)
        {
            if (IsLastStep)
            {
                Close();
                return;
            }
            if (!CurrentPage.HandleNextButton())
            {
                return;
            }
            LeaveCurrentPage();
            ShowStep(currentStepIndex + 1);
        }

        void button_Cancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Cancel, Finish and the window's close box all come here: the page may refuse (an
        /// upload that is still running), else it saves its state before the wizard closes.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (CurrentPage != null)
            {
                if (!CurrentPage.HandleCancel())
                {
                    e.Cancel = true;
                    return;
                }
                LeaveCurrentPage();
            }
            base.OnFormClosing(e);
        }

        public void OnCancelling()
        {
            button_Prev.Enabled = false;
            button_Next.Enabled = false;
            button_Cancel.Enabled = false;
        }

        public void OnCancelled()
        {
            button_Cancel.Enabled = true;
        }

        public void OnUploadingFinished()
        {
            button_Next.Enabled = true;
            button_Cancel.Enabled = true;
        }

        #endregion
    }
}
