/*
 * Exposes the named colors of Windows.UI.Colors as SolidColorBrush values, one static property per
 * color, in alphabetical order. Every getter builds a brand-new brush from the matching Colors
 * member on each read, so the class keeps no state and no two reads share an instance. Callers can
 * change a returned brush's Color or Opacity without affecting any other user of the same
 * property. Code that reads a property in a loop allocates on every read, and comparing two
 * results by reference always gives false.
 */
using Windows.UI.Xaml.Media;

namespace GarteTo.Controls
{
	/// <summary>
	/// A static class cannot be instantiated or subclassed, so these members are reached only as
	/// Brushes.Name. The members are read-only properties, not fields, so nothing here can be
	/// reassigned from outside. A file that also imports another namespace with its own Brushes
	/// type must qualify the name to avoid an ambiguous reference.
	/// </summary>
	public static class Brushes
	{
		/// <summary>
		/// Every member below follows this pattern: a get accessor with no setter and no backing
		/// field. Adding a color means adding one more such property that reads the Colors member
		/// of the same name, and that member must exist or the file will not compile.
		/// </summary>
		public static SolidColorBrush AliceBlue
		{
			// Constructing the brush inside the getter, rather than caching it in a static field,
			// is what makes each read independent. For example, two reads of Brushes.AliceBlue
			// yield two objects, and ReferenceEquals on them returns false even though both carry
			// the same Color.
			get { return new SolidColorBrush(Windows.UI.Colors.AliceBlue); }
		}
		public static SolidColorBrush AntiqueWhite
		{
			get { return new SolidColorBrush(Windows.UI.Colors.AntiqueWhite); }
		}
		public static SolidColorBrush Aqua
		{
			get { return new SolidColorBrush(Windows.UI.Colors.Aqua); }
		}
		public static SolidColorBrush Aquamarine
		{
			get { return new SolidColorBrush(Windows.UI.Colors.Aquamarine); }
		}
		public static SolidColorBrush Azure
		{
			get { return new SolidColorBrush(Windows.UI.Colors.Azure); }
		}
		public static SolidColorBrush Beige
		{
			get { return new SolidColorBrush(Windows.UI.Colors.Beige); }
		}
		public static SolidColorBrush Bisque
		{
			get { return new SolidColorBrush(Windows.UI.Colors.Bisque); }
		}
		/// <summary>
		/// Black and White are common foreground and background choices. Because a new brush comes
		/// back each time, assigning Brushes.Black to many controls creates one brush per
		/// assignment rather than one shared object.
		/// </summary>
		public static SolidColorBrush Black
		{
			// SolidColorBrush is a XAML dependency object, so this getter carries the same thread
			// requirements as writing new SolidColorBrush directly at the call site.
			get { return new SolidColorBrush(Windows.UI.Colors.Black); }
		}
		public static SolidColorBrush BlanchedAlmond
		{
			get { return new SolidColorBrush(Windows.UI.Colors.BlanchedAlmond); }
		}
		public static SolidColorBrush Blue
		{
			get { return new SolidColorBrush(Windows.UI.Colors.Blue); }
		}
		public static SolidColorBrush BlueViolet
		{
			get { return new SolidColorBrush(Windows.UI.Colors.BlueViolet); }
		}
		public static SolidColorBrush Brown
		{
			get { return new SolidColorBrush(Windows.UI.Colors.Brown); }
		}
		public static SolidColorBrush BurlyWood
		{
			get { return new SolidColorBrush(Windows.UI.Colors.BurlyWood); }
		}
		public static SolidColorBrush CadetBlue
		{
			get { return new SolidColorBrush(Windows.UI.Colors.CadetBlue); }
		}
		public static SolidColorBrush Chartreuse
		{
			get { return new SolidColorBrush(Windows.UI.Colors.Chartreuse); }
		}
		public static SolidColorBrush Chocolate
		{
			get { return new SolidColorBrush(Windows.UI.Colors.Chocolate); }
		}
		public static SolidColorBrush Coral
		{
			get { return new SolidColorBrush(Windows.UI.Colors.Coral); }
		}
		public static SolidColorBrush CornflowerBlue
		{
			get { return new SolidColorBrush(Windows.UI.Colors.CornflowerBlue); }
		}
		public static SolidColorBrush Cornsilk
		{
			get { return new SolidColorBrush(Windows.UI.Colors.Cornsilk); }
		}
		public static SolidColorBrush Crimson
		{
			get { return new SolidColorBrush(Windows.UI.Colors.Crimson); }
		}
		/// <summary>
		/// Cyan is a separate property from Aqua, and each mirrors its own Colors member, so
		/// renaming or removing one leaves the other unaffected.
		/// </summary>
		public static SolidColorBrush Cyan
		{
			get { return new SolidColorBrush(Windows.UI.Colors.Cyan); }
		}
		public static SolidColorBrush DarkBlue
		{
			get { return new SolidColorBrush(Windows.UI.Colors.DarkBlue); }
		}
		public static SolidColorBrush DarkCyan
		{
			get { return new SolidColorBrush(Windows.UI.Colors.DarkCyan); }
		}
		public static SolidColorBrush DarkGoldenrod
		{
			get { return new SolidColorBrush(Windows.UI.Colors.DarkGoldenrod); }
		}
		public static SolidColorBrush DarkGray
		{
			get { return new SolidColorBrush(Windows.UI.Colors.DarkGray); }
		}
		public static SolidColorBrush DarkGreen
		{
			get { return new SolidColorBrush(Windows.UI.Colors.DarkGreen); }
		}
		public static SolidColorBrush DarkKhaki
		{
			get { return new SolidColorBrush(Windows.UI.Colors.DarkKhaki); }
		}
		public static SolidColorBrush DarkMagenta
		{
			get { return new SolidColorBrush(Windows.UI.Colors.DarkMagenta); }
		}
		public static SolidColorBrush DarkOliveGreen
		{
			get { return new SolidColorBrush(Windows.UI.Colors.DarkOliveGreen); }
		}
		public static SolidColorBrush DarkOrange
		{
			get { return new SolidColorBrush(Windows.UI.Colors.DarkOrange); }
		}
		public static SolidColorBrush DarkOrchid
		{
			get { return new SolidColorBrush(Windows.UI.Colors.DarkOrchid); }
		}
		public static SolidColorBrush DarkRed
		{
			get { return new SolidColorBrush(Windows.UI.Colors.DarkRed); }
		}
		public static SolidColorBrush DarkSalmon
		{
			get { return new SolidColorBrush(Windows.UI.Colors.DarkSalmon); }
		}
		public static SolidColorBrush DarkSeaGreen
		{
			get { return new SolidColorBrush(Windows.UI.Colors.DarkSeaGreen); }
		}
		public static SolidColorBrush DarkSlateBlue
		{
			get { return new SolidColorBrush(Windows.UI.Colors.DarkSlateBlue); }
		}
		public static SolidColorBrush DarkSlateGray
		{
			get { return new SolidColorBrush(Windows.UI.Colors.DarkSlateGray); }
		}
		public static SolidColorBrush DarkTurquoise
		{
			get { return new SolidColorBrush(Windows.UI.Colors.DarkTurquoise); }
		}
		public static SolidColorBrush DarkViolet
		{
			get { return new SolidColorBrush(Windows.UI.Colors.DarkViolet); }
		}
		public static SolidColorBrush DeepPink
		{
			get { return new SolidColorBrush(Windows.UI.Colors.DeepPink); }
		}
		public static SolidColorBrush DeepSkyBlue
		{
			// The Colors members are reached through the fully qualified Windows.UI.Colors because
			// only Windows.UI.Xaml.Media is imported at the top of the file.
			get { return new SolidColorBrush(Windows.UI.Colors.DeepSkyBlue); }
		}
		public static SolidColorBrush DimGray
		{
			get { return new SolidColorBrush(Windows.UI.Colors.DimGray); }
		}
		public static SolidColorBrush DodgerBlue
		{
			get { return new SolidColorBrush(Windows.UI.Colors.DodgerBlue); }
		}
		/// <summary>
		/// C# identifiers are case-sensitive, so the property name and the Colors member it reads
		/// must match character for character, as Firebrick does here.
		/// </summary>
		public static SolidColorBrush Firebrick
		{
			get { return new SolidColorBrush(Windows.UI.Colors.Firebrick); }
		}
		public static SolidColorBrush FloralWhite
		{
			get { return new SolidColorBrush(Windows.UI.Colors.FloralWhite); }
		}
		public static SolidColorBrush ForestGreen
		{
			get { return new SolidColorBrush(Windows.UI.Colors.ForestGreen); }
		}
		public static SolidColorBrush Fuchsia
		{
			get { return new SolidColorBrush(Windows.UI.Colors.Fuchsia); }
		}
		public static SolidColorBrush Gainsboro
		{
			get { return new SolidColorBrush(Windows.UI.Colors.Gainsboro); }
		}
		public static SolidColorBrush GhostWhite
		{
			get { return new SolidColorBrush(Windows.UI.Colors.GhostWhite); }
		}
		public static SolidColorBrush Gold
		{
			get { return new SolidColorBrush(Windows.UI.Colors.Gold); }
		}
		public static SolidColorBrush Goldenrod
		{
			get { return new SolidColorBrush(Windows.UI.Colors.Goldenrod); }
		}
		/// <summary>
		/// The spelling follows Colors exactly, Gray rather than Grey. A property that reads a name
		/// with no matching Colors member fails to compile rather than falling back to another
		/// color.
		/// </summary>
		public static SolidColorBrush Gray
		{
			get { return new SolidColorBrush(Windows.UI.Colors.Gray); }
		}
		public static SolidColorBrush Green
		{
			get { return new SolidColorBrush(Windows.UI.Colors.Green); }
		}
		public static SolidColorBrush GreenYellow
		{
			get { return new SolidColorBrush(Windows.UI.Colors.GreenYellow); }
		}
		public static SolidColorBrush Honeydew
		{
			get { return new SolidColorBrush(Windows.UI.Colors.Honeydew); }
		}
		public static SolidColorBrush HotPink
		{
			get { return new SolidColorBrush(Windows.UI.Colors.HotPink); }
		}
		public static SolidColorBrush IndianRed
		{
			get { return new SolidColorBrush(Windows.UI.Colors.IndianRed); }
		}
		public static SolidColorBrush Indigo
		{
			get { return new SolidColorBrush(Windows.UI.Colors.Indigo); }
		}
		public static SolidColorBrush Ivory
		{
			get { return new SolidColorBrush(Windows.UI.Colors.Ivory); }
		}
		public static SolidColorBrush Khaki
		{
			get { return new SolidColorBrush(Windows.UI.Colors.Khaki); }
		}
		/// <summary>
		/// Nothing is created lazily or stored, so the first read costs the same as any later one,
		/// and there is never a stale brush to reset between reads.
		/// </summary>
		public static SolidColorBrush Lavender
		{
			get { return new SolidColorBrush(Windows.UI.Colors.Lavender); }
		}
		public static SolidColorBrush LavenderBlush
		{
			get { return new SolidColorBrush(Windows.UI.Colors.LavenderBlush); }
		}
		public static SolidColorBrush LawnGreen
		{
			get { return new SolidColorBrush(Windows.UI.Colors.LawnGreen); }
		}
		public static SolidColorBrush LemonChiffon
		{
			get { return new SolidColorBrush(Windows.UI.Colors.LemonChiffon); }
		}
		/// <summary>
		/// The Light and Dark prefixes are only part of each Colors member name. Nothing here
		/// computes a lighter or darker shade from a base color.
		/// </summary>
		public static SolidColorBrush LightBlue
		{
			get { return new SolidColorBrush(Windows.UI.Colors.LightBlue); }
		}
		public static SolidColorBrush LightCoral
		{
			get { return new SolidColorBrush(Windows.UI.Colors.LightCoral); }
		}
		public static SolidColorBrush LightCyan
		{
			get { return new SolidColorBrush(Windows.UI.Colors.LightCyan); }
		}
		public static SolidColorBrush LightGoldenrodYellow
		{
			get { return new SolidColorBrush(Windows.UI.Colors.LightGoldenrodYellow); }
		}
		public static SolidColorBrush LightGray
		{
			get { return new SolidColorBrush(Windows.UI.Colors.LightGray); }
		}
		public static SolidColorBrush LightGreen
		{
			get { return new SolidColorBrush(Windows.UI.Colors.LightGreen); }
		}
		public static SolidColorBrush LightPink
		{
			get { return new SolidColorBrush(Windows.UI.Colors.LightPink); }
		}
		public static SolidColorBrush LightSalmon
		{
			// These getters never return null, because a constructor call either yields an object
			// or throws.
			get { return new SolidColorBrush(Windows.UI.Colors.LightSalmon); }
		}
		public static SolidColorBrush LightSeaGreen
		{
			get { return new SolidColorBrush(Windows.UI.Colors.LightSeaGreen); }
		}
		public static SolidColorBrush LightSkyBlue
		{
			get { return new SolidColorBrush(Windows.UI.Colors.LightSkyBlue); }
		}
		public static SolidColorBrush LightSlateGray
		{
			get { return new SolidColorBrush(Windows.UI.Colors.LightSlateGray); }
		}
		public static SolidColorBrush LightSteelBlue
		{
			get { return new SolidColorBrush(Windows.UI.Colors.LightSteelBlue); }
		}
		public static SolidColorBrush LightYellow
		{
			get { return new SolidColorBrush(Windows.UI.Colors.LightYellow); }
		}
		public static SolidColorBrush Lime
		{
			get { return new SolidColorBrush(Windows.UI.Colors.Lime); }
		}
		public static SolidColorBrush LimeGreen
		{
			get { return new SolidColorBrush(Windows.UI.Colors.LimeGreen); }
		}
		public static SolidColorBrush Linen
		{
			get { return new SolidColorBrush(Windows.UI.Colors.Linen); }
		}
		/// <summary>
		/// Magenta and Fuchsia are independent properties that read separate Colors members.
		/// Neither is defined in terms of the other here.
		/// </summary>
		public static SolidColorBrush Magenta
		{
			get { return new SolidColorBrush(Windows.UI.Colors.Magenta); }
		}
		public static SolidColorBrush Maroon
		{
			get { return new SolidColorBrush(Windows.UI.Colors.Maroon); }
		}
		public static SolidColorBrush MediumAquamarine
		{
			get { return new SolidColorBrush(Windows.UI.Colors.MediumAquamarine); }
		}
		public static SolidColorBrush MediumBlue
		{
			get { return new SolidColorBrush(Windows.UI.Colors.MediumBlue); }
		}
		public static SolidColorBrush MediumOrchid
		{
			get { return new SolidColorBrush(Windows.UI.Colors.MediumOrchid); }
		}
		public static SolidColorBrush MediumPurple
		{
			get { return new SolidColorBrush(Windows.UI.Colors.MediumPurple); }
		}
		public static SolidColorBrush MediumSeaGreen
		{
			get { return new SolidColorBrush(Windows.UI.Colors.MediumSeaGreen); }
		}
		public static SolidColorBrush MediumSlateBlue
		{
			get { return new SolidColorBrush(Windows.UI.Colors.MediumSlateBlue); }
		}
		public static SolidColorBrush MediumSpringGreen
		{
			get { return new SolidColorBrush(Windows.UI.Colors.MediumSpringGreen); }
		}
		public static SolidColorBrush MediumTurquoise
		{
			get { return new SolidColorBrush(Windows.UI.Colors.MediumTurquoise); }
		}
		public static SolidColorBrush MediumVioletRed
		{
			get { return new SolidColorBrush(Windows.UI.Colors.MediumVioletRed); }
		}
		public static SolidColorBrush MidnightBlue
		{
			// No property validates or transforms its color. The value passed to the constructor
			// is exactly the Colors member, and the brush's Color reports it back unchanged.
			get { return new SolidColorBrush(Windows.UI.Colors.MidnightBlue); }
		}
		public static SolidColorBrush MintCream
		{
			get { return new SolidColorBrush(Windows.UI.Colors.MintCream); }
		}
		public static SolidColorBrush MistyRose
		{
			get { return new SolidColorBrush(Windows.UI.Colors.MistyRose); }
		}
		public static SolidColorBrush Moccasin
		{
			get { return new SolidColorBrush(Windows.UI.Colors.Moccasin); }
		}
		public static SolidColorBrush NavajoWhite
		{
			get { return new SolidColorBrush(Windows.UI.Colors.NavajoWhite); }
		}
		public static SolidColorBrush Navy
		{
			get { return new SolidColorBrush(Windows.UI.Colors.Navy); }
		}
		public static SolidColorBrush OldLace
		{
			get { return new SolidColorBrush(Windows.UI.Colors.OldLace); }
		}
		public static SolidColorBrush Olive
		{
			get { return new SolidColorBrush(Windows.UI.Colors.Olive); }
		}
		public static SolidColorBrush OliveDrab
		{
			get { return new SolidColorBrush(Windows.UI.Colors.OliveDrab); }
		}
		public static SolidColorBrush Orange
		{
			get { return new SolidColorBrush(Windows.UI.Colors.Orange); }
		}
		public static SolidColorBrush OrangeRed
		{
			// These are plain C# statics rather than resource dictionary entries, so a XAML theme
			// change does not alter what they return.
			get { return new SolidColorBrush(Windows.UI.Colors.OrangeRed); }
		}
		public static SolidColorBrush Orchid
		{
			get { return new SolidColorBrush(Windows.UI.Colors.Orchid); }
		}
		public static SolidColorBrush PaleGoldenrod
		{
			get { return new SolidColorBrush(Windows.UI.Colors.PaleGoldenrod); }
		}
		public static SolidColorBrush PaleGreen
		{
			get { return new SolidColorBrush(Windows.UI.Colors.PaleGreen); }
		}
		public static SolidColorBrush PaleTurquoise
		{
			get { return new SolidColorBrush(Windows.UI.Colors.PaleTurquoise); }
		}
		public static SolidColorBrush PaleVioletRed
		{
			get { return new SolidColorBrush(Windows.UI.Colors.PaleVioletRed); }
		}
		public static SolidColorBrush PapayaWhip
		{
			get { return new SolidColorBrush(Windows.UI.Colors.PapayaWhip); }
		}
		public static SolidColorBrush PeachPuff
		{
			get { return new SolidColorBrush(Windows.UI.Colors.PeachPuff); }
		}
		public static SolidColorBrush Peru
		{
			get { return new SolidColorBrush(Windows.UI.Colors.Peru); }
		}
		public static SolidColorBrush Pink
		{
			get { return new SolidColorBrush(Windows.UI.Colors.Pink); }
		}
		public static SolidColorBrush Plum
		{
			get { return new SolidColorBrush(Windows.UI.Colors.Plum); }
		}
		public static SolidColorBrush PowderBlue
		{
			get { return new SolidColorBrush(Windows.UI.Colors.PowderBlue); }
		}
		public static SolidColorBrush Purple
		{
			get { return new SolidColorBrush(Windows.UI.Colors.Purple); }
		}
		/// <summary>
		/// Because each brush is new, setting its Opacity to 0.5, for example, affects only the
		/// element that received this instance. A later read of Brushes.Red starts again from the
		/// default Opacity of a freshly built brush.
		/// </summary>
		public static SolidColorBrush Red
		{
			get { return new SolidColorBrush(Windows.UI.Colors.Red); }
		}
		public static SolidColorBrush RosyBrown
		{
			get { return new SolidColorBrush(Windows.UI.Colors.RosyBrown); }
		}
		public static SolidColorBrush RoyalBlue
		{
			get { return new SolidColorBrush(Windows.UI.Colors.RoyalBlue); }
		}
		public static SolidColorBrush SaddleBrown
		{
			get { return new SolidColorBrush(Windows.UI.Colors.SaddleBrown); }
		}
		public static SolidColorBrush Salmon
		{
			get { return new SolidColorBrush(Windows.UI.Colors.Salmon); }
		}
		public static SolidColorBrush SandyBrown
		{
			get { return new SolidColorBrush(Windows.UI.Colors.SandyBrown); }
		}
		public static SolidColorBrush SeaGreen
		{
			get { return new SolidColorBrush(Windows.UI.Colors.SeaGreen); }
		}
		public static SolidColorBrush SeaShell
		{
			get { return new SolidColorBrush(Windows.UI.Colors.SeaShell); }
		}
		public static SolidColorBrush Sienna
		{
			get { return new SolidColorBrush(Windows.UI.Colors.Sienna); }
		}
		/// <summary>
		/// Reading a property is cheap but not free, since each call runs the SolidColorBrush
		/// constructor. A template or converter that reads Brushes.Silver once per item therefore
		/// creates one brush per item.
		/// </summary>
		public static SolidColorBrush Silver
		{
			get { return new SolidColorBrush(Windows.UI.Colors.Silver); }
		}
		public static SolidColorBrush SkyBlue
		{
			get { return new SolidColorBrush(Windows.UI.Colors.SkyBlue); }
		}
		public static SolidColorBrush SlateBlue
		{
			get { return new SolidColorBrush(Windows.UI.Colors.SlateBlue); }
		}
		public static SolidColorBrush SlateGray
		{
			get { return new SolidColorBrush(Windows.UI.Colors.SlateGray); }
		}
		public static SolidColorBrush Snow
		{
			get { return new SolidColorBrush(Windows.UI.Colors.Snow); }
		}
		public static SolidColorBrush SpringGreen
		{
			get { return new SolidColorBrush(Windows.UI.Colors.SpringGreen); }
		}
		/// <summary>
		/// Any two properties are unrelated code paths. Reading SteelBlue never touches SlateBlue
		/// or any other member, so there is no initialization order to respect.
		/// </summary>
		public static SolidColorBrush SteelBlue
		{
			get { return new SolidColorBrush(Windows.UI.Colors.SteelBlue); }
		}
		public static SolidColorBrush Tan
		{
			get { return new SolidColorBrush(Windows.UI.Colors.Tan); }
		}
		public static SolidColorBrush Teal
		{
			get { return new SolidColorBrush(Windows.UI.Colors.Teal); }
		}
		public static SolidColorBrush Thistle
		{
			get { return new SolidColorBrush(Windows.UI.Colors.Thistle); }
		}
		public static SolidColorBrush Tomato
		{
			get { return new SolidColorBrush(Windows.UI.Colors.Tomato); }
		}
		/// <summary>
		/// Transparent yields a real brush whose color has zero alpha, not null. In XAML, a
		/// Transparent background still takes part in hit testing, while a null background does
		/// not.
		/// </summary>
		public static SolidColorBrush Transparent
		{
			// As with every member, the returned brush is mutable, but assigning it a new Color
			// changes only that object. Transparent therefore cannot be altered globally through
			// this class.
			get { return new SolidColorBrush(Windows.UI.Colors.Transparent); }
		}
		public static SolidColorBrush Turquoise
		{
			get { return new SolidColorBrush(Windows.UI.Colors.Turquoise); }
		}
		public static SolidColorBrush Violet
		{
			get { return new SolidColorBrush(Windows.UI.Colors.Violet); }
		}
		public static SolidColorBrush Wheat
		{
			get { return new SolidColorBrush(Windows.UI.Colors.Wheat); }
		}
		/// <summary>
		/// White follows the same rule as Black: each read allocates a new brush. Code that needs
		/// one shared white brush has to keep a single returned instance and reuse it.
		/// </summary>
		public static SolidColorBrush White
		{
			get { return new SolidColorBrush(Windows.UI.Colors.White); }
		}
		public static SolidColorBrush WhiteSmoke
		{
			get { return new SolidColorBrush(Windows.UI.Colors.WhiteSmoke); }
		}
		public static SolidColorBrush Yellow
		{
			get { return new SolidColorBrush(Windows.UI.Colors.Yellow); }
		}
		/// <summary>
		/// This is the last member of the alphabetical run. The order only helps readers find a
		/// color, because C# does not depend on the order in which properties are declared.
		/// </summary>
		public static SolidColorBrush YellowGreen
		{
			get { return new SolidColorBrush(Windows.UI.Colors.YellowGreen); }
		}
	}
}
