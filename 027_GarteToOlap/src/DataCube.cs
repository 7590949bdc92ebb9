using System;
using System.Collections;
using System.ComponentModel;
using System.IO;
using System.Text;
using GarteTo.Framework;
using GarteTo.Framework.Expressions.Design;
using GarteTo.Framework.Serialization;
using GarteTo.Olap.Data;
using GarteTo.Olap.Export;
using GarteTo.Olap.Licensing;
using GarteTo.Olap.Design;

namespace GarteTo.Olap
{
	/// <summary>
	/// An OLAP cube over a data source: the facts, the X and Y dimensions and the inactive fields
	/// of its layout, the style sheet and the headlines. The pivot table is built from the data
	/// source on first use and again after each change.
	/// </summary>
	[LicenseProvider(typeof(OLAPLicenseProvider))]
	[Designer(typeof(DataCubeDesigner))]
	[ToolboxItem(true)]
	public class DataCube : Component, IExpressionDataService
	{
		/// <summary>
		/// The dimension of a cube, along the columns (X) or along the rows (Y).
		/// </summary>
		public enum DimensionType
		{
			X,
			Y
		}

		private License license;
		private object dataSource;
		private string[] jointFields = new string[0];
		private string caption = string.Empty;
		private bool showZeroValues = true;
		private bool showSingleFact;
		private FieldsCollection facts = new FieldsCollection();
		private FieldsCollection xDimensions = new FieldsCollection();
		private FieldsCollection yDimensions = new FieldsCollection();
		private FieldsCollection inactiveFields = new FieldsCollection();
		private HeadlineSettings header;
		private HeadlineSettings footer;
		private HeadlineSettings pageHeader;
		private HeadlineSettings pageFooter;
		private StyleSheet styleSheet = new StyleSheet();
		private PivotTable pivotTable;
		private OlapEngine engine = new DataCubeEngine();

		/// <summary>
		/// Raised when the layout, the style sheet or the data source changes.
		/// </summary>
		public event EventHandler DataCubeChanged;

		/// <summary>
		/// Raised when the pivot table has been built anew.
		/// </summary>
		public event EventHandler PivotTableChanged;

		public DataCube()
		{
			LicenseManager.IsValid(typeof(DataCube), this, out license);
		}

		public DataCube(IContainer container) : this()
		{
			container.Add(this);
		}

		/// <summary>
		/// Gets or sets the data source: a list or a list source such as a DataTable.
		/// </summary>
		[DefaultValue(null)]
		[AttributeProvider(typeof(IListSource))]
		public object DataSource
		{
			get { return dataSource; }
			set
			{
				dataSource = value;
				RaiseDataCubeChanged();
			}
		}

		/// <summary>
		/// Gets or sets the paths of the nested lists (such as "Orders.Lines") whose items are
		/// joined with their parents' into the records of the cube.
		/// </summary>
		public string[] JointFields
		{
			get { return jointFields; }
			set
			{
				jointFields = value == null ? new string[0] : value;
				RaiseDataCubeChanged();
			}
		}

		/// <summary>
		/// Gets or sets the title of the cube.
		/// </summary>
		[DefaultValue("")]
		public string Caption
		{
			get { return caption; }
			set { caption = value == null ? string.Empty : value; }
		}

		/// <summary>
		/// Gets or sets whether zero values are shown (otherwise their cells are empty).
		/// </summary>
		[DefaultValue(true)]
		public bool ShowZeroValues
		{
			get { return showZeroValues; }
			set { showZeroValues = value; }
		}

