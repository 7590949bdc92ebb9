using System.ComponentModel;
using System.Drawing;
using GarteTo.Framework.Drawing;
using GarteTo.Framework.Localization;
using GarteTo.Framework.Serialization;

namespace GarteTo.Reporting.DOM
{
	/// <summary>
	/// A page of a report: in a template it holds the bands, in a rendered document the produced controls.
	/// </summary>
	public class Page : ContainerControl
	{
		// A4 portrait in the internal unit (1/300 inch): 210 x 297 mm.
		private Vector templateSize = new Vector(2480.315, 3507.874);
		private Margins margins = new Margins(118.11, 118.11, 118.11, 118.11);
		private PageOrientation orientation = PageOrientation.Portrait;
		private PaperKind paperKind = PaperKind.A4;
		private Fill background;

		/// <summary>
		/// Gets or sets the size of the page.
		/// </summary>
		[XSerializable]
		[Category("Layout")]
		[LocalizableDescription("Reporting.Descriptions", "Page.TemplateSize", "Indicates the size of the page.")]
		public Vector TemplateSize
		{
			get { return templateSize; }
			set { templateSize = value; }
		}

		/// <summary>
		/// Gets or sets the size of the page; the same as TemplateSize.
		/// </summary>
		[Browsable(false)]
		public override Vector Size
		{
			get { return templateSize; }
			set { templateSize = value; }
		}

		/// <summary>
		/// Gets or sets the size of a page whose PaperKind is Custom; it becomes the page's size then.
		/// </summary>
		[Browsable(false)]
		public Vector CustomSize
		{
			get { return templateSize; }
			set { if (paperKind == PaperKind.Custom) templateSize = value; }
		}

		/// <summary>
		/// Gets or sets the margins of the page.
		/// </summary>
		[XSerializable]
		[Category("Layout")]
		[LocalizableDescription("Reporting.Descriptions", "Page.Margins", "Indicates the margins of the page.")]
		public Margins Margins
		{
			get { return margins; }
			set { margins = value; }
		}

		/// <summary>
		/// Gets or sets the orientation of the page.
		/// </summary>
		[XSerializable]
		[DefaultValue(PageOrientation.Portrait)]
		[Category("Layout")]
		public PageOrientation Orientation
		{
			get { return orientation; }
			set { orientation = value; }
		}

		/// <summary>
		/// Gets or sets the paper of the page.
		/// </summary>
		[XSerializable]
		[DefaultValue(PaperKind.A4)]
		[Category("Layout")]
		public PaperKind PaperKind
		{
			get { return paperKind; }
			set { paperKind = value; }
		}

		/// <summary>
		/// Gets or sets the fill of the page background.
		/// </summary>
		[XSerializable]
		[DefaultValue(null)]
		[Category("Appearance")]
		public Fill Background
		{
			get { return background; }
			set { background = value; }
		}

		/// <summary>
		/// Gets the rectangle of the page inside its margins.
		/// </summary>
		public VectorRectangle GetInternalRectangle()
		{
			return new VectorRectangle(margins.Left, margins.Top,
				templateSize.Width - margins.Left - margins.Right,
				templateSize.Height - margins.Top - margins.Bottom);
		}

		/// <summary>
		/// Pages hold bands and controls.
		/// </summary>
		public override bool IsValidChild(ReportControl c)
		{
			return !(c is Page);
		}

		/// <summary>
		/// Creates an empty page with the settings of this page.
		/// </summary>
		public Page CreateEmptyCopy()
		{
			Page page = new Page();
			page.Name = Name;
			page.TemplateSize = TemplateSize;
			page.Margins = Margins;
			page.Orientation = Orientation;
			page.PaperKind = PaperKind;
			page.Background = Background;
			page.StyleName = StyleName;
			return page;
		}

		/// <summary>
		/// Paints the background and the controls of the page.
		/// </summary>
		public override void Paint(PaintArguments args)
		{
			if (background != null)
			{
				RectangleF rect = new RectangleF((float)args.Offset.X, (float)args.Offset.Y, (float)templateSize.Width, (float)templateSize.Height);
				using (Brush brush = background.CreateBrush(new VectorRectangle(rect)))
					args.Graphics.FillRectangle(brush, rect);
			}
			foreach (ReportControl control in Controls)
				if (control.Visible)
					control.Paint(args);
		}
	}
}
