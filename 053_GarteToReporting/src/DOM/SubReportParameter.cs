using System;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Data.Odbc;
using GarteTo.Reporting.Data;
using GarteTo.Framework.Serialization;
using GarteTo.Framework.Localization;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using GarteTo.Reporting.DOM.Design;

namespace GarteTo.Reporting.DOM
{
	/// <summary>
	/// A class that defines a parameter for SubReport.
	/// </summary>
	public class SubReportParameter : ICloneable
	{
		public SubReportParameter()
		{}

		public SubReportParameter(string name, object value, string expression)
		{
			// The name is trimmed, so " id " is stored as "id"; a null name throws
			// NullReferenceException here.
			this.name = name.Trim();
			this.value = value;
            this.expression = expression;			
		}
		#region Base Properties
		/// <summary>
		/// Determines the parameter name.
		/// </summary>
		[XSerializable]
		[LocalizableDescription("Reporting.Descriptions", "SubReportParameter.Name", "Determines the parameter name")]
		[DefaultValue("")]
		public string Name
		{
			get { return name; }
			// Trimming makes lookups by name ignore surrounding spaces in what was assigned;
			// assigning null throws.
			set { name = value.Trim(); }
		}
		string name = System.String.Empty;


		/// <summary>
		/// An internal tool object.
		/// It is not available in designer.
		/// </summary>
		[Browsable(false)]
		public object Value
		{
			get { return value; }
			// Not marked XSerializable, so this value is not saved with the report and is lost on
			// reload.
			set { this.value = value;}
		}
		object value;

		/// <summary>
		/// Determines expression that defines value of the parameter.
		/// </summary>
		[XSerializable]
		[Editor("GarteTo.Reporting.DOM.Design.ScriptEditor, GarteTo.Reporting", typeof(UITypeEditor))]
        [DefaultValue("")]
		[LocalizableDescription("Reporting.Descriptions", "SubReportParameter.Expression", "Defines expression for parameter value calculating.")]
		public string Expression
		{
			get { return expression; }
			set { expression = value; }
		}
        String expression = String.Empty;
		#endregion
		#region ICloneable members
		/// <summary>
		/// Creates a new object that is a copy of the current instance.
		/// </summary>
		/// <returns>new instance of parameter</returns>
		public object Clone()
		{
			// Value is copied by reference, so a mutable value object is shared between the
			// original and the clone.
			return new SubReportParameter(Name, Value, Expression);
		}
		#endregion                                                  
		/// <summary>
		/// Returns the parameter name as string representation of it.
		/// </summary>
		public override string ToString()
		{
			return Name;
		}
	}

	/// <summary>
	/// A collection of SybReport parameters.
	/// </summary>
	[Serializable]
	[Editor("GarteTo.Reporting.DOM.Design.DesignerCollectionEditor, GarteTo.Reporting", typeof(UITypeEditor))]
	public class SubReportParameterCollection : System.Collections.CollectionBase
	{
		#region Constructors
		/// <summary>
		/// Create an new, empty collection ready to have parameters added
		/// </summary>
		public SubReportParameterCollection()
		{
			
		}
		/// <summary>
		/// Create a new collection and populate it with an aray of parameters,
		/// then returns an instance of it.
		/// </summary>
		/// <param name="names">An array of names of parameters.</param>
		/// <param name="objects">An array of parameter values.</param>
		/// <param name="expressions">An array of parameter expressions.</param>
		public SubReportParameterCollection(string[] names, object[] objects, string[] expressions)
		{
			// The loop runs over names only; objects or expressions shorter than names throw
			// IndexOutOfRangeException, and longer ones have their extra items ignored.
			for(int i=0; i<names.Length; i++)
				Add(names[i], objects[i], expressions[i]);
		}
		#endregion
		#region Collection Accessors and Modifiers
		/// <summary>
		/// Add a SubReport parameter to the end of the collection
		/// </summary>
		public void	Add(SubReportParameter parameter)
		{
			this.List.Add(parameter);
		}

		/// <summary>
		/// Add a SubReport parameter to the end of the collection
		/// </summary>
		public void Add(string name, object value, string expression)
		{
			// Goes through the constructor, so the name is trimmed and a null name throws before
			// anything is added.
			Add(new SubReportParameter(name, value, expression));
		}
		/// <summary>
		/// Accesses a SubReport parameter at the provided index
		/// </summary>
		public SubReportParameter this[int index]
		{
			get
			{
				// Uses "as", so an item of another type yields null instead of a cast exception.
				return this.List[index] as SubReportParameter;
			}
		}
		/// <summary>
		/// Accesses a SubReport parameter based on its name.
		/// </summary>
		public SubReportParameter this[string name]
		{
			get 
			{
				// Exact, case-sensitive match on the trimmed name, so the name looked up must
				// match without surrounding spaces; the first match wins and an unknown name gives
				// null.
				foreach (SubReportParameter param in this.List)
					if (param.Name == name)
						return param;
				return null;
			}
		}
		#endregion
	}
}
