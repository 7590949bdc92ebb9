#region Using directives

using System.ComponentModel;
using System.Drawing;

using GarteTo.Framework.Drawing;
using GarteTo.Framework.Localization;
using GarteTo.Framework.Serialization;

#endregion

namespace GarteTo.Reporting.DOM
{
	public class VisualControl : ReportControl
	{
		#region Properties

		/// <summary>
		/// Gets the rectangle of a control relative to its own origin
		/// </summary>
		[Browsable(false)]
		public RectangleF DisplayRectangle
		{
			// Location is ignored, so the rectangle always starts at 0,0 and only Size matters.
			get { return new RectangleF(new PointF(0, 0), (SizeF)Size); }
		}

		/// <summary>
		/// Copies the GrowToBottom value to the produced control
		/// </summary>
		/// <param name="production">The produced control</param>
		protected override void PopulateProperties(ReportControl production)
		{
			// Base settings are copied first, then GrowToBottom is added on top.
			base.PopulateProperties(production);

			VisualControl control = production as VisualControl;

			control.GrowToBottom = GrowToBottom;
		}

		#endregion
        

        #region Property GrowToBottom

        private bool growToBottom;

        /// <summary>
        /// Gets or sets value which shows whether this control should be resized to the bottom of its parent band or not 
        /// </summary>
        [Category("Render")]
        [DefaultValue(false)]
        [XSerializable]
        [ReportBindable]
        [LocalizableDescription("Reporting.Descriptions", "VisualControl.GrowToBottom",
            "Indicates whether the control's rendered size should be extended to the bottom of the parent band regardless of the control's size in the template.")]
        public bool GrowToBottom
        {
            get { return growToBottom; }
            set { growToBottom = value; }
        }

        #endregion

        public override void GrowRenderHeight(double parentRenderHeight)
        {
            // Without GrowToBottom the rendered height is left exactly as produced.
            if (growToBottom)
            {
                double maxLocation;
                maxLocation = this.Location.Y + RenderHeight;
                // The height only ever grows; a control already reaching or passing the parent's
                // bottom keeps its height.
                if (maxLocation < parentRenderHeight)
                {
                    // Stretch so the bottom edge meets the parent's bottom: with Location.Y 10,
                    // RenderHeight 20 and parent height 50, RenderHeight becomes 40.
                    RenderHeight = parentRenderHeight - Location.Y;
                }
            }
        }
	}
}
