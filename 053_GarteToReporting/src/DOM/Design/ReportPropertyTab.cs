using System;
using System.ComponentModel;
using System.Drawing;
using GarteTo.Framework.Windows.Forms.Design;

namespace GarteTo.Reporting.DOM.Design
{
	/// <summary>
	/// The properties tab of the designer's property grid: the properties of the selected
	/// components, each set through the designer so that it can be undone.
	/// </summary>
	public class ReportPropertyTab : LocalizablePropertyTab
	{
		private Bitmap bitmap;

		public override string TabName
		{
			get { return Framework.Localization.Language.CurrentLanguage.GetString("Reporting.Designer", "PropertiesTab", "Properties"); }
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

		public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object component, Attribute[] attributes)
		{
			PropertyDescriptorCollection properties = base.GetProperties(context, component, attributes);
			if (properties == null)
				return null;
			PropertyDescriptor[] result = new PropertyDescriptor[properties.Count];
			for (int i = 0; i < properties.Count; i++)
				result[i] = new LocalizablePropertyDescriptor(properties[i], context);
			return new PropertyDescriptorCollection(result);
		}
	}
}
