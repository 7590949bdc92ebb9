using System;
using System.ComponentModel;
using GarteTo.Framework.Serialization;

namespace GarteTo.Reporting.DOM
{
	/// <summary>
	/// A parameter of a report: a named value the report asks for before rendering and reads
	/// through GetParameter.
	/// </summary>
	public class Parameter : ICloneable
	{
		private string name = string.Empty;
		private object value;
		private string description = string.Empty;
		private Type parameterType = typeof(string);

		/// <summary>
		/// Gets or sets the name of the parameter.
		/// </summary>
		[XSerializable]
		[DefaultValue("")]
		public string Name
		{
			get { return name; }
			set { name = value == null ? string.Empty : value.Trim(); }
		}

		/// <summary>
		/// Gets or sets the value of the parameter.
		/// </summary>
		[XSerializable]
		[DefaultValue(null)]
		public object Value
		{
			get { return value; }
			set
			{
				this.value = value;
				if (value != null)
					parameterType = value.GetType();
			}
		}

		/// <summary>
		/// Gets or sets the type of the parameter's value.
		/// </summary>
		[Browsable(false)]
		public Type ParameterType
		{
			get { return parameterType; }
			set { parameterType = value == null ? typeof(string) : value; }
		}

		/// <summary>
		/// Gets or sets the description shown when the parameter is asked for.
		/// </summary>
		[XSerializable]
		[DefaultValue("")]
		public string Description
		{
			get { return description; }
			set { description = value == null ? string.Empty : value; }
		}

		/// <summary>
		/// Creates a copy of the parameter.
		/// </summary>
		public object Clone()
		{
			Parameter p = new Parameter();
			p.name = name;
			p.value = value;
			p.parameterType = parameterType;
			p.description = description;
			return p;
		}

		public override string ToString()
		{
			return name;
		}
	}
}
