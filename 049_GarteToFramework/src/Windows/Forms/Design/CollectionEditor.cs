using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace GarteTo.Framework.Windows.Forms.Design
{
	/// <summary>
	/// Edits a list property in the collection editor form. The form works on copies of the items;
	/// the list itself changes only when the form is accepted.
	/// </summary>
	public class CollectionEditor : UITypeEditor
	{
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			if (context != null && context.Instance != null)
				return UITypeEditorEditStyle.Modal;
			return base.GetEditStyle(context);
		}

		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			IList list = value as IList;
			if (context == null || context.Instance == null || provider == null || list == null)
				return value;
			IWindowsFormsEditorService edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
			if (edSvc == null)
				return value;
			using (ICollectionEditorForm form = FrameworkFormFactory.Factory.CreateCollectionEditorForm(provider, context))
			{
				// New items are made as the wrapping types the property names, else as the list's
				// item type.
				Dictionary<Type, Type> wraps = TypeWrapAttribute.GetWrapList(context.PropertyDescriptor);
				if (wraps.Count > 0)
					form.TypeList.AddRange(wraps.Values);
				else
					form.TypeList.Add(GetItemType(list));
				form.UniqueController = CustomUniqueControlAttribute.GetUniqueController(context.PropertyDescriptor);

				ArrayList copies = new ArrayList();
				foreach (object item in list)
					copies.Add(CopyItem(item, context.Instance));
				form.SetList(copies);

				CollectionEditorState state = new CollectionEditorState(form);
				OnStateFormed(state);
				try
				{
					if (edSvc.ShowDialog(form as Form) == DialogResult.OK)
					{
						OnCollectionChanged(context, provider, list, form.GetList());
						context.OnComponentChanged();
					}
				}
				finally
				{
					OnStateObsolete(state);
				}
			}
			return value;
		}

		/// <summary>
		/// Called when an editor form for the collection is opened.
		/// </summary>
		public virtual void OnStateFormed(CollectionEditorState state)
		{
		}

		/// <summary>
		/// Called when the editor form of the collection is closed.
		/// </summary>
		public virtual void OnStateObsolete(CollectionEditorState state)
		{
		}

		/// <summary>
		/// Puts the accepted items into the edited list in place of the old ones.
		/// </summary>
		public virtual void OnCollectionChanged(ITypeDescriptorContext context, IServiceProvider provider, IList originalCollection, IList newCollection)
		{
			originalCollection.Clear();
			foreach (object item in newCollection)
				originalCollection.Add(item);
		}

		private static object CopyItem(object item, object parent)
		{
			if (item is IExtendedCloneable)
				return (item as IExtendedCloneable).Clone(parent);
			if (item is ICloneable)
				return (item as ICloneable).Clone();
			return item;
		}

		private static Type GetItemType(IList list)
		{
			System.Reflection.PropertyInfo indexer = list.GetType().GetProperty("Item", new Type[] { typeof(int) });
			return indexer != null ? indexer.PropertyType : typeof(object);
		}
	}
}
