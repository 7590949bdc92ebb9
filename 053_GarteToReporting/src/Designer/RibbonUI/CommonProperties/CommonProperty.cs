/*
 * Each setter here compares the new value with the stored one, stores it if it differs and calls
 * OnPropertyChanged with the property name, which raises PropertyChanged with that name in
 * PropertyChangedEventArgs. CommonBorder keeps a border's color, line style, width and location
 * this way, starting at Black, Solid, 1.0 and Bottom.
 */
using System;
using System.Threading;

namespace GarteTo.Reporting.Designer.RibbonUI.CommonProperties
{
    internal class CommonProperty
    {
        public event EventHandler<PropertyChangedEventArgs> PropertyChanged;
        protected void OnPropertyChanged(string name)
        {
            // CompareExchange with null, null reads the delegate without changing it and gives a
            // local copy, so a handler removed on another thread between the check and the call
            // cannot leave a null to invoke.
            var handler = Interlocked.CompareExchange(ref PropertyChanged, null, null);
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(name));
        }
    }

    internal class CommonBorder : CommonProperty
    {
        private System.Drawing.Color _selectedColor = System.Drawing.Color.Black;
        public System.Drawing.Color Color
        {
            get
            {
                return _selectedColor;
            }
            set
            {
                if (!value.Equals(_selectedColor))
                {
                    // Color.Empty is turned into White rather than stored, and setting Empty while
                    // the color is already White still raises Color, because the check compared
                    // Empty, not White.
                    if(value.Equals(System.Drawing.Color.Empty))
                    { _selectedColor = System.Drawing.Color.White; }
                    else
                    {_selectedColor = value; }
                    OnPropertyChanged("Color");
                }
            }            
        }

        private GarteTo.Framework.Drawing.LineStyle _selectedLineStyle = GarteTo.Framework.Drawing.LineStyle.Solid;
        /// <summary>
        /// Стиль линии.
        /// </summary>
        public GarteTo.Framework.Drawing.LineStyle LineStyle
        {
            get
            {
                return _selectedLineStyle;
            }
            set
            {
                if (_selectedLineStyle != value)
                {
                    _selectedLineStyle = value;
                    OnPropertyChanged("LineStyle");
                }
            }
        }

        private double _selectedLineWidth = 1.0;
        /// <summary>
        /// Толщина линии в пикселах.
        /// </summary>
        public double LineWidth
        {
            get
            {
                return _selectedLineWidth;
            }
            set
            {
                // Any double is accepted without a range check, and because NaN != NaN is true,
                // each NaN assignment raises LineWidth again.
                if (_selectedLineWidth != value)
                {
                    _selectedLineWidth = value;
                    OnPropertyChanged("LineWidth");
                }
            }
        }

        private BorderLocation _selectedBorderLocation = BorderLocation.Bottom;
        /// <summary>
        /// Расположение границы
        /// </summary>
        public BorderLocation BorderLocation
        {
            get { return _selectedBorderLocation; }
            set
            {
                if (_selectedBorderLocation != value)
                {
                    _selectedBorderLocation = value;
                    OnPropertyChanged("BorderLocation");
                }
            }
        }

    }

    internal class PropertyChangedEventArgs : EventArgs
    {
        public string PropertyName
        {
            get { return propertyName; }
        }

        /// <summary>
        /// The field starts as an empty string, but the only constructor overwrites it with the
        /// given name, which may be null.
        /// </summary>
        private string propertyName = "";

        public PropertyChangedEventArgs(string name)
        {
            propertyName = name;
        }
    }
}
