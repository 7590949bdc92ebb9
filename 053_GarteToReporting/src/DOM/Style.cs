#region Using directives

using System;
using GarteTo.Reporting.DOM;
using GarteTo.Framework;
using GarteTo.Framework.Drawing;
using GarteTo.Framework.Serialization;
using GarteTo.Framework.Localization;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Drawing;
#endregion

namespace GarteTo.Reporting.DOM 
{
	/// <summary>
	/// A class for text style defining.
	/// </summary>
	public class Style : IDisposable, ICloneable
	{
		#region base properties

		private string name = string.Empty;
		private GarteTo.Framework.Drawing.Fill fill;
		private GarteTo.Framework.Drawing.Fill textFill;
		private GarteTo.Framework.Drawing.Border border;
		private FontDescriptor font = new FontDescriptor("Arial", 12);
		private ContentAlignment textAlign = ContentAlignment.MiddleCenter;
		

		/// <summary>
		/// Determines name of the given style.
		/// </summary>
		[XSerializable]
		[Category("Appearance")]
		[Description("Get and set font value")]
		[LocalizableDescription("Reporting.Descriptions", "Style.Name", "Determines name of the given style." )]
		[DefaultValue("")]
		public string Name
		{
			get { return name; }
			set { name = value; }
		}

		/// <summary>
		/// Determines the font defined by the style.
		/// </summary>
		[Category("Appearance")]
		[LocalizableDescription("Reporting.Descriptions", "Style.Font", "Determines the font defined by the style." )]
		[Description("Get and set font value")]
		[XSerializable]
		public FontDescriptor Font
		{
			get { return font; }
			// A null assignment is ignored, so the style keeps its current font; this property
			// returns null only after Dispose.
			set { if (value != null) font = value; }
		}
	    
		/// <summary>
		/// Determines the fill pattern defined by the style.
		/// </summary>
		[XSerializable]
		[Category("Appearance")]
		[Description("Get and set fill style")]
        [DefaultValue(null)]
		[LocalizableDescription("Reporting.Descriptions", "Style.Fill", "Determines the fill pattern defined by the style." )]

		public Fill Fill
		{
			get { return fill; }
			// The stored fill is the result of Atom.GetImmutableOrNull, so the style holds that
			// value rather than the caller's reference; null stays null.
			set { fill = (Fill)Atom.GetImmutableOrNull(value); }
		}
	    
		/// <summary>
		/// Determines the text fill pattern defined by the style.
		/// </summary>
                [DefaultValue(null)]
		[LocalizableDescription("Reporting.Descriptions", "Style.TextFill", "Determines the text fill pattern defined by the style." )]
		[Category("Appearance")]
		[XSerializable]
		[Description("Get and set text fill style")]
		public Fill TextFill
		{
			get { return textFill; }
			// Stored through Atom.GetImmutableOrNull like Fill, so the text fill follows the same
			// rule and may be null.
			set { textFill = (Fill)Atom.GetImmutableOrNull(value); }
		}
	    
		/// <summary>
		/// Determines the border defined by the style.
		/// </summary>
		[XSerializable]
		[Description("Get and set border style")]
        [DefaultValue(null)]
		[Category("Appearance")]
		[LocalizableDescription("Reporting.Descriptions", "Style.Border", "Determines the border defined by the style." )]
		public Border Border
		{
			get { return border; }
			// Unlike the fills, the border is stored as given, so a caller still holding the
			// object shares it with this style.
			set { border = value; }
		}

		/// <summary>
		/// Determines the text alignment of the style.
		/// </summary>
		[XSerializable]
		[LocalizableDescription("Reporting.Descriptions", "Style.TextAlign", "Determines the text alignment of the style." )]
		[DefaultValue(System.Drawing.ContentAlignment.MiddleCenter)]
		[Category("Appearance")]

		public ContentAlignment TextAlign
		{
			get { return textAlign; }
			set { textAlign = value; }
		}

		#endregion

