/*
 * Connects pivot table styling and layout to the report designer. PivotStylesEditor opens the
 * pivot appearance dialog as a modal editor for a pivot table's Styles property. It loads the
 * document's style sheet, the table's styles and a name prefix into the dialog. On OK it records
 * an undoable composite command and then writes the results back. PivotLayoutService answers
 * dimension questions from the layout editor's cube settings, and PivotStyleContainer maps a table
 * region to a style name.
 */
using System;
using System.Drawing.Design;
using System.Data.OleDb;
using System.Windows.Forms;
using System.ComponentModel;

using GarteTo.Framework.ComponentModel;
using GarteTo.Reporting.Components;
using GarteTo.Reporting.DOM;
using GarteTo.Reporting.DOM.Design;


namespace GarteTo.Reporting.DOM.Olap.Design
{
    /// <summary>
    /// Provides the ability to edit the appearance of the pivot table.
    /// </summary>
    internal class PivotStylesEditor : UITypeEditor
    {
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // The value passed in is returned unchanged unless every service is found and the
            // dialog closes with OK.
            var result = value;

            var designerService = provider.GetService(typeof(Reporting.Designer.IReportDesignerService)) as Reporting.Designer.IReportDesignerService;
            var pivotTable = context.Instance as PivotTable;
            if (context != null
                && context.Instance != null
                && provider != null
                && pivotTable != null
                && designerService != null)
            {
                using (var form = Windows.Forms.ReportingFormFactory.Factory.CreatePivotAppearanceForm())
                {
                    // New style names get the table name as a prefix, so a table named Pivot1
                    // produces the prefix "Pivot1_".
                    form.StyleNamePrefix = string.Format("{0}_", pivotTable.Name);
                    form.StyleSheet = designerService.Document.StyleSheet;
                    form.Styles = pivotTable.Styles;
                    if (form.ShowDialog() == DialogResult.OK)
                    {
                        // The command is built and registered before the assignments below, so it
                        // captures the document's style sheet while that is still the pre-edit
                        // one.
                        var command = new GarteTo.Framework.Model.CommandsModel.CompositeCommand();
                        command.Commands.Add(new GarteTo.Framework.Model.CommandsModel.ChangePropertyCommand(designerService.Document,
                            "StyleSheet", form.StyleSheet, designerService.Document.StyleSheet));
                        command.Commands.Add(new GarteTo.Framework.Model.CommandsModel.ChangePropertyCommand(pivotTable,
                            "Styles", pivotTable.Styles, pivotTable.Styles));
                        designerService.AddCommand(command);

                        // Returning the form's styles lets the property grid store them as the new
                        // property value as well.
                        result = form.Styles;
                        designerService.Document.StyleSheet = form.StyleSheet;
                        pivotTable.Styles = form.Styles;
                    }
                }
            }

            return result;
        }

        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            // A modal dialog is offered only when there is an instance to edit; in every other
            // case the base style applies.
            if (context != null && context.Instance != null)
                return UITypeEditorEditStyle.Modal;
            return base.GetEditStyle(context);
        }
    }

	/// <summary>
	/// Provides the ability to access the layout setting based on the layout form interface.
	/// </summary>
	internal class PivotLayoutService : IPivotLayoutService
	{
	    private readonly ILayoutEditorForm _layoutEditorForm;

	    public PivotLayoutService(ILayoutEditorForm layoutEditorForm)
	    {
	        _layoutEditorForm = layoutEditorForm;
	    }

	    public bool FieldIsDimension(Data.Olap.Field field)
	    {
	        // The cube settings are read again on each call, so the answer reflects the layout
	        // form's current state.
	        var dataCubeSetings = _layoutEditorForm.GetDataCubeSetings();
	        
            // A field counts as a dimension if it appears on either axis; a field on neither axis
            // returns false.
            return dataCubeSetings.XDimensions.Contains(field) 
                || dataCubeSetings.YDimensions.Contains(field);
	    }
	}

    internal class PivotStyleContainer
    {
        AppearanceControlStyleContainer _styleContainer;

        internal PivotStyleContainer(AppearanceControlStyleContainer styleContainer)
        {
            _styleContainer = styleContainer;
        }

        /// <summary>
        /// Reading returns the name of the style wrapped for the region. Writing wraps the given
        /// name in a new StyleWrap bound to the same container.
        /// </summary>
        public string this[PivotTableStyleRegion region]
        {
            get
            {
                return _styleContainer[region].Name;
            }
            set
            {
                _styleContainer[region] = new StyleWrap(value, _styleContainer);
            }
        }
    }
}
