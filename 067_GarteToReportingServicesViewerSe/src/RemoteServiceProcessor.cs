/*
 * Supplies the ServiceProcessor base with what it needs from the hosting server: connection
 * settings, parameter storage, a report cache, a trial flag and a logger. Settings come from a
 * delegate given at construction, and cache reads and writes go through the injected IReportCache.
 * Device info for rendering and HTML export is filled with addresses built from the current
 * request. Those addresses come from the ASP.NET context when present, otherwise from the WCF
 * message. A non-empty ReportServiceResourcesURL in configuration takes priority over the request
 * address.
 */
using System;
using System.ServiceModel;
using System.Web;

using GarteTo.ReportingServices.Viewer.Core;

namespace GarteTo.ReportingServices.Viewer.Server
{
    class RemoteServiceProcessor : ServiceProcessor
    {
        private Func<ReportingServicesConnectionSettings> _getSettingsFunc;
        private IParametersStorage _parametersStorage;
        private bool _isTrial;
        
        public RemoteServiceProcessor()
        {
        }

        private IReportCache _reportCache;
        
        public RemoteServiceProcessor(Func<ReportingServicesConnectionSettings> getSettingsFunc, IParametersStorage parametersStorage, IReportCache reportCache, ReportServiceRemote service)
        {
            _getSettingsFunc = getSettingsFunc;
            _parametersStorage = parametersStorage;
            _reportCache = reportCache;
            // The trial flag is fixed at construction; a null service counts as not trial.
            _isTrial = (service!=null) && service.IsTrialLicence;
        }

        protected override bool CheckIsTrialLicence()
        {
            return _isTrial;
        }

        protected override ReportingServicesConnectionSettings GetServiceSettings()
        {
            // The delegate is invoked on every call, so each request sees the settings it returns
            // at that moment.
            return _getSettingsFunc.Invoke();
        }

        protected override IParametersStorage GetParametersStorage()
        {
            return _parametersStorage;
        }

        protected override Document GetDocumentFromCache(string id)
        {
            // Documents and executions share one id space, since both lookups read through
            // GetDocumentFromCache; the "as" cast yields null when the entry under the id is of
            // the other type or missing.
            return _reportCache.GetDocumentFromCache(id) as Document;
        }

        protected override ExecutionCacheObject GetExecutionFromCache(string id)
        {
            return _reportCache.GetDocumentFromCache(id) as ExecutionCacheObject;
        }

        protected override void ReplaceDocumentInCache(string id, Document document)
        {
            // Deleting and then adding under the same id makes the new document the entry for that
            // id.
            _reportCache.DeleteFromCache(id);
            _reportCache.AddDocumentToCache(id, document);
        }

        protected override void ReplaceExecutionInCache(string id, ExecutionCacheObject executionInfo)
        {
            _reportCache.DeleteFromCache(id);
            _reportCache.AddExecutionToCache(id, executionInfo);
        }

        protected override ILogger GetLogger()
        {
            // A new bridge is made per call; it holds no state and forwards to the static
            // CoreLogger.
            return new CoreLoggerBridge();
        }

        private class CoreLoggerBridge : ILogger
        {
            #region ILogger Members

            public void WriteInfo(string scope, string message)
            {
                CoreLogger.Info(scope, message);
            }

            public void WriteError(string scope, Exception error)
            {
                CoreLogger.Error(scope, error);
            }

            #endregion
        }

        /// <summary>
        /// Gets the general information about device.
        /// </summary>
        /// <param name="deviceInfo">The device info to fill.</param>
        protected override void GetDeviceInfo(DeviceInfoBuilder deviceInfo)
        {
            base.GetDeviceInfo(deviceInfo);
            // The base fills general device info first; the entries below are added or overwritten
            // after it.
            String mServiceUri = String.Empty;

            // Outside ASP.NET the address is taken from the To header of the incoming WCF message.
            if (HttpContext.Current != null)
            {
                mServiceUri = HttpContext.Current.Request.Url.AbsoluteUri;
            }
            else
            {
                mServiceUri = OperationContext.Current.RequestContext.RequestMessage.Headers.To.AbsoluteUri;
            }

            // The section is null when the configuration has no such section, so each level is
            // checked before the value is read.
            if (ServicesConfigurationManager.ServicesConfigurationSection != null &&
                ServicesConfigurationManager.ServicesConfigurationSection.ReportServiceResourcesURLConfigurationElement != null &&
                !string.IsNullOrEmpty(ServicesConfigurationManager.ServicesConfigurationSection.ReportServiceResourcesURLConfigurationElement.Value))
            {
                mServiceUri = ServicesConfigurationManager.ServicesConfigurationSection.ReportServiceResourcesURLConfigurationElement.Value;
            }
            
            deviceInfo["WCFServiceUrl"] =mServiceUri;
            
            // These entries give the path part, method name and query parameter names of the REST
            // endpoint that serves image and resource streams.
            deviceInfo["ResServicePart"] = "Rest";
            deviceInfo["ResMethodName"] = "GetImageStream";
            deviceInfo["ResExecutionIDName"] = "id";
            deviceInfo["ResResourceIDName"] = "resourceId";
        }

        protected override void GetExportDeviceInfo(ExportsEnum exportFormat, string id, DeviceInfoBuilder deviceInfo)
        {
            base.GetExportDeviceInfo(exportFormat, id, deviceInfo);
            if (exportFormat == ExportsEnum.Html)
            {
                // Outside ASP.NET the request's address is the WCF message's To header, as in
                // GetDeviceInfo.
                Uri uri = HttpContext.Current != null ? HttpContext.Current.Request.Url : OperationContext.Current.RequestContext.RequestMessage.Headers.To;
                string resourceUri = uri.ToString();

                if (ServicesConfigurationManager.ServicesConfigurationSection != null &&
                ServicesConfigurationManager.ServicesConfigurationSection.ReportServiceResourcesURLConfigurationElement != null &&
                !string.IsNullOrEmpty(ServicesConfigurationManager.ServicesConfigurationSection.ReportServiceResourcesURLConfigurationElement.Value))
                {
                    resourceUri = String.Format("{0}/{1}",
                       ServicesConfigurationManager.ServicesConfigurationSection.ReportServiceResourcesURLConfigurationElement.Value,
                       uri.Segments[uri.Segments.Length - 2]);
                }
                else
                {
                    if ((uri.Segments.Length > 2) && (uri.Segments[uri.Segments.Length - 2].ToUpper() == "REST/"))
                    {
                        int index = resourceUri.IndexOf(uri.Segments[uri.Segments.Length - 1]);
                        resourceUri = resourceUri.Substring(0, index);
                    }
                    else
                    {
                        resourceUri += "/REST/";
                    }
                }

                // The ampersands are written as &amp; because the value goes into device info XML,
                // and a new GUID per export keeps image addresses from being reused between
                // exports.
                string streamRoot = String.Format(
                    "{0}GetHtmlImage?executionId={1}&amp;guid={2}&amp;imageId=",
                    resourceUri,
                    id,
                    Guid.NewGuid().ToString());

                // Resource images use the same base address and have no execution id or GUID, so
                // their address ends at imageId=.
                string resourceStreamRoot = String.Format("{0}GetResourceImage?imageId=", resourceUri);
                deviceInfo["StreamRoot"] = streamRoot;
                deviceInfo["ResourceStreamRoot"] = resourceStreamRoot;
            }
        }
    }
}
