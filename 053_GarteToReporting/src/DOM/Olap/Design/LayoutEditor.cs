/*
 * Edits a pivot table's cube layout from a property grid. It writes the current layout to text,
 * passes that text to a layout editor form along with the pivot table's nested fields and a data
 * navigator, and on OK reads the edited text back as a new layout. When both a designer service
 * and a pivot table are present, it applies the changes and records them as one composite command.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;
using System.Windows.Forms.Design;
using System.Drawing.Design;
using GarteTo.Reporting.Data.Olap;
using GarteTo.Reporting.Data;
using GarteTo.Framework.Model.CommandsModel;
using GarteTo.Reporting.DOM.Olap;
using GarteTo.Framework.Serialization;

namespace GarteTo.Reporting.DOM.Olap.Design
{
	internal class LayoutEditor : UITypeEditor 
	{
		/// <summary>
		/// Set on each EditValue call from the provider.
		/// </summary>
		IWindowsFormsEditorService editorService;

		public override object EditValue (ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			if (context == null || context.Instance == null || provider == null)
				return value;
			editorService = (IWindowsFormsEditorService)provider.GetService (typeof(IWindowsFormsEditorService));
			var reportDesignerService = (Designer.IReportDesignerService)provider.GetService (typeof(Designer.IReportDesignerService));
			
			if (editorService != null && value != null) 
			{
				var layout = (DataCubeLayout)value;
				using(var form = Windows.Forms.ReportingFormFactory.Factory.CreateLayoutEditorForm(reportDesignerService, provider))
				{
					StringBuilder sb = new StringBuilder ();
					// The form works on serialized text, so the original layout object is not
					// touched unless the dialog returns OK.
					XSerializationManager.Write (layout, new StringWriter (sb));
					PivotTable pivotTable = context.Instance as PivotTable;
					if (pivotTable != null)
						form.NestedFields = pivotTable.NestedFields;
					if (reportDesignerService != null && pivotTable != null)
					{
						// A navigator over no data source is the fallback when the designer has no
						// data source manager.
						GarteTo.Reporting.Data.DataNavigator navigator = GarteTo.Reporting.Data.DataNavigator.CreateNavigator (null);
						if (reportDesignerService.DataSourceManager != null) {
							navigator = GarteTo.Reporting.Data.DataNavigator.CreateNavigator (reportDesignerService.DataSourceManager.GetDataSource(pivotTable.DataSource));
						}
						form.DataNavigator = navigator;
						form.DataSource = pivotTable.DataSource;
					}
					
					form.DataCubeSettings = sb.ToString ();
					
					if (editorService.ShowDialog (form as Form) == DialogResult.OK) 						
					{
						// On OK this is a new object deserialized from the form's text.
						layout = (DataCubeLayout)XSerializationManager.Read (new StringReader (form.DataCubeSettings));
						if (reportDesignerService != null && pivotTable != null) 
						{
							var command = new CompositeCommand ();
							if (pivotTable.DataSource != form.DataSource)
							{
								// The arguments are the new value followed by the old value.
								command.Commands.Add (new ChangePropertyCommand(pivotTable,"DataSource",form.DataSource,pivotTable.DataSource));
								pivotTable.DataSource = form.DataSource;
							}
							command.Commands.Add (new ChangePropertyCommand (pivotTable, @"Layout", layout, pivotTable.Layout));
							pivotTable.Layout = layout;
							reportDesignerService.AddCommand (command);
						}
					}
				}
				// Returns the original instance when the dialog is cancelled.
				return layout;
			}
			return value;
		}
		
		public override UITypeEditorEditStyle GetEditStyle (ITypeDescriptorContext context)
		{
			// A modal dialog is offered only when there is an instance to edit.
			if (context != null && context.Instance != null)
				return UITypeEditorEditStyle.Modal;
			return base.GetEditStyle (context);
		}
	}
}
