using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using GarteTo.Framework.Drawing;
using GarteTo.Framework.Localization;
using GarteTo.Reporting.Components;
using GarteTo.Reporting.Data;
using GarteTo.Reporting.Data.Groupping;
using GarteTo.Reporting.DOM;

namespace GarteTo.Reporting.Rendering
{
	/// <summary>
	/// Renders a template into a document of pages: it keeps the page being filled and the data
	/// being walked, and serves the bands, which place themselves.
	/// </summary>
	public class RenderEngine
	{
		#region Fields

		private IRenderSite renderSite;
		private IResolveSubReport subReportResolver;
		private IResolveDataSource dataSourceResolver;
		private IDataSourceManager objects;
		/// <summary>
		/// The class the report scripts derive from; null for ReportScript.
		/// </summary>
		public Type reportScriptBaseType;

		private Document document;
		private Document template;
		private Page templatePage;
		private List<PageInfo> pages = new List<PageInfo>();
		private int pageIndex = -1;
		private VectorRectangle pageRenderArea;
		private Vector caret;
		private double usedHeight;
		private ContentWrapper contentWrapper;
		private bool isRenderingRepeatedBands;
		private bool isResetUsedHeight;
		private bool inNewPage;
		private bool canceled;

		private int columnsCount = 1;
		private int column;
		private double columnWidth;
		private double columnsGap;
		private double columnsTop;
		private double columnsBottom;

		private ScriptGenerator generator;
		private ReportScript script;
		private ParameterCollection parameters;
		private List<DataBandContext> dataContexts = new List<DataBandContext>();
		private DataNavigationManager dataNavigationManager;
		private HierarchyPathBuilder path = new HierarchyPathBuilder();
		private Dictionary<int, List<PageFooter>> pendingFooters = new Dictionary<int, List<PageFooter>>();
		private Dictionary<ReportControl, ReportControl> producedFrom = new Dictionary<ReportControl, ReportControl>();

		#endregion

		/// <summary>
		/// Initializes an engine that reports to the site and resolves sub-reports and data sources.
		/// </summary>
		public RenderEngine(IRenderSite renderSite, IResolveSubReport subReportResolver, IResolveDataSource dataSourceResolver)
		{
			this.renderSite = renderSite;
			this.subReportResolver = subReportResolver;
			this.dataSourceResolver = dataSourceResolver;
			if (renderSite != null)
				renderSite.CancelRender += new EventHandler(renderSite_CancelRender);
		}

		#region Events

		/// <summary>
		/// Occurs when the report's parameters are to be filled.
		/// </summary>
		public event GetReportParameterEventHandler GetReportParameter;

		/// <summary>
		/// Occurs when a produced control is added to the document.
		/// </summary>
		public event EventHandler<AddControlToDocumentEventArgs> AddControlToDocument;

		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets the data sources the report reads by name.
		/// </summary>
		public IDataSourceManager Objects
		{
			get { return objects; }
			set { objects = value; }
		}

		/// <summary>Gets the document under construction.</summary>
		public Document Document { get { return document; } }

		/// <summary>Gets the page of the document being filled.</summary>
		public Page ProductionPage { get { return pageIndex >= 0 ? document.Pages[pageIndex] : null; } }

		/// <summary>Gets the template page being rendered.</summary>
		public Page TemplatePage { get { return templatePage; } }

		/// <summary>Gets or sets where the next band is placed.</summary>
		public Vector Caret { get { return caret; } set { caret = value; } }

		/// <summary>Gets or sets the area of the current page left to the bands.</summary>
		public VectorRectangle PageRenderArea { get { return pageRenderArea; } set { pageRenderArea = value; } }

		/// <summary>Gets or sets the height of the render area already used.</summary>
		public double UsedHeight { get { return usedHeight; } set { usedHeight = value; } }