		/// <summary>
		/// Returns string representation of the style.
		/// </summary>
		public override string ToString()
		{
			// Returns the name for display in lists, so an unnamed style shows as an empty string.
			return name;
		}	
		#region Cloneable members
		/// <summary>
		/// Creates deep copy of the current object.
		/// </summary>
		/// <returns>created copy</returns>
		public object Clone()
		{
			// The new style starts with the default Arial 12 font and MiddleCenter alignment;
			// every property that is non-null here overwrites those defaults.
			Style cp = new Style();
			if (Border != null)
				cp.Border = (Border)this.Border.Clone();
			if (Fill != null)
				cp.Fill = (Fill)this.Fill.Clone();
			if (this.Font != null)
				cp.Font = new FontDescriptor(this.Font);
			cp.Name = this.Name;
			if (this.TextFill != null)
				cp.TextFill = (Fill)this.TextFill.Clone();
			cp.TextAlign = this.TextAlign;
			return cp;
		}
		#endregion

		#region IDisposable member
		/// <summary>
		/// Clears all resources that the object uses.
		/// </summary>
		public void Dispose()
		{
			// Only the font is released; a second call finds it null and does nothing.
			if (font != null)
			{
				font.Dispose();
				// After this, Font returns null and Clone keeps the copy's default font.
				font = null;
			}
		}
		#endregion

	}
	/// <summary>
	/// A collection of styles.
	/// </summary>
	public class StyleCollection :
		System.Collections.CollectionBase
	{
		/// <summary>
		/// Adds a style to the Collection
		/// </summary>
		/// <param name="value">Style to be added</param>
		public Style Add(Style value)
		{
			// No check is made for null or for a repeated name, so two styles may share a name.
			this.List.Add(value);
			return value;
		}

		/// <summary>
		/// Adds a collection of styles to this collection
		/// </summary>
		/// <param name="values">Styles to be added</param>
		public void AddRange(System.Collections.Generic.IList<Style> values)
		{
			foreach (Style style in values)
				this.Add(style);
		}

		/// <summary>
		/// Removes the Style from the Collection
		/// </summary>
		/// <param name="value">Style to be removed</param>
		public void Remove(Style value)
		{
			this.List.Remove(value);
		}
		/// <summary>
		/// Inserts the Style into the Collection
		/// </summary>
		/// <param name="index">index of element to be added</param>
		/// <param name="value">Style to be added</param>
		public void Insert(int index, Style value)
		{
			this.List.Insert(index, value);
		}

		/// <summary>
		/// Checks, whether the Collection contains the given Style
		/// </summary>
		/// <param name="value">Style to be checked</param>
		public bool Contains(Style value)
		{
			return this.List.Contains(value);
		}

		/// <summary>
		/// Returns member of Collection with index given
		/// </summary>
		public Style this[int index]
		{
			get
			{
				return (Style)this.List[index];
			}
		}

		/// <summary>
		/// Returns member of Collection with name given
		/// </summary>
		public Style this[string name]
		{
			get
			{
				// Linear search with an exact, case-sensitive match; when names repeat, the first
				// match in list order wins.
				foreach (Style style in this.List)
					if (style.Name == name)
						return style;
				// A name that is absent gives null rather than an exception.
				return null;
			}
		}

		/// <summary>
		/// Returns the index of Style given
		/// </summary>
		/// <param name="value">Style to be checked</param>
		public int IndexOf(Style value)
		{
			return this.List.IndexOf(value);
		}
	}

	/// <summary>
	/// Represents a style sheet of the report.
	/// </summary>
	[Editor("GarteTo.Reporting.DOM.Design.StyleSheetEditor, GarteTo.Reporting", typeof(UITypeEditor))]
	public class StyleSheet
	{
		/// <summary>
		/// File extension used for saved style sheets, written without the leading dot.
		/// </summary>
		public const string StyleSheetExt = "rss";
		/// <summary>
		/// Collection of styles in style sheet.
		/// </summary>
		[XSerializable]
		public StyleCollection Styles
		{
			// Read-only, so the sheet always keeps the same collection instance; callers change
			// its contents, not the reference.
			get { return styles; }
		}
		StyleCollection styles = new StyleCollection();

		#region base properties	
		/// <summary>
		/// Title sheet.
		/// </summary>
		[XSerializable]
        [DefaultValue("")]
		public string Title
		{
			get { return title; }
			set { title = value; }
		}
		string title = System.String.Empty;

		/// <summary>
		/// Description of the sheet.
		/// </summary>
        [DefaultValue("")]
        [XSerializable]
		public string Description
		{
			get { return description; }
			set { description = value; }
		}
		string description = System.String.Empty;

		#endregion

		/// <summary>
		/// Returns string representation of the style sheet.
		/// </summary>
		/// <returns>String contained Title value.</returns>
		public override string ToString()
		{
			return Title;
		}
	}
}
