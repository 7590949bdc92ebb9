using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using GarteTo.Framework.Utilities;


namespace GarteTo.Framework.Drawing.Design
{
	[ExcludeDocumentation]
#if !INSIDE_PS
	public
#endif
		class FontDescriptorFamilyNameConverter : GenericTypeConverter
	{
		public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
		{
			return true;
		}
		public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
		{
			return false;
		}
		public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{
			System.Drawing.FontFamily[] fams=FontFamily.Families;
			string[] strs=new string[fams.Length];
			for (int i=0; i<strs.Length; i++)
				strs[i]=fams[i].GetName(0);
			return new TypeConverter.StandardValuesCollection(strs);
		}
		public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
		{
			return new PropertyDescriptorCollection(new PropertyDescriptor[0]);
		}
		public override bool GetPropertiesSupported(ITypeDescriptorContext context)
		{
			return false;
		}
	}
}
