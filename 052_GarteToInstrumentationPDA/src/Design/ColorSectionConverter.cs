using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Globalization;
using System.Reflection;

namespace GarteTo.InstrumentationPDA.Design
{
	/// <summary>
	/// Specifies a class that converts instances of <see cref="ColorSection"/> classes to other types.
	/// </summary>
	internal class ColorSectionConverter : TypeConverter
	{
		#region public methods

		/// <summary>
		/// Determines whether this converter can convert an object to the specified
		/// type, using the specified context.
		/// </summary>
		/// <param name="context">
		/// A <see cref="ITypeDescriptorContext"/> that provides a format context.
		/// </param>
		/// <param name="destinationType">
		/// A <see cref="Type"/> that represents the type you want to convert to.
		/// </param>
		/// <returns>
		/// <b>true</b> if this converter can perform the operation; otherwise, <b>false</b>.
		/// </returns>
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			// Claiming InstanceDescriptor support lets the designer serialize the value as a
			// constructor call instead of property assignments.
			if (destinationType == typeof(InstanceDescriptor))
			{
				return true;
			}
			return base.CanConvertTo(context, destinationType);
		}

		/// <summary>
		/// Converts the given object to another type. The most common types to convert
		/// are to and from a string object.
		/// </summary>
		/// <param name="context">
		/// A <see cref="ITypeDescriptorContext"/> that provides a format context.
		/// </param>
		/// <param name="culture">
		/// The <see cref="CultureInfo"/> to use as the current culture.
		/// </param>
		/// <param name="value">The <see cref="Object"/> to convert</param>
		/// <param name="destinationType">
		/// The <see cref="Type"/> to convert the value parameter to.
		/// </param>
		/// <returns>
		/// An <see cref="Object"/> that represents the converted value.
		/// </returns>
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			if (destinationType == typeof(InstanceDescriptor))
			{
				// Properties are read by name through reflection, so this converter does not need
				// a compile-time reference to the ColorSection type.
				ReflectionObject rValue = new ReflectionObject(value);

				Type type = value.GetType();
				// The argument order here must match the constructor signature exactly; if no
				// (Color, decimal) constructor exists, the descriptor is built with a null
				// constructor.
				ConstructorInfo constructor = type.GetConstructor(new Type[] { typeof(Color), typeof(decimal) });
				// A property that is missing or throws yields null, which the designer would then
				// emit as a null constructor argument.
				object[] args = new object[] 
					{
						rValue.GetProperty("Color"),
						rValue.GetProperty("MaximumPercent")
					};
				return new InstanceDescriptor(constructor, args);
			}
			return base.ConvertTo(context, culture, value, destinationType);
		}

		#endregion
	}
}
