/*
 * Exposes one named style's Fill, Border, Font, TextFill and TextAlign as plain properties, with
 * descriptions, categories and defaults given as attributes. The style object is never stored;
 * every get and set looks it up by name through the IStyleResolver. Each setter first passes the
 * current name to BeforeStyleModifying and keeps the name that comes back, then writes to the
 * style resolved under that name. The wrapped name can therefore change after construction, and
 * later reads follow the new name.
 */
using System.ComponentModel;
using GarteTo.Framework.Drawing;
using GarteTo.Framework.Localization;
using System.Drawing;
using GarteTo.Reporting.DOM.Design;

namespace GarteTo.Reporting.DOM.Olap.Design
{
	class StyleWrap
	{
		public StyleWrap(string name, IStyleResolver styleResolver)
		{
			this._name = name;
			this._styleResolver = styleResolver;
		}

		/// <summary>
		/// Starts as the constructor's name but is replaced on every property set by the value
		/// BeforeStyleModifying returns.
		/// </summary>
		private string _name;
		private IStyleResolver _styleResolver;

		[DefaultValue( "" )]
		[LocalizableDescription( "Reporting.Descriptions", "Style.Name", "Determines name of the given style." )]
		[Description( "Get and set font value" )]
		[Category( "Appearance" )]
		public string Name
		{
			get
			{
				// The name is read-only from outside and reflects any renaming done by earlier
				// setters.
				return _name;
			}
		}

		[DefaultValue( null )]
		[Description( "Get and set fill style" )]
		[Category( "Appearance" )]
		[LocalizableDescription( "Reporting.Descriptions", "Style.Fill", "Determines the fill pattern defined by the style." )]
		public Fill Fill
		{
			get
			{
				// Resolved anew on each read, so the value always comes from whichever style the
				// resolver maps the current name to.
				return _styleResolver.ResolveStyle( _name ).Fill;
			}
			set
			{
				// This must come before ResolveStyle: if the resolver returns a different name,
				// the write lands on that style, and later getters read from it too.
				_name = _styleResolver.BeforeStyleModifying( _name );
				_styleResolver.ResolveStyle( _name ).Fill = value;
			}
		}

		[Category( "Appearance" )]
		[DefaultValue( null )]
		[Description( "Get and set border style" )]
		[LocalizableDescription( "Reporting.Descriptions", "Style.Border", "Determines the border defined by the style." )]
		public Border Border
		{
			get
			{
				return _styleResolver.ResolveStyle( _name ).Border;
			}
			set
			{
				// Same two steps as Fill: update the name, then write to the style resolved under
				// it.
				_name = _styleResolver.BeforeStyleModifying( _name );
				_styleResolver.ResolveStyle( _name ).Border = value;
			}
		}

		[Description( "Get and set font value" )]
		[LocalizableDescription( "Reporting.Descriptions", "Style.Font", "Determines the font defined by the style." )]
		[Category( "Appearance" )]
		public GarteTo.Framework.Drawing.FontDescriptor Font
		{
			get
			{
				return _styleResolver.ResolveStyle( _name ).Font;
			}
			set
			{
				_name = _styleResolver.BeforeStyleModifying( _name );
				_styleResolver.ResolveStyle( _name ).Font = value;
			}
		}

		[Category("Appearance")]
		[Description( "Get and set text fill style" )]
		[LocalizableDescription( "Reporting.Descriptions", "Style.TextFill", "Determines the text fill pattern defined by the style." )]
		[DefaultValue( null )]
		public Fill TextFill
		{
			get
			{
				return _styleResolver.ResolveStyle( _name ).TextFill;
			}
			set
			{
				_name = _styleResolver.BeforeStyleModifying( _name );
				_styleResolver.ResolveStyle( _name ).TextFill = value;
			}
		}

		[Category( "Appearance" )]
		[LocalizableDescription( "Reporting.Descriptions", "Style.TextAlign", "Determines the text alignment of the style." )]
		[DefaultValue( ContentAlignment.MiddleCenter )]
		public ContentAlignment TextAlign
		{
			get
			{
				return _styleResolver.ResolveStyle( _name ).TextAlign;
			}
			set
			{
				_name = _styleResolver.BeforeStyleModifying( _name );
				_styleResolver.ResolveStyle( _name ).TextAlign = value;
			}
		}
	}
}
