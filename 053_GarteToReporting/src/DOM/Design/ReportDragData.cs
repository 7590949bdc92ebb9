/*
 * Holds a data field name and an expression string, both set only through the constructors, plus a
 * DataNavigator that the three-argument constructor fills and the public setter can replace at any
 * time.
 */
using System.Windows.Forms;
using System.ComponentModel.Design;
using GarteTo.Reporting.Data;
using GarteTo.Reporting.DOM;
using System.Drawing.Drawing2D;

namespace GarteTo.Reporting.DOM.Design
{
    public class ReportDragData
    {
        /// <summary>
        /// Starts as an empty string, but both constructors overwrite it with whatever is passed,
        /// null included.
        /// </summary>
        private string dataField = string.Empty;
        private string expression = string.Empty;
        private DataNavigator dataNavigator;


        /// <summary>
        /// Leaves DataNavigator null, so readers must handle a missing navigator.
        /// </summary>
        public ReportDragData(string dataField, string expression)
        {
            this.dataField = dataField;
            this.expression = expression;
        }

        public ReportDragData(string dataField, string expression, DataNavigator dataNavigator)
        {
            this.dataField = dataField;
            // Assigned through the property setter, unlike the two string fields, so any later
            // change to that setter also applies here.
            this.DataNavigator = dataNavigator;
            this.expression = expression;
        }

        public string DataField
        {
            get
            {
                return dataField;
            }
        }

        public string Expression
        {
            get
            {
                return expression;
            }
        }

        public DataNavigator DataNavigator
        {
            get
            {
                return dataNavigator;
            }
            set
            {
                dataNavigator = value;
            }
        }

    }
}
