using System;
using System.Collections.Generic;
using System.ComponentModel;
using GarteTo.Framework.Drawing;
using GarteTo.Framework.Serialization;
using GarteTo.Framework.Localization;
using GarteTo.Reporting.Data;
using GarteTo.Reporting.DOM.Wrappers;
using GarteTo.Reporting.Rendering;

namespace GarteTo.Reporting.DOM
{
	/// <summary>
	/// A report: as a template it holds the pages with their bands; once rendered it holds the
	/// produced pages.
	/// </summary>
	public class Document : ReportComponent
	{
		private PageCollection pages;
		private ParameterCollection parameters = new ParameterCollection();
		private DocumentDataSourceCollection dataSources = new DocumentDataSourceCollection();
		private StyleSheet styleSheet = new StyleSheet();
		private ContentParametersDictionary pageContent = new ContentParametersDictionary();
		private string title = string.Empty;
		private string description = string.Empty;
		private string commonScript = string.Empty;
		private string masterReport = string.Empty;
		private bool isTemplate = true;
		private Guid documentGuid = Guid.Empty;
		private ScriptLanguage scriptLanguage = ScriptLanguage.CSharp;
		private double gridStep = 10;
		private bool showObjectBounds = true;
		private Unit metricUnit = Unit.Centimeter;
		private object tag;
		private RenderEngine engine;
		private GraphicsSettings graphicsSettings = new GraphicsSettings();

		/// <summary>
		/// Initializes a new instance of the Document class.
		/// </summary>
		public Document()
		{
			pages = new PageCollection(this);
		}

		/// <summary>
		/// Gets the pages of the document.
		/// </summary>
		[XSerializable]
		[Browsable(false)]
		public PageCollection Pages
		{
			get { return pages; }
		}

		/// <summary>
		/// Gets the parameters of the report.
		/// </summary>
		[XSerializable]
		[Category("Data")]
		[LocalizableDescription("Reporting.Descriptions", "Document.Parameters", "The parameters of the report.")]
		public ParameterCollection Parameters
		{
			get { return parameters; }
		}

		/// <summary>
		/// Gets the data sources stored with the template.
		/// </summary>
		[XSerializable]
		[Category("Data")]
		public DocumentDataSourceCollection DataSources
		{
			get { return dataSources; }
			set { dataSources = value; }
		}

		/// <summary>
		/// Gets or sets the style sheet the controls take their styles from.
		/// </summary>
		[XSerializable]
		[Category("Appearance")]
		public StyleSheet StyleSheet
		{
			get { return styleSheet; }
			set { styleSheet = value; }
		}

		/// <summary>
		/// Gets the layout data of the rendered pages by page index.
		/// </summary>
		[XSerializable]
		[Browsable(false)]
		public ContentParametersDictionary PageContent
		{
			get { return pageContent; }
		}

		/// <summary>
		/// Gets or sets the title of the report.
		/// </summary>
		[XSerializable]
		[DefaultValue("")]
		[Category("Description")]
		public string Title
		{
			get { return title; }
			set { title = value == null ? string.Empty : value; }
		}

		/// <summary>
		/// Gets or sets the description of the report.
		/// </summary>
		[XSerializable]
		[DefaultValue("")]
		[Category("Description")]
		public string Description
		{
			get { return description; }
			set { description = value == null ? string.Empty : value; }
		}

		/// <summary>
		/// Gets or sets the class body added to the script of the report.
		/// </summary>
		[XSerializable]
		[DefaultValue("")]
		[Category("Scripts")]
		public string CommonScript
		{
			get { return commonScript; }
			set { commonScript = value == null ? string.Empty : value; }
		}

		/// <summary>
		/// Gets or sets the name of the template whose pages frame this report's pages.
		/// </summary>
		[XSerializable]
		[DefaultValue("")]
		[Category("Data")]
		public string MasterReport
		{
			get { return masterReport; }
			set { masterReport = value == null ? string.Empty : value; }
		}

