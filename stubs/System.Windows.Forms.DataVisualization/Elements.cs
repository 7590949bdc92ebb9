// Stand-in for the chart elements of System.Windows.Forms.DataVisualization.Charting: chart areas
// with their axes, titles, legends, named images, the border skin and their collections, holding
// the members that the report chart control (017) sets and reads. ChartPicture draws from them and
// ChartSerializer saves and loads them.
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;

namespace System.Windows.Forms.DataVisualization.Charting
{
	/// <summary>
	/// Base of the chart's elements.
	/// </summary>
	public abstract class ChartElement
	{
		/// <summary>
		/// Gets or sets an object kept with the element for its user.
		/// </summary>
		[DefaultValue(null)]
		public object Tag { get; set; }
	}

	/// <summary>
	/// An element that its collection finds by name.
	/// </summary>
	public abstract class ChartNamedElement : ChartElement
	{
		private string name = string.Empty;

		protected ChartNamedElement()
		{
		}

		protected ChartNamedElement(string name)
		{
			this.name = name;
		}

		/// <summary>
		/// Gets or sets the element's name.
		/// </summary>
		[DefaultValue("")]
		public virtual string Name
		{
			get { return name; }
			set { name = value; }
		}
	}

	/// <summary>
	/// A collection of named elements, indexed by position or by name.
	/// </summary>
	public class ChartNamedElementCollection<T> : Collection<T> where T : ChartNamedElement
	{
		/// <summary>
		/// Gets the element of the given name; an unknown name throws ArgumentException.
		/// </summary>
		public T this[string name]
		{
			get
			{
				T element = FindByName(name);
				if (element == null)
					throw new ArgumentException(string.Format("A chart element with the name '{0}' could not be found in the '{1}'.", name, GetType().Name));
				return element;
			}
		}

		internal T FindByName(string name)
		{
			foreach (T element in this)
				if (element.Name == name)
					return element;
			return null;
		}
	}

	/// <summary>
	/// The position of an element, laid out automatically.
	/// </summary>
	public class ElementPosition : ChartElement
	{
	}

	/// <summary>
	/// The 3D settings of a chart area; the chart is drawn flat.
	/// </summary>
	public class ChartArea3DStyle
	{
		/// <summary>
		/// Gets or sets whether the area is drawn in 3D.
		/// </summary>
		[DefaultValue(false)]
		public bool Enable3D { get; set; }
	}

	/// <summary>
	/// The grid lines of an axis.
	/// </summary>
	public class Grid
	{
	}

	/// <summary>
	/// The tick marks of an axis.
	/// </summary>
	public class TickMark
	{
	}

	/// <summary>
	/// The labels of an axis.
	/// </summary>
	public class LabelStyle
	{
	}

	/// <summary>
	/// A band or line across the plot of an axis.
	/// </summary>
	public class StripLine : ChartElement
	{
		/// <summary>
		/// Gets or sets the name of the background image.
		/// </summary>
		[DefaultValue("")]
		public string BackImage { get; set; } = string.Empty;
	}

	public class StripLinesCollection : Collection<StripLine>
	{
	}

	/// <summary>
	/// A label put on an axis in place of the automatic ones.
	/// </summary>
	public class CustomLabel : ChartNamedElement
	{
		/// <summary>
		/// Gets or sets the name of the image shown beside the label.
		/// </summary>
		[DefaultValue("")]
		public string Image { get; set; } = string.Empty;
	}

	public class CustomLabelsCollection : ChartNamedElementCollection<CustomLabel>
	{
	}

	/// <summary>
	/// An axis of a chart area, scaled to its series' values when drawn.
	/// </summary>
	public class Axis : ChartNamedElement
	{
		private StripLinesCollection stripLines = new StripLinesCollection();
		private CustomLabelsCollection customLabels = new CustomLabelsCollection();

		/// <summary>
		/// Gets the strip lines of the axis.
		/// </summary>
		public StripLinesCollection StripLines
		{
			get { return stripLines; }
		}

		/// <summary>
		/// Gets the custom labels of the axis.
		/// </summary>
		public CustomLabelsCollection CustomLabels
		{
			get { return customLabels; }
		}

		/// <summary>
		/// Gets or sets the label settings.
		/// </summary>
		public LabelStyle LabelStyle { get; set; } = new LabelStyle();

		/// <summary>
		/// Gets or sets the major grid lines.
		/// </summary>
		public Grid MajorGrid { get; set; } = new Grid();

		/// <summary>
		/// Gets or sets the minor grid lines.
		/// </summary>
		public Grid MinorGrid { get; set; } = new Grid();

