using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace GarteTo.Olap.Windows.Forms.Design
{
	/// <summary>
	/// Edits a multi-line text in a drop-down text box of the property grid.
	/// </summary>
	public class TextEditor : UITypeEditor
	{
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.DropDown;
		}

		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			IWindowsFormsEditorService service = provider == null ? null :
				(IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
			// Without the editor service the value comes back unchanged.
			if (service == null)
				return value;
			using (TextBox textBox = new TextBox())
			{
				textBox.Multiline = true;
				textBox.AcceptsReturn = true;
				textBox.ScrollBars = ScrollBars.Both;
				textBox.Height = 120;
				textBox.Text = value as string;
				// Blocks until the drop-down closes, so the text read next holds the edit. A
				// non-string value opens an empty box and comes back as a string.
				service.DropDownControl(textBox);
				return textBox.Text;
			}
		}
	}
}
