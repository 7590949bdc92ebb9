/*
 * Groups small drawing enumerations: tri-state font style modes, line direction and dash style,
 * picture output formats, shape direction and tool button sizes.
 */
using GarteTo.Framework.Utilities;

namespace GarteTo.Framework.Drawing
{
	public enum FontStyleMode
	{
		Default,
		On,
		Off
	}

	[ExcludeDocumentation]
	public enum LineDirection
	{
		Slash,
		BackSlash
	}

	public enum LineStyle
	{
		/// <summary>
		/// None is the zero value, so a LineStyle field that is never assigned holds None.
		/// </summary>
		None,
		Solid,
		Dot,
		Dash,
		DashDot,
		DashDotDot
	}

	public enum PictureFormat
	{
		Jpeg,
		Png,
		Gif,
		Bmp,
		Svg,
		Flash
	}

	[ExcludeDocumentation]
	public enum ShapeDirection
	{
		Up,
		Down,
		Left,
		Right
	}

	public enum ToolButtonsDisplayMode
	{
		Small,
		Medium,
		Large
	}
}
