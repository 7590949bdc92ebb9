/*
 * Lets a control be handed the ViewManager it should work with after the control is created.
 */
namespace GarteTo.Reporting.WPF.Managing
{
    internal interface IViewManagerControl
    {
        void SetViewManager(ViewManager manager);
    }
}
