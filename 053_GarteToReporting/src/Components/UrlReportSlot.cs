using System.Net;
using GarteTo.Reporting.DOM;
using System.ComponentModel;
using GarteTo.Framework.Serialization;

namespace GarteTo.Reporting.Components 
{
    /// <summary>
    /// Represents an element from <see cref="ReportSlotCollection"/> that provides a reference in report base model.
    /// </summary>
    public class UrlReportSlot : ReportSlot 
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="UrlReportSlot"/> class.
        /// </summary>
        public UrlReportSlot(IContainer container) 
        {
            // Registering with the container lets the container dispose this slot together with
            // its other components.
            container.Add(this);
            InitializeComponent();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UrlReportSlot"/> class.
        /// </summary>
        public UrlReportSlot() 
        {
            InitializeComponent();
        }

        private Container components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing ) 
        {
            if( disposing ) 
            {
                if(components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() 
        {
            components = new Container();
        }
        #endregion


        /// <summary>
        /// Starts empty, so LoadReport fails until a real address is set.
        /// </summary>
        private string url = string.Empty;

        /// <summary>
        /// Contains URL (Universal Resource Locator) of resource.
        /// </summary>
        public string Url 
        {
            get { return this.url; }
            set { this.url = value; }
        }

        /// <summary>
        /// Loads report by <see cref="UrlReportSlot.url"/> and returns the loaded <see cref="Document"/>.
        /// </summary>
        /// <returns>Loaded by URL report.</returns>
        public override Document LoadReport() 
        {
            // The scheme in url decides which WebRequest type is created; an unsupported or
            // invalid address throws here.
            WebRequest request = WebRequest.Create(url);
            // Disposing the response also releases its stream, so the stream is read completely
            // before the block ends.
            using(WebResponse response = request.GetResponse())
            {
                System.IO.Stream responceStream = response.GetResponseStream();

                // Throws an invalid cast if the serialized root is not a Document.
                return (Document)XSerializationManager.Read(responceStream);
            }
        }

        /// <summary>
        /// Save is not supported for <see cref="UrlReportSlot"/>.
        /// </summary>
        public override void SaveReport(Document document) 
        {
            //we CAN NOT save report to a web address
        }

        /// <summary>
        /// Returns false.
        /// </summary>
        public override bool SupportsSaving 
        {
            // Callers should check this before calling SaveReport, because SaveReport silently
            // does nothing.
            get { return false; } // by the reason described in SaveReport header comment
        }
    }
}
