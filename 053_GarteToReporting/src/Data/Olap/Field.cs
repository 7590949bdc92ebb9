using System;
using System.ComponentModel;

using GarteTo.Framework;
using GarteTo.Framework.ComponentModel;
using GarteTo.Framework.Localization;
using GarteTo.Framework.Serialization;
using GarteTo.Reporting.DOM.Design;
using GarteTo.Reporting.Data.Olap.Design;
using System.Globalization;
using System.Drawing.Design ;

namespace GarteTo.Reporting.Data.Olap
{
	/// <summary>
	/// Describes OLAP-specific field.
	/// </summary>
	[TypeConverter( typeof( FieldTypeConverter ) )]	
	public class Field
	{
		#region Fields

		private bool	showTotal = true ;
		private string	caption = string.Empty ;
		private	string	totalLabel = string.Empty ;
		private float	width = 100 ;
		private	string	expression = string.Empty ;
		private	string	displayExpression = string.Empty ;
		/// <summary>
		/// Never null: the setter rejects null, and the default filter passes every value.
		/// </summary>
		private IFilter	filter = EmptyFilter.Filter ;
		private string	format = string.Empty ;
		private	SortOrder sortOrder ;
		/// <summary>
		/// Sum is the default aggregate; ShouldSerializeAggregate and ResetAggregate rely on this.
		/// </summary>
		private	AggregateFunctionFactory aggregate = new AggregateFunctionFactory.Sum() ;
		private	bool	showPercent ;

		#endregion
		
		#region Constructors

		/// <summary>
		/// Creates an instance of the Field class.
		/// </summary>
		public Field() : this( "", "", SortOrder.Ascending )
		{
		}

		/// <summary>
		/// Creates an instance of the Field class.
		/// </summary>
		public Field( string caption, string expression, SortOrder sortOrder )
		{
			this.caption = caption ;
			// Expression is set through the property; Caption falls back to it while the caption
			// is empty.
			this.Expression = expression ;
			this.sortOrder = sortOrder ;
		}

		/// <summary>
		/// Creates an instance of the Field class.
		/// </summary>
		public Field( string caption, string expression ) : this( caption, expression, SortOrder.Ascending )
		{
		}

		#endregion
		
		#region Properties

		/// <summary>
		/// Determines if field has totals.
		/// </summary>
		[ XSerializable]
		[ DefaultValue(true) ]
		[ LocalizableDescription("Olap.Descriptions", "Field.ShowTotal", "Determines if field has totals.") ]
		[ Category("Appearance") ]
		public bool ShowTotal
		{
			get { return showTotal ; }
			set { showTotal = value ; }
		}

		/// <summary>
		/// Determines the field caption.
		/// </summary>
		[ XSerializable ]
		[ DefaultValue("") ]
		[ LocalizableDescription("Olap.Descriptions", "Field.Caption", "Determines the field caption.") ]
		[ Category("Appearance") ]
		public string Caption
		{
			// An empty caption shows the expression instead.
			get	{ return (caption.Length == 0) ? Expression : caption ; }
			set	{ caption = value ; }
		}

		/// <summary>
		/// Determines the total value caption.
		/// </summary>
		[ XSerializable ]
		[ DefaultValue("") ]
		[ LocalizableDescription("Olap.Descriptions", "Field.TotalLabel", "Determines the total value caption.") ]
		[ Category("Appearance") ]
		public string TotalLabel
		{
			get	{ return totalLabel ; }
			set	{ totalLabel = value ; }
		}

		/// <summary>
		/// Indicates the sorting order.
		/// </summary>
		[ XSerializable ]
		[ DefaultValue(SortOrder.Ascending) ]
		[ LocalizableDescription("Olap.Descriptions", "Field.SortOrder", "Indicates the sorting order.") ]
		[ Category("Appearance") ]
		public SortOrder SortOrder
		{
			get	{ return sortOrder ; }
			set { sortOrder = value ; }
		}

		/// <summary>
		/// Determines whether the data will be displayed
		/// in percentage terms.
		/// </summary>
		[ XSerializable ]
		[ DefaultValue(false) ]
		[ LocalizableDescription("Olap.Descriptions", "Field.ShowPercent", "Determines whether the data will be displayed in percentage terms.") ]
		[ Category("Appearance") ]
		public bool ShowPercent
		{
			get	{ return showPercent ; }
			set { showPercent = value ; }
		}

