/*
 * Holds the text, style and minimum height of a headline placed above or below an exported table,
 * and measures how tall its text really is. CalculateTextHeight stores the measured height. Height
 * returns the larger of that and the set minimum, so measuring must happen before Height is used
 * for layout. With AutoFormat on, the text is formatted and broken into lines of a fixed character
 * count before measuring, which replaces the stored Text.
 */
namespace GarteTo.Olap.Export
{
	using System;
	using System.Text;
	using System.Drawing;
	using System.ComponentModel;

	using GarteTo.Framework.Drawing;
	using GarteTo.Framework.Text;
	using GarteTo.Framework.Serialization;
	using GarteTo.Framework.Localization;
	using GarteTo.Olap.Windows.Forms.Design;

	/// <summary>
	/// Provides header settings for the export operation of a datacube to a document.
	/// </summary>
	public class HeadlineSettings
	{
		string text = String.Empty;
		CellStyle style = new CellStyle();
		int height = 10;

		bool autoFormat = false;
		/// <summary>
		/// Set when Text changes; measuring happens only while it is set. Only the AutoFormat path
		/// clears it, so without AutoFormat every call measures again.
		/// </summary>
		bool textChange = false;
		/// <summary>
		/// Last measured height; zero until CalculateTextHeight runs, so Height returns the set
		/// minimum until then.
		/// </summary>
		int testHeight;
		int width;
		/// <summary>
		/// The text as last assigned, kept because AutoFormat overwrites the text field; the
		/// wrapping loop reads line breaks from this copy.
		/// </summary>
		string txt;

		#region public properties

		/// <summary>
		/// Text to display as header or footer.
		/// </summary>
		[XSerializable]
		[DefaultValue("")]
		[Editor(typeof(TextEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[LocalizableDescription("Olap.Descriptions", "HeadlineSettings.Text", "Determines the string that contains the text.")]
		public string Text
		{
			get { return text; }
			set
			{
				if (text != value)
				{
					txt = value;
					text = value;
					textChange = true;
				}
			}
		}

		/// <summary>
		/// Shape style.
		/// </summary>
		[XSerializable]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[LocalizableDescription("Olap.Descriptions", "HeadlineSettings.Style", "Defines style to display header or footer.")]
		public CellStyle Style
		{
			get { return style; }
			set
			{
				if (style != value)
					style = value;
			}
		}

		/// <summary>
		/// Minimum height of header or footer.
		/// </summary>
		[XSerializable]
		[LocalizableDescription("Olap.Descriptions", "HeadlineSettings.Height", "Defines minimum height of header or footer.")]
		public int Height
		{
			get { return Math.Max(height, testHeight); }
			set
			{
				if (height != value)
					height = value;
			}
		}	

		/// <summary>
		/// Auto format.
		/// </summary>
		[DefaultValue(false)]
		[XSerializable]
		[LocalizableDescription("Olap.Descriptions", "HeadlineSettings.AutoFormat", "Auto format.")]
		public bool AutoFormat
		{
			get { return autoFormat; }
			set { autoFormat = value; }
		}
		
		#endregion
		
		#region internal methods

		internal void CalculateTextHeight(Graphics g, int width)
		{
			if(!String.IsNullOrEmpty(text)) if(textChange)
			{
				using(StringFormat stringFormat = new StringFormat())
				{
					TextFormat format = new TextFormat();
					Font font = style.Font;
					this.width = width;
					StringBuilder wrappedText = new StringBuilder();

					if(AutoFormat)
					{
						textChange = false;
						text = format.FormatValue(text);

						int signSize;
						int neededCountSign;
						int counter;
						SizeF size;
						
						size = g.MeasureString(text.Substring(0, 1), style.Font);
						signSize = (int)size.Width;

						// Characters per line is the width divided by the first character's width:
						// 200 pixels with an 8-pixel first character gives 25.
						neededCountSign = width / signSize;

						counter = 0;

						for(int i = 0; i< txt.Length; i++)
						{
							// A line ends when the count is reached, or at a CR LF pair in the
							// assigned text, whose two characters are both skipped.
							if(counter >= neededCountSign)
							{
								counter = 0;
								wrappedText.AppendLine();
								wrappedText.Append(text[i]);
							}
							else if(txt[i] == '\r' && txt[i + 1] == '\n')
							{
								counter = 0;
								i++;
								wrappedText.AppendLine();
							}
							else 
							{
								wrappedText.Append(text[i]);
								counter++;
							}
						}

						text = wrappedText.ToString();
					}
					else width = Int32.MaxValue;

					testHeight = (int)g.MeasureString(text, Style.Font, width, stringFormat).Height;
				}
			}	
		}

		internal void CalculateTextHeight(int width)
		{
			// A Graphics from a temporary 200 by 200 bitmap lets the text be measured without a
			// drawing surface from the caller.
			using(Bitmap image = new Bitmap(200, 200))
			{
				Graphics g = Graphics.FromImage(image);
				this.CalculateTextHeight(g, width);
			}
		}
		#endregion
	}
}