		/// <summary>
		/// Gets or sets the major tick marks.
		/// </summary>
		public TickMark MajorTickMark { get; set; } = new TickMark();

		/// <summary>
		/// Gets or sets the minor tick marks.
		/// </summary>
		public TickMark MinorTickMark { get; set; } = new TickMark();
	}

	/// <summary>
	/// A plot area of the chart with its four axes; series name the area they are drawn in.
	/// </summary>
	public class ChartArea : ChartNamedElement
	{
		public ChartArea()
		{
		}

		public ChartArea(string name) : base(name)
		{
		}

		/// <summary>
		/// Gets or sets the name of the background image.
		/// </summary>
		[DefaultValue("")]
		public string BackImage { get; set; } = string.Empty;

		/// <summary>
		/// Gets or sets the 3D settings.
		/// </summary>
		public ChartArea3DStyle Area3DStyle { get; set; } = new ChartArea3DStyle();

		/// <summary>
		/// Gets or sets the primary X axis.
		/// </summary>
		public Axis AxisX { get; set; } = new Axis();

		/// <summary>
		/// Gets or sets the primary Y axis.
		/// </summary>
		public Axis AxisY { get; set; } = new Axis();

		/// <summary>
		/// Gets or sets the secondary X axis.
		/// </summary>
		public Axis AxisX2 { get; set; } = new Axis();

		/// <summary>
		/// Gets or sets the secondary Y axis.
		/// </summary>
		public Axis AxisY2 { get; set; } = new Axis();

		/// <summary>
		/// Gets or sets the area's position in the chart.
		/// </summary>
		public ElementPosition Position { get; set; } = new ElementPosition();

		/// <summary>
		/// Gets or sets the plot's position in the area.
		/// </summary>
		public ElementPosition InnerPlotPosition { get; set; } = new ElementPosition();
	}

	public class ChartAreaCollection : ChartNamedElementCollection<ChartArea>
	{
	}

	/// <summary>
	/// A title of the chart.
	/// </summary>
	public class Title : ChartNamedElement
	{
		public Title() : this(string.Empty)
		{
		}

		public Title(string text) : this(text, Docking.Top)
		{
		}

		public Title(string text, Docking docking) : this(text, docking, new Font("Microsoft Sans Serif", 8f), Color.Black)
		{
		}

		public Title(string text, Docking docking, Font font, Color color)
		{
			Text = text;
			Docking = docking;
			Font = font;
			ForeColor = color;
		}

		/// <summary>
		/// Gets or sets the text shown.
		/// </summary>
		[DefaultValue("")]
		public string Text { get; set; }

		/// <summary>
		/// Gets or sets the side of the chart the title is docked to.
		/// </summary>
		[DefaultValue(Docking.Top)]
		public Docking Docking { get; set; }

		/// <summary>
		/// Gets or sets the font of the text.
		/// </summary>
		[DefaultValue(typeof(Font), "Microsoft Sans Serif, 8pt")]
		public Font Font { get; set; }

		/// <summary>
		/// Gets or sets the colour of the text.
		/// </summary>
		[DefaultValue(typeof(Color), "Black")]
		public Color ForeColor { get; set; }

		/// <summary>
		/// Gets or sets the name of the background image.
		/// </summary>
		[DefaultValue("")]
		public string BackImage { get; set; } = string.Empty;

		/// <summary>
		/// Gets or sets the title's position in the chart.
		/// </summary>
		public ElementPosition Position { get; set; } = new ElementPosition();
	}

	public class TitleCollection : ChartNamedElementCollection<Title>
	{
	}

	/// <summary>
	/// A cell of a custom legend item.
	/// </summary>
	public class LegendCell : ChartNamedElement
	{
		private string image = string.Empty;

		/// <summary>
		/// Gets or sets the name of the image shown in the cell.
		/// </summary>
		[DefaultValue("")]
		public virtual string Image
		{
			get { return image; }
			set { image = value; }
		}
	}

	public class LegendCellCollection : ChartNamedElementCollection<LegendCell>
	{
	}

	/// <summary>
	/// A column of the legend's table.
	/// </summary>
	public class LegendCellColumn : ChartNamedElement
	{
	}

	public class LegendCellColumnCollection : ChartNamedElementCollection<LegendCellColumn>
	{
	}

	/// <summary>
	/// An item added to a legend beside the series' own.
	/// </summary>
	public class LegendItem : ChartNamedElement
	{
		private LegendCellCollection cells = new LegendCellCollection();

		/// <summary>
		/// Gets the item's cells.
		/// </summary>
		public LegendCellCollection Cells
		{
			get { return cells; }
		}

