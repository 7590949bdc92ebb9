using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using GarteTo.Framework.Drawing;
using GarteTo.Framework.Localization;
using GarteTo.Framework.Serialization;
using GarteTo.Reporting.DOM;
using TextBox = GarteTo.Reporting.DOM.TextBox;

namespace GarteTo.Reporting.Wizards
{
	/// <summary>
	/// Base of the wizards that lay out a report from their settings: the page, the title, the page
	/// numbers and the style sheet here, the data bands in the derived wizard. Bands are stacked
	/// from the top of the page in the order they are added.
	/// </summary>
	public abstract class CommonWizard : WizardBase
	{
		#region Fields

		private static readonly string[] builtInStyleSheets = new string[] { "Default" };

		private bool insertTitle = true;
		private string reportTitle = string.Empty;
		private PageOrientation pageOrientation = PageOrientation.Portrait;
		private Unit measureUnit = Unit.Centimeter;
		private Vector customPageSize = new Vector(2480.315, 3507.874);
		private PaperKind paperKind = PaperKind.A4;
		private PageNumberPosition pageNumberPosition = PageNumberPosition.Footer;
		private PageNumberAlign pageNumberAlign = PageNumberAlign.Right;
		private ScriptLanguage scriptLanguage = ScriptLanguage.CSharp;
		private StyleSheet styleSheet = LoadBuiltInStyleSheet("Default");

		private Page page;
		private double y;

		#endregion

		#region Settings

		/// <summary>
		/// Gets or sets whether the report starts with its title.
		/// </summary>
		[XSerializable]
		[DefaultValue(true)]
		public bool InsertTitle
		{
			get { return insertTitle; }
			set { insertTitle = value; }
		}

		[XSerializable]
		[DefaultValue("")]
		public string ReportTitle
		{
			get { return reportTitle; }
			set { reportTitle = value == null ? string.Empty : value; }
		}

		[XSerializable]
		[DefaultValue(PageOrientation.Portrait)]
		public PageOrientation PageOrientation
		{
			get { return pageOrientation; }
			set { pageOrientation = value; }
		}

		/// <summary>
		/// Gets or sets the unit the wizard's lengths are given in.
		/// </summary>
		public Unit MeasureUnit
		{
			get { return measureUnit; }
			set { measureUnit = value; }
		}

		/// <summary>
		/// Gets or sets the size of a Custom paper, in the internal unit.
		/// </summary>
		[XSerializable]
		public Vector CustomPageSize
		{
			get { return customPageSize; }
			set { customPageSize = value; }
		}

		[XSerializable]
		[DefaultValue(PaperKind.A4)]
		public PaperKind PaperKind
		{
			get { return paperKind; }
			set { paperKind = value; }
		}

		[XSerializable]
		[DefaultValue(PageNumberPosition.Footer)]
		public PageNumberPosition PageNumberPosition
		{
			get { return pageNumberPosition; }
			set { pageNumberPosition = value; }
		}

		[XSerializable]
		[DefaultValue(PageNumberAlign.Right)]
		public PageNumberAlign PageNumberAlign
		{
			get { return pageNumberAlign; }
			set { pageNumberAlign = value; }
		}

		[XSerializable]
		[DefaultValue(ScriptLanguage.CSharp)]
		public ScriptLanguage ScriptLanguage
		{
			get { return scriptLanguage; }
			set { scriptLanguage = value; }
		}

		/// <summary>
		/// Gets or sets the style sheet of the report, whose styles the wizard's elements name.
		/// </summary>
		[XSerializable]
		public StyleSheet StyleSheet
		{
			get { return styleSheet; }
			set { styleSheet = value; }
		}

		#endregion

		#region Built-in style sheets

		/// <summary>
		/// Gets the names of the style sheets that come with the wizards.
		/// </summary>
		public static string[] BuildInStyleSheet
		{
			get { return (string[])builtInStyleSheets.Clone(); }
		}

		/// <summary>
		/// Loads a style sheet that comes with the wizards by its name.
		/// </summary>
		public static StyleSheet LoadBuiltInStyleSheet(string name)
		{
			using (Stream stream = typeof(CommonWizard).Assembly.GetManifestResourceStream("GarteTo.Reporting.Wizards.StyleSheets." + name + "." + StyleSheet.StyleSheetExt))
			{
				if (stream == null)
					throw new ArgumentException(name, "name");
				return (StyleSheet)XSerializationManager.Read(stream);
			}
		}

		#endregion

		#region Building

		/// <summary>
		/// Gets the page being built.
		/// </summary>
		protected Page Page
		{
			get { return page; }
		}

		/// <summary>
		/// Gets the top of the next band added to the page.
		/// </summary>
		protected double Y
		{
			get { return y; }
		}

		/// <summary>
		/// Gets the height of a line of text, the grid the elements are placed on.
		/// </summary>
		protected double Step
		{
			get { return Unit.Convert(0.25, Unit.Inch, Unit.InternalUnit); }
		}

