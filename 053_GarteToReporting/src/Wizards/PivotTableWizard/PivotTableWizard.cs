/*
 * Collects pivot table settings in serializable properties and, when the base wizard asks for data
 * bands, turns them into a single PivotTable control on the page. ShowDialog builds a factory-made
 * form around this wizard instance and the designer service. BuildPivotTable reads every setting
 * only at that point, so values must be in place before CreateDataBands runs. The report title
 * step stays with the base class.
 */
using System.Drawing;
using System.Windows.Forms;

using GarteTo.Reporting.DOM;
using GarteTo.Reporting;
using GarteTo.Reporting.Data;
using GarteTo.Reporting.Data.Olap;
using GarteTo.Reporting.Windows.Forms;
using GarteTo.Reporting.Designer;
using GarteTo.Framework.Drawing;
using GarteTo.Framework.Windows.Forms;
using GarteTo.Reporting.DOM.Olap;
using GarteTo.Framework.Serialization;


namespace GarteTo.Reporting.Wizards.PivotTableWizard
{
    [WizardName("Pivot Table Report")]
    public class PivotTableWizard : CommonWizard
    {
        /// <summary>
        /// Column widths stay fixed by default, while the four show flags below start as true.
        /// </summary>
        private bool autoColumnWidth = false;
        /// <summary>
        /// With no initializer this holds the enum's zero value until set.
        /// </summary>
        private PivotTable.AutoRowHeightMode autoRowHeight;
        /// <summary>
        /// Created in the constructor, but the setter can replace it, and whatever it holds is
        /// handed to the pivot table as is.
        /// </summary>
        private NestedFieldCollection nestedFields;

        [XSerializable]
        public DataCubeLayout Layout
        {
            get { return layout; }
            set { layout = value; }
        }

        [XSerializable]
        public string PivotTableDataSource
        {
            get { return pivotTableDataSource; }
            set { pivotTableDataSource = value; }
        }

        [XSerializable]
        public bool ShowSingleFact
        {
            get { return showSingleFact; }
            set { showSingleFact = value; }
        }

        [XSerializable]
        public bool ShowTableCaption
        {
            get { return showTableCaption; }
            set { showTableCaption = value; }
        }

        [XSerializable]
        public bool ShowRepeatText
        {
            get { return showRepeatText; }
            set { showRepeatText = value; }
        }

        [XSerializable]
        public bool DimensionOnEveryPage
        {
            get { return dimensionOnEveryPage; }
            set { dimensionOnEveryPage = value; }
        }

        [XSerializable]
        public bool AutoColumnWidth
        {
            get { return autoColumnWidth; }
            set { autoColumnWidth = value; }
        }

        [XSerializable]
        public PivotTable.AutoRowHeightMode AutoRowHeight
        {
            get { return autoRowHeight; }
            set { autoRowHeight = value; }
        }

        [XSerializable]
        public int RowHeight
        {
            get { return rowHeight; }
            set { rowHeight = value; }
        }

        [XSerializable]
        public string TableCaption
        {
            get { return tableCaption; }
            set { tableCaption = value; }
        }

        [XSerializable]
        public NestedFieldCollection NestedFields
        {
            get { return nestedFields; }
            set { nestedFields = value; } 
        }

        private DataCubeLayout layout = new DataCubeLayout();

        private string pivotTableDataSource = string.Empty;

        private bool showSingleFact = true;

        private bool showTableCaption = true;

        private bool showRepeatText = true;

        private bool dimensionOnEveryPage = true;

        /// <summary>
        /// Used twice: as the row height and to size the initial table height, 8 × 30 = 240.
        /// </summary>
        private int rowHeight = 30;

        private string tableCaption = string.Empty;        

        public PivotTableWizard()
        {
            nestedFields = new NestedFieldCollection();
        }

        public override DialogResult ShowDialog(Form owner, IReportDesignerService rds)
        {
            // The form's dialog result is returned unchanged, and the using block disposes the
            // form once the dialog closes.
            using (IPivotTableWizardForm form = 
                ReportingFormFactory.Factory.CreatePivotTableWizardForm(this, rds))
                return form.ShowDialog(owner);
        }

        /// <summary>
        /// The pivot table takes the place of the data bands the base wizard would otherwise
        /// create.
        /// </summary>
        protected override void CreateDataBands()
        {
            BuildPivotTable();
        }

        protected override void CreateReportTitle()
        {
            // Adds nothing to the base behaviour.
            base.CreateReportTitle();
        }

        private void BuildPivotTable()
        {

            PivotTable pt = new PivotTable();
            // The name is fixed rather than derived from existing controls.
            pt.Name = "pivotTable1";
            pt.DataSource = PivotTableDataSource;
            pt.Layout = Layout;
            pt.AutoRowHeight = AutoRowHeight;
            // Keeps the default width and makes the height room for eight rows at the chosen row
            // height.
            pt.Size = new Vector(pt.Size.X, 8 * RowHeight);
            pt.RowHeight = RowHeight;
            pt.AutoColumnWidth = AutoColumnWidth;
            pt.ShowRepeatText = ShowRepeatText;
            pt.ShowSingleFact = ShowSingleFact;
            pt.ShowTableCaption = ShowTableCaption;
            pt.TableCaption = TableCaption;
            // Styles are linked by name strings, and both dimension axes share the "Items" style.
            pt.Styles.EvenRowFactStyle = "EvenRow";
            pt.Styles.OddRowFactStyle = "OddRow";
            pt.Styles.FieldCaptionStyle = "Captions";
            pt.Styles.TotalStyle = "Total";
            pt.Styles.GroupTotalStyle = "GroupTotal";
            pt.Styles.MainTotalStyle = "MainTotal";
            pt.Styles.TableCaptionStyle = "HeaderTitle";
            pt.Styles.XDimensionStyle = "Items";
            pt.Styles.YDimensionStyle = "Items";
            // Placed at the left edge at the vertical position Y kept by the base wizard.
            pt.Location = new Vector(0, Y);
            pt.NestedFields = NestedFields;
            // Added only after every property is set, as the final step.
            Page.Controls.Add(pt);
        }
    }
}