		/// <summary>
		/// Gets or sets the name of the item's image.
		/// </summary>
		[DefaultValue("")]
		public string Image { get; set; } = string.Empty;
	}

	public class LegendItemsCollection : Collection<LegendItem>
	{
	}

	/// <summary>
	/// A legend, listing the series (or a pie's points) that name it.
	/// </summary>
	public class Legend : ChartNamedElement
	{
		private LegendItemsCollection customItems = new LegendItemsCollection();
		private LegendCellColumnCollection cellColumns = new LegendCellColumnCollection();

		public Legend()
		{
		}

		public Legend(string name) : base(name)
		{
		}

		/// <summary>
		/// Gets the items added beside the series' own.
		/// </summary>
		public LegendItemsCollection CustomItems
		{
			get { return customItems; }
		}

		/// <summary>
		/// Gets the columns of the legend's table.
		/// </summary>
		public LegendCellColumnCollection CellColumns
		{
			get { return cellColumns; }
		}

		/// <summary>
		/// Gets or sets the name of the background image.
		/// </summary>
		[DefaultValue("")]
		public string BackImage { get; set; } = string.Empty;

		/// <summary>
		/// Gets or sets the legend's position in the chart.
		/// </summary>
		public ElementPosition Position { get; set; } = new ElementPosition();
	}

	public class LegendCollection : ChartNamedElementCollection<Legend>
	{
	}

	/// <summary>
	/// An image that chart elements name in their image properties.
	/// </summary>
	public class NamedImage : ChartNamedElement
	{
		/// <summary>
		/// Gets or sets the image.
		/// </summary>
		public Image Image { get; set; }
	}

	public class NamedImagesCollection : ChartNamedElementCollection<NamedImage>
	{
	}

	/// <summary>
	/// The frame drawn around the whole chart: its style, the page colour outside it and the
	/// frame's fill and border.
	/// </summary>
	public class BorderSkin
	{
		/// <summary>
		/// Gets or sets the frame's style; None draws no frame.
		/// </summary>
		[DefaultValue(BorderSkinStyle.None)]
		public BorderSkinStyle SkinStyle { get; set; }

		/// <summary>
		/// Gets or sets the colour outside the frame.
		/// </summary>
		[DefaultValue(typeof(Color), "White")]
		public Color PageColor { get; set; } = Color.White;

		/// <summary>
		/// Gets or sets the frame's colour.
		/// </summary>
		[DefaultValue(typeof(Color), "Gray")]
		public Color BackColor { get; set; } = Color.Gray;

		/// <summary>
		/// Gets or sets the frame's second gradient colour.
		/// </summary>
		[DefaultValue(typeof(Color), "")]
		public Color BackSecondaryColor { get; set; }

		/// <summary>
		/// Gets or sets the frame's gradient.
		/// </summary>
		[DefaultValue(GradientStyle.None)]
		public GradientStyle BackGradientStyle { get; set; }

		/// <summary>
		/// Gets or sets the frame's hatching.
		/// </summary>
		[DefaultValue(ChartHatchStyle.None)]
		public ChartHatchStyle BackHatchStyle { get; set; }

		/// <summary>
		/// Gets or sets the name of the frame's image.
		/// </summary>
		[DefaultValue("")]
		public string BackImage { get; set; } = string.Empty;

		/// <summary>
		/// Gets or sets how the frame's image fills it.
		/// </summary>
		[DefaultValue(ChartImageWrapMode.Tile)]
		public ChartImageWrapMode BackImageWrapMode { get; set; }

		/// <summary>
		/// Gets or sets the colour of the frame's image drawn transparent.
		/// </summary>
		[DefaultValue(typeof(Color), "")]
		public Color BackImageTransparentColor { get; set; }

		/// <summary>
		/// Gets or sets where an unscaled image of the frame is placed.
		/// </summary>
		[DefaultValue(ChartImageAlignmentStyle.TopLeft)]
		public ChartImageAlignmentStyle BackImageAlignment { get; set; }

		/// <summary>
		/// Gets or sets the colour of the frame's border line.
		/// </summary>
		[DefaultValue(typeof(Color), "Black")]
		public Color BorderColor { get; set; } = Color.Black;

		/// <summary>
		/// Gets or sets the dash of the frame's border line.
		/// </summary>
		[DefaultValue(ChartDashStyle.Solid)]
		public ChartDashStyle BorderDashStyle { get; set; } = ChartDashStyle.Solid;

		/// <summary>
		/// Gets or sets the width of the frame's border line.
		/// </summary>
		[DefaultValue(1)]
		public int BorderWidth { get; set; } = 1;
	}
}
