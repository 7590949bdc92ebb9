/*
 * Shows exactly one control of type T in the view's content layer. On each content update it
 * reuses the control if it is already the only child; otherwise it clears the layer, adds a new
 * instance and applies the optional style. Subclasses supply the style and per-update settings
 * through two virtual hooks.
 */
using System.Windows.Controls;

namespace GarteTo.ReportingServices.Viewer.Client
{
    internal class StaticViewModel<T> : StaticViewModel
        where T : Control, new()
    {
        public StaticViewModel(ViewManager manager) : base(manager) 
        {
        }

        protected internal override void UpdateContent(ViewModel prevViewModel, bool useAnimation)
        {            
            T control;
            // Reuse only when the layer holds a single T, so a style is applied just once per
            // created control.
            if (View.ContentLayer.Children.Count == 1 && View.ContentLayer.Children[0] is T)
            {
                control = View.ContentLayer.Children[0] as T;
            }
            else
            {
                control = new T();
                // Clearing first guarantees the new control ends up as the layer's sole child.
                View.ContentLayer.Children.Clear();
                View.ContentLayer.Children.Add(control);

                var style = GetStyle();
                if (style != null)
                {
                    control.Style = style;
                }
            }

            // Runs for both reused and new controls, so per-update values are refreshed every
            // time.
            UpdateInstance(control);
        }

        protected virtual System.Windows.Style GetStyle()
        {
            return null;
        }

        protected virtual void UpdateInstance(T instance)
        {
        }
    }
}
