using System;
using System.Globalization;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Reflection;

namespace GarteTo.Instrumentation.Web
{
	/// <summary>
	/// Converts the specified <see cref="WidgetParameter"/> from one type to another.
	/// </summary>
    public class WidgetTypeParameterConverter : TypeConverter
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="WidgetTypeParameterConverter"/> class.
		/// </summary>
        public WidgetTypeParameterConverter()
        {
        }

        #region TypeConverter methods
        /// <summary>
        /// Returns whether this <see cref="WidgetParameter"/> can be converted to the specified type, 
        /// using the specified context.
        /// </summary>
        /// <param name="context">An <see cref="ITypeDescriptorContext"/> that provides a format context. </param>
        /// <param name="destType">A <see cref="Type"/> that represents the type you want to convert to.</param>
        /// <returns>
        /// <code>true</code> if this converter can perform the conversion; 
        /// otherwise, <code>false</code>.
        /// </returns>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destType)
        {
            // InstanceDescriptor is what designer code serialization asks for when it writes a
            // WidgetParameter as a constructor call.
            if (destType == typeof(InstanceDescriptor))
            {
                return true;
            }
            return base.CanConvertTo(context, destType);
        }

        /// <summary>
        /// Converts the specified <see cref="WidgetParameter"/> to the specified type, using the specified context and culture 
        /// information.
        /// </summary>
        /// <param name="context">An <see cref="ITypeDescriptorContext"/> that provides a format context. </param>
        /// <param name="culture">An <see cref="CultureInfo"/>. If <code>null</code> is passed, 
        /// the current culture is assumed.</param>
        /// <param name="val">The <see cref="object"/> to convert.</param>
        /// <param name="destType">The <see cref="Type"/> to convert the value parameter to. </param>
        /// <returns>
		/// An <see cref="object"/> that represents the converted value.
		/// </returns>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object val, Type destType)
        {
            // The descriptor names only the parameterless constructor and is marked incomplete.
            // The serializer therefore emits an empty instance and then sets ElementName,
            // PropertyName and Value as separate properties. A null val throws
            // NullReferenceException.
            if (destType == typeof(InstanceDescriptor))
            {
                Type type = val.GetType();
                ConstructorInfo ci = type.GetConstructor(Type.EmptyTypes);
                return new InstanceDescriptor(ci, null, false);
            }
            return base.ConvertTo(context, culture, val, destType);
        }
          #endregion
    }
}
