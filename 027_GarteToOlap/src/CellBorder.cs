using System;
using System.Drawing;
using System.ComponentModel;
using GarteTo.Framework;
using GarteTo.Framework.ComponentModel;
using GarteTo.Framework.Serialization;
using GarteTo.Framework.Localization;

namespace GarteTo.Olap
{
    /// <summary>
    /// Describes a border&#39;s parameters.
    /// </summary>
    /// <remarks>
    /// The class is intended to describe the borders in the cell grid.</remarks>
    public class CellBorder
    {
        #region Object

        /// <summary>
        /// Initializes a new instance of the <see cref='CellBorder'/> class.
        /// </summary>
        public CellBorder()
        {
        }
        /// <summary>
        /// Initializes a new instance of the <see cref='CellBorder'/> class using the specified values of vertical and horizontal border color.
        /// </summary>
        /// <param name="horizontalLineColor">The color of the horizontal borders of the cell.</param>
        /// <param name="verticalLineColor">The color of the vertical borders of the cell.</param>
        public CellBorder(Color horizontalLineColor, Color verticalLineColor)
        {
            this.horizontalLineColor = horizontalLineColor;
            this.verticalLineColor = verticalLineColor;
        }

        /// <summary>
        /// Determines whether the specified object is a <see cref='CellBorder'/> instance equivalent to this instance. 
        /// </summary>
        /// <param name="obj">An <see cref='object'/> to test.</param>
        [ExcludeDocumentation]
        public override bool Equals(object obj)
        {
            // Compares by ARGB, so a named color and an unnamed one with the same value count as
            // equal, which Color's own equality would not do.
            CellBorder cellBorder = obj as CellBorder;
            if (cellBorder != null)
                return cellBorder.VerticalLineColor.ToArgb() == VerticalLineColor.ToArgb() &&
                    cellBorder.HorizontalLineColor.ToArgb() == HorizontalLineColor.ToArgb();
                
            else
                return base.Equals(obj);
        }


        /// <summary>
        /// Returns a hash code for this instance.
        /// <para>For internal use only.</para>
        /// </summary>
        /// <returns>A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table. </returns>
        [ExcludeDocumentation]
        public override int GetHashCode()
        {
            // A constant hash keeps equal borders in the same bucket, since the colors are
            // mutable; every instance collides in hash tables.
            return 0;
        }

        #endregion Object

        #region CellBorder Members

        /// <summary>
        /// Gets a <see cref='CellBorder' /> instance whose border line color is equal to <see cref="Color.Black" />.
        /// </summary>
        public static CellBorder Black
        {
            get
            {
                // A new instance on every access, so callers can change it without affecting
                // others; the field defaults make both colors black.
                return new CellBorder();
            }
        }



        /// <summary>
        /// Gets or sets the color of the given cell's horizontal borders.
        /// </summary>
        [XSerializable]
        [DefaultValue(typeof(Color), "Black")]
        [LocalizableDescription("Olap.Descriptions", "CellBorder.HorizontalLineColor", "Determines the horisontal border line color.")]
        public Color HorizontalLineColor
        {
            get
            {
                return horizontalLineColor;
            }
            set
            {
                horizontalLineColor = value;
            }
        }

        /// <summary>
        /// Gets or sets the vertical border color of the specified cell.
        /// </summary>
        [XSerializable]
        [LocalizableDescription("Olap.Descriptions", "CellBorder.VerticalLineColor", "Determines the vertical border line color.")]
        [DefaultValue(typeof(Color), "Black")]
        public Color VerticalLineColor
        {
            get
            {
                return verticalLineColor;
            }
            set
            {
                verticalLineColor = value;
            }
        }

        #endregion CellBorder Members

        #region Private Fields

        /// <summary>
        /// The horizontal line's color of the border.
        /// </summary>
        private Color horizontalLineColor = Color.Black;

        /// <summary>
        /// Must stay in step with the DefaultValue attribute, or the designer will serialize the
        /// default value.
        /// </summary>
        private Color verticalLineColor = Color.Black;
        #endregion Private Fields
    }
}
