/*
 * Declares one call that starts a preview of the file at a path.
 */
namespace POSCrossApp.Interfaces
{
    public interface IPDFPreviewProvider
    {
        void TriggerPreview(string path);
    }
}
