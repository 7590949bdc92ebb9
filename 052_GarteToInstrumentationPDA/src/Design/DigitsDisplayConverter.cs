/*
 * Lets the designer serialize a digits display as a call to its seven-argument constructor, and
 * rebuild it when one of its sub-properties changes in the expandable property grid. ConvertTo
 * reads the seven properties through ReflectionObject, and CreateInstance reads the same seven
 * names from the edited property dictionary. Both use a constructor taking a Color, three ints, a
 * Color and two ints, in that order.
 */
using System;
using System.Collections;
using System.Drawing;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Globalization;
using System.Reflection;

namespace GarteTo.InstrumentationPDA.Design
{
	/// <summary>
	/// Converter for DigitsDisplay.
	/// </summary>
	internal class DigitsDisplayConverter : ExpandableObjectConverter
	{
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			if (destinationType == typeof(InstanceDescriptor))
			{
				return true;
			}
			return base.CanConvertTo(context, destinationType);
		}

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, 
			object value, Type destinationType)
		{
			if (destinationType == typeof(InstanceDescriptor))
			{
				ReflectionObject rValue = new ReflectionObject(value);

				Type type = value.GetType();
				ConstructorInfo constructor = type.GetConstructor(
					new Type[] {
								   typeof(Color), typeof(int), typeof(int), typeof(int),
								   typeof(Color), typeof(int), typeof(int)
							   });

				// Arguments follow the constructor order: active color, digit height, digit space,
				// digit width, inactive color, segment space, segment thickness. Swapping two int
				// properties would still compile, but the values would land in the wrong slots.
				object[] args = new object[] 
					{
						rValue.GetProperty("ActiveColor"),
						rValue.GetProperty("DigitHeight"),
						rValue.GetProperty("DigitSpace"),
						rValue.GetProperty("DigitWidth"),
						rValue.GetProperty("InactiveColor"),
						rValue.GetProperty("SegmentSpace"),
						rValue.GetProperty("SegmentThickness")
					};
				return new InstanceDescriptor(constructor, args);
			}

			return base.ConvertTo(context, culture, value, destinationType);
		}

		public override bool GetCreateInstanceSupported(ITypeDescriptorContext context)
		{
			return true;
		} 

		public override object CreateInstance(ITypeDescriptorContext context, IDictionary propertyValues)
		{
			// Every key is unboxed directly, so all seven must be present and hold exactly Color
			// or int values. Unlike the bevel converter, there are no defaults.
			Color activeColor = (Color)propertyValues["ActiveColor"];
			int digitHeight = (int)propertyValues["DigitHeight"];
			int digitSpace = (int)propertyValues["DigitSpace"];
			int digitWidth = (int)propertyValues["DigitWidth"];
			Color inactiveColor = (Color)propertyValues["InactiveColor"];
			int segmentSpace = (int)propertyValues["SegmentSpace"];
			int segmentThickness = (int)propertyValues["SegmentThickness"];

			// The DigitsDisplay type is looked up in the assembly of the object being edited, so
			// context and its Instance must be set.
			Assembly assembly = context.Instance.GetType().Assembly;
			Type type = Utils.GetTypeByName(assembly, "DigitsDisplay"); 

			ConstructorInfo constructor = type.GetConstructor(
				new Type[] {
							   typeof(Color), typeof(int), typeof(int), typeof(int),
							   typeof(Color), typeof(int), typeof(int)
						   });

			object[] args = new object[] {
											 activeColor,
											 digitHeight,
											 digitSpace,
											 digitWidth,
											 inactiveColor,
											 segmentSpace,
											 segmentThickness
										 };
			return constructor.Invoke(args);
		}
	}
}
