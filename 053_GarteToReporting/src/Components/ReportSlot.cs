namespace GarteTo.Reporting.Components
{
    using GarteTo.Framework.Drawing;
    using GarteTo.Framework.Logging;
    using GarteTo.Framework.Utilities;
    using GarteTo.Reporting.Components.Design;
#if DESIGNER
    using GarteTo.Reporting.Designer.RibbonUI;
#endif
    using GarteTo.Reporting.DOM;
    using GarteTo.Reporting.Rendering;
#if DESIGNER
    using GarteTo.Reporting.Windows.Forms;
#endif
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Drawing.Design;
    using System.Windows.Forms;

    [ToolboxItem(false), DesignTimeVisible(false)]
    public abstract class ReportSlot : Component, IEditableTemplateSource, IResolveSubReport, IReportSource
    {
        private StyleSheet styleSheet;
        internal ReportManager manager;
        private string reportName = string.Empty;
        private GarteTo.Reporting.Rendering.ExceptionMode exceptionMode = GarteTo.Reporting.Rendering.ExceptionMode.Warning;
        private SplashFormHelper _splashHelper;
        private event EventHandler RenderCompletedEvent;
        private event HyperlinkEventHandler HyperlinkClickEvent;
        private GarteTo.Reporting.DOM.Document document;
        private event GetReportParameterEventHandler GetReportParameterEvent;
        private event EventHandler RenderCanceledEvent;
        private event EventHandler<RenderingErrorEventArgs> RenderingErrorEvent;

        protected ReportSlot()
        {
        }

#if DESIGNER
        public void DesignTemplate()
        {
            this.DesignTemplate(false);
        }

        /// <summary>
        /// Opens the designer as a maximized modal dialog and returns only after it closes. When
        /// asked, a splash is shown before the designer form is built.
        /// </summary>
        public void DesignTemplate(bool showSplashScreen)
        {
            if (showSplashScreen)
            {
                Splash splash = new Splash();
                this._splashHelper = new SplashFormHelper(splash);
                this._splashHelper.ShowForm();
            }
            try
            {
                using (RibbonDesignerForm form = new RibbonDesignerForm())
                {
                    if (showSplashScreen)
                    {
                        // The splash is hidden the first time the designer appears. The finally
                        // block also hides it if the form is never shown, for example when the
                        // form constructor throws.
                        form.Shown += new EventHandler(this.form_Shown);
                    }
                    form.WindowState = FormWindowState.Maximized;
                    if (this.Manager != null)
                    {
                        form.Designer.DataSourceManager = this.Manager.GetCloneDataSource();
                        form.Designer.SubReportsResolver = this.Manager;
                        form.Designer.DataSourceResolver = this.Manager;
                    }
                    GarteTo.Reporting.DOM.Document template = null;
                    try
                    {
                        // Only ArgumentException is caught, and then the designer opens with no
                        // document. Any other exception ends the method, and the finally block
                        // still removes the splash.
                        template = this.LoadReport();
                    }
                    catch (ArgumentException exception)
                    {
                        Logger.WriteDebug("Cannot load report " + exception.ToString());
                    }
                    if (template != null)
                    {
                        form.Designer.AttachDocument(this, template);
                    }
                    form.ShowDialog();
                }
            }
            finally
            {
                // Clearing the helper here and in form_Shown means the splash is hidden at most
                // once, whichever runs first.
                if (this._splashHelper != null)
                {
                    this._splashHelper.HideForm();
                    this._splashHelper = null;
                }
            }
        }

        private void form_Shown(object sender, EventArgs e)
        {
            if (this._splashHelper != null)
            {
                FormsHelper.ActivateApplication();
                this._splashHelper.HideForm();
                this._splashHelper = null;
            }
        }

#endif

        private RenderEngine GetRenderEngine(IRenderSite renderSite)
        {
            // The manager fills both resolver arguments and may be null.
            RenderEngine engine = new RenderEngine(renderSite, this.Manager, this.Manager);
            if (this.Manager != null)
            {
                engine.Objects = this.Manager.GetCloneDataSource();
                engine.reportScriptBaseType = this.Manager.ReportScriptType;
            }
            else
            {
                engine.Objects = new ObjectPointerCollection();
            }
            // Parameter requests from the engine go through OnGetReportParameter, so both the
            // manager and the slot's subscribers are asked.
            engine.GetReportParameter += new GetReportParameterEventHandler(this.engine_GetReportParameter);
            return engine;
        }

        private GarteTo.Reporting.DOM.Document GetTemplate()
        {
            return this.LoadReport();
        }

        void IReportSource.OnRenderCompleted()
        {
            this.OnRenderCompleted();
        }

        internal void OnRenderCompleted()
        {
            // The slot's style sheet is applied before RenderCompleted fires, so handlers see the
            // document with it.
            this.TryChangeStyleSheet();
            if (this.RenderCompletedEvent != null)
            {
                // When rendering ends off the owner form's thread, the event is marshalled to that
                // form. Without a manager or owner form, it runs on the calling thread.
                if (((this.manager != null) && (this.manager.OwnerForm != null)) && this.manager.OwnerForm.InvokeRequired)
                {
                    FormsHelper.SmartInvoke(this.manager.OwnerForm, new MethodInvoker(this.RunRenderCompleted));
                }
                else
                {
                    this.RunRenderCompleted();
                }
            }
        }

        public virtual void OnRenderCanceled(EventArgs e)
        {
            EventHandler handler = this.RenderCanceledEvent;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        public virtual void OnRenderingError(RenderingErrorEventArgs e)
        {
            EventHandler<RenderingErrorEventArgs> handler = this.RenderingErrorEvent;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        private void RunRenderCompleted()
        {
            this.RenderCompletedEvent(this, new EventArgs());
        }

        private void TryChangeStyleSheet()
        {
            // A null StyleSheet leaves the document's own style sheet as it is. Setting the
            // property to null does not clear a sheet already applied.
            if ((this.Document != null) && (this.StyleSheet != null))
            {
                this.Document.StyleSheet = this.styleSheet;
            }
        }

        public GarteTo.Reporting.DOM.Document GetSubReportTemplate(string name)
        {
            if (this.Manager != null)
            {
                return this.Manager.GetSubReportTemplate(name);
            }
            return null;
        }

        /// <summary>
        /// Without a manager this returns null, not an empty collection.
        /// </summary>
        StringCollection IResolveSubReport.GetAvailableTemplateNames()
        {
            if (this.Manager != null)
            {
                return ((IResolveSubReport) this.Manager).GetAvailableTemplateNames();
            }
            return null;
        }

        IReportSource IResolveSubReport.GetSubReportSource(string name)
        {
            if (this.Manager != null)
            {
                return ((IResolveSubReport) this.Manager).GetSubReportSource(name);
            }
            return null;
        }

        private void engine_GetReportParameter(object sender, GetReportParameterEventArgs e)
        {
            this.OnGetReportParameter(e);
        }

        /// <summary>
        /// The manager is asked first and the slot's subscribers second. Slot handlers therefore
        /// see, and can overwrite, what the manager put into args.
        /// </summary>
        public virtual void OnGetReportParameter(GetReportParameterEventArgs args)
        {
            if (this.manager != null)
            {
                this.manager.RaiseGetReportParameter(args);
            }
            if (this.GetReportParameterEvent != null)
            {
                this.GetReportParameterEvent(this, args);
            }
        }

        /// <summary>
        /// The order is the reverse of OnGetReportParameter: slot subscribers run before the
        /// manager.
        /// </summary>
        public void OnHyperlinkClick(HyperlinkEventArgs args)
        {
            if (this.HyperlinkClickEvent != null)
            {
                this.HyperlinkClickEvent(this, args);
            }
            if (this.manager != null)
            {
                this.manager.RaiseHyperlinkClick(args);
            }
        }

        public void Prepare()
        {
            ReportSlotRenderSite renderSite = new ReportSlotRenderSite(this) {
                ExceptionMode = this.exceptionMode
            };
            this.Prepare(renderSite);
        }

        /// <summary>
        /// If there is no template, nothing happens and no completion is reported. A loaded
        /// document that is not a template goes straight to DocumentCompleted without an engine.
        /// </summary>
        public void Prepare(IRenderSite renderSite)
        {
            GarteTo.Reporting.DOM.Document template = this.GetTemplate();
            if (template != null)
            {
                if (template.IsTemplate)
                {
                    this.GetRenderEngine(renderSite).StartRender(template);
                }
                else
                {
                    renderSite.DocumentCompleted(template);
                }
            }
        }

        /// <summary>
        /// Rendering with no UI. The slot's ExceptionMode is copied to the site, so later changes
        /// on the slot do not affect this render.
        /// </summary>
        public GarteTo.Reporting.DOM.Document RenderDocument()
        {
            EmptyRenderSite renderSite = new EmptyRenderSite(this) {
                ExceptionMode = this.ExceptionMode
            };
            return this.RenderDocument(renderSite);
        }

        public GarteTo.Reporting.DOM.Document RenderDocument(IRenderSite renderSite)
        {
            GarteTo.Reporting.DOM.Document template = this.GetTemplate();
            if (template != null)
            {
                // An unset DocumentGuid gets a new value before rendering. An existing guid is
                // kept.
                if (Guid.Empty.Equals(template.DocumentGuid))
                {
                    template.DocumentGuid = Guid.NewGuid();
                }
            }
            if (template != null)
            {
                if (template.IsTemplate)
                {
                    return this.GetRenderEngine(renderSite).RenderDocument(template);
                }
                // A loaded document that is not a template is returned as it is, without an
                // engine.
                return template;
            }
            return null;
        }

        public abstract GarteTo.Reporting.DOM.Document LoadReport();
        public abstract void SaveReport(GarteTo.Reporting.DOM.Document document);

        public event HyperlinkEventHandler HyperlinkClick
        {
            add
            {
                this.HyperlinkClickEvent += value;
            }
            remove
            {
                this.HyperlinkClickEvent -= value;
            }
        }

        public event GetReportParameterEventHandler GetReportParameter
        {
            add
            {
                this.GetReportParameterEvent += value;
            }
            remove
            {
                this.GetReportParameterEvent -= value;
            }
        }

        public event EventHandler RenderCanceled
        {
            add
            {
                this.RenderCanceledEvent += value;
            }
            remove
            {
                this.RenderCanceledEvent -= value;
            }
        }

        public event EventHandler RenderCompleted
        {
            add
            {
                this.RenderCompletedEvent += value;
            }
            remove
            {
                this.RenderCompletedEvent -= value;
            }
        }

        public event EventHandler<RenderingErrorEventArgs> RenderingError
        {
            add
            {
                this.RenderingErrorEvent += value;
            }
            remove
            {
                this.RenderingErrorEvent -= value;
            }
        }

        [DefaultValue(GarteTo.Reporting.Rendering.ExceptionMode.Warning)]
        public GarteTo.Reporting.Rendering.ExceptionMode ExceptionMode
        {
            get
            {
                return this.exceptionMode;
            }
            set
            {
                this.exceptionMode = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public StyleSheet StyleSheet
        {
            get
            {
                return this.styleSheet;
            }
            set
            {
                // Assigning the same instance does nothing. A new sheet is applied to the current
                // Document at once, if there is one.
                if (this.styleSheet != value)
                {
                    this.styleSheet = value;
                    this.TryChangeStyleSheet();
                }
            }
        }

        public string ReportName
        {
            get
            {
                return this.reportName;
            }
            set
            {
                this.reportName = value;
            }
        }

        [Editor("GarteTo.Reporting.Components.Design.ReportSlotEditor, GarteTo.Reporting", typeof(UITypeEditor)), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), TypeConverter(typeof(ReportSlotDocumentTypeConverter)), MergableProperty(false)]
        public GarteTo.Reporting.DOM.Document Document
        {
            get
            {
                return this.document;
            }
            set
            {
                this.document = value;
            }
        }

        [Browsable(false)]
        public ReportManager Manager
        {
            get
            {
                return this.manager;
            }
        }

        /// <summary>
        /// Without a manager, the getter returns null and the setter drops the value.
        /// </summary>
        public Type ReportScriptType
        {
            get
            {
                if (this.Manager != null)
                {
                    return this.Manager.ReportScriptType;
                }
                return null;
            }
            set
            {
                if (this.Manager != null)
                {
                    this.Manager.ReportScriptType = value;
                }
            }
        }

        [Browsable(false)]
        public abstract bool SupportsSaving { get; }
    }
}
