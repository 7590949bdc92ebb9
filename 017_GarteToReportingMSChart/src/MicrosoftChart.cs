/*
 * Hosts a Windows Forms chart inside a report element, and most public properties read and write
 * that wrapped chart directly, so the chart object itself is the stored model. OnPaint keeps a
 * cached preview image and rebuilds it when the chart has raised Invalidated, when no image
 * exists, or when the element size has changed. A rebuild serializes the chart into a fresh copy,
 * binds the copy to data and captures it as a bitmap. OnRender instead binds the wrapped chart
 * itself to the report data for one capture and adds the result to the production page as a
 * Picture. Bitmaps come from the chart's internal picture object through reflection, and the chart
 * is painted directly if that fails.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using GarteTo.Reporting.Designer.RibbonUI.ContextTabs;
using GarteTo.Reporting.DOM;
using GarteTo.Reporting.DOM.Attributes;
using GarteTo.Framework.Drawing;
using System.Drawing;
using GarteTo.Reporting.MSChart.ChartModel;
using GarteTo.Reporting.MSChart.ChartModel.Design;
using GarteTo.Reporting.MSChart.Design;
using GarteTo.Framework.Serialization;
using System.Drawing.Design;
using GarteTo.Framework.Windows.Forms.Design;
using GarteTo.Reporting.DOM.Design;
using EditorAttribute=System.ComponentModel.EditorAttribute;
using Chart = System.Windows.Forms.DataVisualization.Charting.Chart;
using Charting = System.Windows.Forms.DataVisualization.Charting;

namespace GarteTo.Reporting.MSChart
{
    /// <summary>
    /// Report element whose settings live in the wrapped chart; ObjectChanged is raised from the
    /// chart's own Invalidated event, through chart_Invalidated and OnPropertyChanged.
    /// </summary>
    [RibbonInsertGroup(InsertTabGroups.Report)]
	[DesignTimeLogo("element_MicrosoftChart", typeof(Properties.Resources))]
    [ToolboxImage(typeof(MicrosoftChart))]
	[RibbonTreeImage("InsertChart16", typeof(Properties.Resources))]
	public class MicrosoftChart : VisualControl, Designer.INotifyObjectChanged
	{
		/// <summary>
		/// InitPreviewDataTable runs first because it also hooks the chart's Invalidated event,
		/// which from then on marks the cached preview image stale.
		/// </summary>
		public MicrosoftChart()
		{
			InitPreviewDataTable();
			InitBasicChart();	
		}

        /// <summary>
        /// Raised by OnPropertyChanged, always with a PropertyChangedEventArgs named "INTERNAL"
        /// rather than the name of the property that changed.
        /// </summary>
        public event EventHandler ObjectChanged;

        /// <summary>
        /// This property holds no value of its own, like the other forwarding properties below: get
        /// and set go straight to the wrapped chart. If the chart raises Invalidated in response to
        /// a set, chart_Invalidated also marks the cached preview image stale.
        /// </summary>
        [XSerializable]
        [Category("Appearance")]
        [LinkedDescription(typeof(Chart), "BackColor")]
        [LinkedDefaultValue(typeof(Chart), "BackColor")]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public Color BackColor
        {
            get
            {
                return _chart.BackColor;
            }
            set
            {
                _chart.BackColor = value;
            }
        }

        [XSerializable]
        [Category("Appearance")]
        [LinkedDescription(typeof(Chart), "BackGradientStyle")]
        [LinkedDefaultValue(typeof(Chart), "BackGradientStyle")]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public System.Windows.Forms.DataVisualization.Charting.GradientStyle BackGradientStyle
        {
            get
            {
                return _chart.BackGradientStyle;
            }
            set
            {
                _chart.BackGradientStyle = value;
            }
        }

        [XSerializable]
        [Category("Appearance")]
        [LinkedDescription(typeof(Chart), "BackgroundImageLayout")]
        [LinkedDefaultValue(typeof(Chart), "BackgroundImageLayout")]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public System.Windows.Forms.ImageLayout BackgroundImageLayout
        {
            get
            {
                return _chart.BackgroundImageLayout;
            }
            set
            {
                _chart.BackgroundImageLayout = value;
            }
        }

        [XSerializable]
        [Category("Appearance")]
        [LinkedDescription(typeof(Chart), "BackHatchStyle")]
        [LinkedDefaultValue(typeof(Chart), "BackHatchStyle")]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public System.Windows.Forms.DataVisualization.Charting.ChartHatchStyle BackHatchStyle
        {
            get
            {
                return _chart.BackHatchStyle;
            }
            set
            {
                _chart.BackHatchStyle = value;
            }
        }

        [XSerializable]
        [Category("Appearance")]
        [LinkedDescription(typeof(Chart), "BackImage")]
        [LinkedDefaultValue(typeof(Chart), "BackImage")]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [TypeConverter("GarteTo.Reporting.MSChart.ChartModel.Design.ImageItemConverter, GarteTo.Reporting.MSChart")]
        public string BackImage
        {
            get
            {
                return _chart.BackImage;
            }
            set
            {
                // The string "(none)" is stored as an empty string, so the chart ends up with no
                // background image; any other value is passed through unchanged.
                if (value == "(none)")
                    _chart.BackImage = string.Empty;
                else _chart.BackImage = value;
            }
        }

        [XSerializable]
        [Category("Appearance")]
        [LinkedDescription(typeof(Chart), "BackImageAlignment")]
        [LinkedDefaultValue(typeof(Chart), "BackImageAlignment")]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public System.Windows.Forms.DataVisualization.Charting.ChartImageAlignmentStyle BackImageAlignment
        {
            get
            {
                return _chart.BackImageAlignment;
            }
            set
            {
                _chart.BackImageAlignment = value;
            }
        }

        [XSerializable]
        [Category("Appearance")]
        [LinkedDescription(typeof(Chart), "BackImageTransparentColor")]
        [LinkedDefaultValue(typeof(Chart), "BackImageTransparentColor")]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public Color BackImageTransparentColor
        {
            get
            {
                return _chart.BackImageTransparentColor;
            }
            set
            {
                _chart.BackImageTransparentColor = value;
            }
        }

        [XSerializable]
        [Category("Appearance")]
        [LinkedDescription(typeof(Chart), "BackImageWrapMode")]
        [LinkedDefaultValue(typeof(Chart), "BackImageWrapMode")]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public System.Windows.Forms.DataVisualization.Charting.ChartImageWrapMode BackImageWrapMode
        {
            get
            {
                return _chart.BackImageWrapMode;
            }
            set
            {
                _chart.BackImageWrapMode = value;
            }
        }
        
        [XSerializable]
        [Category("Appearance")]
        [LinkedDescription(typeof(Chart), "BackSecondaryColor")]
        [LinkedDefaultValue(typeof(Chart), "BackSecondaryColor")]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public Color BackSecondaryColor
        {
            get
            {
                return _chart.BackSecondaryColor;
            }
            set
            {
                _chart.BackSecondaryColor = value;
            }
        }

        [XSerializable]
        [Category("Appearance")]
        [LinkedDescription(typeof(Chart), "BorderlineColor")]
        [LinkedDefaultValue(typeof(Chart), "BorderlineColor")]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public Color BorderlineColor
        {
            get
            {
                return _chart.BorderlineColor;
            }
            set
            {
                _chart.BorderlineColor = value;
            }
        }

        [XSerializable]
        [Category("Appearance")]
        [LinkedDescription(typeof(Chart), "BorderlineDashStyle")]
        [LinkedDefaultValue(typeof(Chart), "BorderlineDashStyle")]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public System.Windows.Forms.DataVisualization.Charting.ChartDashStyle BorderlineDashStyle
        {
            get
            {
                return _chart.BorderlineDashStyle;
            }
            set
            {
                _chart.BorderlineDashStyle = value;
            }
        }

        [XSerializable]
        [Category("Appearance")]
        [LinkedDescription(typeof(Chart), "BorderlineWidth")]
        [LinkedDefaultValue(typeof(Chart), "BorderlineWidth")]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public int BorderlineWidth
        {
            get
            {
                return _chart.BorderlineWidth;
            }
            set
            {
                _chart.BorderlineWidth = value;
            }
        }

        /// <summary>
        /// Get-only, and each read builds a new BorderSkin wrapper around the chart's own border
        /// skin instead of returning a cached object.
        /// </summary>
        [XSerializable]
        [Category("Appearance")]
        [LinkedDescription(typeof(Chart), "BorderSkin")]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public BorderSkin BorderSkin
        {
            get
            {
                return new BorderSkin(_chart.BorderSkin);
            }
        }

        [XSerializable]
        [Category("Appearance")]
        [LinkedDescription(typeof(Chart), "Palette")]
        [LinkedDefaultValue(typeof(Chart), "Palette")]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public System.Windows.Forms.DataVisualization.Charting.ChartColorPalette Palette
        {
            get
            {
                return _chart.Palette;
            }
            set
            {
                _chart.Palette = value;
            }
        }

        [XSerializable]
        [Category("Appearance")]
        [LinkedDescription(typeof(Chart), "PaletteCustomColors")]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [TypeConverter(typeof(GarteTo.Reporting.MSChart.Design.ColorsConverter))]
        public Color[] PaletteCustomColors
        {
            get
            {
                return this._chart.PaletteCustomColors;
            }
            set
            {
                this._chart.PaletteCustomColors = value;
            }
        }

        [XSerializable]
        [Category("Appearance")]
        [LinkedDescription(typeof(Chart), "RightToLeft")]
        [DefaultValue(RightToLeft.No)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public RightToLeft RightToLeft
        {
            get
            {
                return _chart.RightToLeft;
            }
            set
            {
                _chart.RightToLeft = value;
            }
        }

        /// <summary>
        /// The collection returned is the chart's own, so items added or removed through it change
        /// the chart directly. The TypeWrap attribute pairs each of the thirteen charting
        /// annotation classes with the ChartModel class of the same name.
        /// </summary>
        [XSerializable]
        [Category("Chart")]
        [LinkedDescription(typeof(Chart), "Annotations")]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Editor("GarteTo.Reporting.MSChart.ChartModel.Design.AnnotationDesignerCollectionEditor, GarteTo.Reporting.MSChart", typeof(UITypeEditor))]
        [TypeWrap(new Type[] { typeof(Charting.ArrowAnnotation), typeof(ChartModel.ArrowAnnotation)},
                    new Type[] { typeof(Charting.TextAnnotation), typeof(ChartModel.TextAnnotation)},
                    new Type[] { typeof(Charting.CalloutAnnotation), typeof(ChartModel.CalloutAnnotation)},
                    new Type[] { typeof(Charting.AnnotationGroup), typeof(ChartModel.AnnotationGroup)},
                    new Type[] { typeof(Charting.ImageAnnotation), typeof(ChartModel.ImageAnnotation)},
                    new Type[] { typeof(Charting.LineAnnotation), typeof(ChartModel.LineAnnotation)},
                    new Type[] { typeof(Charting.VerticalLineAnnotation), typeof(ChartModel.VerticalLineAnnotation)},
                    new Type[] { typeof(Charting.HorizontalLineAnnotation), typeof(ChartModel.HorizontalLineAnnotation)},
                    new Type[] { typeof(Charting.PolylineAnnotation), typeof(ChartModel.PolylineAnnotation)},
                    new Type[] { typeof(Charting.PolygonAnnotation), typeof(ChartModel.PolygonAnnotation)},
                    new Type[] { typeof(Charting.RectangleAnnotation), typeof(ChartModel.RectangleAnnotation)},
                    new Type[] { typeof(Charting.EllipseAnnotation), typeof(ChartModel.EllipseAnnotation)},
                    new Type[] { typeof(Charting.Border3DAnnotation), typeof(ChartModel.Border3DAnnotation) })]
        [CustomUniqueControl(typeof(AnnotationUniqueController))]
        public Charting.AnnotationCollection Annotations
        {
            get
            {
                return _chart.Annotations;
            }
        }

        /// <summary>
        /// The chart areas, legends, series, titles and images below follow the same pattern: each
        /// returns the live chart collection and carries a single TypeWrap pair.
        /// </summary>
        [XSerializable]
        [Category("Chart")]
        [LinkedDescription(typeof(Chart), "ChartAreas")]
        [LinkedDefaultValue(typeof(Chart), "ChartAreas")]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Editor("GarteTo.Reporting.MSChart.ChartModel.Design.ChartAreasCollectionEditor, GarteTo.Reporting.MSChart", typeof(UITypeEditor))]
        [TypeWrap(typeof(System.Windows.Forms.DataVisualization.Charting.ChartArea), typeof(ChartModel.ChartArea))]
        public System.Windows.Forms.DataVisualization.Charting.ChartAreaCollection ChartAreas
        {
            get
            {
                return _chart.ChartAreas;
            }
        }

        [XSerializable]
        [Category("Chart")]
        [LinkedDescription(typeof(Chart), "Legends")]
        [LinkedDefaultValue(typeof(Chart), "Legends")]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Editor("GarteTo.Reporting.DOM.Design.DesignerCollectionEditor, GarteTo.Reporting", typeof(UITypeEditor))]
        [TypeWrap(typeof(System.Windows.Forms.DataVisualization.Charting.Legend), typeof(ChartModel.Legend))]
        public System.Windows.Forms.DataVisualization.Charting.LegendCollection Legends
        {
            get
            {
                return _chart.Legends;
            }
        }

        /// <summary>
        /// Each series' XValueMember and YValueMembers also decide which columns
        /// RefreshPreviewDataTable builds for the design-time preview.
        /// </summary>
        [XSerializable]
        [Category("Chart")]
        [LinkedDescription(typeof(Chart), "Series")]
        [LinkedDefaultValue(typeof(Chart), "Series")]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Editor("GarteTo.Reporting.DOM.Design.DesignerCollectionEditor, GarteTo.Reporting", typeof(UITypeEditor))]
        [TypeWrap(typeof(System.Windows.Forms.DataVisualization.Charting.Series), typeof(ChartModel.Series))]
        public System.Windows.Forms.DataVisualization.Charting.SeriesCollection Series
        {
            get
            {
                return _chart.Series;
            }
        }

        [XSerializable]
        [Category("Chart")]
        [LinkedDescription(typeof(Chart), "Titles")]
        [LinkedDefaultValue(typeof(Chart), "Titles")]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Editor("GarteTo.Reporting.DOM.Design.DesignerCollectionEditor, GarteTo.Reporting", typeof(UITypeEditor))]
        [TypeWrap(typeof(System.Windows.Forms.DataVisualization.Charting.Title), typeof(ChartModel.Title))]
        public System.Windows.Forms.DataVisualization.Charting.TitleCollection Titles
        {
            get
            {
                return _chart.Titles;
            }
        }

        [XSerializable]
        [Category("Data")]
        [LinkedDescription(typeof(Chart), "Images")]
        [LinkedDefaultValue(typeof(Chart), "Images")]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Editor("GarteTo.Reporting.DOM.Design.DesignerCollectionEditor, GarteTo.Reporting", typeof(UITypeEditor))]
        [TypeWrap(typeof(System.Windows.Forms.DataVisualization.Charting.NamedImage), typeof(ChartModel.NamedImage))]
        public System.Windows.Forms.DataVisualization.Charting.NamedImagesCollection Images
        {
            get
            {
                return _chart.Images;
            }
        }

        /// <summary>
        /// Only PrepareDatasource reads this name, and only outside design mode; an empty name
        /// leaves the chart with no data source at all.
        /// </summary>
        private string dataSource = string.Empty;

		/// <summary>
		/// Loads and saves the data source name of the control.
		/// </summary>
		[Description("Determines the name of the data source assigned to the band."), Category("Data")]
		[DefaultValue("")]
		[Editor("GarteTo.Reporting.DOM.Design.DataSourceEditor, GarteTo.Reporting", typeof(System.Drawing.Design.UITypeEditor)), XSerializable]
		public string DataSource
		{
			get { return dataSource; }
			set { dataSource = value; }
		}

		[XSerializable]
		[Category("Image")]
		[LinkedDescription(typeof(Chart), "AntiAliasing")]
		[LinkedDefaultValue(typeof(Chart), "AntiAliasing")]
		[EditorBrowsable(EditorBrowsableState.Always)]
		public System.Windows.Forms.DataVisualization.Charting.AntiAliasingStyles AntiAliasing
		{
			get 
			{ 
				return _chart.AntiAliasing; 
			}
			set 
			{
				_chart.AntiAliasing = value;
			}
		}

		[XSerializable]
		[Category("Image")]
		[LinkedDescription(typeof(Chart), "IsSoftShadows")]
		[LinkedDefaultValue(typeof(Chart), "IsSoftShadows")]
		[EditorBrowsable(EditorBrowsableState.Always)]
		public bool IsSoftShadows
		{
			get 
			{ 
				return _chart.IsSoftShadows; 
			}
			set 
			{
				_chart.IsSoftShadows = value;
			}
		}
        
		[XSerializable]
		[Category("Image")]
		[LinkedDescription(typeof(Chart), "TextAntiAliasingQuality")]
		[LinkedDefaultValue(typeof(Chart), "TextAntiAliasingQuality")]
		[EditorBrowsable(EditorBrowsableState.Always)]
		public System.Windows.Forms.DataVisualization.Charting.TextAntiAliasingQuality TextAntiAliasingQuality
		{
			get 
			{ 
				return _chart.TextAntiAliasingQuality; 
			}
			set 
			{
				_chart.TextAntiAliasingQuality = value; 
			}
		}

		/// <summary>
		/// Resolution used by GetControlImage outside design mode; with the default of 300 against
		/// the chart's 96, the chart is laid out 3.125 times larger than its pixel size.
		/// </summary>
		float _preferredResolution = 300f;

		[XSerializable]
		[Category("Rendering")]
		[Description("Determines rendered image resolution.")]
		[DefaultValue(300f)]
		[EditorBrowsable(EditorBrowsableState.Always)]
		public float RenderedImageResolution 
		{
			get 
			{
				return _preferredResolution;
			}
			set 
			{
				_preferredResolution = value;
			}
		}

		/// <summary>
		/// The single chart that holds every setting of this element. Preview painting only ever
		/// works on a serialized copy of it, while OnRender binds and captures this instance in
		/// place.
		/// </summary>
		private System.Windows.Forms.DataVisualization.Charting.Chart _chart = new System.Windows.Forms.DataVisualization.Charting.Chart();

		/// <summary>
		/// Resolution at which the chart's size in pixels equals the element's size in pixels;
		/// design-mode painting uses it, so no scaling happens there.
		/// </summary>
		private float _chartStandartResolution = 96f;
		/// <summary>
		/// Starts true so that the first paint always builds an image.
		/// </summary>
		bool _chartRecalculationNeeded = true;
		/// <summary>
		/// Cached preview bitmap owned by this element; PaintContent disposes the old one before
		/// assigning a new one, and it stays null while the element has zero width or height.
		/// </summary>
		System.Drawing.Image _chartImage = null;
		
		System.Data.DataTable _previewDataTable = new System.Data.DataTable();
		
		/// <summary>
		/// Every preview column gets this many rows, each holding a random integer from 0 to
		/// _previewMaxValue - 1, that is 0 to 9 with these defaults.
		/// </summary>
		int _previewRowCount = 5;
		int _previewMaxValue = 10;

		void InitBasicChart()
		{
		}

		/// <summary>
		/// The table starts with _previewRowCount rows whose "ID" holds 1 to 5. Later preview
		/// columns fill these rows and never add new ones.
		/// </summary>
		void InitPreviewDataTable()
		{
			// This column is only kept while some series names "ID" as a member; otherwise the
			// first refresh removes it, while the rows themselves stay.
			_previewDataTable.Columns.Add("ID", typeof(double));
			for (int i = 0; i < _previewRowCount; i++)
			{
				// Each new row is appended before its value is set, so index i always addresses
				// the row just added.
				_previewDataTable.Rows.Add(_previewDataTable.NewRow());
				_previewDataTable.Rows[i][0] = i + 1;
			}
			// From here on, every Invalidated raised by the chart while this handler is attached
			// marks the cached image stale and raises ObjectChanged.
			_chart.Invalidated += new InvalidateEventHandler(chart_Invalidated);
		}
		
		/// <summary>
		/// Sets the flag that PaintContent checks before reusing _chartImage, then tells listeners
		/// that the object changed.
		/// </summary>
		private void chart_Invalidated(object sender, InvalidateEventArgs e)
		{
			_chartRecalculationNeeded = true;
			OnPropertyChanged();
		}

        /// <summary>
        /// Does nothing when no listener is attached.
        /// </summary>
        private void OnPropertyChanged()
        {
            if (ObjectChanged != null)
                ObjectChanged(this, new PropertyChangedEventArgs("INTERNAL"));
        }

		void RefreshPreviewDataTable()
		{
			// A fresh generator per call; only columns created during this call receive new
			// values, so existing preview columns keep theirs across repaints.
			System.Random r = new Random();

			List<string> columnNames = new List<string>();
			// Gathers distinct trimmed member names in series order. YValueMembers is taken as one
			// whole name. For example, series A with X "Month" and Y "Sales" plus series B with X
			// "Month" and Y "Cost" give Month, Sales, Cost.
			foreach (System.Windows.Forms.DataVisualization.Charting.Series series in _chart.Series)
			{
				if (!string.IsNullOrEmpty(series.XValueMember.Trim()) && columnNames.IndexOf(series.XValueMember.Trim()) == -1)
				{
					columnNames.Add(series.XValueMember.Trim());
				}
				if (!string.IsNullOrEmpty(series.YValueMembers.Trim()) && columnNames.IndexOf(series.YValueMembers.Trim()) == -1)
				{
					columnNames.Add(series.YValueMembers.Trim());
				}
			}
			// Walks backwards so that removing a column does not shift the columns still to be
			// visited; any column no series names is dropped.
			for (int i = _previewDataTable.Columns.Count - 1; i >= 0; i--)
			{
				DataColumn c = _previewDataTable.Columns[i];
				if (columnNames.IndexOf(c.ColumnName) == -1)
				{
					_previewDataTable.Columns.Remove(c.ColumnName);
				}
			}
			// Only names missing from the table are added, each as a double column that is filled
			// straight away.
			foreach (string columnName in columnNames)
			{
				if (_previewDataTable.Columns.IndexOf(columnName) == -1)
				{
					_previewDataTable.Columns.Add(new DataColumn(columnName, typeof(double)));
					for (int i = 0; i < _previewRowCount; i++)
					{
						// The column just added is the last one, so Count - 1 addresses it. The
						// loop relies on the table holding exactly _previewRowCount rows, as
						// InitPreviewDataTable creates them.
						_previewDataTable.Rows[i][_previewDataTable.Columns.Count - 1] = r.Next(_previewMaxValue);
					}
				}
			}
		}

		/// <summary>
		/// Element size at the last image rebuild; starts at zero so any non-zero size forces the
		/// first rebuild.
		/// </summary>
		GarteTo.Framework.Drawing.Vector _lastPaintedSize = new GarteTo.Framework.Drawing.Vector(0.0, 0.0);

		private void PaintContent(GarteTo.Reporting.DOM.PaintArguments args, System.Drawing.RectangleF contentRectangle)
		{
			// The handler is detached while painting, so nothing done to _chart here, including
			// the explicit Invalidate below, can set the stale flag again or raise ObjectChanged;
			// the finally block reattaches it even if painting throws.
			_chart.Invalidated -= new InvalidateEventHandler(chart_Invalidated);
			
			try
			{
				// The image is rebuilt when the chart raised Invalidated, when there is no image
				// yet, or when the element size differs from the size at the last rebuild.
				if (_chartRecalculationNeeded || _chartImage == null || !(this.Size.Equals(this._lastPaintedSize)))
				{
					using (System.IO.MemoryStream chartVisualSettings = new System.IO.MemoryStream())
					{
						using (NamedImageListKeep namedImagesData = new NamedImageListKeep())
						{
							// The named images are picked up from _chart here, shared with the
							// copy after it is loaded, and returned once the image is captured.
							namedImagesData.PickUpData(_chart.Images);

							// Saving every serializable part of the chart and loading it into a
							// new Chart gives a copy that can be bound to preview data without
							// touching _chart's own DataSource.
							_chart.Serializer.Content = System.Windows.Forms.DataVisualization.Charting.SerializationContents.All;
							_chart.Serializer.Save(chartVisualSettings);

							System.Windows.Forms.DataVisualization.Charting.Chart sampleChart = new System.Windows.Forms.DataVisualization.Charting.Chart();
							chartVisualSettings.Seek(0, System.IO.SeekOrigin.Begin);

							sampleChart.Serializer.Load(chartVisualSettings);
							namedImagesData.ShareData(sampleChart.Images);
                            // The size is recorded before the capture, so the size comparison
                            // above sees this rebuild on later paints.
                            this._lastPaintedSize = new Vector(this.Size.X, this.Size.Y);
							
                            // In design mode this refreshes and returns the random preview table;
                            // otherwise it returns the report navigator or null.
                            sampleChart.DataSource = PrepareDatasource();

							// Close the current chart image and get a new one
							if (_chartImage != null)
								_chartImage.Dispose();
							
							_chartImage = GetControlImage(sampleChart, contentRectangle);
							
							// give the named images back to the chart
							namedImagesData.ReturnData(_chart.Images);
						}
	                    
						// Because the handler is detached, this call neither sets
						// _chartRecalculationNeeded nor raises ObjectChanged.
						_chart.Invalidate();
					}
				}
	
				// The flag is cleared only once an image exists; for a zero-size element
				// GetControlImage returns null, so the flag stays set and the next paint tries
				// again.
				if (_chartImage != null)
				{
					_chartRecalculationNeeded = false;
					System.Drawing.Graphics g = args.Graphics;
					g.DrawImage(_chartImage, contentRectangle);
				}
			}
			finally
			{
				_chart.Invalidated += new InvalidateEventHandler(chart_Invalidated);
			}
		}

		/// <summary>
		/// The content rectangle starts at the origin and spans the element's full Size;
		/// PaintContent draws before the base class paints.
		/// </summary>
		protected override void OnPaint(PaintArguments args)
		{
            Vector size = this.Size;
            VectorRectangle vectorContentRectangle = new VectorRectangle(0.0, 0.0, size.X, size.Y);

			RectangleF contentRectangle = vectorContentRectangle;
			PaintContent(args, contentRectangle);
			base.OnPaint(args);
		}

		/// <summary>
		/// Design mode means there is no document, or the document has no engine; PrepareDatasource
		/// and GetControlImage both switch their behaviour on it.
		/// </summary>
		bool IsDesignMode()
		{
            return Document == null || Document.Engine == null;
		}

		/// <summary>
		/// Chooses the data bound to the chart being captured, and must be called before
		/// GetControlImage for that chart.
		/// </summary>
		object PrepareDatasource ()
		{
			if (IsDesignMode())
			{
				RefreshPreviewDataTable();
				return _previewDataTable;
			}
			// Outside design mode, an empty DataSource name yields null and the chart is drawn
			// without data.
			if (string.IsNullOrEmpty (dataSource))
				return null;
			// Relies on the engine being present, which IsDesignMode has just confirmed.
			return Engine.DataNavigationManager.GetNavigator (dataSource);
		}

		/// <summary>
		/// Unlike OnPaint, this captures _chart itself rather than a copy, and uses RenderHeight
		/// instead of Size.Y for the height.
		/// </summary>
		protected override void OnRender()
		{
			Picture picture = new Picture();

            Vector size = this.Size;
            VectorRectangle vectorContentRectangle = new VectorRectangle(0.0, 0.0, size.X, RenderHeight);

			RectangleF contentRectangle = vectorContentRectangle;

			// torn off notifications for DataSource changing
			_chart.Invalidated -= new InvalidateEventHandler(chart_Invalidated);

			// The chart's current DataSource is kept and put back after the capture, so rendering
			// does not change the element's stored state; the handler is detached so the swap does
			// not mark the preview stale.
			object source = _chart.DataSource;
			_chart.DataSource = PrepareDatasource();

			picture.Image = GetControlImage(_chart, contentRectangle);
			
			_chart.DataSource = source;

			// restore notifications
			_chart.Invalidated += new InvalidateEventHandler(chart_Invalidated);

			// The picture takes this element's common properties and location before it joins the
			// production page.
			PopulateProperties(picture);
			RenderLocation(picture);
			Engine.ProductionPage.Controls.Add(picture);
		}

		 #region Render Methods

        /// <summary>
        /// Reads the chart's non-public chartPicture field and calls its GetImage(float) method
        /// through reflection. Any failure, including a missing field or method, surfaces as an
        /// exception that GetControlImage catches.
        /// </summary>
        private Bitmap GetChartPicture(System.Windows.Forms.DataVisualization.Charting.Chart paintChart, float paintResolution)
		{
			FieldInfo fieldChartPicture = _chart.GetType().GetField("chartPicture", BindingFlags.NonPublic | BindingFlags.Instance);
			object chartPicture = fieldChartPicture.GetValue(paintChart);
			MethodInfo methodGetImage = chartPicture.GetType().GetMethod("GetImage", new Type[]{typeof(float)});

			return (Bitmap)methodGetImage.Invoke(chartPicture, new object[]{paintResolution});
		}
		
		/// <summary>
		/// Draw error message on graphics.
		/// </summary>
		/// <param name="g">An object to draw on.</param>
		/// <param name="errorMessage">An error message to draw.</param>
		private void PainError(System.Drawing.Graphics g, string errorMessage)
		{
			// The element size is divided by Unit.Pixel.K, as in GetControlImage, to get the text
			// rectangle in pixels; the message is drawn in red.
			int intWidth = (int)(Size.X / GarteTo.Framework.Drawing.Unit.Pixel.K);
			int intHeight = (int)(RenderHeight / GarteTo.Framework.Drawing.Unit.Pixel.K);
			g.DrawString(errorMessage, new System.Drawing.Font("Arial", 12), new System.Drawing.SolidBrush(System.Drawing.Color.Red), new System.Drawing.RectangleF(
				0, 0, intWidth, intHeight));
		}

		/// <summary>
		/// Fallback painter: it turns off the chart's DoubleBuffer style, sends the chart's WndProc
		/// a message carrying the target device context, and restores the style afterwards, all
		/// through non-public members reached by reflection.
		/// </summary>
		private void Paintchart(System.Windows.Forms.DataVisualization.Charting.Chart paintChart, System.Drawing.Graphics g)
		{
			if (paintChart != null)
			{
				System.Type chartType = paintChart.GetType();
				MethodInfo setStyleMethodInfo = chartType.GetMethod("SetStyle", BindingFlags.NonPublic | BindingFlags.Instance);
				MethodInfo getStyleMethodInfo = chartType.GetMethod("GetStyle", BindingFlags.NonPublic | BindingFlags.Instance);
				MethodInfo wndProcMethodInfo = chartType.GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance);

				IntPtr hdc = IntPtr.Zero;
				try
				{
					// The current DoubleBuffer setting is saved first so it can be restored after
					// the paint.
					bool doubleBufferredStyle = (bool)getStyleMethodInfo.Invoke(paintChart, new object[]{ControlStyles.DoubleBuffer});
					setStyleMethodInfo.Invoke(paintChart, new object[]{ControlStyles.DoubleBuffer, false});
					hdc = g.GetHdc();
					// Reading Handle here creates the chart's window handle if it does not exist
					// yet.
					Message msg = Message.Create(paintChart.Handle, 0xf, hdc, IntPtr.Zero);
					wndProcMethodInfo.Invoke(paintChart, new object[]{msg});
					// The device context is released and zeroed before the style is restored, so
					// the catch block never releases it twice.
					g.ReleaseHdc(hdc);
					hdc = IntPtr.Zero;

					// restore old state
					setStyleMethodInfo.Invoke(paintChart, new object[]{ControlStyles.DoubleBuffer, doubleBufferredStyle});
				}
				catch (System.Reflection.TargetInvocationException ex)
				{
					// Only exceptions thrown inside the invoked chart methods are caught; the
					// device context is released if still held, and the inner exception's message
					// is painted in place of the chart.
					if (hdc != IntPtr.Zero)
					{
						g.ReleaseHdc(hdc);
					}
					PainError(g, ex.InnerException.Message);
				}
			}
		}
		
		/// <summary>
		/// Renders the chart into an image of the content rectangle's size.
		/// Falls back to painting the control directly when the high resolution rendering fails.
		/// </summary>
		private System.Drawing.Image GetControlImage(
			System.Windows.Forms.DataVisualization.Charting.Chart paintChart, RectangleF contentRectangle)
		{
			// Converts the content rectangle to whole pixels, truncating; for example a rectangle
			// that divides to 200.7 by 100.2 gives 200 by 100.
			int width = (int)(contentRectangle.Width/Unit.Pixel.K);
			int height = (int)(contentRectangle.Height/Unit.Pixel.K);
			
				// nothing to draw for an element of zero size
				if (width == 0 || height == 0)
					return null;

				// Design mode paints at the standard 96 so the chart size equals the pixel size;
				// render output uses RenderedImageResolution.
				float paintResolution = (IsDesignMode() ? _chartStandartResolution : _preferredResolution);

				// The chart is scaled so the bitmap gains resolution rather than a different
				// layout: 200 by 100 pixels at 300 gives 625 by 312.5, and Convert.ToInt32 rounds
				// 312.5 to even, giving 312.
				paintChart.Width = System.Convert.ToInt32(width * paintResolution / _chartStandartResolution);
				paintChart.Height = System.Convert.ToInt32(height * paintResolution / _chartStandartResolution);

				Bitmap tmpimage = null;
				try
				{
					tmpimage = GetChartPicture(paintChart, paintResolution);
				}
				catch (Exception ex)
				{
					// On any failure the error is logged, the chart is shrunk back to plain pixel
					// size and painted onto a white bitmap of that size, so the caller still gets
					// an image, though at screen resolution.
					GarteTo.Framework.Logging.Logger.WriteError("Error rendering chart control high res: " + ex.ToString());
					paintChart.Width = width;
					paintChart.Height = height;
					Bitmap image = new Bitmap(width, height);
					System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(image);
					try
					{
						g.FillRectangle(Brushes.White, 0, 0, width, height);
						Paintchart(paintChart, g);
					}
					finally
					{
						if (g != null)
							g.Dispose();
					}
					return image;
				}

				// The high-resolution bitmap is larger in pixels than the content rectangle;
				// callers draw it into that rectangle, which scales it down.
				return tmpimage;
		}

		#endregion
	}
}
