using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using GarteTo.Framework.Windows.Forms;
using GarteTo.Reporting.Components;
using GarteTo.Reporting.Components.Design;
using GarteTo.Reporting.Data.Design;
using GarteTo.Reporting.Designer;
using GarteTo.Reporting.DOM;
using GarteTo.Reporting.DOM.Design;
using GarteTo.Reporting.DOM.Olap.Design;
using GarteTo.Reporting.Designer.RibbonUI.Forms;
using GarteTo.Reporting.Export;
using GarteTo.Reporting.View;
using GarteTo.Reporting.View.V6;
using GarteTo.Reporting.Wizards;
using GarteTo.Reporting.Wizards.PivotTableWizard;
using GarteTo.Reporting.Windows.Forms.FrameworkForms;

namespace GarteTo.Reporting.Windows.Forms
{
	/// <summary>
	/// Creates the dialogs of the reporting library. Where a main form has registered the
	/// <see cref="ModernFrameworkFormFactory"/>, the preview and the export options are the
	/// modern ones too.
	/// </summary>
	public class ReportingFormFactory
	{
		/// <summary>
		/// The only instance: the field is assigned nowhere else in this class.
		/// </summary>
		private static ReportingFormFactory factory = new ReportingFormFactory();

		/// <summary>
		/// Gets the factory in use.
		/// </summary>
		public static ReportingFormFactory Factory
		{
			get { return factory; }
		}

		internal virtual IFindForm CreateFindForm()
		{
			return new FindForm();
		}

		internal virtual IPageNumberForm CreatePageNumberForm()
		{
			return new PageNumberForm();
		}

		internal virtual IZoomScaleForm CreateZoomScaleForm()
		{
			return new ZoomScaleForm();
		}

		/// <summary>
		/// IsModern is read on each call, so a modern framework factory registered later is
		/// followed by the next form created.
		/// </summary>
		internal virtual IPreviewForm CreatePreviewForm(IReportSource report)
		{
			if (IsModern)
				return new ModernPreviewForm(report);
			return new View.PreviewForm(report);
		}

		internal virtual IPreviewForm CreateUnlicensePreviewForm(IReportSource report)
		{
			// Unlicensed previews follow the same choice as ordinary ones.
			if (IsModern)
				return ModernPreviewForm.CreateUnlicensePreviewForm(report);
			return View.PreviewForm.CreateUnlicensePreviewForm(report);
		}

		internal virtual IDefaultOptionDialog CreateDefaultOptionDialog(ExportFilter filter)
		{
			if (IsModern)
				return new ModernDefaultOptionDialog(filter);
			return new DefaultOptionDialog(filter);
		}

		internal virtual IZoomForm CreateZoomForm()
		{
			return new ZoomForm();
		}

		#region Designer

		internal virtual IWizardListForm CreateWizardListForm()
		{
			return new WizardListForm();
		}

		internal virtual IAlignForm CreateAlignForm(ReportDesigner designer)
		{
			return new ModernAlignForm(designer);
		}

		internal virtual IEditObjectNameForm CreateEditObjectNameForm(ITypeDescriptorContext context, ObjectPointer editObject)
		{
			return new EditObjectNameForm(context, editObject);
		}

		internal virtual IEditObjectNameForm CreateEditObjectNameForm(ITypeDescriptorContext context, ObjectPointer editObject, List<string> names)
		{
			return new EditObjectNameForm(context, editObject, names);
		}

		internal virtual IEditObjectNameForm CreateEditObjectNameForm(IReferenceService reference, ObjectPointer editObject)
		{
			return new EditObjectNameForm(reference, editObject);
		}

		internal virtual IEditObjectNameForm CreateEditObjectNameForm(IReferenceService reference, ObjectPointer editObject, List<string> names)
		{
			return new EditObjectNameForm(reference, editObject, names);
		}

		internal virtual INameEditorForm CreateNameEditorForm()
		{
			return new NameEditorForm();
		}

		internal virtual ILayoutEditorForm CreateLayoutEditorForm(IReportDesignerService designer)
		{
			return new LayoutEditorForm(designer);
		}

		internal virtual ILayoutEditorForm CreateLayoutEditorForm(IReportDesignerService designer, IServiceProvider provider)
		{
			return new LayoutEditorForm(designer);
		}

		internal virtual IDataFieldTreeViewForm CreateDataFieldTreeViewForm()
		{
			return new DataFieldTreeViewForm();
		}

		internal virtual IDocumentDataSourceCollectioinEditorForm CreateDocumentDataSourceCollectioinEditorForm()
		{
			return new DocumentDataSourceCollectioinEditorForm();
		}

		internal virtual IObjectPointerCollectionEditorForm CreateObjectPointerCollectionEditorForm(ITypeDescriptorContext context, ObjectPointerCollection objects)
		{
			return new ObjectPointerCollectionEditorForm(context, objects);
		}

		internal virtual ICustomPaperSizeForm CreateCustomPaperSizeForm()
		{
			return new CustomPaperSizeForm();
		}

		#endregion

		internal virtual IScriptEditorForm CreateScriptEditorForm(IReportDesignerService designer)
		{
			return new ScriptEditorForm();
		}

		internal virtual IRichTextEditorForm CreateRichTextEditorForm()
		{
			return new RichTextEditorForm();
		}

		internal virtual ITextEditorForm CreateTextEditorForm()
		{
			return new TextEditorForm();
		}

		internal virtual IFormattedTextEditorForm CreateFormattedTextEditorForm()
		{
			return new FormattedTextEditorForm();
		}

		internal virtual IStyleSheetEditorForm CreateStyleSheetEditorForm(StyleSheet styleSheet, IReportDesignerService designer)
		{
			// The style sheet is set before the form is returned, so callers get it ready to show.
			IStyleSheetEditorForm form = new StyleSheetEditorForm();
			form.StyleSheet = styleSheet;
			return form;
		}

		internal virtual IStandardWizardForm CreateStandardWizardForm(StandardWizard wizard, IReportDesignerService rds)
		{
			return new ModernStandardWizardForm(wizard, rds);
		}

		/// <summary>
		/// The pivot table wizard's form previews the template in the ribbon designer form, so it
		/// is built with the designer; it is found by name.
		/// </summary>
		internal virtual IPivotTableWizardForm CreatePivotTableWizardForm(PivotTableWizard wizard, IReportDesignerService rds)
		{
			// With throwOnError true, a missing type throws instead of giving null. CreateInstance
			// picks the constructor taking the wizard and the designer service. Renaming or moving
			// that class, or changing that constructor, fails only at run time.
			Type type = typeof(ReportingFormFactory).Assembly.GetType("GarteTo.Reporting.Wizards.PivotTableWizard.ModernPivotTableWizardForm", true);
			return (IPivotTableWizardForm)Activator.CreateInstance(type, wizard, rds);
		}

		internal virtual IPivotAppearanceForm CreatePivotAppearanceForm()
		{
			if (IsModern)
				return new ModernPivotAppearanceForm();
			return new PivotAppearanceForm();
		}

		internal virtual IReportManagerEditorForm CreateReportManagerEditorForm()
		{
			return new ReportManagerEditorForm();
		}

		internal virtual IPivotStylesLibraryForm CreatePivotStylesLibraryForm()
		{
			return new PivotStylesLibraryForm();
		}

		private static bool IsModern
		{
			// "is" also counts a factory derived from ModernFrameworkFormFactory as modern.
			get { return FrameworkFormFactory.Factory is ModernFrameworkFormFactory; }
		}
	}
}
