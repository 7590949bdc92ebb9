/*
 * Receives progress updates as a main state text plus a more detailed sub-state text.
 */
namespace GarteTo.Reporting.WPF
{
    public interface IProgressListener
    {
        void UpdateProgress(string state, string subState);
    }
}
