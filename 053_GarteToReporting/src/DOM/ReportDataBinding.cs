/*
 * Pairs a report property name with the expression bound to it; both start out empty. The name is
 * trimmed of surrounding whitespace on construction and on every set, while the expression is
 * stored as given.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Resources;
using GarteTo.Framework.Drawing;
using GarteTo.Framework.Serialization;
using GarteTo.Reporting.DOM.Design;

namespace GarteTo.Reporting.DOM
{
	public class ReportDataBinding
	{
		private string propertyName = String.Empty;

		private string expression = String.Empty;

		public ReportDataBinding()
		{
		}

		public ReportDataBinding (string propertyName, string expression)
		{
			this.propertyName = propertyName.Trim();
			this.expression = expression;
		}

		[DefaultValue ("")]
		[XSerializable]
		public string PropertyName
		{
			get
			{
				return propertyName;
			}

			set
			{
				// A name such as " Text " is stored as "Text"; calling Trim on a null value
				// throws.
				propertyName = value.Trim();
			}
		}

		[DefaultValue ("")]
		[XSerializable]
		public string Expression
		{
			get
			{
				return expression;
			}

			set
			{
				expression = value;
			}
		}
	}
}