		/// <summary>
		/// Gets the space left between sections.
		/// </summary>
		protected double Gap
		{
			get { return Step / 5; }
		}

		/// <summary>
		/// Builds the document: the page, the page numbers, the title and the data bands.
		/// </summary>
		protected override Document InternalBuildTemplate()
		{
			Document document = new Document();
			document.Name = CheckName("document");
			document.Title = reportTitle;
			document.ScriptLanguage = scriptLanguage;
			if (styleSheet != null)
				document.StyleSheet = styleSheet;
			page = new Page();
			page.Name = CheckName("page");
			page.PaperKind = paperKind;
			page.Orientation = pageOrientation;
			Vector size = paperKind == PaperKind.Custom ? customPageSize : GetPaperSize(paperKind);
			if (pageOrientation == PageOrientation.Landscape)
				size = new Vector(size.Y, size.X);
			page.Size = size;
			document.Pages.Add(page);
			y = 0;

			CreatePageNumbers();
			CreateReportTitle();
			CreateDataBands();
			return document;
		}

		/// <summary>
		/// Gets the size of a paper in the internal unit, portrait.
		/// </summary>
		internal static Vector GetPaperSize(PaperKind kind)
		{
			switch (kind)
			{
				case PaperKind.A2: return Millimeters(420, 594);
				case PaperKind.A3: return Millimeters(297, 420);
				case PaperKind.A5: return Millimeters(148, 210);
				case PaperKind.A6: return Millimeters(105, 148);
				case PaperKind.B4: return Millimeters(250, 353);
				case PaperKind.B5: return Millimeters(176, 250);
				case PaperKind.Legal: return new Vector(8.5, 14) * Unit.Convert(1, Unit.Inch, Unit.InternalUnit);
				case PaperKind.Letter: return new Vector(8.5, 11) * Unit.Convert(1, Unit.Inch, Unit.InternalUnit);
				case PaperKind.Folio: return new Vector(8.5, 13) * Unit.Convert(1, Unit.Inch, Unit.InternalUnit);
			}
			return Millimeters(210, 297);
		}

		private static Vector Millimeters(double width, double height)
		{
			return new Vector(width, height) * Unit.Convert(1, Unit.Millimeter, Unit.InternalUnit);
		}

		/// <summary>
		/// Adds the page header and page footer that show the page number.
		/// </summary>
		private void CreatePageNumbers()
		{
			if ((pageNumberPosition & PageNumberPosition.Header) != 0)
				AddPageNumber(new PageHeader(), "pageHeader", 0);
			if ((pageNumberPosition & PageNumberPosition.Footer) != 0)
				AddPageNumber(new PageFooter(), "pageFooter", page.Size.Height - page.Margins.Bottom - Step);
		}

		private void AddPageNumber(PageBand band, string name, double top)
		{
			band.Name = CheckName(name);
			band.Bounds = new VectorRectangle(0, top, page.Size.Width, Step);
			TextBox number = new TextBox();
			number.Name = CheckName(name + "PageNumber");
			number.Bounds = new VectorRectangle(page.Margins.Left, 0, page.GetInternalRectangle().Width, Step);
			number.TextAlign = pageNumberAlign == PageNumberAlign.Left ? ContentAlignment.MiddleLeft :
				pageNumberAlign == PageNumberAlign.Center ? ContentAlignment.MiddleCenter : ContentAlignment.MiddleRight;
			number.DataBindings.Add(new ReportDataBinding("Value",
				"\"" + Language.CurrentLanguage.GetString("Reporting.Wizards", "Page", "Page") + " \" + PageNumber.ToString()"));
			band.Controls.Add(number);
			page.Controls.Add(band);
		}

		/// <summary>
		/// Adds a band with the report's title at the top of the report.
		/// </summary>
		protected virtual void CreateReportTitle()
		{
			if (!insertTitle)
				return;
			Header title = new Header();
			title.Name = CheckName("reportTitle");
			TextBox text = new TextBox();
			text.Name = CheckName("reportTitleText");
			text.Text = reportTitle;
			text.StyleName = "HeaderTitle";
			text.TextAlign = ContentAlignment.MiddleCenter;
			text.Bounds = new VectorRectangle(page.Margins.Left, 0, page.GetInternalRectangle().Width, 2 * Step);
			title.Controls.Add(text);
			AddBand(title, 2 * Step);
		}

		/// <summary>
		/// Adds the bands of the report's data.
		/// </summary>
		protected abstract void CreateDataBands();

		/// <summary>
		/// Adds a band of the given height below the bands already added.
		/// </summary>
		protected void AddBand(BandBase band, double height)
		{
			band.Bounds = new VectorRectangle(0, y, page.Size.Width, height);
			page.Controls.Add(band);
			y += height + Gap;
		}

		#endregion
	}
}
