/*
 * Exports a report Document to RTF. Each export builds a new RtfFile, copies the Accuracy and
 * JpegQuality options into it, renders the selected pages and then saves to a stream or a file. A
 * static table maps control types to adapter types, and each export turns it into one adapter
 * instance per entry. FindAdapter resolves a control to an adapter by walking up the control's
 * type hierarchy. While pages are traced, RenderControl is called back for each control: it marks
 * background controls on the first page and passes every control to its adapter.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using GarteTo.Reporting.DOM;
using GarteTo.Reporting.Export;
using GarteTo.Reporting.Export.Attribute;
using GarteTo.Reporting.Export.Rtf.Adapters;
using GarteTo.Reporting.Export.Tracing;

namespace GarteTo.Reporting.Export.Rtf
{
    [ToolboxBitmap(typeof(RtfExportFilter))]
    public class RtfExportFilter : ExportFilter
    {
        private const string RtfMimeType = "application/rtf";
        private RtfFile file;
        private static Hashtable AdaptersTypes = new Hashtable();
        public override string MimeType
        {
            get {return RtfMimeType;}
        }

        /// <summary>
        /// Runs once for the type, before any static member is used. It registers the shared
        /// factory with ExportFilters and seeds the adapter map, so any later RegisterAdapter call
        /// for one of these four control types replaces the default.
        /// </summary>
        static RtfExportFilter()
        {
            ExportFilters.Add(RtfExportFilterFactory.Factory);
            lock (AdaptersTypes)
            {
                RegisterAdapter(typeof(ReportControl), typeof(ReportControlRtfAdapter));
                RegisterAdapter(typeof(GarteTo.Reporting.DOM.TextBox), typeof(TextBoxRtfAdapter));
                RegisterAdapter(typeof(AdvancedText), typeof(AdvancedTextRtfAdapter));
                RegisterAdapter(typeof(Picture), typeof(PictureRtfAdapter));
            }
        }

        public override ExportFilterFactory GetFactory()
        {
            return RtfExportFilterFactory.Factory;
        }
        
        public RtfExportFilter() {}

        public RtfExportFilter(IContainer container)
        {
            container.Add(this);
        }
        
        float accuracy = 10f;
        
        [DefaultValue(10f), ExportOptionAttribute("Accuracy"), Category("Filter Options")]
        public float Accuracy
        {
            get	{ return accuracy; }
            set	{ accuracy = value; }
        }
        
        int jpegQuality = 75;
        
        [ExportOptionAttribute("ImageQuality"), DefaultValue(75), Category("Filter Options")]
        public int JpegQuality
        {
            get { return jpegQuality; }
            set { jpegQuality = value; }
        }
        
        readonly Hashtable Adapters = new Hashtable();

        void ExportDocument(Document document)
        {
            // A new RtfFile per export starts with empty font, colour and bookmark lists, and
            // CreateAdapters rebuilds the adapter instances for this run.
            file = new RtfFile(this);
            CreateAdapters();
            
            file.Title = document.Title;
            file.Accuracy = Accuracy;
            file.JpegQuality = JpegQuality;

            TableTracer.RenderControlCallback rendercontrolcallback = RenderControl;
            // Rendering must come before either Save overload, because the background list that
            // Save writes is filled through RenderControl while pages are traced.
            file.Render(SelectPages(document.Pages), rendercontrolcallback);
        }

        protected override ExportFilterDescriptor GetExportFilterDescriptor()
        {
            bool isExportToImageSupported = true;
            return new ExportFilterDescriptor(true, isExportToImageSupported);
        }
        
        protected override void ExportDocument(Document document, Stream stream)
        {
            ExportDocument(document);

            file.Save(stream);
        }

        protected override void ExportDocument(Document document, string fileName)
        {
            ExportDocument(document);
            
            file.Save(fileName);
        }


        
        /// <summary>
        /// A control whose name starts with BACKGROUND, in any letter case, and that is in the
        /// first page's Controls is collected as page background. It still reaches its adapter
        /// below. The checks on file and PageCollection keep the lookup from running against a file
        /// that has no pages yet.
        /// </summary>
        void RenderControl(ReportControl control)
        {
            if (file != null && control.Name.ToUpper().IndexOf("BACKGROUND") == 0 &&
                file.PageCollection != null && file.PageCollection.Count > 0 && file.PageCollection[0].Controls.IndexOf(control) != -1)
            {
                file.SetBackground(control);
            }
            
            RtfAdapter adapter = FindAdapter(control.GetType());
            if (adapter != null)
            {
                adapter.Render(control, file);
            }
        }

        public override DialogResult ShowDialog()
        {
            RtfOptionsDialog dialog = new RtfOptionsDialog(this);
            return dialog.ShowDialog();
        }

        /// <summary>
        /// Remove before Add makes a second registration for the same control type replace the
        /// first, instead of Hashtable.Add throwing on a duplicate key.
        /// </summary>
        public static void RegisterAdapter(Type controlType, Type adapterType)
        {
            AdaptersTypes.Remove(controlType);
            AdaptersTypes.Add(controlType, adapterType);
        }

        /// <summary>
        /// Starts at the given type and moves through its base types, returning the adapter of the
        /// nearest registered type. Because ReportControl is registered, any ReportControl subclass
        /// without its own entry falls back to ReportControlRtfAdapter. Returns null if nothing in
        /// the chain is in Adapters, which stays empty until CreateAdapters has run; callers then
        /// skip the control.
        /// </summary>
        public RtfAdapter FindAdapter(Type type)
        {
            while (type != typeof(object))
            {
                if (Adapters.ContainsKey(type))
                    return (RtfAdapter) Adapters[type];

                type = type.BaseType;
            }

            return null;
        }

        /// <summary>
        /// Creates one instance of each registered adapter type through its parameterless
        /// constructor, keyed by control type. Clearing first means a repeated export does not hit
        /// duplicate keys.
        /// </summary>
        void CreateAdapters()
        {
            Adapters.Clear();

            foreach (var controlType in AdaptersTypes.Keys)
            {
                RtfAdapter adapter = (RtfAdapter)Activator.CreateInstance((Type)AdaptersTypes[controlType]);
                Adapters.Add(controlType, adapter);
            }
        }
    }
}
