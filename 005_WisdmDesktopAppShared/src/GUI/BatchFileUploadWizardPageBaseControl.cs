using System.Windows.Forms;
using WisdmDesktopAppShared.DAL.BatchFiles;

namespace WisdmDesktopAppShared.GUI
{
    /// <summary>
    /// Base of every page of a batch file upload wizard. A page works on the wizard's
    /// BatchFileSettings and tells its parent wizard about uploading and cancelling.
    /// </summary>
    public class BatchFileUploadWizardPageBaseControl : UserControl
    {
        #region Constructors

        /// <summary>
        /// For the designer only; a page shown by a wizard gets the state and the wizard.
        /// </summary>
        public BatchFileUploadWizardPageBaseControl()
        {
        }

        public BatchFileUploadWizardPageBaseControl(BatchFileSettings state, IParentWizard parentWizard)
        {
            WizardState = state;
            TheParentWizard = parentWizard;
        }

        #endregion

        #region Properties

        /// <summary>
        /// The wizard takes this back when the page is left, so a page may replace it (for
        /// example with a saved upload that is resumed).
        /// </summary>
        public BatchFileSettings WizardState { get; protected set; }

        protected IParentWizard TheParentWizard { get; private set; }

        protected string MessageBoxCaption
        {
            get { return Application.ProductName; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Asked before the wizard is cancelled or closed; false keeps the wizard open.
        /// </summary>
        public virtual bool HandleCancel()
        {
            return true;
        }

        /// <summary>
        /// Asked before the wizard goes on to the next page; false keeps this page.
        /// </summary>
        public virtual bool HandleNextButton()
        {
            return true;
        }

        /// <summary>
        /// Called each time the page is left, whichever way: previous, next, cancel or close.
        /// </summary>
        public virtual void UpdateStateBeforeClose()
        {
        }

        #endregion
    }
}