		/// <summary>Gets the height of the render area still free.</summary>
		public double FreeHeight
		{
			get
			{
				// The footers repeated on every page keep their room free below the content.
				double reserved = 0;
				if (!isRenderingRepeatedBands)
					foreach (DataBandContext context in dataContexts)
						if (!context.Finished)
							reserved += context.Band.GetRepeatedFootersHeight(context.FooterLevels);
				return pageRenderArea.Height - usedHeight - reserved;
			}
		}

		/// <summary>Gets the recorder of the layout of the current page.</summary>
		public ContentWrapper ContentWrapper { get { return contentWrapper; } }

		/// <summary>Gets whether the repeated headers of a new page are being rendered.</summary>
		public bool IsRenderingRepeatedBands { get { return isRenderingRepeatedBands; } }

		/// <summary>Gets or sets whether moving to a following page starts it from its top.</summary>
		public bool IsResetUsedHeight { get { return isResetUsedHeight; } set { isResetUsedHeight = value; } }

		/// <summary>Gets the number of columns of the data band being rendered.</summary>
		public int ColumnsCount { get { return columnsCount; } }

		/// <summary>Gets the horizontal offset of the current column.</summary>
		public double ColumnOffset { get { return column * (columnWidth + columnsGap); } }

		/// <summary>Gets whether the render site asked to stop the rendering.</summary>
		internal bool Canceled { get { return canceled; } }

		/// <summary>Gets the 1-based number of the current page.</summary>
		public int PageNumber { get { return pageIndex + 1; } }

		#endregion

		#region Rendering

		/// <summary>
		/// Renders the template and hands the document to the site.
		/// </summary>
		public Document RenderDocument(Document template)
		{
			Document result = null;
			if (renderSite != null)
				renderSite.ProgressStart();
			try
			{
				result = Render(template);
			}
			finally
			{
				if (renderSite != null)
					renderSite.ProgressEnd();
			}
			if (canceled)
			{
				if (renderSite != null)
					renderSite.NotifyCancelRendering();
				return null;
			}
			if (renderSite != null)
				renderSite.DocumentCompleted(result);
			return result;
		}

		/// <summary>
		/// Renders the template on a worker thread; the site gets the document or the error.
		/// </summary>
		public void StartRender(Document template)
		{
			Thread thread = new Thread(delegate()
			{
				try
				{
					RenderDocument(template);
				}
				catch (Exception e)
				{
					if (renderSite != null)
						renderSite.ShowError(e);
				}
			});
			thread.IsBackground = true;
			thread.SetApartmentState(ApartmentState.STA);
			thread.Start();
		}

		private void renderSite_CancelRender(object sender, EventArgs e)
		{
			canceled = true;
		}

		private Document Render(Document template)
		{
			this.template = template;
			template.Engine = this;
			document = new Document();
			document.Name = template.Name;
			document.Title = template.Title;
			document.Description = template.Description;
			document.StyleSheet = template.StyleSheet;
			document.ScriptLanguage = template.ScriptLanguage;
			document.DocumentGuid = template.DocumentGuid;
			document.IsTemplate = false;
			document.GraphicsSettings = template.GraphicsSettings;
			contentWrapper = new ContentWrapper(document);
			dataNavigationManager = new DataNavigationManager(new EngineSources(this));
			pages.Clear();
			pendingFooters.Clear();
			pageIndex = -1;

			parameters = template.Parameters;
			if (GetReportParameter != null)
				GetReportParameter(this, new GetReportParameterEventArgs(template.Name, template.Parameters));
			foreach (Parameter parameter in template.Parameters)
				document.Parameters.Add((Parameter)parameter.Clone());

			if (renderSite != null)
				renderSite.ShowProgress(Language.CurrentLanguage.GetString("Reporting.Rendering", "CompilingScripts", "Compiling scripts"), template.Name);
			generator = CreateGenerator(template, template.Name);
			script = generator.CreateInstance(this);

			path = new HierarchyPathBuilder();
			path.EnterLevel(typeof(Document).Name, template.Name);
			foreach (Page page in template.Pages)
			{
				if (canceled)
					break;
				templatePage = page;
				AttachEngine(page);
				path.EnterLevel(typeof(Page).Name, page.Name);
				StartPage();
				RenderPageBands(page);
				path.LeaveLevel();
			}
			for (int i = 0; i < pages.Count; i++)
				FinishPage(i);
			return document;
		}

