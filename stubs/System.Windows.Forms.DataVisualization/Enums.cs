// Stand-in for the enumerations of System.Windows.Forms.DataVisualization.Charting that the report
// chart control (017) and its templates use; the chart's drawing (ChartPicture) reads them.
namespace System.Windows.Forms.DataVisualization.Charting
{
	/// <summary>
	/// How a series is drawn. ChartPicture draws the kinds as columns, bars, lines, areas, pies or
	/// price bars.
	/// </summary>
	public enum SeriesChartType
	{
		Bubble,
		Line,
		Spline,
		StepLine,
		FastLine,
		Bar,
		StackedBar,
		StackedBar100,
		Column,
		StackedColumn,
		StackedColumn100,
		Area,
		SplineArea,
		StackedArea,
		StackedArea100,
		Pie,
		Doughnut,
		Stock,
		Candlestick,
		Range,
		SplineRange,
		RangeBar,
		RangeColumn,
		Radar,
		Polar,
		ErrorBar,
		BoxPlot,
		Renko,
		ThreeLineBreak,
		Kagi,
		PointAndFigure,
		Funnel,
		Pyramid
	}

	/// <summary>
	/// The side of the chart a title is docked to.
	/// </summary>
	public enum Docking
	{
		Top,
		Right,
		Bottom,
		Left
	}

	/// <summary>
	/// The direction of a background gradient from the back colour to the secondary one.
	/// </summary>
	public enum GradientStyle
	{
		None,
		LeftRight,
		TopBottom,
		Center,
		DiagonalLeft,
		DiagonalRight,
		HorizontalCenter,
		VerticalCenter
	}

	/// <summary>
	/// The hatching of a background; the chart is drawn without hatching.
	/// </summary>
	public enum ChartHatchStyle
	{
		None
	}

	/// <summary>
	/// Where an unscaled background image is placed.
	/// </summary>
	public enum ChartImageAlignmentStyle
	{
		TopLeft,
		Top,
		TopRight,
		Right,
		BottomRight,
		Bottom,
		BottomLeft,
		Left,
		Center
	}

	/// <summary>
	/// How a background image fills its element.
	/// </summary>
	public enum ChartImageWrapMode
	{
		Tile,
		TileFlipX,
		TileFlipXY,
		TileFlipY,
		Unscaled,
		Scaled
	}

	/// <summary>
	/// The dash of a border line; NotSet draws no line.
	/// </summary>
	public enum ChartDashStyle
	{
		NotSet,
		Dash,
		DashDot,
		DashDotDot,
		Dot,
		Solid
	}

	/// <summary>
	/// The colours given to series (or to the points of a pie) in turn.
	/// </summary>
	public enum ChartColorPalette
	{
		None,
		Bright,
		Grayscale,
		Pastel,
		BrightPastel
	}

	/// <summary>
	/// What is drawn smoothed.
	/// </summary>
	[Flags]
	public enum AntiAliasingStyles
	{
		None = 0,
		Text = 1,
		Graphics = 2,
		All = 3
	}

	/// <summary>
	/// How smoothly text is drawn when text is anti-aliased.
	/// </summary>
	public enum TextAntiAliasingQuality
	{
		Normal,
		High,
		SystemDefault
	}

	/// <summary>
	/// The frame drawn around the whole chart; None draws none.
	/// </summary>
	public enum BorderSkinStyle
	{
		None,
		Emboss,
		Raised,
		Sunken
	}

	/// <summary>
	/// What the chart serializer saves and loads.
	/// </summary>
	public enum SerializationContents
	{
		All
	}
}