		/// <summary>
		/// Indicates the field column width.
		/// </summary>
		[ XSerializable ]
		[ DefaultValue(100f) ]
		[ LocalizableDescription("Olap.Descriptions", "Field.Width", "Indicates the field column width.") ]
		[ Category("Appearance") ]
		public float Width
		{
			get	{ return width ; }
			set { width = value ; }
		}

		/// <summary>
		/// Determines the expression for calculating data
		/// of the given field.
		/// </summary>
		[ XSerializable ]
		[ Editor( typeof(ScriptEditor), typeof(System.Drawing.Design.UITypeEditor) ) ]
		[ LocalizableDescription("Olap.Descriptions", "Field.Expression", "Determines the expression for calculating data of the given field.") ]
		[ Category("Data") ]
		public string Expression
		{
			get	{ return expression ; }
			set { expression = value ; }
		}

		/// <summary>
		/// Determines the expression for displaying data
		/// of the given field.
		/// </summary>
		[ XSerializable ]
		[ Editor( typeof(ScriptEditor), typeof(System.Drawing.Design.UITypeEditor) ) ]
		[ LocalizableDescription("Olap.Descriptions", "Field.DisplayExpression", "Determines the expression for displaying data of the given field.") ]
		[ Category("Data") ]
		public string DisplayExpression
		{
			get	{ return displayExpression ; }
			set { displayExpression = value ; }
		}
		
		/// <summary>
		/// Filtration interface.
		/// </summary>
		[ Browsable(false) ]
		public IFilter Filter
		{
			get { return filter ; }
			set
			{
				if( value == null )
					throw new ArgumentNullException("Filter") ;
				filter = value ;
			}
		}

		/// <summary>
		/// Determines the string format used for
		/// field data printing.
		/// </summary>
		[ XSerializable ]
		[ DefaultValue("") ]
		[ LocalizableDescription("Olap.Descriptions", "Field.Format", "Determines the string format used for field data printing.") ]
		[ Category("Appearance") ]
		public string Format
		{
			get { return format ; }
			set
			{
				if( format != value )
					format = value ;
			}
		}
		/// <summary>
		/// Determines the object which creates an aggregate function.
		/// </summary>
		[ XSerializable ]
		[ Description("Aggregate function") ]
		[ LocalizableDescription("Olap.Descriptions", "Field.Aggregate", "Determines the object which creates an aggregate function.") ]
		[ Category("Data") ]
		public AggregateFunctionFactory Aggregate
		{
			get	{ return aggregate ; }
			set
			{
				if( value == null ) // xserializable: can't set null value
					throw new ArgumentNullException("Aggregate") ;
				aggregate = value ;
			}
		}
		/// <summary>
		/// Returns true, if property needs to be serialized,
		/// otherwise false.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Never) ]
		[ ExcludeDocumentation ]
		public bool ShouldSerializeAggregate()
		{
			// Only a non-Sum aggregate is written out, since Sum is the default.
			return Aggregate.GetType() != typeof(AggregateFunctionFactory.Sum) ;
		}

		/// <summary>
		/// Resets the property to default state.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Never) ]
		[ ExcludeDocumentation ]
		public void ResetAggregate()
		{
			Aggregate = new AggregateFunctionFactory.Sum() ;
		}
		
		#endregion		
		#region Public Methods
		/// <summary>
		/// Converts value to a string.
		/// </summary>
		/// <param name="value">Value to convert.</param>
		/// <param name="showZeroValues">Indicates if zero values are
		/// displayed or not.</param>
		public string ValueToString( object value, bool showZeroValues )
		{
			if( value == null )
				return string.Empty ;
			
			string resultStr ;
			if( value is IFormattable )
				resultStr = (value as IFormattable).ToString(Format, CultureInfo.CurrentCulture) ;
			else
				resultStr = value.ToString() ;

			// Zero is tested on the raw value, and only for a boxed double; zeros of other numeric
			// types still print.
			if( !showZeroValues && (value is double && (double)value == 0) )
				return "" ;

			// The sign is only appended; the value is expected to be a percentage already.
			if( ShowPercent )
				resultStr += "%" ;

			return resultStr ;
		}
		/// <summary>
		/// Returns a string representation of the Field.
		/// </summary>
		[ ExcludeDocumentation ]
		public override string ToString()
		{
			// Caption falls back to Expression, so the type name is used only when both are empty.
			if( Caption.Length != 0 )
				return Caption ;
			return base.ToString();
		}

		#endregion
	}
}
