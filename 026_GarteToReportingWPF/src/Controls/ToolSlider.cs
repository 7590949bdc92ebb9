using System;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows;

namespace GarteTo.Reporting.WPF.Controls
{
    /// <summary>
    /// Raises DragCompleted when a thumb is released, so listeners can act on the final value
    /// instead of on every change during the drag.
    /// </summary>
    public class ToolSlider : Slider
    {
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // The template part names must match exactly. Either thumb may be missing, and then
            // only the other one reports drag completion.
            var thumb1 = GetTemplateChild("HorizontalThumb") as Thumb;
            if (thumb1 != null)
            {
                thumb1.DragCompleted += Thumb_DragCompleted;
            }

            var thumb2 = GetTemplateChild("VerticalThumb") as Thumb;
            if (thumb2 != null)
            {
                thumb2.DragCompleted += Thumb_DragCompleted;
            }
        }
        
        private void Thumb_DragCompleted(object sender, DragCompletedEventArgs e)
        {
            if (DragCompleted != null)
                DragCompleted(this, EventArgs.Empty);
        }

        public event EventHandler DragCompleted;
    }
}
