using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Collections.Specialized;
using GarteTo.Reporting.Rendering;
using GarteTo.Reporting.Designer;
using GarteTo.Framework.Licensing;
using GarteTo.Framework;
using GarteTo.Reporting.Components;
using System.IO;
using GarteTo.Reporting.DOM;
using GarteTo.Framework.Serialization;
using GarteTo.Reporting.Licensing;
using GarteTo.Reporting.Data;

namespace GarteTo.Reporting.WPF
{
    /// <summary>
    /// Licensing attributes read by LicenseManager when the constructor validates.
    /// </summary>
    [LicenseOption("RSS.WPF")]
    [LicenseProvider(typeof(ReportLicenseProvider))]
    public class ReportSource : TemplateSource, IEditableTemplateSource, IResolveSubReport, IManagedReportSource, IReportSource, INotifyRenderingStarted, IDataSourceManager
    {
        /// <summary>
        /// Shared by every instance; the first successful validation is cached for the process.
        /// </summary>
        private static GarteToLicense license = null;
        private static object syncLicense = new object();

        #region field
        
        ReportManager _reportManager = ReportManager.CreateUnlicensedReportManager();
        SubReportSourceDictionary _subreports;
        InlineReportSlot _reportSlot = new InlineReportSlot();
        EmptyRenderSite _renderSite;
        private Dictionary<string, object> _dataSources = new Dictionary<string, object>();
        private Dictionary<string, object> _parameters = new Dictionary<string, object>();

        #endregion

        #region ctor
        public ReportSource()
        {
            // Licence failures are swallowed here, so construction never fails on licensing and
            // the trial state is exposed through IsTrialLicence instead.
            ValidateLicense();

            _subreports = new SubReportSourceDictionary(this);

            _reportManager.Reports.Add(_reportSlot);
            _reportSlot.RenderCompleted += _reportSlot_RenderCompleted;
            _reportSlot.GetReportParameter += _reportSlot_GetReportParameter;
            _reportSlot.HyperlinkClick += _reportSlot_HyperlinkClick;
            _reportSlot.RenderCanceled += _reportSlot_RenderCanceled;
            _reportSlot.RenderingError += _reportSlot_RenderingError;
            _reportManager.ResolveDataSource += _reportManager_ResolveDataSource;
            _reportManager.ResolveSubReport += _reportManager_ResolveSubReport;


            _renderSite = new EmptyRenderSite(_reportSlot);
            _renderSite.ShowProgress += _renderSite_ShowProgress;

            // Copies the slot default into the local field, which is then pushed back to the slot
            // before each render or prepare.
            ExceptionMode = _reportSlot.ExceptionMode;
        }

        [Browsable(false), ExcludeDocumentation]
        internal static bool IsTrialLicence
        {
            get
            {
                // Treated as trial when no licence was obtained, when it is a trial one, or when
                // it has expired.
                return license == null || license.IsTrial 
                    || license.IsExpire(typeof(ReportViewer));
            }
        }

        private void ValidateLicense(Type type)
        {
            // Double-checked locking: only the thread that performs LicenseManager.Validate skips
            // the extra check below; every later call re-checks the cached licence.
            bool wasValidated = true;
            if (license == null)
            {
                lock (syncLicense)
                {
                    if (license == null)
                    {
                        try
                        {
                            wasValidated = false;
                            license = (GarteToLicense)LicenseManager.Validate(type, this);
                        }
                        catch (LicenseException)
                        {
                        }
                    }
                }
            }
            if (wasValidated)
            {
                GarteToLicenseProvider.ValidateLicense(license, typeof(ReportViewer));
            }
        }

        private void ValidateLicense()
        {
            try
            {
                ValidateLicense(typeof(ReportViewer));
            }
            catch (LicenseException)
            {
                
            }
        }

        #endregion
        
        #region IManagedReportSource implementation

        public Dictionary<string, object> DataSources
        {
            get { return _dataSources; }
        }
        public SubReportSourceDictionary SubReports
        {
            get { return _subreports; }
        }
        public Dictionary<string, object> Parameters
        {
            get { return _parameters; }
        }

        void _reportManager_ResolveSubReport(object sender, ResolveSubReportEventArgs args)
        {
            // Template names absent from SubReports resolve to null.
            args.Template = GetSubReportTemplate(args.TemplateName);
        }

        void _reportManager_ResolveDataSource(object sender, ResolveDataSourceEventArgs args)
        {
            // Unknown data source names leave args.DataSource unset for the engine to handle.
            if (_dataSources.ContainsKey(args.DataSourceName))
                args.DataSource = _dataSources[args.DataSourceName];
        }

        void _reportSlot_RenderingError(object sender, RenderingErrorEventArgs e)
        {
            RaiseRenderingError(e);
        }

