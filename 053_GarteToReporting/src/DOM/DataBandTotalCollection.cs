/*
 * Collection of a data band's totals, edited at design time by the DesignerCollectionEditor.
 */
using System.Collections.ObjectModel;
using System.Drawing.Design;
using GarteTo.Reporting.DOM.Design;
using System.ComponentModel;

namespace GarteTo.Reporting.DOM
{
    [Editor("GarteTo.Reporting.DOM.Design.DesignerCollectionEditor, GarteTo.Reporting", typeof(UITypeEditor))]
    public class DataBandTotalCollection : Collection<DataBandTotal>
    {
    }
}