		/// <summary>
		/// Gets or sets whether the fact caption row is shown when the cube has only one fact.
		/// </summary>
		[DefaultValue(false)]
		public bool ShowSingleFact
		{
			get { return showSingleFact; }
			set { showSingleFact = value; }
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public FieldsCollection Facts
		{
			get { return facts; }
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public FieldsCollection XDimensions
		{
			get { return xDimensions; }
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public FieldsCollection YDimensions
		{
			get { return yDimensions; }
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public FieldsCollection InactiveFields
		{
			get { return inactiveFields; }
		}

		[Browsable(false)]
		[DefaultValue(null)]
		public HeadlineSettings Header
		{
			get { return header; }
			set { header = value; }
		}

		[Browsable(false)]
		[DefaultValue(null)]
		public HeadlineSettings Footer
		{
			get { return footer; }
			set { footer = value; }
		}

		[Browsable(false)]
		[DefaultValue(null)]
		public HeadlineSettings PageHeader
		{
			get { return pageHeader; }
			set { pageHeader = value; }
		}

		[Browsable(false)]
		[DefaultValue(null)]
		public HeadlineSettings PageFooter
		{
			get { return pageFooter; }
			set { pageFooter = value; }
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public StyleSheet StyleSheet
		{
			get { return styleSheet; }
			set
			{
				if (value == null)
					throw ExceptionBuilder.ArgumentNull("StyleSheet");
				styleSheet = value;
			}
		}

		/// <summary>
		/// Gets the pivot table of the cube, building it when the cube has changed. A failure of
		/// the build is kept in the table's Error.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public PivotTable PivotTable
		{
			get
			{
				if (pivotTable == null)
				{
					DataCubeLayout layout = new DataCubeLayout();
					layout.Facts = facts;
					layout.XDimensions = xDimensions;
					layout.YDimensions = yDimensions;
					layout.InactiveFields = inactiveFields;
					try
					{
						object source = dataSource;
						if (source != null && jointFields.Length > 0)
							source = new SourceWrapper(source, jointFields);
						pivotTable = engine.BuildPivotTable(layout, source);
					}
					catch (Exception e)
					{
						pivotTable = new PivotTable();
						pivotTable.Error = e;
					}
					if (PivotTableChanged != null)
						PivotTableChanged(this, EventArgs.Empty);
				}
				return pivotTable;
			}
		}

		/// <summary>
		/// Gets or sets the layout and the style sheet as serialized <see cref="DataCubeSettings"/>
		/// text.
		/// </summary>
		[Browsable(false)]
		[DefaultValue("")]
		public string Layout
		{
			get
			{
				DataCubeSettings settings = new DataCubeSettings();
				settings.Update(this, DataCubeSettings.UpdateMode.Both);
				StringBuilder sb = new StringBuilder();
				XSerializationManager.Write(settings, new StringWriter(sb));
				return sb.ToString();
			}
			set
			{
				if (value == null || value.Length == 0)
					return;
				Load((DataCubeSettings)XSerializationManager.Read(new StringReader(value)));
			}
		}

		/// <summary>
		/// Loads the layout and the style sheet saved as <see cref="DataCubeSettings"/>.
		/// </summary>
		public void Load(Stream stream)
		{
			Load((DataCubeSettings)XSerializationManager.Read(stream));
		}

		/// <summary>
		/// Saves the layout and the style sheet as <see cref="DataCubeSettings"/>.
		/// </summary>
		public void Save(Stream stream)
		{
			DataCubeSettings settings = new DataCubeSettings();
			settings.Update(this, DataCubeSettings.UpdateMode.Both);
			XSerializationManager.Write(settings, stream);
		}

		private void Load(DataCubeSettings settings)
		{
			settings.UpdateDataCube(this);
			RaiseDataCubeChanged();
		}

		/// <summary>
		/// Gets the names of the data source's fields.
		/// </summary>
		public string[] GetAccessibleFieldsNames()
		{
			PropertyDescriptorCollection properties = null;
			object list = dataSource is IListSource ? ((IListSource)dataSource).GetList() : dataSource;
			if (list is ITypedList)
				properties = ((ITypedList)list).GetItemProperties(null);
			else if (list is IList && ((IList)list).Count > 0)
				properties = TypeDescriptor.GetProperties(((IList)list)[0]);
			if (properties == null)
				return new string[0];
			string[] names = new string[properties.Count];
			for (int i = 0; i < properties.Count; i++)
				names[i] = properties[i].Name;
			return names;
		}

		/// <summary>
		/// Drops the pivot table, so that it is built anew, and raises DataCubeChanged.
		/// </summary>
		public void RaiseDataCubeChanged()
		{
			pivotTable = null;
			if (DataCubeChanged != null)
				DataCubeChanged(this, EventArgs.Empty);
		}

		#region IExpressionDataService Members

		object IServiceProvider.GetService(Type serviceType)
		{
			if (serviceType == typeof(IExpressionDataService))
				return this;
			return GetService(serviceType);
		}

		ExpressionDataTreeNodeCollection IExpressionDataService.GetCustomFuntions()
		{
			return new ExpressionDataTreeNodeCollection();
		}

		/// <summary>
		/// The data source's fields, for the expression editor of the wizard's field settings.
		/// </summary>
		ExpressionDataTreeNodeCollection IExpressionDataService.GetDataSourceFields()
		{
			ExpressionDataTreeNodeCollection nodes = new ExpressionDataTreeNodeCollection();
			foreach (string name in GetAccessibleFieldsNames())
				nodes.Add(new ExpressionDataTreeNode(name));
			return nodes;
		}

		ExpressionDataTreeNodeCollection IExpressionDataService.GetEnvironmentVariables()
		{
			return new ExpressionDataTreeNodeCollection();
		}

		ExpressionDataTreeNodeCollection IExpressionDataService.GetDetailEnvironment(string name)
		{
			return new ExpressionDataTreeNodeCollection();
		}

		ExpressionDataTreeNodeCollection IExpressionDataService.GetDetailContext()
		{
			return new ExpressionDataTreeNodeCollection();
		}

		#endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing && license != null)
			{
				license.Dispose();
				license = null;
			}
			base.Dispose(disposing);
		}
	}
}
