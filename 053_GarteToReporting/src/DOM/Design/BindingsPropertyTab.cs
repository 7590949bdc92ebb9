using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using GarteTo.Framework.Windows.Forms.Design;

namespace GarteTo.Reporting.DOM.Design
{
	/// <summary>
	/// The bindings tab of the designer's property grid: each bindable property of the selected
	/// control, with the expression bound to it.
	/// </summary>
	public class BindingsPropertyTab : LocalizablePropertyTab
	{
		private Bitmap bitmap;

		public override string TabName
		{
			get { return Framework.Localization.Language.CurrentLanguage.GetString("Reporting.Designer", "BindingsTab", "Bindings"); }
		}

		/// <summary>
		/// Gets the image of the tab's button (a plain placeholder).
		/// </summary>
		public override Bitmap Bitmap
		{
			get
			{
				if (bitmap == null)
					bitmap = new Bitmap(16, 16);
				return bitmap;
			}
		}

		public override bool CanExtend(object extendee)
		{
			return extendee is ReportControl;
		}

		public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object component, Attribute[] attributes)
		{
			if (!(component is ReportControl))
				return new PropertyDescriptorCollection(new PropertyDescriptor[0]);
			List<PropertyDescriptor> result = new List<PropertyDescriptor>();
			foreach (PropertyDescriptor property in TypeDescriptor.GetProperties(component, new Attribute[] { ReportBindableAttribute.Yes }))
				result.Add(new BindingsPropertyDescriptor(property, context));
			return new PropertyDescriptorCollection(result.ToArray());
		}
	}
}