		private ScriptGenerator CreateGenerator(Document template, string name)
		{
			ScriptGenerator result = new ScriptGenerator(template, name);
			result.ReportScriptBaseType = reportScriptBaseType;
			result.GenerateScript();
			result.CompileScript();
			return result;
		}

		private void AttachEngine(ReportControl control)
		{
			control.Engine = this;
		}

		/// <summary>
		/// Renders the regular bands and the visual controls placed directly on a template page.
		/// </summary>
		private void RenderPageBands(ContainerControl page)
		{
			List<BandBase> bands = new List<BandBase>();
			foreach (ReportControl control in page.Controls)
				if (control is BandBase && !(control is PageBand))
					bands.Add((BandBase)control);
			BandBase.SortBands(bands);
			foreach (BandBase band in bands)
			{
				if (canceled)
					return;
				if (renderSite != null)
					renderSite.ShowProgress(Language.CurrentLanguage.GetString("Reporting.Rendering", "Rendering", "Rendering"), band.Name);
				band.Render();
			}
		}

		/// <summary>
		/// Starts a new page of the current template page, with its page bands and page-level controls.
		/// </summary>
		private void StartPage()
		{
			Page page = templatePage.CreateEmptyCopy();
			document.Pages.Add(page);
			pageIndex = document.Pages.Count - 1;
			contentWrapper.PageIndex = pageIndex;
			pageRenderArea = templatePage.GetInternalRectangle();
			usedHeight = 0;
			pages.Add(new PageInfo(page, pageIndex + 1, 0, pageRenderArea));

			List<BandBase> pageBands = new List<BandBase>();
			foreach (ReportControl control in templatePage.Controls)
			{
				if (control is PageBand)
					pageBands.Add((BandBase)control);
				else if (!(control is BandBase))
				{
					ReportControl production = ProduceControl(control);
					if (production != null && production.Visible)
						AddToPage(production);
				}
			}
			BandBase.SortBands(pageBands);
			List<PageFooter> footers = new List<PageFooter>();
			RenderPageLevel(delegate()
			{
				foreach (BandBase band in pageBands)
				{
					PageFooter footer = band as PageFooter;
					if (footer == null)
						band.Render();
					else if (footer.Visible && footer.CheckConditions())
					{
						// The footer's room is kept now; it is filled when the page is left, so it
						// shows what the page holds.
						footers.Add(footer);
						pageRenderArea.Height -= footer.Size.Height;
					}
				}
			});
			pendingFooters[pageIndex] = footers;
			pages[pageIndex].PageRenderArea = pageRenderArea;
		}

		/// <summary>
		/// Renders with the path of the page, not that of the data band record that filled the last page.
		/// </summary>
		private void RenderPageLevel(ThreadStart render)
		{
			HierarchyPathBuilder recordPath = path;
			path = new HierarchyPathBuilder();
			path.EnterLevel(typeof(Document).Name, template.Name);
			path.EnterLevel(typeof(Page).Name, templatePage.Name);
			try
			{
				render();
			}
			finally
			{
				path = recordPath;
			}
		}

		/// <summary>
		/// Fills the page footers of a page in the room kept for them.
		/// </summary>
		private void FinishPage(int index)
		{
			List<PageFooter> footers;
			if (!pendingFooters.TryGetValue(index, out footers))
				return;
			pendingFooters.Remove(index);
			int savedIndex = pageIndex;
			VectorRectangle savedArea = pageRenderArea;
			double savedUsed = usedHeight;
			pageIndex = index;
			pageRenderArea = pages[index].PageRenderArea;
			contentWrapper.PageIndex = index;
			try
			{
				RenderPageLevel(delegate()
				{
					foreach (PageFooter footer in footers)
						footer.Render();
				});
			}
			finally
			{
				pageIndex = savedIndex;
				pageRenderArea = savedArea;
				usedHeight = savedUsed;
				contentWrapper.PageIndex = savedIndex;
			}
		}

