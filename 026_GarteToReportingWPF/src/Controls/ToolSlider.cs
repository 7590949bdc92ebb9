/*
 * Slider that reports the end of a thumb drag as one DragCompleted event, so listeners can act
 * once per drag instead of on every value change. It hooks whichever of the template thumbs named
 * HorizontalThumb and VerticalThumb exist.
 */
using System;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows;

namespace GarteTo.Reporting.WPF.Controls
{
    public class ToolSlider : Slider
    {
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            var horizontalThumb = GetTemplateChild("HorizontalThumb") as Thumb;
            if (horizontalThumb != null)
            {
                horizontalThumb.DragCompleted += Thumb_DragCompleted;
            }

            var verticalThumb = GetTemplateChild("VerticalThumb") as Thumb;
            if (verticalThumb != null)
            {
                verticalThumb.DragCompleted += Thumb_DragCompleted;
            }
        }
        
        private void Thumb_DragCompleted(object sender, DragCompletedEventArgs e)
        {
            // The slider, not the thumb, is passed as sender, with empty event arguments.
            if (DragCompleted != null)
                DragCompleted(this, EventArgs.Empty);
        }

        public event EventHandler DragCompleted;
    }
}
