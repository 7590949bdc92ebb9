/*
 * Renders a button with an image area and a label area holding one or two lines of text, drawing
 * into cached bitmaps for the idle, highlighted and disabled states. Prepare splits the control
 * into the two areas by orientation and LabelPart, works out where each text line is centered,
 * trims Text1 to fit and clears every cached bitmap. The Bmp* getters then rebuild each bitmap the
 * first time it is read. Button_Paint picks the disabled, highlighted or idle bitmap and, unless
 * disabled, draws the image on top. Text, size and image changes reach Prepare through the text
 * setters and the base SizeChanged event, and clicks toggle the checked state when the button is
 * checkable.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Text;

namespace GarteTo.Framework.Controls
{
    public class QuartzButton : QuartzControl
    {

        private Image _image;
        public Image Image
        {
            get
            {
                return _image;
            }
            set
            {
			    // Growing the height goes through the base Height setter, which raises SizeChanged
			    // and so reruns Prepare. The height only grows: a 32-pixel image lifts a 30-pixel
			    // button to 36 but leaves a 50-pixel one alone.
			    _image = value;
			    if (_image!=null && Height<_image.Height+4)
                    Height = _image.Height+4;
			    // Dropping the gray copy makes GrayImage rebuild it from the new image on its next
			    // read.
			    _grayImage = null;
            }
        }

        private Bitmap _grayImage;
        public Bitmap GrayImage
        {
            get
            {
                // Built lazily once per image and kept until Image is set again; it stays null
                // while no image is set.
                if (_grayImage == null && _image != null)
                    _grayImage = GraphicProcessor.MakeImageGray((Bitmap)_image);
                return _grayImage;
            }
            set
            {
            }
        }

        public Color Color { get; set; }

        private String _text1;
        private String _preparedText1;
        public String Text1
        {
            get
            {
                return _text1;
            }
            set
            {
			    // Only a real change re-lays out the button, so assigning the same text again does
			    // nothing.
			    if (_text1 != value)
			    {
			        _text1 = value;
			        Prepare();
			        Refresh();
			    }
            }
        }

        private String _text2;
        private String _preparedText2;
        public String Text2
        {
            get
            {
                return _text2;
            }
            set
            {
			    if (_text2 != value)
			    {
			        _text2 = value;
			        Prepare();
			        Refresh();
			    }
            }
        }

        /// <summary>
        /// The base starts at 100 by 100, which is square, so a later Prepare lays out vertically.
        /// Azure selects the standard background in BmpBack, and Prepare skips trimming while no
        /// font is set.
        /// </summary>
        public QuartzButton()
            : base()
        {
            _text1 = "";
            _text2 = "";
            _preparedText1 = "";
            _preparedText2 = "";
            _isCheckable = false;
            Color = Color.Azure;
            Load += new EventHandler(Button_Load);
            Paint += new PaintEventHandler(Button_Paint);
            Click += new EventHandler(Button_Click);
            MouseEnter += new EventHandler(Button_MouseEnter);
            MouseLeave += new EventHandler(Button_MouseLeave);
            SizeChanged += new EventHandler(Button_SizeChanged);
            Font = SystemFonts.DefaultFont;
        }

        public event EventHandler Update;
        public void OnUpdate()
        {
            if (Update!=null)
               Update(this, EventArgs.Empty);
        }

        #region "Rendering"

        private Bitmap _bmpIdle;
        public Bitmap BmpIdle
        {
            get
            {
                // Created at the current size and drawn once; Prepare nulls it so the next paint
                // redraws it with the new layout and text.
                if (_bmpIdle == null)
                {
                    _bmpIdle = new Bitmap(Width, Height);
                    DrawIdle();
                }
                return _bmpIdle;
            }
            set
            {
                _bmpIdle = value;
            }
        }

        private Bitmap _bmpHighLighted;
        public Bitmap BmpHighLighted
        {
            get
            {
                if (_bmpHighLighted == null)
                {
                    _bmpHighLighted = new Bitmap(Width, Height);
                    DrawHighlighted();
                }
                return _bmpHighLighted;
            }
            set
            {
                _bmpHighLighted = value;
            }
        }

        Bitmap _bmpBack;

        public Bitmap BmpBack
        {
            get
            {
                if (_bmpBack == null)
                {
                    // Azure, the constructor's default, uses the standard light pattern; any other
                    // Color gets a pattern derived from that color, and both are sized to the
                    // whole control.
                    if (Color == Color.Azure)
                        _bmpBack = GraphicProcessor.DrawBorders(GraphicProcessor.StdLightBack, new Rectangle(10, 10, 20, 20), Size);
                    else
                        _bmpBack = GraphicProcessor.DrawBorders(GraphicProcessor.GetColoredPattern(Color), new Rectangle(10, 10, 20, 20), Size);
                }

                return _bmpBack;
            }
            set
            {
                _bmpBack = value;
            }
        }

        Bitmap _bmpCheckBullet;

        public Bitmap BmpCheckBullet
        {
            get
            {
                // Sized to the image area, so Prepare must have run first; before that _imageArea
                // is empty.
                if (_bmpCheckBullet == null)
                    _bmpCheckBullet = GraphicProcessor.DrawBorders(GraphicProcessor.StdCheckBack, new Rectangle(10, 10, 20, 20), _imageArea.Size);

                return _bmpCheckBullet;
            }
            set
            {
                _bmpCheckBullet = value;
            }
        }

        private Bitmap _bmpDisabled;
        public Bitmap BmpDisabled
        {
            get
            {
                if (_bmpDisabled == null)
                {
                    _bmpDisabled = new Bitmap(Width, Height);
                    DrawDisabled();
                }
                return _bmpDisabled;
            }
            set
            {
                _bmpDisabled = value;
            }
        }

        bool _mouseHover;
        bool _itemDisabled = false;
        public bool ItemDisabled
        {
            get
            {
                return _itemDisabled;
            }
            set
            {
                _itemDisabled = value;
            }
        }

        public bool _isCheckable = false;
        public event EventHandler Checked;

        bool _isChecked;
        public bool IsChecked
        {
            get
            {
                return _isChecked;                
            }
            set
            {
                // A change is stored and Checked is raised only on a checkable button; otherwise
                // the request is ignored, so a plain button never shows as checked after a click.
                if (value != _isChecked)
                {
                    if (_isCheckable)
                    {
                        _isChecked = value;
                        if (Checked != null)
                            Checked(this, EventArgs.Empty);
                    }
                    else
                        return;
                }
            }
        }

        /// <summary>
        /// Fractions of the control's length along its layout axis given to the image and to the
        /// label; after Prepare they always sum to 1.
        /// </summary>
        double _imageDrawingPart = 0.5;
        double _labelDrawingPart = 0.5;
        Point _imageCenter;
        Point _text1Center;
        Point _text2Center;
        Rectangle _imageArea;
        Rectangle _labelArea;

        public bool IsHorisontal { get; set; }

        /// <summary>
        /// The label's share of the layout axis; 0 makes Prepare give the image a square area as
        /// large as the short side.
        /// </summary>
        public double LabelPart{get;set;}

        public virtual void Prepare()
        {
            // Orientation follows shape: wider than tall puts the image left of the label,
            // otherwise above it, and a square counts as vertical.
            IsHorisontal = (Width > Height);

            if (IsHorisontal)
            {
                _labelDrawingPart = LabelPart;
                _imageDrawingPart = 1 - _labelDrawingPart;

                // Example: Width 200, Height 50 and LabelPart 0 give an image part of 0.25, so the
                // image area is 50 by 50 and the label area starts at x 50 and is 150 wide.
                if (_labelDrawingPart == 0)
                {
                    _imageDrawingPart = ((double)Height) / ((double)Width);
                    _labelDrawingPart = 1 - _imageDrawingPart;
                }

                _imageArea = new Rectangle(0, 0, (int)(Width * _imageDrawingPart), Height);
                _labelArea = new Rectangle((int)(Width*_imageDrawingPart), 0, (int)(Width*_labelDrawingPart), Height);
                _imageCenter = new Point((int)(Width * (0.5 * _imageDrawingPart)), Height / 2);
                // Two lines sit at one third and two thirds of the height. With the example sizes,
                // Text1 centers at (125, 16) and Text2 at (125, 33).
                _text1Center = new Point((int)(Width * (_imageDrawingPart + 0.5 * _labelDrawingPart)), (int)(Height * 0.3333333333333333));

                // A single line moves to mid-height, which is (125, 25) in the example.
                if (_text2 == "")
                    _text1Center = new Point((int)(Width * (_imageDrawingPart + 0.5 * _labelDrawingPart)), (int)(Height * 0.5));

                _text2Center = new Point((int)(Width * (_imageDrawingPart + 0.5 * _labelDrawingPart)), (int)(Height * 0.6666666666666666));

            }
            else
            {
                _labelDrawingPart = LabelPart;
                _imageDrawingPart = 1 - _labelDrawingPart;

                if (_labelDrawingPart == 0)
                {
                    _imageDrawingPart = ((double)Width) / ((double)Height);
                    _labelDrawingPart = 1 - _imageDrawingPart;
                }

                _imageArea = new Rectangle(0, 0, Width, (int)(Height * _imageDrawingPart));
                _labelArea = new Rectangle(0, (int)(Height * _imageDrawingPart), Width, (int)(Height * _labelDrawingPart));
                _imageCenter = new Point(Width/2, (int)(Height*(0.5 * _imageDrawingPart)));
                // In the vertical layout the lines sit at one third and two thirds of the label
                // band below the image, not of the whole height.
                _text1Center = new Point(Width / 2, (int)(Height * (_imageDrawingPart + 0.3333333333333333 * _labelDrawingPart)));

                if (_text2 == "")
                    _text1Center = new Point(Width / 2, (int)(Height * (_imageDrawingPart + 0.5 * _labelDrawingPart)));

                _text2Center = new Point(Width / 2, (int)(Height * (_imageDrawingPart + 0.6666666666666666 * _labelDrawingPart)));
            }

            _preparedText1 = _text1;
            // Ampersands are removed from both texts before drawing.
            _preparedText1 = _preparedText1.Replace("&", "");

            if (_font != null)
            {
                // The width is checked against the whole control, not the label area. Characters
                // are dropped from the end until the text plus an ellipsis fits, or the text is
                // empty, and then the ellipsis is appended; Text2 is never trimmed.
                if (TextRenderer.MeasureText(_preparedText1, _font).Width > Size.Width)
                {
                    while (_preparedText1.Length > 0 && TextRenderer.MeasureText(_preparedText1 + "...", _font).Width > Size.Width)
                        _preparedText1 = _preparedText1.Remove(_preparedText1.Length - 1);

                    _preparedText1 += "...";
                }
            }

            _preparedText2 = _text2;
            _preparedText2 = _preparedText2.Replace("&", "");

            // Every cached bitmap is released so the lazy getters rebuild them at the new size and
            // with the new text.
            _bmpBack = null;
            _bmpIdle = null;
            _bmpDisabled = null;
            BackgroundImage = null;
            _bmpCheckBullet = null;
            _bmpHighLighted = null;
        }

        private void DrawIdle()
        {
            Graphics g = Graphics.FromImage(_bmpIdle);

            // The idle image is the background with the text over it; the picture itself is added
            // at paint time.
            g.DrawImage(BmpBack, new Point(0, 0));
            DrawStrings(g);
        }

        private void DrawHighlighted()
        {
            // A normal button replaces the blank bitmap with a border-drawn highlight pattern
            // sized to the control; a header keeps the blank bitmap and paints its ordinary
            // background onto it instead.
            if (!isHeader)
                _bmpHighLighted = new Bitmap(GraphicProcessor.DrawBorders(GraphicProcessor.StdHighlight, new Rectangle(10, 10, GraphicProcessor.StdHighlight.Width - 20, GraphicProcessor.StdHighlight.Height - 20), Size));

            Graphics g = Graphics.FromImage(_bmpHighLighted);

            if (isHeader)
                g.DrawImage(BmpBack, new Point(0, 0));
            DrawStrings(g);
        }

        private void DrawStrings(Graphics g, Brush brush = null)
        {
            if (brush == null)
                brush = Brushes.Black;

            // Both texts are centered horizontally and vertically on their computed center points.
            g.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
            StringFormat sf = new StringFormat();
            sf.Alignment = StringAlignment.Center;
            sf.LineAlignment = StringAlignment.Center;

            if (_text1 != "")
            {
                Text1 = _text1;

                if (_text2!="")
                {
                    Text2 = _text2;
                    // With two lines, Text1 is drawn twice one pixel apart horizontally, which
                    // thickens it against the second line.
                    g.DrawString(_preparedText1, _font, brush, _text1Center, sf);
                    g.DrawString(_preparedText1, _font, brush, new Point(_text1Center.X+1, _text1Center.Y), sf);
                    g.DrawString(_preparedText2, _font, brush, _text2Center, sf);
                }
                else
                {
                    g.DrawString(_preparedText1, _font, brush, _text1Center, sf);
                }
            }
        }

        private void DrawPicture(Graphics g)
        {
            if (_image != null)
            {
                // Offsets are relative to the image area's origin at 0,0: a 32 by 32 image in a 50
                // by 50 area lands at (9, 9).
                g.DrawImage(_image, (_imageArea.Width-_image.Width)/2, (_imageArea.Height-_image.Height)/2);
            }
        }

        private void DrawGrayPicture(Graphics g)
        {
            if (GrayImage != null)
            {
                g.DrawImage(GrayImage, (_imageArea.Width-_image.Width)/2, (_imageArea.Height-_image.Height)/2);
            }
        }

        public bool isHeader = false;
        private void DrawDisabled()
        {
            // The disabled image has no background, only gray text and the grayscale picture on a
            // blank bitmap.
            Graphics g = Graphics.FromImage(_bmpDisabled);

            DrawStrings(g, Brushes.Gray);
            DrawGrayPicture(g);
        }
        #endregion

        #region Events
        void Button_Paint(object sender, PaintEventArgs e)
        {
            // Disabled takes priority over every other state and skips DrawPicture, because the
            // gray picture is already in the bitmap.
            if (ItemDisabled)
            {
                e.Graphics.DrawImage(BmpDisabled, new Point(0, 0));
                return;
            }

            // Hover, whether from the base IsHovered flag or from mouse events, and the checked
            // state both show the highlighted bitmap.
            if (IsHovered || _mouseHover)
                e.Graphics.DrawImage(BmpHighLighted, new Point(0, 0));
            else
                if (IsChecked)
                    e.Graphics.DrawImage(BmpHighLighted, new Point(0, 0));
                else
                    e.Graphics.DrawImage(BmpIdle, new Point(0, 0));

            // The color picture is drawn again on every paint, over whichever state bitmap was
            // chosen.
            DrawPicture(e.Graphics);
        }

        void Button_Load(object sender, EventArgs e)
        {
        }


        void Button_MouseEnter(object sender, EventArgs e)
        {
            _mouseHover = true;
            Refresh();
        }
        void Button_MouseLeave(object sender, EventArgs e)
        {
            _mouseHover = false;
            Refresh();
        }

        void Button_Click(object sender, EventArgs e)
        {
            IsChecked = !IsChecked;
            Refresh();
        }

        /// <summary>
        /// Size changes from Width, Height, Size or the Image setter arrive here and rebuild the
        /// layout and caches.
        /// </summary>
        private void Button_SizeChanged(object sender, EventArgs e)
        {
            Prepare();
            Refresh();
        }

        #endregion

        public override string ToString()
        {
            // Text1 starts as an empty string, so the base text is returned only when Text1 has
            // been set to null.
            return
                Text1 != null ? Text1 : base.ToString();
        }
    }
}
