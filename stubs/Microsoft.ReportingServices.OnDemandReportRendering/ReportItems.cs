// Stand-in for the report items of the Reporting Services report object model
// (Microsoft.ReportingServices.OnDemandReportRendering): the definitions with their evaluated instances,
// which the server's processing (here the stand-in report server) fills.
using System.Collections;
using System.Collections.Generic;

namespace Microsoft.ReportingServices.OnDemandReportRendering
{
	/// <summary>
	/// The items of a body or a rectangle.
	/// </summary>
	public class ReportItemCollection : IEnumerable<ReportItem>
	{
		private readonly List<ReportItem> _items = new List<ReportItem>();

		public void Add(ReportItem item)
		{
			_items.Add(item);
		}

		public int Count
		{
			get { return _items.Count; }
		}

		public ReportItem this[int index]
		{
			get { return _items[index]; }
		}

		public IEnumerator<ReportItem> GetEnumerator()
		{
			return _items.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return _items.GetEnumerator();
		}
	}

	/// <summary>
	/// An item placed in its container.
	/// </summary>
	public abstract class ReportItem : ReportElement
	{
		private readonly ReportItemInstance _instance;

		protected ReportItem(string name, ReportItemInstance instance)
		{
			Name = name;
			_instance = instance;
			_instance.UniqueName = name;
			Top = Left = Width = Height = ReportSize.FromMillimeters(0);
			ToolTip = new ReportStringProperty(null);
		}

		public string Name { get; private set; }

		public ReportSize Top { get; set; }

		public ReportSize Left { get; set; }

		public ReportSize Width { get; set; }

		public ReportSize Height { get; set; }

		public ReportStringProperty ToolTip { get; set; }

		/// <summary>
		/// The name of the text box whose click shows or hides this item; null when none does.
		/// </summary>
		public string ToggleItem { get; set; }

		public ReportItemInstance Instance
		{
			get { return _instance; }
		}
	}

	/// <summary>
	/// What processing evaluated for an item.
	/// </summary>
	public class ReportItemInstance
	{
		public string UniqueName { get; set; }

		public string ToolTip { get; set; }

		public bool Hidden { get; set; }

		/// <summary>
		/// The item's label in the document map; null when it has none.
		/// </summary>
		public string DocumentMapLabel { get; set; }

		/// <summary>
		/// The item's bookmark, which bookmark links go to; null when it has none.
		/// </summary>
		public string Bookmark { get; set; }
	}

	/// <summary>
	/// A text box: paragraphs of text runs.
	/// </summary>
	public class TextBox : ReportItem
	{
		public TextBox(string name)
			: base(name, new TextBoxInstance())
		{
			Paragraphs = new List<Paragraph>();
		}

		public List<Paragraph> Paragraphs { get; private set; }

		/// <summary>
		/// The text box grows downwards to hold its text.
		/// </summary>
		public bool CanGrow { get; set; }

		/// <summary>
		/// Other items name this text box as their toggle item.
		/// </summary>
		public bool IsToggleParent { get; set; }

		/// <summary>
		/// What a click on the text box does; null when it does nothing.
		/// </summary>
		public Action Action { get; set; }

		/// <summary>
		/// The text box has an interactive sort.
		/// </summary>
		public bool CanSort { get; set; }

		public new TextBoxInstance Instance
		{
			get { return (TextBoxInstance)base.Instance; }
		}
	}

	/// <summary>
	/// The direction of an interactive sort.
	/// </summary>
	public enum SortOptions
	{
		None,
		Ascending,
		Descending
	}

	public class TextBoxInstance : ReportItemInstance
	{
		/// <summary>
		/// The direction the user sorted the text box's sort in.
		/// </summary>
		public SortOptions SortState { get; set; }
	}

	public class Paragraph : ReportElement
	{
		public Paragraph()
		{
			TextRuns = new List<TextRun>();
		}

		public List<TextRun> TextRuns { get; private set; }
	}

	public class TextRun : ReportElement
	{
		public TextRun()
		{
			Instance = new TextRunInstance();
		}

		public TextRunInstance Instance { get; private set; }
	}

	public class TextRunInstance
	{
		/// <summary>
		/// The evaluated text.
		/// </summary>
		public string Value { get; set; }
	}