		/// <summary>
		/// Moves to a new page, repeating the headers of the data bands being rendered.
		/// </summary>
		public void NewPage()
		{
			NewPage(false);
		}

		/// <summary>
		/// Moves to a new page; inside side-by-side bands a page already rendered is reused.
		/// </summary>
		public void NewPage(bool sideBySide)
		{
			if (inNewPage || document == null)
				return;
			// A page that nothing has been placed on yet is not left for an empty one.
			if (usedHeight == 0 && pageIndex + 1 >= pages.Count)
				return;
			inNewPage = true;
			try
			{
				RenderRepeatedFooters();
				SavePosition();
				if (pageIndex + 1 < pages.Count)
				{
					pageIndex++;
					PageInfo info = pages[pageIndex];
					pageRenderArea = info.PageRenderArea;
					usedHeight = isResetUsedHeight ? 0 : info.UsedHeight;
					contentWrapper.PageIndex = pageIndex;
				}
				else
				{
					FinishPage(pageIndex);
					StartPage();
				}
				column = 0;
				columnsTop = usedHeight;
				columnsBottom = usedHeight;
				RenderRepeatedHeaders();
			}
			finally
			{
				inNewPage = false;
			}
		}

		private void RenderRepeatedHeaders()
		{
			if (dataContexts.Count == 0)
				return;
			isRenderingRepeatedBands = true;
			int savedColumns = columnsCount;
			columnsCount = 1;
			try
			{
				foreach (DataBandContext context in dataContexts.ToArray())
					context.Band.RenderRepeatedHeaders(context.GroupLevels);
			}
			finally
			{
				columnsCount = savedColumns;
				isRenderingRepeatedBands = false;
			}
			columnsTop = usedHeight;
			columnsBottom = usedHeight;
		}

		private void RenderRepeatedFooters()
		{
			if (dataContexts.Count == 0 || isRenderingRepeatedBands)
				return;
			isRenderingRepeatedBands = true;
			try
			{
				for (int i = dataContexts.Count - 1; i >= 0; i--)
					if (!dataContexts[i].Finished)
						dataContexts[i].Band.RenderRepeatedFooters(dataContexts[i].FooterLevels);
			}
			finally
			{
				isRenderingRepeatedBands = false;
			}
		}

		private void SavePosition()
		{
			if (pageIndex >= 0 && pageIndex < pages.Count)
				pages[pageIndex].UsedHeight = Math.Max(pages[pageIndex].UsedHeight, usedHeight);
		}

		/// <summary>
		/// Moves to the next column, or to a new page after the last one.
		/// </summary>
		public void NewColumn()
		{
			if (columnsCount <= 1)
			{
				NewPage();
				return;
			}
			columnsBottom = Math.Max(columnsBottom, usedHeight);
			if (column + 1 < columnsCount)
			{
				column++;
				usedHeight = columnsTop;
				isRenderingRepeatedBands = true;
				try
				{
					foreach (DataBandContext context in dataContexts.ToArray())
						context.Band.RenderColumnHeaders();
				}
				finally
				{
					isRenderingRepeatedBands = false;
				}
			}
			else
				NewPage();
		}

		internal void BeginColumns(int count, double gap)
		{
			columnsCount = count;
			columnsGap = gap;
			columnWidth = (pageRenderArea.Width - gap * (count - 1)) / count;
			column = 0;
			columnsTop = usedHeight;
			columnsBottom = usedHeight;
		}

		internal void EndColumns()
		{
			usedHeight = Math.Max(columnsBottom, usedHeight);
			columnsCount = 1;
			column = 0;
		}

