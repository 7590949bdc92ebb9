using System;
using System.ComponentModel;
using GarteTo.Framework.Drawing;
using GarteTo.Framework.Serialization;
using GarteTo.Framework.Text;
using GarteTo.Reporting.DOM.Attributes;

namespace GarteTo.Reporting.DOM
{
	/// <summary>
	/// A text control that shows a value, formatted by its TextFormat, or its Text when it has no value.
	/// </summary>
	[ToolboxImage(typeof(TextBox))]
	[RibbonTreeImage("InsertTextBox16")]
	[DefaultPropertyBinding("Value")]
	public class TextBox : TextControl
	{
		private object value;
		private TextFormat textFormat;

		/// <summary>
		/// Gets or sets the value shown.
		/// </summary>
		[XSerializable]
		[DefaultValue(null)]
		[ReportBindable]
		[Category("Data")]
		public object Value
		{
			get { return value; }
			set { this.value = value; }
		}

		/// <summary>
		/// Gets or sets the format of the value.
		/// </summary>
		[XSerializable]
		[DefaultValue(null)]
		[Category("Data")]
		public TextFormat TextFormat
		{
			get { return textFormat; }
			set { textFormat = value; }
		}

		/// <summary>
		/// Copies the value and its format.
		/// </summary>
		protected override void PopulateProperties(ReportControl production)
		{
			base.PopulateProperties(production);
			TextBox box = (TextBox)production;
			box.value = value;
			box.textFormat = textFormat;
		}

		/// <summary>
		/// The formatted value, or the text when there is no value.
		/// </summary>
		public override string GetDisplayText()
		{
			if (value == null || value == DBNull.Value)
				return Text;
			if (textFormat != null)
				return textFormat.FormatValue(value);
			return Convert.ToString(value);
		}

		/// <summary>
		/// A produced text box keeps its formatted value as its text, so exports read it from Text.
		/// </summary>
		public override ReportControl Produce()
		{
			TextBox production = (TextBox)base.Produce();
			production.Text = production.GetDisplayText();
			if (!GlobalRenderingSettings.UseRawValue)
				production.Value = production.Text;
			return production;
		}
	}
}
