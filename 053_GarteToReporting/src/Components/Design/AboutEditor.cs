using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using GarteTo.Framework.Localization;
using GarteTo.Framework.Windows.Forms;

namespace GarteTo.Reporting.Components.Design
{
	/// <summary>
	/// The editor of a component's About property: its button shows the product information.
	/// </summary>
	internal class AboutEditor : UITypeEditor
	{
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			// The style is always modal, so the property shows its button even without a context.
			return UITypeEditorEditStyle.Modal;
		}

		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			FrameworkFormFactory.Factory.ShowMessage(AboutProduct.Copyright,
				Language.CurrentLanguage.GetString("Reporting.Designer", "About", "About"),
				MessageBoxButtons.OK, MessageBoxIcon.Information);
			// The value is returned unchanged, because the dialog only shows information.
			return value;
		}
	}
}
