/*
 * Two data types used to lay out pivot tables in the reporting DOM: a set of named style
 * references for the parts of a pivot table, and a fixed-size grid of cells with a height for each
 * row and a width for each column. PivotTableStyles holds nine string properties. Each starts as
 * an empty string and carries the same serialization, localized-description and style-editor
 * attributes. Table is sized once, in its constructor, and its cell array, height array and width
 * array cannot grow afterwards. Callers fill cells through the indexer and set row heights and
 * column widths before summing spans with GetColumnsWidth and GetRowsHeight.
 */
using GarteTo.Reporting.DOM.Olap;
namespace GarteTo.Reporting.DOM.Olap
{
    using GarteTo.Framework;
    using GarteTo.Framework.Model;
    using GarteTo.Framework.Localization;
    using GarteTo.Framework.Serialization;
    using GarteTo.Framework.Windows.Forms.Design;
    using GarteTo.Framework.Design;
    using GarteTo.Reporting.DOM;
    using GarteTo.Reporting.DOM.Design;
    using GarteTo.Reporting.DOM.Olap.Design;
    using GarteTo.Reporting;
    using System.Drawing.Design;
    using System.Windows.Forms;
    using System.ComponentModel;
    
    
    /// <summary>
    /// The editor for the whole object is named by an assembly-qualified type-name string rather
    /// than a typeof, so it is resolved at design time from the GarteTo.Reporting assembly.
    /// </summary>
    [System.ComponentModel.EditorAttribute("GarteTo.Reporting.DOM.Olap.Design.PivotStylesEditor, GarteTo.Reporting", typeof(System.Drawing.Design.UITypeEditor))]
    [GarteTo.Framework.Windows.Forms.Design.DisableAutomaticPropertySettingAttribute()]
    public class PivotTableStyles
    {
        
        /// <summary>
        /// Every style field starts as an empty string, so a style that was never assigned reads
        /// back as empty rather than null; the setters store whatever they are given, null
        /// included.
        /// </summary>
        private string xDimensionStyle = string.Empty;
        
        private string yDimensionStyle = string.Empty;
        
        private string evenRowfactStyle = string.Empty;
        
        private string oddRowfactStyle = string.Empty;
        
        private string groupTotalStyle = string.Empty;
        
        private string totalStyle = string.Empty;
        
        private string mainTotalStyle = string.Empty;
        
        private string fieldCaptionStyle = string.Empty;
        
        private string tableCaptionStyle = string.Empty;
        
