namespace GarteTo.Reporting.WinRT.Client.ServiceReference {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class ReportServiceResourcesClient : System.ServiceModel.ClientBase<IReportServiceResources>, IReportServiceResources {
        
        public ReportServiceResourcesClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public System.Threading.Tasks.Task<byte[]> ExportAsync(string id, string format) {
            return base.Channel.ExportAsync(id, format);
        }
        
        public System.Threading.Tasks.Task<byte[]> ExportExcelAsync(string id, string pr, string em, string ac, string pb) {
            return base.Channel.ExportExcelAsync(id, pr, em, ac, pb);
        }
        
        public System.Threading.Tasks.Task<byte[]> ExportXlsxAsync(string id, string pagesRange, string resolution, string pictureQuality, string inOnePage, string exportWithoutPageDelimiters) {
            return base.Channel.ExportXlsxAsync(id, pagesRange, resolution, pictureQuality, inOnePage, exportWithoutPageDelimiters);
        }
        
        public System.Threading.Tasks.Task<byte[]> ExportPdfAsync(string id, string pr, string ko, string cr, string iq, string co, string ef, string nlh, string apri, string acom, string acha, string acop, string dop, string cpp, string ri) {
            return base.Channel.ExportPdfAsync(id, pr, ko, cr, iq, co, ef, nlh, apri, acom, acha, acop, dop, cpp, ri);
        }
        
        public System.Threading.Tasks.Task<byte[]> PrintAsync(string id) {
            return base.Channel.PrintAsync(id);
        }
        
        public System.Threading.Tasks.Task<byte[]> GetImageAsync(string id, int pageIndex, int controlIndex) {
            return base.Channel.GetImageAsync(id, pageIndex, controlIndex);
        }
        
        public System.Threading.Tasks.Task<byte[]> GetFontAsync(string resourceKey) {
            return base.Channel.GetFontAsync(resourceKey);
        }
        
        public System.Threading.Tasks.Task<byte[]> GetResourceAsync(string culture) {
            return base.Channel.GetResourceAsync(culture);
        }
        
        public virtual System.Threading.Tasks.Task OpenAsync() {
            return System.Threading.Tasks.Task.Factory.FromAsync(((System.ServiceModel.ICommunicationObject)(this)).BeginOpen(null, null), new System.Action<System.IAsyncResult>(((System.ServiceModel.ICommunicationObject)(this)).EndOpen));
        }
        
        public virtual System.Threading.Tasks.Task CloseAsync() {
            return System.Threading.Tasks.Task.Factory.FromAsync(((System.ServiceModel.ICommunicationObject)(this)).BeginClose(null, null), new System.Action<System.IAsyncResult>(((System.ServiceModel.ICommunicationObject)(this)).EndClose));
        }
    }
}
