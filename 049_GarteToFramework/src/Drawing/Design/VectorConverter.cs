using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using System.ComponentModel.Design;

using GarteTo.Framework.Drawing;

namespace GarteTo.Framework.Drawing.Design
{
  /// <summary>
  /// Converts the <see cref="Vector"/> structure to another type, and vice versa.
  /// </summary>
  [ExcludeDocumentation]
  public class VectorConverter : TypeConverter
  {
    /// <summary>
    /// Determines whether the instance of the converter can convert
    /// the <see cref="Vector"/> structure to the specified type.
    /// </summary>
    /// <param name="context">An <see cref="ITypeDescriptorContext" /> 
    /// that provides the context information.</param>
    /// <param name="type">The assessed type of conversion.</param>
    /// <returns>True if the converter can convert 
    /// structure to the specified type, otherwise false.</returns>
    public override bool CanConvertTo(ITypeDescriptorContext context, Type type)
    {
      if (type == typeof(string))
        return true;
      return base.CanConvertTo(context, type);
    }

    /// <summary>
    /// Scans string for <see cref="Vector"/> parameters.
    /// </summary>
    /// <param name="x">x-coordinate of internal point.</param>
    /// <param name="y">y-coorfinate of internal point.</param>
    /// <param name="units">Units of vector</param>
    /// <param name="s">The assessed string</param>
    /// <param name="separator">Integer part separator.</param>
    private void ScanString(ref string x, ref string y, ref string units, string s, string separator)
    {
      // Scans left to right in three passes with one shared cursor: number for x, then separators,
      // then number for y, then letters for units. Each pass stops at the first character it does
      // not accept, and the rest of the string is never read.
      int cur = 0;
      StringBuilder sb = new StringBuilder();
      // reading x
      while (cur < s.Length)
      {
        // Accepts digits, the culture's decimal separator and '-' in any position and any count,
        // so "1-2" is taken as one token. Checking validity is left to Vector.Parse.
        if (Char.IsDigit(s[cur]) || s[cur].ToString() == separator || s[cur] == '-')
          sb.Append(s[cur++]);
        else
          break;
      }
      x = sb.ToString();
      sb = new StringBuilder();
      // Spaces and ';' are both skipped between x and y, so "1;2", "1 2" and "1 ; 2" all give the
      // same two tokens.
      while ((cur < s.Length) && ((s[cur] == ' ') || (s[cur] == ';')))
        cur++;
      // reading y
      while (cur < s.Length)
      {
        if (Char.IsDigit(s[cur]) || s[cur].ToString() == separator || s[cur] == '-')
          sb.Append(s[cur++]);
        else
          break;
      }
      y = sb.ToString();
      sb = new StringBuilder();
      // Only spaces are skipped before the units, so "1;2 mm" gives units "mm" and "1;2;mm" gives
      // empty units.
      while ((cur < s.Length) && (s[cur] == ' '))
        cur++;
      // reading Units
      while (cur < s.Length)
      {
        if (Char.IsLetter(s[cur]))
          sb.Append(s[cur++]);
        else
          break;
      }
      // Lower-cased so that Unit.FromName gets the same name whatever case the user typed.
      units = sb.ToString().ToLower();
    }
    
    /// <summary>
    /// Converts the specified value object to the specified 
    /// destination type if it is supported.
    /// </summary>
    /// <param name="context">An <see cref="ITypeDescriptorContext" />
    /// that provides the context information.</param>
    /// <param name="culture">A <see cref="CultureInfo" /> that identifies 
    /// a regional and culture.</param>
    /// <param name="value">The object to convert.</param>
    /// <param name="destinationType">The assessed destination type of conversion.</param>
    /// <returns>The converted object.</returns>
    public override object ConvertTo(ITypeDescriptorContext context, 
      System.Globalization.CultureInfo culture, object value, Type destinationType)
    {
      Vector vector = (Vector)value;

      if (destinationType == typeof(string))
      {
        // Without a measure unit service, for example outside a designer or when context is null,
        // the vector is formatted plainly, with no unit conversion and no suffix.
        IMeasureUnitService measureUnitService = null;
        if (context != null)
          measureUnitService = (IMeasureUnitService)context.GetService(typeof(IMeasureUnitService));
        
        if (measureUnitService == null)
          return vector.ToString(culture);

        // Stored values are in Unit.InternalUnit and are shown in the service's unit, rounded to 3
        // decimals, with the unit's short name added.
        Vector outVector = vector.ConvertUnits(
                  Unit.InternalUnit, measureUnitService.MeasureUnit);
        outVector.X = Math.Round(outVector.X, 3);
        outVector.Y = Math.Round(outVector.Y, 3);
        return outVector.ToString(culture) + " " + measureUnitService.MeasureUnit.ShortName; 
      }
      return base.ConvertTo(context, culture, value, destinationType);
    }

