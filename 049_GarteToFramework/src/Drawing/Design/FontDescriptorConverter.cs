using System;
using System.ComponentModel;
using System.Globalization;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using GarteTo.Framework.Utilities;
using System.ComponentModel.Design.Serialization;
using System.ComponentModel.Design;
using GarteTo.Framework.ComponentModel;
using GarteTo.Framework.Logging;


namespace GarteTo.Framework.Drawing.Design
{
	[ExcludeDocumentation]
#if !INSIDE_PS
	public
#endif
		class FontDescriptorConverter : GenericTypeConverter
	{
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			if (sourceType == typeof(string))
				return true;
			return base.CanConvertFrom (context, sourceType);
		}
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			if (destinationType == typeof(string))
				return true;
			return base.CanConvertTo (context, destinationType);
		}
		FontDescriptor Parse(string str)
		{
			if (str.Trim().Length == 0)
				return null;
			string familyName="";
			float size=0;
			FontStyleMode bold=FontStyleMode.Default, 
				          italic=FontStyleMode.Default, 
				          underline=FontStyleMode.Default, 
				          strikeout=FontStyleMode.Default;

			string[] ss=str.Split(new char[]{';'});
			try
			{
				familyName=ss[0].Trim();
				size=float.Parse(ss[1].ToLower().Replace("pt","").Trim());
				for(int i=2; i<ss.Length; i++)
				{
					int equalPos = ss[i].IndexOf("=");
					string propString = ss[i].Substring(0, equalPos).Trim().ToLower();
					string valString = ss[i].Substring(equalPos+1, ss[i].Length-equalPos-1).Trim().ToLower();
					FontStyleMode val=FontStyleMode.Default;
					if(valString == FontStyleMode.On.ToString().ToLower())
						val=FontStyleMode.On;
					else if(valString == FontStyleMode.Off.ToString().ToLower())
						val=FontStyleMode.Off;
					else if(valString == FontStyleMode.Default.ToString().ToLower())
						val=FontStyleMode.Default;
					else
						throw ExceptionBuilder.ArgumentHasInvalidFormat("str");
					switch (propString)
					{
						case "bold": bold=val; break;
						case "italic": italic=val; break;
						case "underline": underline=val; break;
						case "strikeout": strikeout=val; break;
						default : throw ExceptionBuilder.ArgumentHasInvalidFormat("str");
					}
				}
			}
			catch (Exception e)
			{
				Logger.WriteDebug("Cannot parse Font Descriptor "+e.ToString());
				throw ExceptionBuilder.ArgumentHasInvalidFormat("str");
			}
			return new FontDescriptor(familyName, size, bold, italic, underline, strikeout);
		}
		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			if (value.GetType() == typeof(string))
			{
				return Parse(value as string);
			}
			return base.ConvertFrom (context, culture, value);
		}
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, 
										 object value, Type destinationType)
		{
			if (value==null)
				return null;
			if (destinationType == typeof(string))
			{
				string result="";
				FontDescriptor val=value as FontDescriptor;
				result+=val.FamilyName.ToString(culture);
				result+="; ";
				result+=((float)Math.Round(val.Size,3)).ToString()+"pt";
				if(val.Bold != FontStyleMode.Default)
					result += "; Bold="+val.Bold.ToString();
				if(val.Italic != FontStyleMode.Default)
					result += "; Italic="+val.Italic.ToString();
				if(val.Underline != FontStyleMode.Default)
					result += "; Underline="+val.Underline.ToString();
				if(val.Strikeout != FontStyleMode.Default)
					result += "; Strikeout="+val.Strikeout.ToString();
				return result;
			}
			return base.ConvertTo (context, culture, value, destinationType);
		}
	}
}
