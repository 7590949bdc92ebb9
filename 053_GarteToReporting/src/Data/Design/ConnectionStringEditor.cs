using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace GarteTo.Reporting.Data.Design
{
	/// <summary>
	/// Opens the connection-string form that the data source type names with
	/// <see cref="ConnectionStringEditorAttribute"/>.
	/// </summary>
	internal class ConnectionStringEditor : UITypeEditor
	{
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			// Without a context instance, a provider or a form for the type the value is returned
			// unchanged.
			if (context != null && context.Instance != null && provider != null)
			{
				IWindowsFormsEditorService edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
				ConnectionStringEditorAttribute attribute = ConnectionStringEditorAttribute.GetValue(context.Instance.GetType());
				if (edSvc != null && attribute != null)
				{
					using (IConnectionStringEditorForm form = attribute.CreateFactory().CreateForm())
					{
						form.ConnectionString = (string)value;
						if (edSvc.ShowDialog(form.GetForm()) == DialogResult.OK)
							value = form.ConnectionString;
					}
				}
			}
			return value;
		}

		/// <summary>
		/// Gets the editor style: a dialog where the type names a form.
		/// </summary>
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			if (context != null && context.Instance != null && ConnectionStringEditorAttribute.GetValue(context.Instance.GetType()) != null)
				return UITypeEditorEditStyle.Modal;
			return base.GetEditStyle(context);
		}
	}
}