    /// <summary>
    /// Determines whether the instance of the converter can 
    /// convert an object of the given type to the structure type.
    /// </summary>
    /// <param name="context">An <see cref="ITypeDescriptorContext" /> 
    /// that provides the context information.</param>
    /// <param name="type">The assessed type of conversion.</param>
    /// <returns>True if the converter can convert 
    /// an object of the given type to the structure type.</returns>
    public override bool CanConvertFrom(ITypeDescriptorContext context, Type type)
    {
      if (type == typeof(string))
        return true;
      return base.CanConvertFrom(context, type);
    }

    /// <summary>
    /// Converts the specified value object to the <see cref="Vector"/> structure.
    /// </summary>
    /// <param name="context">An <see cref="ITypeDescriptorContext" />
    /// that provides the context information.</param>
    /// <param name="culture">A <see cref="CultureInfo" /> that identifies 
    /// a regional and culture.</param>
    /// <param name="value">The object to convert.</param>
    /// <returns>The converted object.</returns>
    public override object ConvertFrom(ITypeDescriptorContext context,
      System.Globalization.CultureInfo culture, object value)
    {
      if (value is string)
      {
        IMeasureUnitService measureUnitService = null;
        if (context != null)
          measureUnitService = (IMeasureUnitService)context.GetService(typeof(IMeasureUnitService));

        // Same fallback as ConvertTo: with no service the text is parsed as is and no units are
        // scanned.
        if (measureUnitService == null)
          return Vector.Parse((string)value, culture);

        string x = string.Empty, y = string.Empty, units = string.Empty;
        // The culture's decimal separator is used, so a string written under a different culture
        // can scan wrongly. This method uses culture directly, with no null check.
        this.ScanString(ref x, ref y, ref units, (string)value,
          culture.NumberFormat.NumberDecimalSeparator);

        // An explicit unit in the text wins over the service's current unit. For example, "10; 20
        // mm" is read as millimetres whatever the service's setting.
        if (units != string.Empty)
        {
          // x and y are joined again with "; " so that Vector.Parse gets its own format back.
          Vector vector = Vector.Parse(x + "; " + y, culture);
          return vector.ConvertUnits(Unit.FromName(units), Unit.InternalUnit);
        }
        else
          return (Vector.Parse(x + "; " + y, culture)
            .ConvertUnits(measureUnitService.MeasureUnit, Unit.InternalUnit));
      }
      return base.ConvertFrom(context, culture, value);
    }

    /// <summary>
    /// Determines whether the instance of the converter can create objects 
    /// of the particular type.
    /// </summary>
    /// <param name="context">An <see cref="ITypeDescriptorContext" />
    /// that provides the context information.</param>
    /// <returns>True if the instance of the converter can create objects
    /// of the particular type, otherwise false.</returns>
    public override bool GetCreateInstanceSupported(ITypeDescriptorContext context)
    {
      return true;
    }

    /// <summary>
    /// Creates an <see cref="Vector"/> object of the specified properties.
    /// </summary>
    /// <param name="context">An <see cref="ITypeDescriptorContext" />
    /// that provides the context information.</param>
    /// <param name="propertyValues">A set of properties and their assigned values.</param>
    /// <returns></returns>
    public override object CreateInstance(ITypeDescriptorContext context, IDictionary propertyValues)
    {
      // Property values are cast to double, so "X" and "Y" must both be present as boxed doubles.
      return new Vector((double)propertyValues["X"], (double)propertyValues["Y"]);
    }

    /// <summary>
    /// Retrieves the set of properties for this type.
    /// </summary>
    /// <param name="context">An <see cref="ITypeDescriptorContext"/> 
    /// that provides the context information.</param>
    /// <param name="value">An <see cref="Object" /> 
    /// that specifies the type of array to create the properties for.</param>
    /// <param name="attributes">An array of <see cref="Attribute" /> 
    /// objects that describe the properties.</param>
    /// <returns>A collection of properties.</returns>
    public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context,
      object value, Attribute[] attributes)
    {
      // Exposes Vector's own properties for expansion in the property grid; this pairs with
      // CreateInstance, which rebuilds from X and Y.
      PropertyDescriptorCollection descriptors = TypeDescriptor.GetProperties(
        typeof(Vector), attributes);
      return descriptors;
    }

    /// <summary>
    /// Determines whether the instance of the converter can report the properties.
    /// </summary>
    /// <param name="context">An <see cref="ITypeDescriptorContext" />
    /// that provides the context information.</param>
    /// <returns>True if the converter can report the properties of the type,
    /// otherwise false.</returns>
    public override bool GetPropertiesSupported(ITypeDescriptorContext context)
    {
      return true;
    }
  }

}
