/*
 * Slider that raises its own DragCompleted event when the user lets go of either template thumb,
 * HorizontalThumb or VerticalThumb. Any thumb absent from the template is skipped.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace GarteTo.ReportingServices.Viewer.WPF
{
    public class ToolSlider : Slider
    {
        public event System.EventHandler DragCompleted;

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            if (GetTemplateChild("HorizontalThumb") is Thumb hThumb)
            {
                hThumb.DragCompleted += Thumb_DragCompleted;
            }
            if (GetTemplateChild("VerticalThumb") is Thumb vThumb)
            {
                vThumb.DragCompleted += Thumb_DragCompleted;
            }
        }

        private void Thumb_DragCompleted(object sender, DragCompletedEventArgs e)
        {
            // The thumb's own event arguments are dropped, so listeners get the slider as sender
            // and empty arguments.
            if (DragCompleted != null)
            {
                DragCompleted(this, System.EventArgs.Empty);
            }
        }
    }
}