		/// <summary>
		/// Remembers the page and height reached.
		/// </summary>
		public Bookmark RememberPosition()
		{
			SavePosition();
			Page page = pageIndex >= 0 ? document.Pages[pageIndex] : null;
			return new Bookmark(page, pageIndex + 1, usedHeight, pageIndex, 0);
		}

		/// <summary>
		/// Returns to a remembered page and height.
		/// </summary>
		public void RestorePosition(Bookmark bookmark)
		{
			SavePosition();
			pageIndex = bookmark.PageIndex;
			PageInfo info = pages[pageIndex];
			pageRenderArea = info.PageRenderArea;
			usedHeight = bookmark.UsedHeight;
			contentWrapper.PageIndex = pageIndex;
		}

		/// <summary>
		/// Produces a control of the template for the document; an error goes to the render site.
		/// </summary>
		public ReportControl ProduceControl(ReportControl control)
		{
			try
			{
				ReportControl production = control.Produce();
				production.UniqueName = path.CurrentPath + "|" + control.GetType().Name + ":" + control.Name;
				producedFrom[production] = control;
				return production;
			}
			catch (Exception e)
			{
				HandleError(e);
				return null;
			}
		}

		/// <summary>
		/// Sets the bound properties of a produced control to the values of their expressions.
		/// </summary>
		public void BindControl(ReportControl control, ReportControl production)
		{
			foreach (ReportDataBinding binding in control.DataBindings)
			{
				if (!generator.HasExpression(control, binding.PropertyName))
					continue;
				try
				{
					object value = generator.Evaluate(script, control, binding.PropertyName);
					PropertyDescriptor property = TypeDescriptor.GetProperties(production).Find(binding.PropertyName, false);
					if (property != null)
						property.SetValue(production, ConvertValue(value, property));
				}
				catch (Exception e)
				{
					HandleError(e);
				}
			}
		}

		private static object ConvertValue(object value, PropertyDescriptor property)
		{
			Type type = property.PropertyType;
			if (value == DBNull.Value)
				value = null;
			if (value == null || type.IsInstanceOfType(value))
				return value;
			if (type == typeof(string))
				return Convert.ToString(value);
			if (property.Converter != null && property.Converter.CanConvertFrom(value.GetType()))
				return property.Converter.ConvertFrom(value);
			return Convert.ChangeType(value, type);
		}

		/// <summary>
		/// Adds a produced control to the current page.
		/// </summary>
		public void AddToPage(ReportControl production)
		{
			Vector location = production.Location;
			double max = GlobalRenderingSettings.MaxControlLocation;
			double min = GlobalRenderingSettings.MinControlLocation;
			production.Location = new Vector(Math.Max(min, Math.Min(max, location.X)), Math.Max(min, Math.Min(max, location.Y)));
			ReportControl cloned;
			if (producedFrom.TryGetValue(production, out cloned))
			{
				producedFrom.Remove(production);
				if (AddControlToDocument != null)
					AddControlToDocument(this, new AddControlToDocumentEventArgs(cloned, production));
			}
			document.Pages[pageIndex].Controls.Add(production);
		}

		/// <summary>
		/// Renders the template of a sub-report at the current place with its own script.
		/// </summary>
		internal void RenderSubReport(SubReport subReport)
		{
			Document subTemplate = subReportResolver != null ? subReportResolver.GetSubReportTemplate(subReport.TemplateName) : null;
			if (subTemplate == null)
				throw ReportingExceptionBuilder.CanNotFindTemplate(subReport.TemplateName);
			foreach (SubReportParameter parameter in subReport.Parameters)
			{
				Parameter target = subTemplate.Parameters[parameter.Name];
				if (target != null)
					target.Value = parameter.Value;
				else
					subTemplate.Parameters.Add(parameter.Name, parameter.Value);
			}
			ScriptGenerator savedGenerator = generator;
			ReportScript savedScript = script;
			ParameterCollection savedParameters = parameters;
			try
			{
				subTemplate.Engine = this;
				generator = CreateGenerator(subTemplate, subReport.TemplateName);
				script = generator.CreateInstance(this);
				parameters = subTemplate.Parameters;
				path.EnterLevel(typeof(Document).Name, subReport.TemplateName);
				foreach (Page page in subTemplate.Pages)
				{
					page.Engine = this;
					RenderPageBands(page);
				}
				path.LeaveLevel();
			}
			finally
			{
				generator = savedGenerator;
				script = savedScript;
				parameters = savedParameters;
			}
		}

