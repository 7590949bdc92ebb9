/*
 * A slider that raises its own DragCompleted event when the user finishes dragging the horizontal
 * or vertical thumb found in its template.
 */
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System;

namespace GarteTo.Reporting.Silverlight.Client
{
    public class ToolSlider:Slider
    {
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // Both thumbs are wired because the template may supply one per orientation; a thumb
            // that is missing is skipped.
            Thumb horizontalThumb = GetTemplateChild("HorizontalThumb") as Thumb;
            if (horizontalThumb != null) horizontalThumb.DragCompleted += new DragCompletedEventHandler(Thumb_DragCompleted);
            Thumb verticalThumb = GetTemplateChild("VerticalThumb") as Thumb;
            if (verticalThumb != null) verticalThumb.DragCompleted += new DragCompletedEventHandler(Thumb_DragCompleted);
        }

        void Thumb_DragCompleted(object sender, DragCompletedEventArgs e)
        {
            // The slider itself becomes the sender, and the thumb's drag details are dropped.
            if (DragCompleted != null)
            {
                DragCompleted(this, EventArgs.Empty);
            }
        }
	    public event EventHandler DragCompleted;
    }
}