		/// <summary>
		/// Gets or sets whether the document is a template to render or a rendered report.
		/// </summary>
		[XSerializable]
		[DefaultValue(true)]
		[Browsable(false)]
		public bool IsTemplate
		{
			get { return isTemplate; }
			set { isTemplate = value; }
		}

		/// <summary>
		/// Gets or sets the identifier of the document.
		/// </summary>
		[XSerializable]
		[Browsable(false)]
		public Guid DocumentGuid
		{
			get { return documentGuid; }
			set { documentGuid = value; }
		}

		/// <summary>
		/// Gets or sets the language of the expressions and scripts.
		/// </summary>
		[XSerializable]
		[DefaultValue(ScriptLanguage.CSharp)]
		[Category("Scripts")]
		public ScriptLanguage ScriptLanguage
		{
			get { return scriptLanguage; }
			set { scriptLanguage = value; }
		}

		/// <summary>
		/// Gets or sets the step of the designer's grid.
		/// </summary>
		[XSerializable]
		[DefaultValue(10.0)]
		[Category("Design")]
		public double GridStep
		{
			get { return gridStep; }
			set { gridStep = value; }
		}

		/// <summary>
		/// Gets or sets whether the designer snaps controls to the grid.
		/// </summary>
		[XSerializable]
		[DefaultValue(false)]
		[Category("Design")]
		public bool SnapToGrid { get; set; }

		/// <summary>
		/// Gets or sets whether the designer shows the grid.
		/// </summary>
		[XSerializable]
		[DefaultValue(false)]
		[Category("Design")]
		public bool ShowGrid { get; set; }

		/// <summary>
		/// Gets or sets whether the designer outlines every control.
		/// </summary>
		[XSerializable]
		[DefaultValue(true)]
		[Category("Design")]
		public bool ShowObjectBounds
		{
			get { return showObjectBounds; }
			set { showObjectBounds = value; }
		}

		/// <summary>
		/// Gets or sets the unit the designer measures the document in.
		/// </summary>
		[Browsable(false)]
		public Unit MetricUnit
		{
			get { return metricUnit; }
			set { metricUnit = value; }
		}

		/// <summary>
		/// Gets or sets the quality settings the pages are painted with.
		/// </summary>
		[XSerializable]
		[Category("Appearance")]
		public GraphicsSettings GraphicsSettings
		{
			get { return graphicsSettings; }
			set { graphicsSettings = value == null ? new GraphicsSettings() : value; }
		}

		/// <summary>
		/// Gets the engine rendering the template, or null.
		/// </summary>
		[Browsable(false)]
		public RenderEngine Engine
		{
			get { return engine; }
			internal set { engine = value; }
		}

		/// <summary>
		/// Gets or sets user data of the document.
		/// </summary>
		[Browsable(false)]
		public object Tag
		{
			get { return tag; }
			set { tag = value; }
		}

		/// <summary>
		/// Finds a control of any page by name.
		/// </summary>
		public ReportControl ControlByName(string name)
		{
			foreach (Page page in pages)
			{
				if (page.Name == name)
					return page;
				ReportControl control = page.ControlByName(name);
				if (control != null)
					return control;
			}
			return null;
		}

		/// <summary>
		/// Builds the document map: a root node with a node for each control that has a bookmark, in page order.
		/// </summary>
		public BookmarkTreeNode GetBookmarkTree()
		{
			BookmarkTreeNode root = new BookmarkTreeNode(Title, null);
			foreach (Page page in pages)
				AddBookmarks(page, root);
			return root;
		}

		private static void AddBookmarks(ContainerControl container, BookmarkTreeNode root)
		{
			foreach (ReportControl control in container.Controls)
			{
				if (control.Bookmark.Length > 0)
					root.Nodes.Add(new BookmarkTreeNode(control.Bookmark, control));
				if (control is ContainerControl)
					AddBookmarks((ContainerControl)control, root);
			}
		}

		/// <summary>
		/// Adds the document's common script and the scripts of every page.
		/// </summary>
		public override void GetScripts(ScriptInfoCollection scripts)
		{
			foreach (Page page in pages)
				page.GetScripts(scripts);
		}

		public override string ToString()
		{
			return Name;
		}
	}
}
