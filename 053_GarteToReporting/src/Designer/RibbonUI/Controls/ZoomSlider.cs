/*
 * Binds the zoom slider to a ReportDesigner: it registers itself in the designer's Tools, pushes
 * slider changes into the designer's Zoom, and pulls the designer's scale back whenever UpdateTool
 * asks for a view update.
 */
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using GarteTo.Framework.Windows.Forms;
using GarteTo.Reporting.Windows.Forms;
using GarteTo.Reporting.View;

namespace GarteTo.Reporting.Designer.RibbonUI.Controls
{
    class ZoomSlider : ZoomSliderBase, IDesignerTool
    {
        /// <summary>
        /// Backing field of Designer; assigning it directly skips the Tools registration and view
        /// update that the property performs.
        /// </summary>
        public ReportDesigner _designer;
        public ZoomSlider(ReportDesigner designer)
        {
            // Starts disabled; the Designer setter enables the slider when a non-null designer is
            // given.
            Enabled = false;
            Designer = designer;
            if (designer != null)
                Zoom = (int)(designer.Zoom.Scale * 100);
        }

        [DefaultValue(null)]
        [Browsable(true)]
        public ReportDesigner Designer
        {
            get
            {
                return _designer;
            }
            set
            {
                if (value != _designer)
                {
                    if (_designer != null)
                    {
                        _designer.Tools.Remove(this);
                    }

                    _designer = value;

                    if (_designer != null)
                    {
                        _designer.Tools.Add(this);
                    }
                    UpdateView();
                }
            }
        }
        protected override void OnZoomChanged()
        {
            // Turns the percentage into a scale factor, for example 150 becomes 1.5.
            Designer.Zoom = new Zoom(Zoom * 1f / 100f);
        }

        private void UpdateView()
        {
            if (_designer == null)
            {
                Enabled = false;
            }
            else
            {
                Enabled = true;
                if (_designer.Document != null && _designer.CurrentPage != null)
                {
                    // The designer's scale is read only while it has a document and current page;
                    // scale 1.25 gives 125, and Zoom is left alone when already equal to avoid a
                    // redundant control update.
                    int value = (int)(_designer.Zoom.Scale * 100);
                    if (Zoom != value)
                        Zoom = value;
                }
            }
        }

        public void UpdateTool(DesignerToolArgs arg)
        {
            if (arg.UpdateView)
            {
                UpdateView();
            }
        }

        public void SetStatusText(string text)
        {
        }
    }
}