        /// <summary>
        /// Each style property repeats the same three attributes: XSerializable, a localized
        /// description looked up under "Reporting.Descriptions" with the given key and English
        /// fallback text, and StyleEditor as its UI editor. A new style slot needs all three to
        /// behave like the others.
        /// </summary>
        [GarteTo.Framework.Serialization.XSerializableAttribute()]
        [GarteTo.Framework.Localization.LocalizableDescriptionAttribute("Reporting.Descriptions", "PivotTableStyles.XDimensionStyle", "Determines the style for X dimension cells.")]
        [System.ComponentModel.EditorAttribute(typeof(GarteTo.Reporting.DOM.Design.StyleEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string XDimensionStyle
        {
            get
            {
                return this.xDimensionStyle;
            }
            set
            {
                this.xDimensionStyle = value;
            }
        }
        
        [GarteTo.Framework.Serialization.XSerializableAttribute()]
        [GarteTo.Framework.Localization.LocalizableDescriptionAttribute("Reporting.Descriptions", "PivotTableStyles.YDimensionStyle", "Determines the style for Y dimension cells.")]
        [System.ComponentModel.EditorAttribute(typeof(GarteTo.Reporting.DOM.Design.StyleEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string YDimensionStyle
        {
            get
            {
                return this.yDimensionStyle;
            }
            set
            {
                this.yDimensionStyle = value;
            }
        }
        
        [GarteTo.Framework.Serialization.XSerializableAttribute()]
        [GarteTo.Framework.Localization.LocalizableDescriptionAttribute("Reporting.Descriptions", "PivotTableStyles.EvenRowFactStyle", "Determines the style for fact cells included in even row.")]
        [System.ComponentModel.EditorAttribute(typeof(GarteTo.Reporting.DOM.Design.StyleEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string EvenRowFactStyle
        {
            get
            {
                return this.evenRowfactStyle;
            }
            set
            {
                this.evenRowfactStyle = value;
            }
        }

        [GarteTo.Framework.Serialization.XSerializableAttribute()]
        [GarteTo.Framework.Localization.LocalizableDescriptionAttribute("Reporting.Descriptions", "PivotTableStyles.OddRowFactStyle", "Determines the style for fact cells included in odd row.")]
        [System.ComponentModel.EditorAttribute(typeof(GarteTo.Reporting.DOM.Design.StyleEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string OddRowFactStyle
        {
            get
            {
                return this.oddRowfactStyle;
            }
            set
            {
                this.oddRowfactStyle = value;
            }
        }
        
        [GarteTo.Framework.Serialization.XSerializableAttribute()]
        [GarteTo.Framework.Localization.LocalizableDescriptionAttribute("Reporting.Descriptions", "PivotTableStyles.GroupTotalStyle", "Determines the style for fact cells containing group total.")]
        [System.ComponentModel.EditorAttribute(typeof(GarteTo.Reporting.DOM.Design.StyleEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string GroupTotalStyle
        {
            get
            {
                return this.groupTotalStyle;
            }
            set
            {
                this.groupTotalStyle = value;
            }
        }
        
        [GarteTo.Framework.Serialization.XSerializableAttribute()]
        [GarteTo.Framework.Localization.LocalizableDescriptionAttribute("Reporting.Descriptions", "PivotTableStyles.TotalStyle", "Determines the style for fact cells containing total by row or column.")]
        [System.ComponentModel.EditorAttribute(typeof(GarteTo.Reporting.DOM.Design.StyleEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string TotalStyle
        {
            get
            {
                return this.totalStyle;
            }
            set
            {
                this.totalStyle = value;
            }
        }

        [GarteTo.Framework.Serialization.XSerializableAttribute()]
        [GarteTo.Framework.Localization.LocalizableDescriptionAttribute("Reporting.Descriptions", "PivotTableStyles.MainTotalStyle", "Determines the style for fact cells containing pivot table total.")]
        [System.ComponentModel.EditorAttribute(typeof(GarteTo.Reporting.DOM.Design.StyleEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string MainTotalStyle
        {
            get
            {
                return this.mainTotalStyle;
            }
            set
            {
                this.mainTotalStyle = value;
            }
        }
        
        [GarteTo.Framework.Serialization.XSerializableAttribute()]
        [GarteTo.Framework.Localization.LocalizableDescriptionAttribute("Reporting.Descriptions", "PivotTableStyles.FieldCaptionStyle", "Determines the style for cells representing field caption.")]
        [System.ComponentModel.EditorAttribute(typeof(GarteTo.Reporting.DOM.Design.StyleEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string FieldCaptionStyle
        {
            get
            {
                return this.fieldCaptionStyle;
            }
            set
            {
                this.fieldCaptionStyle = value;
            }
        }
        
        [GarteTo.Framework.Serialization.XSerializableAttribute()]
        [GarteTo.Framework.Localization.LocalizableDescriptionAttribute("Reporting.Descriptions", "PivotTableStyles.TableCaptionStyle", "Determines the style for cells representing table caption.")]
        [System.ComponentModel.EditorAttribute(typeof(GarteTo.Reporting.DOM.Design.StyleEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string TableCaptionStyle
        {
            get
            {
                return this.tableCaptionStyle;
            }
            set
            {
                this.tableCaptionStyle = value;
            }
        }
        
        /// <summary>
        /// Replaces the default ToString, which would return the type name, with an empty string,
        /// so any place that shows the object as text shows nothing.
        /// </summary>
        public override string ToString()
        {
            return "";
        }
    }
    
    /// <summary>
    /// A rectangular grid of CellInfo entries with a separate size for each row and each column.
    /// Its dimensions are fixed at construction and every index is checked only by the underlying
    /// arrays.
    /// </summary>
    internal class Table
    {
        
        private int rowCount;
        
        private int columnCount;
        
        /// <summary>
        /// The header counts are only stored and returned; nothing here checks that they are no
        /// larger than the row and column counts.
        /// </summary>
        private int headerRowCount;
        
        private int headerColumnCount;
        
        /// <summary>
        /// The first index is the row and the second is the column, matching the order of rowCount
        /// and columnCount in the constructor.
        /// </summary>
        private GarteTo.Reporting.DOM.Olap.CellInfo[,] table;
        
        /// <summary>
        /// Heights are indexed by row and widths by column; both arrays start with every entry at
        /// 0.0 until SetRowHeight or SetColumnWidth assigns a value.
        /// </summary>
        private double[] heights;
        
        private double[] widths;
        
        /// <summary>
        /// A zero count is allowed and produces empty arrays, while a negative rowCount or
        /// columnCount makes the array allocation throw OverflowException.
        /// </summary>
        public Table(int rowCount, int columnCount, int headerRowCount, int headerColumnCount)
        {
            this.rowCount = rowCount;
            this.columnCount = columnCount;
            this.headerRowCount = headerRowCount;
            this.headerColumnCount = headerColumnCount;
            this.table = new GarteTo.Reporting.DOM.Olap.CellInfo[rowCount, columnCount];
            this.heights = new double[rowCount];
            this.widths = new double[columnCount];
        }
        
        public int RowCount
        {
            get
            {
                return this.rowCount;
            }
        }
        
        public int ColumnCount
        {
            get
            {
                return this.columnCount;
            }
        }
        
        public int HeaderRowCount
        {
            get
            {
                return this.headerRowCount;
            }
        }
        
        public int HeaderColumnCount
        {
            get
            {
                return this.headerColumnCount;
            }
        }
        
        /// <summary>
        /// Reads and writes the cell at row i, column j; an index outside the constructed size
        /// throws IndexOutOfRangeException from the array.
        /// </summary>
        public GarteTo.Reporting.DOM.Olap.CellInfo this[int i, int j]
        {
            get
            {
                return this.table[i, j];
            }
            set
            {
                this.table[i, j] = value;
            }
        }
        
        /// <summary>
        /// Returns 0.0 for a row whose height was never set.
        /// </summary>
        public double GetRowHeight(int row)
        {
            return this.heights[row];
        }
        
        public void SetRowHeight(int row, double value)
        {
            this.heights[row] = value;
        }
        
        public double GetColumnWidth(int col)
        {
            return this.widths[col];
        }
        
        public void SetColumnWidth(int col, double value)
        {
            this.widths[col] = value;
        }
        
        /// <summary>
        /// Adds the widths of columnCount consecutive columns starting at startColumn. For example,
        /// with widths {10, 20, 30}, GetColumnsWidth(1, 2) adds 20 and 30 and returns 50. A
        /// columnCount of zero or less skips the loop and returns 0, and a span running past the
        /// last column throws IndexOutOfRangeException.
        /// </summary>
        public double GetColumnsWidth(int startColumn, int columnCount)
        {
            double width = 0;
            // The loop bound is the parameter columnCount, which hides the field of the same name,
            // so the sum covers the requested span and not the whole table.
            for (int i = 0; (i < columnCount); i++)
            {
                width = (width + this.widths[(startColumn + i)]);
            }
            return width;
        }
        
        /// <summary>
        /// Works the same way for rows: with heights {5, 5, 8}, GetRowsHeight(0, 3) returns 18, and
        /// GetRowsHeight(2, 0) returns 0. The parameter rowCount hides the field of the same name.
        /// </summary>
        public double GetRowsHeight(int startRow, int rowCount)
        {
            double height = 0;
            for (int i = 0; (i < rowCount); i++)
            {
                height = (height + this.heights[(startRow + i)]);
            }
            return height;
        }
    }
}
