/*
 * Lets a designer replace an object-valued property with a fresh instance of a chosen type.
 * EditValue lists the property's own type, if it is not abstract, and its public concrete
 * subclasses from the same assembly, preselects the current value's type and drops the list down.
 * Mouse-up or Enter sets a flag that confirms the choice. Escape, or closing any other way, leaves
 * the value as it was.
 */
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using System.Windows.Forms;
using System.Reflection;
using GarteTo.Framework;
using System.Collections;
using System;

namespace GarteTo.Olap.Design
{
	[ExcludeDocumentation]
	public class PainterEditor : UITypeEditor
	{
		IWindowsFormsEditorService edSvc = null;
		bool returnCode;
		ArrayList types;

		ArrayList GetList(Type t)
		{
			ArrayList res = new ArrayList();
			// An abstract property type is left out so that only concrete types are offered.
			if (!t.IsAbstract)
			{
				res.Add(t);
			}

			Assembly exporterAssembly = t.Assembly;

			// Only the assembly that declares the property type is searched for subclasses.
			foreach (Type type in exporterAssembly.GetTypes())
			{
				if (type.IsSubclassOf(t) && !type.IsAbstract && type.IsPublic)
				{
					res.Add(type);
				}
			}
			return res;
		}

		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			if (context != null && context.Instance != null)
			{
				return UITypeEditorEditStyle.DropDown;
			}
			return base.GetEditStyle(context);
		}

		public override object EditValue(ITypeDescriptorContext context, System.IServiceProvider provider, object value)
		{
			if (context != null && context.Instance != null && provider != null)
			{
				edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
				if (edSvc != null)
				{
					ListBox box = new ListBox();
					box.BorderStyle = BorderStyle.None;
					types = GetList(context.PropertyDescriptor.PropertyType);

					foreach (Type t in types)
					{
						box.Items.Add(RepresentType(t));
					}
					// If the current value's type is not in the list, IndexOf yields -1 and
					// nothing is preselected.
					box.SelectedIndex = value != null ? types.IndexOf(value.GetType()) : -1;

					box.MouseUp += new MouseEventHandler(ListBox_MouseUp);
					box.KeyUp += new KeyEventHandler(ListBox_KeyUp);

					// Reset before each drop-down so a flag from an earlier edit cannot confirm
					// this one.
					returnCode = false;
					edSvc.DropDownControl(box);
					if (!returnCode || box.SelectedIndex == -1)
						return value;
					Type newType = (Type)types[box.SelectedIndex];
					// Picking the current type keeps the existing instance and its settings, while
					// a different type gets a new object from its parameterless constructor.
					if (value == null || value.GetType() != newType)
					{
						return newType.GetConstructor(Type.EmptyTypes).Invoke(null);
					}
				}
			}
			return value;
		}

		/// <summary>
		/// Text shown for each type in the list; by default it is the short type name, and
		/// subclasses can override it.
		/// </summary>
		protected virtual string RepresentType(Type t)
		{
			return t.Name;
		}

		private void ListBox_MouseUp(object sender, MouseEventArgs e)
		{
			this.returnCode = true;
			if (this.edSvc != null)
			{
				this.edSvc.CloseDropDown();
			}
		}

		private void ListBox_KeyUp(object sender, KeyEventArgs e)
		{
			if (e.KeyCode != Keys.Enter && e.KeyCode != Keys.Escape)
				return;
			if (e.KeyCode == Keys.Enter)
				returnCode = true;
			if (e.KeyCode == Keys.Escape)
				returnCode = false;

			if (this.edSvc != null)
				this.edSvc.CloseDropDown();
		}
	}
}
