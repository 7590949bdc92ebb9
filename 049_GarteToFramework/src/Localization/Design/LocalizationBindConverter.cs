using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Globalization;

namespace GarteTo.Framework.Localization.Design
{
	/// <summary>
	/// Lets the designer write a <see cref="LocalizationBind"/> as a call of its constructor.
	/// </summary>
	[ExcludeDocumentation]
	public class LocalizationBindConverter : TypeConverter
	{
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			if (destinationType == typeof(InstanceDescriptor))
				return true;
			return base.CanConvertTo(context, destinationType);
		}

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			LocalizationBind bind = value as LocalizationBind;
			if (destinationType == typeof(InstanceDescriptor) && bind != null)
			{
				// GetConstructor gives null unless LocalizationBind has a public constructor
				// taking four strings, so this argument list must stay in step with it.
				return new InstanceDescriptor(
					typeof(LocalizationBind).GetConstructor(new Type[] { typeof(string), typeof(string), typeof(string), typeof(string) }),
					new object[] { bind.SectionName, bind.StringName, bind.ProperyName, bind.DefaultValue });
			}
			// Other values and target types go to the base converter.
			return base.ConvertTo(context, culture, value, destinationType);
		}
	}
}
