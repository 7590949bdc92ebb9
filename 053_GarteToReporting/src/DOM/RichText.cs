using System.ComponentModel;
using GarteTo.Framework.Drawing;
using GarteTo.Framework.Serialization;
using GarteTo.Reporting.DOM.Attributes;

namespace GarteTo.Reporting.DOM
{
	/// <summary>
	/// A text control holding RTF; shown and measured as the plain text of the RTF.
	/// </summary>
	[ToolboxImage(typeof(RichText))]
	[RibbonTreeImage("InsertRichText16")]
	public class RichText : TextControl
	{
		private string rtf = string.Empty;

		/// <summary>
		/// Gets or sets the RTF of the control.
		/// </summary>
		[XSerializable]
		[DefaultValue("")]
		[ReportBindable]
		[Category("Appearance")]
		public string Rtf
		{
			get { return rtf; }
			set { rtf = value == null ? string.Empty : value; }
		}

		/// <summary>
		/// Copies the RTF.
		/// </summary>
		protected override void PopulateProperties(ReportControl production)
		{
			base.PopulateProperties(production);
			((RichText)production).rtf = rtf;
		}

		/// <summary>
		/// The plain text of the RTF, or Text when there is no RTF.
		/// </summary>
		public override string GetDisplayText()
		{
			if (rtf.Length == 0)
				return Text;
			using (System.Windows.Forms.RichTextBox box = new System.Windows.Forms.RichTextBox())
			{
				box.Rtf = rtf;
				return box.Text;
			}
		}
	}
}
