// Stand-in for System.Windows.Forms.DataVisualization.Charting.Chart, whose Mono build is a
// skeleton that throws: a control holding the chart's areas, series, legends, titles, annotations,
// named images, border skin and appearance as the report chart control (017) sets them, with a
// data source that the series bind to, a serializer, and the chart picture that draws it to an
// image (read by 017 through the non-public field "chartPicture").
using System.ComponentModel;
using System.Drawing;

namespace System.Windows.Forms.DataVisualization.Charting
{
	/// <summary>
	/// A chart: its elements and appearance, drawn by its chart picture.
	/// </summary>
	public class Chart : Control
	{
		private ChartAreaCollection chartAreas = new ChartAreaCollection();
		private SeriesCollection series = new SeriesCollection();
		private LegendCollection legends = new LegendCollection();
		private TitleCollection titles = new TitleCollection();
		private AnnotationCollection annotations = new AnnotationCollection();
		private NamedImagesCollection images = new NamedImagesCollection();
		private BorderSkin borderSkin = new BorderSkin();
		private Color[] paletteCustomColors = new Color[0];
		private ChartSerializer serializer;
		private ChartPicture chartPicture;

		public Chart()
		{
			base.BackColor = Color.White;
			serializer = new ChartSerializer(this);
			chartPicture = new ChartPicture(this);
		}

		/// <summary>
		/// Gets or sets the chart's background colour.
		/// </summary>
		[DefaultValue(typeof(Color), "White")]
		public override Color BackColor
		{
			get { return base.BackColor; }
			set { base.BackColor = value; }
		}

		/// <summary>
		/// Gets or sets the direction of the background gradient.
		/// </summary>
		[DefaultValue(GradientStyle.None)]
		public GradientStyle BackGradientStyle { get; set; }

		/// <summary>
		/// Gets or sets the second colour of the background gradient.
		/// </summary>
		[DefaultValue(typeof(Color), "")]
		public Color BackSecondaryColor { get; set; }

		/// <summary>
		/// Gets or sets the background hatching.
		/// </summary>
		[DefaultValue(ChartHatchStyle.None)]
		public ChartHatchStyle BackHatchStyle { get; set; }

		/// <summary>
		/// Gets or sets the name of the background image.
		/// </summary>
		[DefaultValue("")]
		public string BackImage { get; set; } = string.Empty;

		/// <summary>
		/// Gets or sets where an unscaled background image is placed.
		/// </summary>
		[DefaultValue(ChartImageAlignmentStyle.TopLeft)]
		public ChartImageAlignmentStyle BackImageAlignment { get; set; }

		/// <summary>
		/// Gets or sets the colour of the background image drawn transparent.
		/// </summary>
		[DefaultValue(typeof(Color), "")]
		public Color BackImageTransparentColor { get; set; }

		/// <summary>
		/// Gets or sets how the background image fills the chart.
		/// </summary>
		[DefaultValue(ChartImageWrapMode.Tile)]
		public ChartImageWrapMode BackImageWrapMode { get; set; }

		/// <summary>
		/// Gets or sets the colour of the chart's border line.
		/// </summary>
		[DefaultValue(typeof(Color), "White")]
		public Color BorderlineColor { get; set; } = Color.White;

		/// <summary>
		/// Gets or sets the dash of the chart's border line; NotSet draws none.
		/// </summary>
		[DefaultValue(ChartDashStyle.NotSet)]
		public ChartDashStyle BorderlineDashStyle { get; set; }

		/// <summary>
		/// Gets or sets the width of the chart's border line.
		/// </summary>
		[DefaultValue(1)]
		public int BorderlineWidth { get; set; } = 1;

		/// <summary>
		/// Gets the frame drawn around the chart.
		/// </summary>
		public BorderSkin BorderSkin
		{
			get { return borderSkin; }
		}

		/// <summary>
		/// Gets or sets the palette the series take their colours from.
		/// </summary>
		[DefaultValue(ChartColorPalette.BrightPastel)]
		public ChartColorPalette Palette { get; set; } = ChartColorPalette.BrightPastel;

		/// <summary>
		/// Gets or sets colours that, when there are any, are taken in place of the palette's.
		/// </summary>
		public Color[] PaletteCustomColors
		{
			get { return paletteCustomColors; }
			set { paletteCustomColors = value == null ? new Color[0] : value; }
		}

		/// <summary>
		/// Gets or sets what is drawn smoothed.
		/// </summary>
		[DefaultValue(AntiAliasingStyles.All)]
		public AntiAliasingStyles AntiAliasing { get; set; } = AntiAliasingStyles.All;

		/// <summary>
		/// Gets or sets how smoothly anti-aliased text is drawn.
		/// </summary>
		[DefaultValue(TextAntiAliasingQuality.High)]
		public TextAntiAliasingQuality TextAntiAliasingQuality { get; set; } = TextAntiAliasingQuality.High;

		/// <summary>
		/// Gets or sets whether shadows are drawn soft; the chart draws no shadows.
		/// </summary>
		[DefaultValue(true)]
		public bool IsSoftShadows { get; set; } = true;

		/// <summary>
		/// Gets the plot areas.
		/// </summary>
		public ChartAreaCollection ChartAreas
		{
			get { return chartAreas; }
		}

		/// <summary>
		/// Gets the series.
		/// </summary>
		public SeriesCollection Series
		{
			get { return series; }
		}

		/// <summary>
		/// Gets the legends.
		/// </summary>
		public LegendCollection Legends
		{
			get { return legends; }
		}

		/// <summary>
		/// Gets the titles.
		/// </summary>
		public TitleCollection Titles
		{
			get { return titles; }
		}

		/// <summary>
		/// Gets the annotations.
		/// </summary>
		public AnnotationCollection Annotations
		{
			get { return annotations; }
		}

		/// <summary>
		/// Gets the images that elements name; the serializer does not save them.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public NamedImagesCollection Images
		{
			get { return images; }
		}

		/// <summary>
		/// Gets or sets the data source (an enumerable of rows, or a list source such as a
		/// DataTable) that the series with Y value members are bound to when the chart is drawn.
		/// </summary>
		[DefaultValue(null)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public object DataSource { get; set; }

		/// <summary>
		/// Gets the serializer that saves and loads the chart as XML.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ChartSerializer Serializer
		{
			get { return serializer; }
		}
	}
}
