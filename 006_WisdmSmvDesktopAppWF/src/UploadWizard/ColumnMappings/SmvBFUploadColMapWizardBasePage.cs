using System.Drawing;
using System.Windows.Forms;
using WisdmDesktopAppShared.DAL.BatchFiles;

namespace WisdmSmvDesktopAppWF.UploadWizard.ColumnMappings
{
    /// <summary>
    /// Base of the pages of the SMV column mapping wizard. Every page edits the wizard's one
    /// ColumnMapping and writes its choice into it no later than HandleNextButton, because the
    /// wizard picks the next page from the mapping right after that call.
    /// </summary>
    public class SmvBFUploadColMapWizardBasePage : UserControl
    {
        public SmvBFUploadColMapWizardBasePage(ColumnMapping columnMapping)
        {
            ThisColumnMapping = columnMapping;
            // The size every wizard page is laid out for; the wizard then fits it to its panel.
            Size = new Size(638, 576);
        }

        protected ColumnMapping ThisColumnMapping { get; }

        /// <summary>
        /// The wizard's title, so message boxes are captioned like the dialog they come from.
        /// </summary>
        protected string MessageBoxCaption
        {
            get { return FindForm()?.Text; }
        }

        /// <summary>
        /// Returning false keeps the wizard on this page.
        /// </summary>
        public virtual bool HandleNextButton()
        {
            return true;
        }

        /// <summary>
        /// Returning false keeps the wizard open.
        /// </summary>
        public virtual bool HandleCancel()
        {
            return true;
        }

        public virtual void UpdateStateBeforeClose()
        {
        }

        /// <summary>
        /// Adds the page title and, under it, the target column and what the page asks for.
        /// </summary>
        protected void AddTitle(string title, string question)
        {
            Controls.Add(new Label { Name = "label_Title", Text = title, AutoSize = true, Location = new Point(3, 0),
                Font = new Font("Microsoft Sans Serif", 13.8F, FontStyle.Regular, GraphicsUnit.Point, 0) });
            RecordColumn target = ThisColumnMapping.TargetColumn;
            Controls.Add(new Label { Name = "label_Question", Location = new Point(8, 40), Size = new Size(620, 40),
                Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right,
                Text = $"Target SMV column: {target.DisplayName}{(target.Required ? " (required)" : "")}\n{question}" });
        }

        /// <summary>
        /// Places a control on the page below the title; wide controls stretch with the page.
        /// </summary>
        protected T AddControl<T>(T control, string name, int left, int top, int width) where T : Control
        {
            control.Name = name;
            control.Location = new Point(left, top);
            control.Width = width;
            if (left + width > 300) control.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            Controls.Add(control);
            return control;
        }

        /// <summary>
        /// Refuses the Next button with a message box and returns false.
        /// </summary>
        protected bool RefuseNext(string message)
        {
            MessageBox.Show(this, message, MessageBoxCaption, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            return false;
        }
    }
}
