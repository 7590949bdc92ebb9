/*
 * Holds one color in two forms, an RGB struct and an HSV struct, with every channel a fraction
 * from 0 to 1 except Hue, which is in degrees, and exposes both as bindable properties. Setting an
 * RGB or HSV property changes its own struct, then recomputes the other struct from it and raises
 * change notifications for the whole list of properties, so bindings to either form stay in step.
 * Setting Color rebuilds both structs. MaxColor and HexColor are computed on each read from the
 * current state.
 */
namespace GarteTo.Controls
{
    using System;
    using Windows.UI;

    /// <summary>
    /// Channels are fractions of 255; ToColor converts them back through Convert.ToByte, so a
    /// channel outside roughly 0 to 1 makes it throw OverflowException.
    /// </summary>
    struct RgbColor
    {
        public double Red { get; set; }
        public double Green { get; set; }
        public double Blue { get; set; }
        public double Alpha { get; set; }

        #region Public Methods

        /// <summary>
        /// Scales each channel by 255 and rounds to nearest, with halves going to the even number:
        /// Red 0.5 gives 127.5, which becomes 128.
        /// </summary>
        public Color ToColor()
        {
            return Color.FromArgb(Convert.ToByte(Alpha * 255),
                                  Convert.ToByte(Red * 255),
                                  Convert.ToByte(Green * 255),
                                  Convert.ToByte(Blue * 255));
        }

        #endregion

        #region Public Operations

        /// <summary>
        /// Divides each byte by 255.0, so 255 maps to exactly 1.0 and 128 to about 0.502.
        /// </summary>
        public static RgbColor FromColor(Color color)
        {
            return new RgbColor
            {
                Red = color.R / 255.0,
                Green = color.G / 255.0,
                Blue = color.B / 255.0,
                Alpha = color.A / 255.0,
            };
        }

        #endregion
    }

    struct HsvColor
    {
        public HsvColor(double hue, double saturation, double value, double alpha = 1.0)
            : this()
        {
            Hue = hue;
            Saturation = saturation;
            Value = value;
            Alpha = alpha;
        }

        public double Hue { get; set; }
        public double Saturation { get; set; }
        public double Value { get; set; }
        public double Alpha { get; set; }

        #region Private Operations

        /// <summary>
        /// Computes chroma as Value times Saturation, the sector as Hue/60, and the secondary
        /// component as chroma*(1-|sector mod 2 - 1|), then places them by sector and adds Value -
        /// chroma to all three channels. Example: Hue 90, Saturation 1 and Value 1 give chroma 1,
        /// sector 1.5 and minor 0.5, so red 0.5, green 1 and blue 0.
        /// </summary>
        public RgbColor ToArgb()
        {
            double r, b, g;
            double chroma = Value * Saturation;
            double hueValue = Hue / 60.0;
            double minorComponent = chroma * (1.0 - Math.Abs(hueValue % 2.0 - 1.0));

            // Sector 6 covers Hue from 360 up to 420, so exactly 360 gives the same color as 0; a
            // Hue of 420 or more, or of -60 or less, reaches default and throws.
            switch ((int)hueValue)
            {
                case 0:
                case 6:
                    r = chroma;
                    g = minorComponent;
                    b = 0.0;
                    break;
                case 1:
                    r = minorComponent;
                    g = chroma;
                    b = 0.0;
                    break;
                case 2:
                    r = 0.0;
                    g = chroma;
                    b = minorComponent;
                    break;
                case 3:
                    r = 0.0;
                    g = minorComponent;
                    b = chroma;
                    break;
                case 4:
                    r = minorComponent;
                    g = 0.0;
                    b = chroma;
                    break;
                case 5:
                    r = chroma;
                    g = 0.0;
                    b = minorComponent;
                    break;

                default:
                    throw new Exception();
            }

            // Lifts every channel so the largest equals Value; Saturation 0 gives chroma 0 and a
            // grey with Value in each channel.
            var azimuth = Value - chroma;
            r += azimuth;
            g += azimuth;
            b += azimuth;

            return new RgbColor { Red = r, Green = g, Blue = b, Alpha = Alpha };
        }

        #endregion

        /// <summary>
        /// Value is the largest channel and Saturation is the spread divided by that largest
        /// channel. Hue uses the formula of whichever channel is largest, offset by 0, 2 or 4
        /// sectors. Example: red 0.5, green 1, blue 0 gives max 1, delta 1 and hue (0-0.5)/1+2 =
        /// 1.5, which is 90 degrees.
        /// </summary>
        public static HsvColor FromRgbColor(RgbColor rgb)
        {
            double r = rgb.Red, g = rgb.Green, b = rgb.Blue;

            double max = Math.Max(Math.Max(r, b), g);
            double min = Math.Min(Math.Min(r, b), g);
            double delta = max - min;
            double value = max;

            double hue = 0.0;

            // A grey has delta 0 and no defined hue, so Hue stays 0.
            if (delta != 0.0)
            {
                // Ties are settled in the order red, green, blue: if red and green share the
                // maximum, the red formula is used.
                if (max == r)
                {
                    hue = (g - b) / delta;
                }
                else if (max == g)
                {
                    hue = (b - r) / delta + 2.0;
                }
                else
                {
                    hue = (r - g) / delta + 4.0;
                }
            }

            var finalHue = hue * 60.0;
            // The red branch can give a negative sector; red 1, green 0, blue 0.5 yields -30
            // degrees, which wraps to 330.
            if (finalHue < 0.0)
                finalHue += 360.0;

            double saturation = 0.0;
            // Black has Value 0, so saturation is left at 0 here rather than dividing by zero.
            if (value != 0.0)
            {
                saturation = delta / value;
            }

            return new HsvColor { Hue = finalHue, Saturation = saturation, Value = value, Alpha = rgb.Alpha };
        }


