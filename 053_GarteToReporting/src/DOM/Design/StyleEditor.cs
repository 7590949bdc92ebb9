using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using GarteTo.Framework.Localization;
using GarteTo.Reporting.Designer;

namespace GarteTo.Reporting.DOM.Design
{
	/// <summary>
	/// Picks the name of a style of the designer's document from a drop-down list; "(none)" gives
	/// an empty name.
	/// </summary>
	public class StyleEditor : UITypeEditor
	{
		/// <summary>
		/// Kept in a field so ListClick can close the drop-down.
		/// </summary>
		private IWindowsFormsEditorService edSvc;

		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.DropDown;
		}

		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			edSvc = provider != null ? (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService)) : null;
			IReportDesignerService designer = provider != null ? (IReportDesignerService)provider.GetService(typeof(IReportDesignerService)) : null;
			if (edSvc == null || designer == null || designer.Document == null)
				return value;
			ListBox list = new ListBox();
			list.BorderStyle = BorderStyle.None;
			list.Items.Add(Language.CurrentLanguage.GetString("Reporting.DOM.Design.StyleEditor", "None", "(none)"));
			foreach (Style style in designer.Document.StyleSheet.Styles)
				list.Items.Add(style.Name);
			// IndexOf gives -1 for a null value or an unknown name, so "(none)" is selected.
			list.SelectedIndex = Math.Max(0, list.Items.IndexOf(value as string));
			// Shows at most 12 rows, e.g. 20 styles at an ItemHeight of 13 give 12 × 13 + 4 = 160
			// pixels.
			list.Height = Math.Min(list.Items.Count, 12) * list.ItemHeight + 4;
			list.Click += new EventHandler(ListClick);
			edSvc.DropDownControl(list);
			// Index 0 is "(none)" and gives an empty name; -1, with nothing selected, keeps the
			// value.
			if (list.SelectedIndex > 0)
				value = list.SelectedItem;
			else if (list.SelectedIndex == 0)
				value = string.Empty;
			list.Dispose();
			return value;
		}

		private void ListClick(object sender, EventArgs e)
		{
			edSvc.CloseDropDown();
		}
	}
}
