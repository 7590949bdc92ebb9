/*
 * Declares a single parameterless UpdateAll operation that returns no result.
 */
namespace GarteTo.Instrumentation.Windows.Forms.Design.Ribbon {
    internal interface IDesignerService {
        void UpdateAll();
    }
}
