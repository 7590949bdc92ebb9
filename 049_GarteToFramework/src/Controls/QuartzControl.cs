/*
 * Holds the geometry, font, location and hover state of a drawable element without being a Windows
 * Forms control. It exposes the usual control events through public On* methods that raise them
 * for whatever code drives this element. Width, Height and Size raise SizeChanged only when a
 * value really changes, and IsHovered turns changes of its flag into MouseEnter or MouseLeave, so
 * subclasses react through handlers.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GarteTo.Framework.Controls
{
    public class QuartzControl
    {
        /// <summary>
        /// The defaults give a 100 by 100 square until a size is set.
        /// </summary>
        int height = 100;
        int width = 100;

        public void Refresh()
        { }

        public int Height
        {
            get
            {
                return height;
            }

            set
            {
                if (value != height)
                {
                    height = value;
                    OnSizeChanged(this, EventArgs.Empty);
                }
            }
        }

        public int Width
        {
            get
            {
                return width;
            }

            set
            {
                if (value != width)
                {
                    width = value;
                    OnSizeChanged(this, EventArgs.Empty);
                }
            }
        }

        public Size Size
        {
            get
            {
                return new Size(width, height);
            }

            set
            {
                // Setting both dimensions at once raises SizeChanged a single time, whereas
                // setting Width and then Height raises it twice.
                if (value.Width != width || value.Height != height)
                {
                    height = value.Height;
                    width = value.Width;
                    OnSizeChanged(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Protected so subclasses can read the font directly; the setter raises no event.
        /// </summary>
        protected System.Drawing.Font _font;
        public System.Drawing.Font Font
        {
            get
            {
                return _font;
            }
            set
            {
                _font = value;
            }
        }

        public Image BackgroundImage { get; set; }

        public Point Location { get; set; }

        public Control Parent { get; set; }

        public string Name { get; set; }

        #region Events

        public event EventHandler Click;
        public event MouseEventHandler MouseDown;
        public event MouseEventHandler MouseUp;
        public event EventHandler MouseEnter;
        public event EventHandler MouseLeave;
        public event EventHandler SizeChanged;
        public event EventHandler Load;

        public Rectangle Area
        {
            get
            {
                return new Rectangle(Location, Size);
            }
            set
            {
                // Location is assigned first, and SizeChanged fires only if the new size differs,
                // so a pure move raises nothing.
                Location = value.Location;
                Size = value.Size;
            }
        }

        public event PaintEventHandler Paint;

        /// <summary>
        /// Each On* method passes on the sender it was given rather than this, and does nothing
        /// when no handler is attached.
        /// </summary>
        public void OnPaint(Object sender, PaintEventArgs e)
        {
            if (Paint != null)
                Paint(sender, e);
        }

        public void OnClick(Object sender, EventArgs e)
        {
            if (Click != null)
                Click(sender, e);
        }

        public void OnMouseDown(Object sender, MouseEventArgs e)
        {
            if (MouseDown != null)
                MouseDown(sender, e);
        }

        public void OnMouseUp(Object sender, MouseEventArgs e)
        {
            if (MouseUp != null)
                MouseUp(sender, e);
        }

        public void OnLoad(Object sender, EventArgs e)
        {
            if (Load != null)
                Load(sender, e);
        }

        public void OnSizeChanged(Object sender, EventArgs e)
        {
            if (SizeChanged != null)
                SizeChanged(sender, e);
        }

        public void OnMouseLeave(Object sender, EventArgs e)
        {
            if (MouseLeave != null)
                MouseLeave(sender, e);
        }

        public void OnMouseEnter(Object sender, EventArgs e)
        {
            if (MouseEnter != null)
                MouseEnter(sender, e);
        }

        #endregion

        private bool isHovered;
        public bool IsHovered
        {
            get
            {
                return isHovered;
            }
            set
            {
                // The event fires before the field is updated, so handlers that read IsHovered
                // still see the old value; setting the same value raises nothing.
                if (value != isHovered)
                {
                    if (isHovered)
                        OnMouseLeave(this, EventArgs.Empty);
                    else
                        OnMouseEnter(this, EventArgs.Empty);
                }

                isHovered = value;
            }
        }

        public Object Tag { get; set; }
    }
}
