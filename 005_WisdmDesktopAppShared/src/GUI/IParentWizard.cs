/*
 * Callbacks for upload completion and for the start and end of cancelling.
 */
namespace WisdmDesktopAppShared.GUI
{
    public interface IParentWizard
    {
        void OnUploadingFinished();
        void OnCancelling();
        void OnCancelled();
    }
}