	/// <summary>
	/// A rectangle holding other items.
	/// </summary>
	public class Rectangle : ReportItem
	{
		public Rectangle(string name)
			: base(name, new ReportItemInstance())
		{
			ReportItemCollection = new ReportItemCollection();
		}

		public ReportItemCollection ReportItemCollection { get; private set; }

		public PageBreak PageBreak { get; set; }
	}

	/// <summary>
	/// A line from the item's top left corner to its top plus height and left plus width.
	/// </summary>
	public class Line : ReportItem
	{
		public Line(string name)
			: base(name, new ReportItemInstance())
		{
		}
	}

	/// <summary>
	/// How an image fills its item.
	/// </summary>
	public enum Sizings
	{
		AutoSize,
		Fit,
		FitProportional,
		Clip
	}

	/// <summary>
	/// A picture.
	/// </summary>
	public class Image : ReportItem
	{
		public Image(string name)
			: base(name, new ImageInstance())
		{
		}

		public Sizings Sizing { get; set; }

		public new ImageInstance Instance
		{
			get { return (ImageInstance)base.Instance; }
		}
	}

	public class ImageInstance : ReportItemInstance
	{
		public byte[] ImageData { get; set; }

		public string MIMEType { get; set; }

		public string StreamName { get; set; }
	}

	/// <summary>
	/// An item that shows data (charts, gauges).
	/// </summary>
	public abstract class DataRegion : ReportItem
	{
		protected DataRegion(string name, ReportItemInstance instance)
			: base(name, instance)
		{
		}

		public PageBreak PageBreak { get; set; }
	}

	public class Chart : DataRegion
	{
		public Chart(string name)
			: base(name, new ChartInstance())
		{
			Instance.Definition = this;
		}

		public new ChartInstance Instance
		{
			get { return (ChartInstance)base.Instance; }
		}
	}

	public class ChartInstance : DynamicImageInstance
	{
	}

	public class GaugePanel : DataRegion
	{
		public GaugePanel(string name)
			: base(name, new GaugePanelInstance())
		{
			Instance.Definition = this;
		}

		public new GaugePanelInstance Instance
		{
			get { return (GaugePanelInstance)base.Instance; }
		}
	}

	public class GaugePanelInstance : DynamicImageInstance
	{
	}

	public class Map : ReportItem
	{
		public Map(string name)
			: base(name, new MapInstance())
		{
			Instance.Definition = this;
		}

		public new MapInstance Instance
		{
			get { return (MapInstance)base.Instance; }
		}
	}

	public class MapInstance : DynamicImageInstance
	{
	}

	/// <summary>
	/// A clickable action of an item or an image map area.
	/// </summary>
	public class Action
	{
		/// <summary>
		/// An address to open.
		/// </summary>
		public string Hyperlink { get; set; }

		/// <summary>
		/// A bookmark of the report to go to.
		/// </summary>
		public string BookmarkLink { get; set; }

		/// <summary>
		/// The drill-through target to open (LoadDrillthroughTarget).
		/// </summary>
		public string DrillthroughID { get; set; }
	}

	public class ImageMapArea
	{
		public enum ImageMapAreaShape
		{
			Rectangle,
			Polygon,
			Circle
		}
	}

	/// <summary>
	/// An area of a chart or gauge image, in percent of the image size.
	/// </summary>
	public class ImageMapAreaInstance
	{
		public ImageMapAreaInstance(ImageMapArea.ImageMapAreaShape shape, float[] coordinates, string toolTip)
		{
			Shape = shape;
			Coordinates = coordinates;
			ToolTip = toolTip;
		}

		public ImageMapArea.ImageMapAreaShape Shape { get; private set; }

		public float[] Coordinates { get; private set; }

		public string ToolTip { get; private set; }
	}

	/// <summary>
	/// The areas of an image that share actions.
	/// </summary>
	public class ActionInfoWithDynamicImageMap
	{
		public ActionInfoWithDynamicImageMap()
		{
			Actions = new List<Action>();
			ImageMapAreaInstances = new List<ImageMapAreaInstance>();
		}

		public List<Action> Actions { get; private set; }

		public List<ImageMapAreaInstance> ImageMapAreaInstances { get; private set; }
	}

	public class ActionInfoWithDynamicImageMapCollection : List<ActionInfoWithDynamicImageMap>
	{
	}
}
