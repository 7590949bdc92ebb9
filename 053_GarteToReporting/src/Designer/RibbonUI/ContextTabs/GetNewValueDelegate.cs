/*
 * Computes a new value from the old value, a proposed value and extra parameters.
 */
namespace GarteTo.Reporting.Designer.RibbonUI.ContextTabs
{
    internal delegate object GetNewValueDelegate(object oldValue, object newValue, object parameters);
}