		#endregion

		#region Errors

		/// <summary>
		/// Hands an error to the render site; it is thrown on unless the site handles or ignores it.
		/// </summary>
		internal void HandleError(Exception e)
		{
			if (renderSite == null)
				throw e;
			if (renderSite.HandleRenderingException(e))
				return;
			renderSite.HandleException(e);
		}

		#endregion

		#region Data

		/// <summary>
		/// Gets the manager resolving the data paths of the report.
		/// </summary>
		public DataNavigationManager DataNavigationManager
		{
			get { return dataNavigationManager; }
		}

		internal DataBandContext EnterDataBand(DataBand band, DataNavigator navigator, Group root)
		{
			DataBandContext context = new DataBandContext(band, navigator, root, dataNavigationManager);
			dataContexts.Add(context);
			return context;
		}

		/// <summary>
		/// Marks the record a data band renders in the paths of the produced controls.
		/// </summary>
		internal void EnterRecord(DataBand band, int index)
		{
			path.EnterLevel(typeof(DataBand).Name, band.Name, index);
		}

		internal void LeaveRecord()
		{
			path.LeaveLevel();
		}

		internal void LeaveDataBand(DataBandContext context)
		{
			dataContexts.Remove(context);
			dataNavigationManager.EndNavigator(context.Navigator);
		}

		/// <summary>
		/// Starts the navigator over the data of a band: a path from an enclosing band's record, a
		/// named data source, or InstanceCount records when the band names none.
		/// </summary>
		internal DataNavigator GetDataNavigator(DataBand band)
		{
			string path = band.DataSource;
			if (path.Length == 0)
			{
				return new RangeDataNavigator(band.InstanceCount);
			}
			return dataNavigationManager.StartNavigator(path, band.Name);
		}

		/// <summary>
		/// Sets the record a band stands on.
		/// </summary>
		internal void SetRecord(DataBand band, object record)
		{
			for (int i = dataContexts.Count - 1; i >= 0; i--)
				if (dataContexts[i].Band == band)
				{
					dataContexts[i].Record = record;
					return;
				}
			DataNavigator navigator = band.CurrentNavigator;
			if (navigator != null)
				dataNavigationManager.SetCurrentRecord(navigator, record);
		}

		/// <summary>
		/// Evaluates an expression of a band with the band standing on a record.
		/// </summary>
		public object EvaluateForRecord(DataBand band, object record, string propertyName)
		{
			return EvaluateForRecord(band, record, band, propertyName);
		}

		/// <summary>
		/// Evaluates an expression of an object with a band standing on a record.
		/// </summary>
		public object EvaluateForRecord(DataBand band, object record, ReportComponent owner, string propertyName)
		{
			SetRecord(band, record);
			return Evaluate(owner, propertyName);
		}

		/// <summary>
		/// Evaluates an expression of an object; an error goes to the render site.
		/// </summary>
		public object Evaluate(ReportComponent owner, string propertyName)
		{
			try
			{
				return generator.Evaluate(script, owner, propertyName);
			}
			catch (Exception e)
			{
				HandleError(e);
				return null;
			}
		}

		/// <summary>
		/// Reads data by path.
		/// </summary>
		internal object GetData(string path)
		{
			return dataNavigationManager.GetValue(path);
		}

