/*
 * Raises one DragCompleted event when either the horizontal or the vertical thumb in the slider's
 * template finishes a drag.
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
            // A thumb missing from the template is skipped, so drags on that orientation raise
            // nothing.
            var horizontalThumb = GetTemplateChild("HorizontalThumb") as Thumb;
            if(horizontalThumb != null) horizontalThumb.DragCompleted += Thumb_DragCompleted;
            var verticalThumb = GetTemplateChild("VerticalThumb") as Thumb;            
            if (verticalThumb != null) verticalThumb.DragCompleted += Thumb_DragCompleted;            
        }

        private void Thumb_DragCompleted(object sender, DragCompletedEventArgs e)
        {
            // The drag details are dropped, and subscribers receive only EventArgs.Empty.
            if(DragCompleted != null)
            {
                DragCompleted(this, EventArgs.Empty);   
            }
        }
    }
}