        /// <summary>
        /// Writes hue:saturation:value and leaves Alpha out, so full green prints as 120:1:1.
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0}:{1}:{2}", Hue, Saturation, Value);
        }
    }

    public class ColorEditorModel : Observable
    {
        #region Fields

        /// <summary>
        /// Both fields describe the same color: each setter edits one of them and then calls
        /// UpdateFromHsv or UpdateFromRgb to rebuild the other before notifying.
        /// </summary>
        private RgbColor _rgbColor;
        private HsvColor _hsvColor;
        #endregion

        #region Public Properties

        public Color Color
        {
            get { return _rgbColor.ToColor(); }
            set
            {
                // The comparison goes through the getter, which rounds _rgbColor to bytes, so
                // setting an equal Color raises nothing and leaves the HSV state untouched,
                // including a hue kept for a grey.
                if (Color != value)
                {
                    _rgbColor = RgbColor.FromColor(value);
                    _hsvColor = HsvColor.FromRgbColor(_rgbColor);

                    RaiseAllPropertyChanged();
                }
            }
        }

        public double Hue
        {
            get { return _hsvColor.Hue; }
            set
            {
                // Only the HSV struct is edited here and RGB is derived from it, so a hue set
                // while Saturation is 0 is kept even though the RGB result is grey.
                if (_hsvColor.Hue != value)
                {
                    _hsvColor.Hue = value;
                    UpdateFromHsv();
                }
            }
        }

        /// <summary>
        /// Hue as a fraction of a full turn: 0.25 maps to 90 degrees and back.
        /// </summary>
        public double HueNormalized
        {
            get { return Hue / 360.0; }
            set { Hue = value * 360.0; }
        }

        public double Saturation
        {
            get { return _hsvColor.Saturation; }
            set
            {
                if (_hsvColor.Saturation != value)
                {
                    _hsvColor.Saturation = value;
                    UpdateFromHsv();
                }
            }
        }

        public double Value
        {
            get { return _hsvColor.Value; }
            set
            {
                if (_hsvColor.Value != value)
                {
                    _hsvColor.Value = value;
                    UpdateFromHsv();
                }
            }
        }

        public int Red
        {
            // Truncates instead of rounding, so after an HSV change a channel of 0.999 reads 254
            // here while Color rounds it to 255.
            get { return (int)(_rgbColor.Red * 255.0); }
            set
            {
                // The int is stored as a fraction of 255, so 128 is kept as about 0.502, and the
                // check compares against that stored fraction.
                if (_rgbColor.Red != value / 255.0)
                {
                    _rgbColor.Red = value / 255.0;
                    UpdateFromRgb();
                }
            }
        }

        public int Green
        {
            get { return (int)(_rgbColor.Green * 255.0); }
            set
            {
                if (_rgbColor.Green != value / 255.0)
                {
                    _rgbColor.Green = value / 255.0;
                    UpdateFromRgb();
                }
            }
        }

        public int Blue
        {
            get { return (int)(_rgbColor.Blue * 255.0); }
            set
            {
                if (_rgbColor.Blue != value / 255.0)
                {
                    _rgbColor.Blue = value / 255.0;
                    UpdateFromRgb();
                }
            }
        }


        /// <summary>
        /// The current hue at full saturation and value with opaque alpha, independent of the
        /// stored saturation, value and alpha; hue 90 gives R 128, G 255, B 0.
        /// </summary>
        public Color MaxColor
        {
            get { return new HsvColor(_hsvColor.Hue, 1.0, 1.0, 1.0).ToArgb().ToColor(); }
        }

        /// <summary>
        /// Two uppercase hex digits per channel with alpha left out, so R 255, G 128, B 0 reads
        /// #FF8000.
        /// </summary>
        public string HexColor
        {
            get { return string.Format("#{0}{1}{2}", Color.R.ToString("X2"), Color.G.ToString("X2"), Color.B.ToString("X2")); }
        }

        #endregion

        #region Private Operations

        /// <summary>
        /// Recomputes RGB from HSV; Alpha carries over because ToArgb copies it.
        /// </summary>
        private void UpdateFromHsv()
        {
            _rgbColor = _hsvColor.ToArgb();
            RaiseAllPropertyChanged();
        }

        private void UpdateFromRgb()
        {
            _hsvColor = HsvColor.FromRgbColor(_rgbColor);
            RaiseAllPropertyChanged();
        }

        /// <summary>
        /// Raises the whole list regardless of which property was set, because a single edit can
        /// move all the others.
        /// </summary>
        private void RaiseAllPropertyChanged()
        {
            RaisePropertyChanged("Color");
            RaisePropertyChanged("Red");
            RaisePropertyChanged("Green");
            RaisePropertyChanged("Blue");
            RaisePropertyChanged("Alpha");
            RaisePropertyChanged("Hue");
            RaisePropertyChanged("Saturation");
            RaisePropertyChanged("Value");
            RaisePropertyChanged("HexColor");
            RaisePropertyChanged("MaxColor");
            RaisePropertyChanged("HueNormalized");
        }

        #endregion
    }
}
