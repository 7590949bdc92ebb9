/*
 * Edits a FontDescriptor from a property grid with a Windows font dialog: the descriptor builds a
 * temporary Font to seed the dialog, and an accepted choice becomes a new FontDescriptor, while
 * cancelling returns the value passed in.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using GarteTo.Framework.ComponentModel;


namespace GarteTo.Framework.Drawing.Design
{
	class FontDescriptorEditor: FontEditor
	{
		/// <summary>
		/// Created on the first edit and reused afterwards.
		/// </summary>
		FontDialog fontDialog;
		public override object EditValue (System.ComponentModel.ITypeDescriptorContext context, System.IServiceProvider provider, object value) 
		{
			object result=null;
			// Kept so that cancelling returns the caller's value, even null, rather than the
			// default descriptor made below.
			object origValue=value;
			if (value==null)
				value = new FontDescriptor();
			if (value is FontDescriptor && provider != null && 
                provider.GetService(typeof(IWindowsFormsEditorService)) != null )
			{
				if (fontDialog==null)
				{
					fontDialog = new FontDialog();
					fontDialog.ShowApply = false;
					fontDialog.ShowColor = false;
					fontDialog.AllowVerticalFonts = false;
				}
				FontDescriptor fd=value as FontDescriptor;
				using (Font font=fd.GetFont())
				{
					fontDialog.Font=font;
					result=fd;
					if (fontDialog.ShowDialog(Application.OpenForms.Count==0 ? null : Application.OpenForms[0]) == DialogResult.OK)
					{
						Font newFont=fontDialog.Font;
						result=new FontDescriptor(newFont);
						newFont.Dispose();
					}
					else
					{
						return origValue;
					}
			   }
			}
			return result;
		}
	}
}
