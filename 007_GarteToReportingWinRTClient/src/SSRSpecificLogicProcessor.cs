/*
 * Prepares the service connection for SSR reports. The constructor builds one BasicHttpBinding
 * that allows cookies, lifts the message size limits and uses ten-minute timeouts.
 * UpdateDocumentManager pairs that binding with an endpoint built from ServiceURL and gives the
 * manager a new RemoteServiceTransport. ServiceURL must therefore be set before
 * UpdateDocumentManager is called.
 */
namespace GarteTo.Reporting.WinRT.Client {
    using System;
    using GarteTo.Reporting.WinRT.Client.Managing;
    using GarteTo.Reporting.WinRT.Client.Transport;
    using GarteTo.WinRT.Viewer;
    using GarteTo.WinRT.Viewer.Managing;
    using GarteTo.WinRT.Viewer.Model;
    using System.ServiceModel;
    using System.ServiceModel.Channels;
    
    internal class SSRSpecificLogicProcessor : SpecificLogicProcessor {
        
        Binding _binding;
        string _serviceURL;
        
        public string ServiceURL {
            get {
                return _serviceURL;
            }
            set {
                // Raises the change notification only when the value really changes, so assigning
                // the same URL again notifies no listeners.
                if ((_serviceURL != value)) {
                    _serviceURL = value;
                    this.NotifyPropertyChanged("ServiceURL");
                }
            }
        }
        
        public override DocumentManagerBase CreateDocumentManager() {
            return new DocumentManager();
        }
        
        public override DocumentManagerBase CreateDocumentManager(DocumentManagerBase instance) {
            return new DocumentManager(instance);
        }
        
        public override void UpdateDocumentManager(DocumentManagerBase documentManager) {
            // ServiceURL must already hold an absolute address, because the endpoint is built from
            // it and the scheme check below reads it.
            EndpointAddress endpoint = new EndpointAddress(ServiceURL);
            string url = ServiceURL;
            if (_binding is BasicHttpBinding) {
                ((BasicHttpBinding)(_binding)).Security.Mode = url.StartsWith("https://") ? BasicHttpSecurityMode.Transport : BasicHttpSecurityMode.None;
            }
            // The as-cast gives null for a manager of any other type, and the next line then
            // throws NullReferenceException.
            DocumentManager manager = (documentManager as DocumentManager);
            manager.Client = new RemoteServiceTransport(_binding, endpoint);
        }
        
        /// <summary>
        /// Only the constructor assigns _binding, and it always sets a non-null value, so this
        /// returns true.
        /// </summary>
        public override bool CheckCanRenderReport() {
            return !(_binding == null);
        }
        
        public override bool HasParameters(DocumentManagerBase documentManager) {
            return (documentManager as DocumentManager).HasParameters();
        }
        
        public override bool HasCredentials(DocumentManagerBase documentManager) {
            return false;
        }
        
        public SSRSpecificLogicProcessor() {
            BasicHttpBinding binding = new BasicHttpBinding();
            binding.AllowCookies = true;
            // int.MaxValue removes the default size caps on received messages and buffers.
            binding.MaxReceivedMessageSize = int.MaxValue;
            binding.MaxBufferSize = int.MaxValue;
            // TimeSpan(0, 10, 0) is ten minutes, used for close, open, send and receive alike.
            binding.CloseTimeout = new System.TimeSpan(0, 10, 0);
            binding.OpenTimeout = new System.TimeSpan(0, 10, 0);
            binding.SendTimeout = new System.TimeSpan(0, 10, 0);
            binding.ReceiveTimeout = new System.TimeSpan(0, 10, 0);
            _binding = binding;
        }
    }
}
