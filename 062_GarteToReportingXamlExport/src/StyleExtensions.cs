/*
 * Compares report styles by a few visual properties and supplies an equality comparer built on
 * that comparison.
 */
using System.Collections.Generic;

using GarteTo.Reporting.DOM;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace GarteTo.Reporting.Xaml.Export
{
    internal class StyleEqualityComparer : IEqualityComparer<Style>
    {
        public bool Equals(Style x, Style y)
        {
            return x.EqualsTo(y);
        }

        public int GetHashCode(Style obj)
        {
            // A constant hash stays consistent with EqualsTo, which ignores other properties;
            // every style falls into one bucket, so lookups compare with Equals.
            return 0;
        }
    }

    public static class StyleExtensions
    {
        /// <summary>
        /// Border, Font, TextAlign and TextFill are compared with object.Equals, which accepts
        /// nulls on either side; a null otherObj gives false.
        /// </summary>
        public static bool EqualsTo(this Style thisObj, Style otherObj)
        {
            if (otherObj == null) return false;
            if (!Equals(thisObj.Border, otherObj.Border)
                || !Equals(thisObj.Font, otherObj.Font)
                || !Equals(thisObj.TextAlign, otherObj.TextAlign)
                || !Equals(thisObj.TextFill, otherObj.TextFill))
                return false;
            return true;
        }
    }
}