        private void RaiseRenderingError(RenderingErrorEventArgs e)
        {
            var handler = RenderingError;
            if (handler != null)
            {
                handler(this, e);
            }
        }


        void _reportSlot_RenderCanceled(object sender, EventArgs e)
        {
            RaiseRenderCanceled(e);
        }

        private void RaiseRenderCanceled(EventArgs e)
        {
            var handler = RenderCanceled;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        void _reportSlot_HyperlinkClick(object sender, HyperlinkEventArgs e)
        {
            RaiseHyperlinkClick(e);
        }

        private void RaiseHyperlinkClick(HyperlinkEventArgs e)
        {
            if (HyperlinkClick != null)
            {
                HyperlinkClick(this, e);
            }
        }

        void _reportSlot_GetReportParameter(object sender, GetReportParameterEventArgs e)
        {
            foreach (Parameter parameter in e.Parameters)
            {
                // Values held here are applied first, and subscribers to GetReportParameter run
                // afterwards, so they can override them.
                if (_parameters.ContainsKey(parameter.Name))
                    parameter.Value = _parameters[parameter.Name];
            }
            RaiseGetReportParameter(e);
        }

        private void RaiseGetReportParameter(GetReportParameterEventArgs e)
        {
            if (GetReportParameter != null)
            {
                GetReportParameter(this, e);
            }
        }

        void _reportSlot_RenderCompleted(object sender, EventArgs e)
        {
            RaiseRenderCompleted(e);
        }

        private void RaiseRenderCompleted(EventArgs e)
        {
            if (RenderCompleted != null)
            {
                RenderCompleted(this, e);
            }
        }

        void _renderSite_ShowProgress(string state, string substate)
        {
            OnProgressChangedEventArgs(new ProgressChangedEventArgs(state, substate));
        }

        public void Prepare()
        {
            Prepare(_renderSite);
        }

        public Document RenderDocument()
        {
            // The local ExceptionMode is applied on every render, because it is kept apart from
            // the slot's own setting.
            _reportSlot.ExceptionMode = exceptionMode;
            _reportSlot.DocumentStream = LoadDocument();
            
            return _reportSlot.RenderDocument();
        }
        #endregion

        public event EventHandler RenderCompleted;

        public void OnRenderCompleted()
        {
            ((IReportSource)_reportSlot).OnRenderCompleted();
        }

        public event HyperlinkEventHandler HyperlinkClick;

        public void OnHyperlinkClick(HyperlinkEventArgs e)
        {
            ((IReportSource)_reportSlot).OnHyperlinkClick(e);
        }

        public event GetReportParameterEventHandler GetReportParameter;

        public void OnGetReportParameter(GetReportParameterEventArgs e)
        {
            ((IEditableTemplateSource)_reportSlot).OnGetReportParameter(e);
        }

        public Document Document
        {
            get
            {
                return _reportSlot.Document;
            }
            set
            {
                _reportSlot.Document = value;
            }
        }

        public event EventHandler RenderCanceled;

        public void OnRenderCanceled(System.EventArgs e)
        {
            ((IReportSource)_reportSlot).OnRenderCanceled(e);
        }
        
        public event EventHandler<RenderingErrorEventArgs> RenderingError;

        public void OnRenderingError(RenderingErrorEventArgs e)
        {
            ((IReportSource)_reportSlot).OnRenderingError(e);
        }

        public event EventHandler<ProgressChangedEventArgs> ProgressChanged;

        public void OnProgressChangedEventArgs(ProgressChangedEventArgs e)
        {
            var handler = ProgressChanged;
            if(handler != null)
                handler(this, e);
        }

        public void DesignTemplate()
        {
            DesignTemplate(true);
        }
        
        public void DesignTemplate(bool showSplashScreen)
        {
            if(IsReadonly)
                throw new InvalidOperationException("Report source is read-only");

            ResetReportManager();
            BuildDesignerDataSourcesList();
            BuildDesignerSubReportsList();

            // Round trip: load the current template into the slot, let the user edit it, then
            // write the slot's result back through the same holder.
            _reportSlot.DocumentStream = LoadDocument();
#if DESIGNER
            _reportSlot.DesignTemplate(showSplashScreen);
#endif
            SaveDocument(_reportSlot.DocumentStream);
            
            // Building the designer lists adds data sources and slots to the shared manager;
            // clearing them afterwards stops duplicates on the next build while keeping the main
            // slot.
            ResetReportManager();
        }

        private void ResetReportManager()
        {
            _reportManager.DataSources.Clear();
            _reportManager.Reports.Clear();
            _reportManager.Reports.Add(_reportSlot);
        }


        #region subreports support

        internal void DesignAsSubreport(SubReportSource source, bool showSplashScreen) 
        {
            ResetReportManager();
            BuildDesignerDataSourcesList();
            BuildDesignerSubReportsList();

            // Relies on BuildDesignerSubReportsList having just added a slot under this
            // sub-report's key.
            InlineReportSlot reportSlot = GetSubReportSlot(source);
            
#if DESIGNER
            reportSlot.DesignTemplate(showSplashScreen);
#endif
            source.SaveDocument(reportSlot.DocumentStream);
            
            ResetReportManager();
        }

        private InlineReportSlot GetSubReportSlot(SubReportSource source)
        {
            foreach (KeyValuePair<string, SubReportSource> pair in SubReports)
            {
                // Matches by reference, so the instance passed in must be the one stored in
                // SubReports.
                if (pair.Value == source)
                {
                    return _reportManager.Reports[pair.Key] as InlineReportSlot;
                }
            }

            throw new ArgumentException("SubReport was not found");
        }

        private void BuildDesignerSubReportsList()
        {
            foreach (KeyValuePair<string, SubReportSource> pair in _subreports)
            {
                ReportSlotCollection coll = _reportManager.Reports;
                InlineReportSlot slot = new InlineReportSlot();
                slot.ReportName = pair.Key;
                slot.DocumentStream = pair.Value.LoadDocument();
                
                coll.Add(slot);
            }
        }
      
        private void BuildDesignerDataSourcesList()
        {
            foreach (KeyValuePair<string, object> pair in _dataSources)
            {
                // Dictionary.Add throws on a duplicate key, so this must not run twice without a
                // reset of the manager in between.
                _reportManager.DataSources.Add(pair.Key, pair.Value);
            }
        }

        private void OnRenderStarted(EventArgs e)
        {
            var handler = RenderingStarted;
            if (handler != null)
            {
                handler(this, e);
            }
        }
        
        public event EventHandler RenderingStarted;
        
        public Document GetSubReportTemplate(string name)
        {
            if (_subreports.ContainsKey(name))
            {
                using (StringReader reader = new StringReader(_subreports[name].LoadDocument()))
                {
                    return (Document)XSerializationManager.Read(reader);
                }
            }

            return null;
        }

        #endregion

        #region IManagedReportSource Members

        public Type ReportScriptType
        {
            get
            {
                return _reportManager.ReportScriptType;
            }
            set
            {
                _reportManager.ReportScriptType = value;
            }
        }
        
        private ExceptionMode exceptionMode = ExceptionMode.Throw;
        public ExceptionMode ExceptionMode
        {
            get
            {
                return exceptionMode;
            }
            set
            {
                exceptionMode = value;
            }
        }

        #endregion

        #region IReportSource Members

        public void Prepare(IRenderSite renderSite)
        {
            // Prepare resets the manager before adding data sources and sub-report slots, and
            // keeps them afterwards for rendering.
            _reportSlot.DocumentStream = LoadDocument();
            _reportSlot.ExceptionMode = exceptionMode;
            ResetReportManager();
            BuildDesignerDataSourcesList();
            BuildDesignerSubReportsList();
            
            _reportSlot.Prepare(renderSite);
            // RenderingStarted is raised only once the slot's Prepare returns.
            OnRenderStarted(EventArgs.Empty);
        }

        public void CancelPrepare()
        {
            _renderSite.OnCancelPreparing();
        }

        #endregion

        #region IResolveSubReport Members

        StringCollection IResolveSubReport.GetAvailableTemplateNames()
        {
            StringCollection res = new StringCollection();
            foreach (string s in _subreports.Keys)
            {
                res.Add(s);
            }
            return res;
        }

        IReportSource IResolveSubReport.GetSubReportSource(string name)
        {
            SubReportSource source;
            if (_subreports.TryGetValue(name, out source))
            {
                // Each request builds a new ReportSource whose Source is the sub-report's XML
                // text, so it is detected as inline XML.
                return new ReportSource { Source = source.LoadDocument() };
            }
            return null;
        }

        #endregion

        #region IEditableTemplateSource Members

        string IEditableTemplateSource.ReportName
        {
            // The main report always reports an empty name.
            get { return ""; }
        }

        #endregion


        #region IDataSourceManager Members

        object IDataSourceManager.GetDataSource(string name)
        {
            if (_dataSources.ContainsKey(name))
                return _dataSources[name];
            else
                return null;
        }

        string[] IDataSourceManager.GetKnownDataSourceNames()
        {
            string[] names = new string[_dataSources.Count];
            int i = 0;
            // Names and values are read in the same dictionary order, so the two arrays line up by
            // index while the dictionary stays unchanged.
            foreach (KeyValuePair<string, object> pair in _dataSources)
                names[i++] = pair.Key;
            return names;
        }

        object[] IDataSourceManager.GetDataSources()
        {
            object[] vDataSources = new object[_dataSources.Count];
            int i = 0;
            foreach (KeyValuePair<string, object> pair in _dataSources)
                vDataSources[i++] = pair.Value;
            return vDataSources;
        }

        #endregion
    }
}
