/*
 * Binding source whose DataSource property uses the type drop-down editor in the designer. The
 * setter keeps its own copy and forwards it to the base, so the getter returns exactly what was
 * set.
 */
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Design;

namespace GarteTo.Reporting.Silverlight.Server.Binding
{
    public class ObjectBindingSource : BindingSource
    {
        private object _dataSource;
        [Editor(typeof(DataSourceListEditor), typeof(UITypeEditor))]
        public new object DataSource
        {
            get
            {
                return _dataSource;
            }
            set
            {
                _dataSource = value;
                base.DataSource = _dataSource;
            }
        }
    }
}
