using System;
using System.Globalization;
using Windows.UI;
using Windows.UI.Xaml.Media;

namespace GarteTo.Controls
{
    /// <summary>
    /// Converts between colour names in "#RRGGBB" or "#AARRGGBB" form, brushes and colours.
    /// </summary>
    public static class ColorHelper
    {
        /// <summary>
        /// A solid brush of the colour written as "#RRGGBB" (opaque) or "#AARRGGBB".
        /// </summary>
        public static Brush GetBrushFromName(string name)
        {
            var hex = name.TrimStart('#');
            if (hex.Length == 6)
                hex = "FF" + hex;
            if (hex.Length != 8)
                throw new ArgumentException("name");
            var value = uint.Parse(hex, NumberStyles.HexNumber, CultureInfo.InvariantCulture);
            return new SolidColorBrush(Color.FromArgb((byte)(value >> 24), (byte)(value >> 16), (byte)(value >> 8), (byte)value));
        }

        /// <summary>
        /// The colour of a solid brush; any other brush gives transparent.
        /// </summary>
        public static Color GetColorFromBrush(Brush brush)
        {
            var solid = brush as SolidColorBrush;
            return solid != null ? solid.Color : Colors.Transparent;
        }
    }
}
