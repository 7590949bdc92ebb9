/*
 * Converts an array of colors to and from a semicolon-separated string, so a color list can be
 * edited as text in a property grid. Parsing splits on ';' and reads each piece with the invariant
 * color converter. Formatting writes each color the same way and joins them with "; ".
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Text;

namespace GarteTo.Reporting.MSChart.Design
{
    class ColorsConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return(sourceType == typeof(System.String) || base.CanConvertFrom(context, sourceType));
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            return (destinationType == typeof(System.String) || base.CanConvertTo(context, destinationType));
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            string stringValue = value as string;
            if (stringValue != null)
            {
                ColorConverter cc = new ColorConverter();
                List<Color> colorList = new List<Color>();
                // An empty string gives an empty array rather than one parse of an empty piece.
                if (stringValue.Length > 0)
                {
                    string[] colors = stringValue.Split(new char[]{';'});
                    foreach (string color in colors)
                        colorList.Add((Color)cc.ConvertFromInvariantString(color));
                }
                return colorList.ToArray();
            }
            return base.ConvertFrom(context, culture, value);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(System.String))
            {
                Color[] colors = value as Color[];
                // A null value, a value that is not a Color array, or an empty array all format as
                // an empty string.
                if (colors==null || colors.GetLength(0) <= 0)
                    return "";

                ColorConverter cc = new ColorConverter();
                StringBuilder res = new StringBuilder();
                foreach (Color c in colors)
                {
                    res.Append(cc.ConvertToInvariantString(c));
                    res.Append("; ");
                }
                // For Red and Blue the builder holds "Red; Blue; ", and dropping the last two
                // characters leaves "Red; Blue".
                if (res.Length > 1)
                    res.Remove(res.Length - 2, 2);

                return res.ToString();
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
