/*
 * Raises its own DragCompleted event, with empty arguments, whenever the template's horizontal or
 * vertical thumb finishes a drag.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace GarteTo.ReportingServices.Viewer.Client
{
    public class ToolSlider : Slider
    {
        public event EventHandler DragCompleted;

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // Both orientation parts are looked up, and any that the template lacks is skipped.
            // Each call to OnApplyTemplate subscribes the handler to whichever thumbs it finds.
            var thumb = GetTemplateChild("HorizontalThumb") as Thumb;
            if (thumb != null)
            {
                thumb.DragCompleted += new DragCompletedEventHandler(Thumb_DragCompleted);
            }
            thumb = GetTemplateChild("VerticalThumb") as Thumb;
            if (thumb != null)
            {
                thumb.DragCompleted += new DragCompletedEventHandler(Thumb_DragCompleted);
            }
        }

        private void Thumb_DragCompleted(object sender, DragCompletedEventArgs e)
        {
            if (DragCompleted != null)
            {
                DragCompleted(this, EventArgs.Empty);
            }
        }
    }
}