		/// <summary>
		/// Finds a data source: the ones handed in, then the template's, then the resolver.
		/// </summary>
		private object FindDataSource(string name)
		{
			object source = objects != null ? objects.GetDataSource(name) : null;
			if (source == null && template != null)
				source = template.DataSources[name];
			if (source == null && dataSourceResolver != null)
			{
				ResolveDataSourceEventArgs args = new ResolveDataSourceEventArgs(name, null);
				dataSourceResolver.ResolveDataSource(args);
				source = args.DataSource;
			}
			return source;
		}

		/// <summary>
		/// Reads a total by name for the current group of the innermost band that has it.
		/// </summary>
		internal object GetTotal(string name)
		{
			for (int i = dataContexts.Count - 1; i >= 0; i--)
			{
				DataBandContext context = dataContexts[i];
				DataBandTotalCollection totals = context.Band.Totals;
				for (int n = 0; n < totals.Count; n++)
					if (totals[n].Name == name)
						return context.CurrentGroup.GetAggregate(n);
			}
			throw ReportingExceptionBuilder.CanNotFindField(name);
		}

		/// <summary>
		/// Reads the value of a report parameter.
		/// </summary>
		internal object GetParameterValue(string name)
		{
			Parameter parameter = parameters != null ? parameters[name] : null;
			if (parameter == null)
				throw ReportingExceptionBuilder.CanNotFindField(name);
			return parameter.Value;
		}

		/// <summary>
		/// The data sources of a rendering, as the data navigation manager asks for them.
		/// </summary>
		private class EngineSources : IDataSourceManager
		{
			private RenderEngine engine;

			public EngineSources(RenderEngine engine)
			{
				this.engine = engine;
			}

			public object GetDataSource(string name)
			{
				return engine.FindDataSource(name);
			}

			public string[] GetKnownDataSourceNames()
			{
				return new CompositeDataSourceManager(engine.objects, engine.template).GetKnownDataSourceNames();
			}

			public object[] GetDataSources()
			{
				return new CompositeDataSourceManager(engine.objects, engine.template).GetDataSources();
			}
		}

		#endregion
	}

	/// <summary>
	/// A data band being rendered: its records, groups and the record it stands on.
	/// </summary>
	internal class DataBandContext
	{
		private DataBand band;
		private DataNavigator navigator;
		private List<Group> groups = new List<Group>();

		private DataNavigationManager manager;
		private object record;

		public DataBandContext(DataBand band, DataNavigator navigator, Group root, DataNavigationManager manager)
		{
			this.band = band;
			this.navigator = navigator;
			this.manager = manager;
			groups.Add(root);
		}

		public DataBand Band { get { return band; } }

		public DataNavigator Navigator { get { return navigator; } }

		public object Record
		{
			get { return record; }
			set
			{
				record = value;
				manager.SetCurrentRecord(navigator, value);
			}
		}

		public int RecordNumber { get; set; }

		/// <summary>
		/// Gets or sets whether the records are done and only the band's footers are left.
		/// </summary>
		public bool Finished { get; set; }

		private int closingLevel = -1;

		/// <summary>
		/// Marks the group level whose footers are being rendered (-1 for none): its repeated
		/// footers and those below are not repeated any more.
		/// </summary>
		public void SetClosingLevel(int level)
		{
			closingLevel = level;
		}

		/// <summary>
		/// Gets how many open group levels repeat their footers on a new page.
		/// </summary>
		public int FooterLevels
		{
			get { return closingLevel >= 0 ? Math.Min(closingLevel, GroupLevels) : GroupLevels; }
		}

		public Group CurrentGroup { get { return groups[groups.Count - 1]; } }

		/// <summary>
		/// Gets how many group levels are open below the band's root.
		/// </summary>
		public int GroupLevels { get { return groups.Count - 1; } }

		public void PushGroup(Group group)
		{
			groups.Add(group);
		}

		public void PopGroup()
		{
			groups.RemoveAt(groups.Count - 1);
		}
	}
}
