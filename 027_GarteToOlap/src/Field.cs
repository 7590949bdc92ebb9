/*
 * Describes one pivot field: the expression that computes its values, an optional display
 * expression, and how values are formatted, filtered, grouped, sorted and aggregated. Expression
 * text is held as Expression objects that are rebuilt only when the text changes. The object
 * accessors fall back from the display expression to the value expression when no display text is
 * set. ValueToString turns a computed value into cell text using Format, the zero-suppression flag
 * and ShowPercent.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing.Design;
using System.Globalization;
using GarteTo.Framework;
using GarteTo.Framework.Expressions;
using GarteTo.Framework.Serialization;
using GarteTo.Olap.Design;
using GarteTo.Framework.Localization;

namespace GarteTo.Olap
{
	public class Field
	{
		private string caption = String.Empty;
		private string totalLabel = String.Empty;
		private SortOrder sortOrder;
		private bool showPercent;
		private bool showProgress;
		private int width = 100;
		/// <summary>
		/// Rebuilt by the Expression setter only when the text differs, so assigning the same text
		/// again keeps this instance.
		/// </summary>
		private Expression expressionObject = new Expression(String.Empty);
		private Expression displayExpressionObject = new Expression(String.Empty);
		private IFilter filter = EmptyFilter.Filter;
		private Hashtable groups = new Hashtable();
		private string format;
		/// <summary>
		/// Defaults to Sum, which matches ShouldSerializeAggregate: the aggregate is not written
		/// while it is still a Sum.
		/// </summary>
		private AggregateFunctionFactory aggregate = new AggregateFunctionFactory.Sum();
		private FieldType fieldType;
		private bool showTotal = true;

		/// <summary>
		/// The parameterless form has an empty caption and expression with ascending order, so
		/// Caption reads as an empty string.
		/// </summary>
		public Field() : this(String.Empty, String.Empty, SortOrder.Ascending) { }

		public Field(string caption, string expression, SortOrder sortOrder)
		{
			this.caption = caption;
			this.Expression = expression;
			this.sortOrder = sortOrder;
			this.ShowTotal = true;
		}

		public Field( string caption, string expression ) : this( caption, expression, SortOrder.Ascending) {}

		[XSerializable()]
		[DefaultValue("")]
		[Category("Appearance")]
		[LocalizableDescription("Olap.Descriptions", "Field.Caption", "Determines the field caption.")]
		public string Caption 
		{
			get 
			{
				// An empty caption falls back to the expression text, so a field created with only
				// an expression still gets a label.
				return caption.Length == 0 ? Expression : caption;
			}
			set 
			{
				caption = value;
			}
		}

		[XSerializable()]
		[DefaultValue("")]
		[LocalizableDescription("Olap.Descriptions", "Field.TotalLabel", "Determines the total value caption.")]
		[Category("Appearance")]
		public string TotalLabel
		{
			get 
			{
				return totalLabel;
			}
			set 
			{
				totalLabel = value;
			}
		}


		[XSerializable()]
		[DefaultValue(SortOrder.Ascending)]
		[Category("Data")]
		[LocalizableDescription("Olap.Descriptions", "Field.SortOrder", "Indicates the sorting order.")]
		public SortOrder SortOrder
		{
			get 
			{
				return sortOrder;
			}
			set 
			{
				sortOrder = value;
			}
		}

		[XSerializable()]
		[DefaultValue(false)]
		[Category("Appearance")]
		[LocalizableDescription("Olap.Descriptions", "Field.ShowPercent", "Determines whether the data will be displayed in percentage terms.")]
		public bool ShowPercent
		{
			get 
			{
				return showPercent;
			}
			set 
			{
				showPercent = value;
			}
		}

		[XSerializable()]
		[DefaultValue(false)]
		[Category("Appearance")]
		[LocalizableDescription("Olap.Descriptions", "Field.ShowProgress", "Determines whether the data will be displayed as progess.")]
		public bool ShowProgress
		{
			get
			{
				return showProgress;
			}
			set
			{
				showProgress = value;
			}
		}

		[XSerializable()]
		[DefaultValue(100)]
		[Category("Appearance")]
		[LocalizableDescription("Olap.Descriptions", "Field.Width", "Indicates the field column width.")]
		public int Width
		{
			get 
			{
				return width;
			}
			set 
			{
				// Zero and negative widths are rejected, and the stored width stays unchanged when
				// this throws.
				if (value <= 0) 
				{
					throw ExceptionBuilder.ArgumentNegativeOrZero("value");
				}
				width = value;
			}
		}

		[Browsable(false)]
		[ExcludeDocumentation()]
		public Expression ExpressionObject 
		{
			get 
			{
				return expressionObject;
			}
		}

		[XSerializable()]
		[Editor(typeof(ExpressionEditor), typeof(UITypeEditor))]
		[Category("Data")]
		[LocalizableDescription("Olap.Descriptions", "Field.Expression", "Determines the expression for calculating data of the given field.")]
		public string Expression 
		{
			get 
			{
				return expressionObject.Text;
			}
			set 
			{
				if (expressionObject.Text != value)
				{
					expressionObject = new Expression(value);
				}
			}
		}

		[Browsable(false)]
		[ExcludeDocumentation()]
		public Expression DisplayExpressionObject 
		{
			get 
			{
				// With no display text, display uses the same compiled expression as calculation.
				if (DisplayExpression.Length == 0)
				{
					return expressionObject;
				}
				else
				{
					return displayExpressionObject;
				}
			}
		}

		[XSerializable()]
		[Editor(typeof(ExpressionEditor), typeof(UITypeEditor))]
		[Category("Data")]
		[LocalizableDescription("Olap.Descriptions", "Field.DisplayExpression", "Determines the expression for displaying data of the given field.")]
		public string DisplayExpression
		{
			get 
			{
				return displayExpressionObject.Text;
			}
			set 
			{
				if (displayExpressionObject.Text != value)
				{
					displayExpressionObject = new Expression(value);
				}
			}
		}
			

		[Browsable(false)]
		public IFilter Filter
		{
			get 
			{
				return filter;
			}
			set 
			{
				// Null is rejected, and the field starts with EmptyFilter.Filter, so Filter never
				// returns null.
				if (value == null) 
				{
					throw ExceptionBuilder.ArgumentNull("Filter");
				}
				filter = value;
			}
		}

		[Browsable(false)]
		[XSerializable()]
		public Hashtable Groups 
		{
			get 
			{
				// Returned by reference, so callers edit the field's own table;
				// FieldsCollection.Update refills it this way.
				return groups;
			}
		}

		[XSerializable()]
		[DefaultValue("")]
		[Category("Appearance")]
		[LocalizableDescription("Olap.Descriptions", "Field.Format", "Determines the string format used for field data printing.")]
		public string Format 
		{
			get 
			{
				return format;
			}
			set 
			{
				format = value;
			}
		}

		[XSerializable()]
		[Category("Data")]
		[LocalizableDescription("Olap.Descriptions", "Field.Aggregate", "Determines the object which creates an aggregate function.")]
		public AggregateFunctionFactory Aggregate 
		{
			get 
			{
				return aggregate;
			}
			set 
			{
				if (value == null) 
				{
					throw ExceptionBuilder.ArgumentNull("Aggregate");
				}
				aggregate = value;
			}
		}

		[ExcludeDocumentation()]
		public bool ShouldSerializeAggregate() 
		{
			// This is an exact type check, so a subclass of Sum still counts as non-default and is
			// serialized.
			return Aggregate.GetType() != typeof(AggregateFunctionFactory.Sum);
		}

		[DefaultValue(FieldType.Both)]
		[Category("Data")]
		[XSerializable()]
		[LocalizableDescription("Olap.Descriptions", "Field.FieldType", "Determines the mode representing a way the given field can be used.")]
		public FieldType FieldType
		{
			get 
			{
				return fieldType;
			}
			set 
			{
				fieldType = value;
			}
		}

		[XSerializable()]
		[Category("Appearance")]
		[DefaultValue(true)]
		[LocalizableDescription("Olap.Descriptions", "Field.ShowTotal", "Gets or sets value that determines if dimension's total is shown.")]
		public bool ShowTotal
		{
			get 
			{
				return showTotal;
			}
			set 
			{
				showTotal = value;
			}
		}


		/// <summary>
		/// Null becomes an empty string. Formattable values use Format with the current culture,
		/// and an invalid Format returns a localized message as the text instead of throwing.
		/// </summary>
		public string ValueToString(object value, bool showZeroValues) 
		{
			if (value == null) 
			{
				return String.Empty;
			}
			string str = null;
			string formatedValue;
			if (value is IFormattable) 
			{
				try 
				{
					str = (value as IFormattable).ToString(Format, CultureInfo.CurrentCulture);
				}
				catch (FormatException) 
				{
                    return Language.CurrentLanguage.GetString("GarteTo.Olap.Field", "FormatIsInvalid", "'{0}' is invalid format", this.Format);
				}				
			}
			else 
			{
				str = value.ToString();
			}
            // When zeros are hidden, the value's text is compared with zero formatted the same
            // way. With Format "N2", a value of 0 prints as 0.00, matches, and yields an empty
            // string. Values that are not formattable are compared with the plain text "0".
            if (!showZeroValues)
            {
                formatedValue = "0";

                if (value is IFormattable)
                {
                    formatedValue = 0d.ToString(Format, CultureInfo.CurrentCulture);
                }

                if (str == formatedValue)
                {
                    return "";
                }
            }
			// The percent sign is appended after zero suppression, so a suppressed zero never gets
			// one.
			if (ShowPercent) 
			{
				str += Language.CurrentLanguage.GetString("Olap.Common", "PercenCharacter", "%");
			}
			return str;
		}

		[ExcludeDocumentation()]
		public override string ToString()
		{
			// Caption is empty only when both the caption and the expression are empty.
			return Caption.Length != 0 ? Caption : base.ToString();
		}
	}
}
