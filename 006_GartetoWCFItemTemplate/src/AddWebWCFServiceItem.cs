/*
 * When a .svc item has been generated, this Visual Studio item-template wizard adds a WCF service
 * on wsHttpBinding to the project's configuration file. It locates or creates the file through
 * IVsProjectSpecialFiles, loads it and walks down system.serviceModel with find-or-create helpers.
 * These write a named service behavior, the hosting environment, the service with its SOAP and
 * metadata endpoints, and the named wsHttpBinding configurations. The SecurityMode field decides
 * whether the plain variant, the SSL variant or both are written, and the document is saved only
 * if every step succeeds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using EnvDTE;
using Microsoft.VisualStudio.OLE.Interop;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Shell.Interop;
using Microsoft.VisualStudio.TemplateWizard;

namespace Garteto.WCFItemTemplate
{
    public class AddWebWCFServiceItem : IWizard
    {
        /// <summary>
        /// Base name of the wsHttpBinding configuration. GetEndpoint appends the same postfix (""
        /// or "SSL") as WriteBinding does, so each endpoint's bindingConfiguration matches a
        /// written binding.
        /// </summary>
        protected const string wsHttpBindingConf = "wsHttpBindingConf";

        /// <summary>
        /// Set in RunStarted, which the wizard calls before ProjectItemFinishedGenerating reads the
        /// two template keys from it.
        /// </summary>
        private Dictionary<string, string> _replacementsDictionary;
        private System.IServiceProvider _serviceProvider;
        /// <summary>
        /// Path returned by GetFile; the document is loaded from and saved back to it.
        /// </summary>
        private string _configFullPath;

        /// <summary>
        /// Fixed at construction: None for the parameterless constructor, and Transport or Both
        /// through the subclasses.
        /// </summary>
        internal SecurityMode SecurityMode;

        public AddWebWCFServiceItem()
        {
            SecurityMode = SecurityMode.None;
        }

        public AddWebWCFServiceItem(SecurityMode securityMode)
        {
            SecurityMode = securityMode;
        }

        public void RunStarted(object automationObject, Dictionary<string, string> replacementsDictionary, WizardRunKind runKind, object[] customParams)
        {
            _replacementsDictionary = replacementsDictionary;
        }

        public bool ShouldAddProjectItem(string filePath)
        {
            return true;
        }

        /// <summary>
        /// Only items whose names end in ".svc" (case-sensitive) trigger the configuration edit.
        /// </summary>
        public void ProjectItemFinishedGenerating(ProjectItem projectItem)
        {
            if (!projectItem.Name.EndsWith(".svc"))
                return;

            // Any exception thrown in this block is caught and dropped with no message, and the
            // file is left unsaved.
            try
            {
                _serviceProvider = new ServiceProvider(projectItem.DTE as Microsoft.VisualStudio.OLE.Interop.IServiceProvider);

                var solution = _serviceProvider.GetService(typeof (IVsSolution)) as IVsSolution;
                IVsHierarchy hierarchy = null;
                solution.GetProjectOfUniqueName(projectItem.ContainingProject.UniqueName, out hierarchy);
                var specFiles = hierarchy as IVsProjectSpecialFiles;

                uint itemId;
                uint flags = (uint) __PSFFLAGS.PSFF_FullPath;

                // The first lookup does not create the file. A null path or a missing file leads
                // to the second call, which asks the project to create it.
                specFiles.GetFile(unchecked((int) __PSFFILEID.PSFFILEID_AppConfig), flags, out itemId, out _configFullPath);
                if (_configFullPath == null || !System.IO.File.Exists(_configFullPath))
                {
                    flags = (uint) __PSFFLAGS.PSFF_CreateIfNotExist | (uint) __PSFFLAGS.PSFF_FullPath;
                    specFiles.GetFile(unchecked((int) __PSFFILEID.PSFFILEID_AppConfig), flags, out itemId, out _configFullPath);
                }

                // A missing key throws, the exception is swallowed below and nothing is written.
                var rootNamespace = _replacementsDictionary["$rootnamespace$"];
                var projectItemName = _replacementsDictionary["$safeitemrootname$"];
                var svcServiceFileName = projectItem.Name;

                // For example, "MyApp" and "Calc" give "MyApp.CalcBehavior", which the service
                // later references as its behaviorConfiguration.
                var behaviorName = string.Format("{0}.{1}{2}", rootNamespace, projectItemName, "Behavior");
                var xmlDoc = new XmlDocument();
                xmlDoc.Load(_configFullPath);

                XmlNode systemServiceModel;
                WriteSystemServiceModel(xmlDoc, out systemServiceModel);
                XmlNode behaviors;
                WriteBehaviors(xmlDoc, systemServiceModel, out behaviors);

                XmlNode serviceBehaviors;
                WriteServiceBehaviors(xmlDoc, behaviors, out serviceBehaviors);

                // This service behavior is skipped when one with the same name already exists, so
                // running the wizard twice for the same item keeps a single behavior.
                WriteBehavior(xmlDoc, serviceBehaviors, behaviorName);

                WriteServiceHostingEnvironment(xmlDoc, systemServiceModel);

                XmlNode services;
                WriteServices(xmlDoc, systemServiceModel, out services);
                // As in the Silverlight wizard, the service name is the namespace-qualified
                // type name, not the .svc file name.
                WriteService(xmlDoc, services, behaviorName, string.Format("{0}.{1}", rootNamespace, projectItemName));

                XmlNode bindings;
                WriteBindings(xmlDoc, systemServiceModel, out bindings);

                XmlNode wsHttpBinding;
                // Only a wsHttpBinding section is prepared; this wizard writes no REST endpoint
                // and no webHttpBinding settings.
                WriteWsHttpBinding(xmlDoc, bindings, "wsHttpBinding", out wsHttpBinding);
                if (SecurityMode.HasNoneSecurity())
                    WriteBinding(xmlDoc, wsHttpBinding, wsHttpBindingConf, isSSL: false);
                if (SecurityMode.HasTransportSecurity())
                    WriteBinding(xmlDoc, wsHttpBinding, "wsHttpBindingConfSSL", isSSL: true);

                // Reached only when every step above succeeded.
                xmlDoc.Save(_configFullPath);
            }
            catch (Exception)
            {
            }
        }
        public void RunFinished() { }

        public void BeforeOpeningFile(ProjectItem projectItem) { }
        public void ProjectFinishedGenerating(Project project) { }

        /// <summary>
        /// Searches the whole document for the first system.serviceModel element and appends a new
        /// one to the root element if there is none.
        /// </summary>
        private void WriteSystemServiceModel(XmlDocument xmlDoc, out XmlNode systemServiceModel)
        {
            systemServiceModel = xmlDoc.SelectSingleNode("//system.serviceModel");
            if (systemServiceModel == null)
            {
                systemServiceModel = xmlDoc.CreateElement("system.serviceModel");
                xmlDoc.DocumentElement.AppendChild(systemServiceModel);
            }
        }
        /// <summary>
        /// Same find-or-create pattern as the other section writers: only a direct child is
        /// searched, and a new element is appended last.
        /// </summary>
        private void WriteBehaviors(XmlDocument xmldoc, XmlNode systemServiceModel, out XmlNode behaviors)
        {
            behaviors = systemServiceModel.SelectSingleNode("behaviors");
            if (behaviors == null)
            {
                behaviors = xmldoc.CreateElement("behaviors");
                systemServiceModel.AppendChild(behaviors);
            }
        }
        private void WriteServiceBehaviors(XmlDocument xmldoc, XmlNode behaviors, out XmlNode serviceBehaviors)
        {
            serviceBehaviors = behaviors.SelectSingleNode("serviceBehaviors");
            if (serviceBehaviors == null)
            {
                serviceBehaviors = xmldoc.CreateElement("serviceBehaviors");
                behaviors.AppendChild(serviceBehaviors);
            }
        }
        /// <summary>
        /// Appends a service behavior unless an existing behavior already has this name.
        /// </summary>
        private void WriteBehavior(XmlDocument xmldoc, XmlNode serviceBehaviors, string serviceBehaviorName)
        {
            // The XPath picks the first behavior child whose name attribute equals
            // serviceBehaviorName. The checks below only confirm that match before returning.
            var behaviorNode = serviceBehaviors.SelectSingleNode(string.Format("behavior[@name='{0}']", serviceBehaviorName));
            if (behaviorNode != null && behaviorNode.Attributes != null && behaviorNode.Attributes.Count > 0)
            {
                var name = behaviorNode.Attributes["name"].Value;
                if (!string.IsNullOrEmpty(name))
                {
                    if (name.Equals(serviceBehaviorName))
                        return;
                }
            }

            behaviorNode = xmldoc.CreateElement("behavior");
            serviceBehaviors.AppendChild(behaviorNode);

            var attribute = CreateAttribute(xmldoc, "name", serviceBehaviorName);
            behaviorNode.Attributes.Append(attribute);

            var serviceMetadata = xmldoc.CreateElement("serviceMetadata");
            behaviorNode.AppendChild(serviceMetadata);
            // Both sets the two flags together; None sets only httpGetEnabled, and Transport sets
            // only httpsGetEnabled.
            if (SecurityMode.HasTransportSecurity())
            {
                attribute = CreateAttribute(xmldoc, "httpsGetEnabled", "true");
                serviceMetadata.Attributes.Append(attribute);
            }
            if (SecurityMode.HasNoneSecurity())
            {
                attribute = CreateAttribute(xmldoc, "httpGetEnabled", "true");
                serviceMetadata.Attributes.Append(attribute);
            }

            var serviceDebug = xmldoc.CreateElement("serviceDebug");
            behaviorNode.AppendChild(serviceDebug);

            attribute = CreateAttribute(xmldoc, "includeExceptionDetailInFaults", "true");
            serviceDebug.Attributes.Append(attribute);
        }
        /// <summary>
        /// Created only when missing; an existing element keeps its own attributes.
        /// </summary>
        private void WriteServiceHostingEnvironment(XmlDocument xmldoc, XmlNode systemServiceModel)
        {
            var node = systemServiceModel.SelectSingleNode("serviceHostingEnvironment");
            if (node == null)
            {
                node = xmldoc.CreateElement("serviceHostingEnvironment");
                systemServiceModel.AppendChild(node);

                var attribute = CreateAttribute(xmldoc, "aspNetCompatibilityEnabled", "true");
                node.Attributes.Append(attribute);

                attribute = CreateAttribute(xmldoc, "multipleSiteBindingsEnabled", "true");
                node.Attributes.Append(attribute);
            }
        }
        private void WriteServices(XmlDocument xmldoc, XmlNode systemServiceModel, out XmlNode services)
        {
            services = systemServiceModel.SelectSingleNode("services");
            if (services == null)
            {
                services = xmldoc.CreateElement("services");
                systemServiceModel.AppendChild(services);
            }
        }
        /// <summary>
        /// Always appends a new service. Each enabled mode adds a SOAP endpoint and a metadata
        /// endpoint, so Both yields four, with the plain pair before the SSL pair.
        /// </summary>
        private void WriteService(XmlDocument xmldoc, XmlNode services, string behaviorConfiguration, string name)
        {
            var service = xmldoc.CreateElement("service");
            services.AppendChild(service);

            var attribute = CreateAttribute(xmldoc, "behaviorConfiguration", behaviorConfiguration);
            service.Attributes.Append(attribute);
            attribute = CreateAttribute(xmldoc, "name", name);
            service.Attributes.Append(attribute);

            if (SecurityMode.HasNoneSecurity())
            {
                service.AppendChild(GetEndpoint(xmldoc, string.Empty));
                service.AppendChild(GetEndpointMex(xmldoc, false));
            }
            if (SecurityMode.HasTransportSecurity())
            {
                service.AppendChild(GetEndpoint(xmldoc, "SSL"));
                service.AppendChild(GetEndpointMex(xmldoc, true));
            }
        }
        /// <summary>
        /// Detached SOAP endpoint at the base address on wsHttpBinding. With the "SSL" postfix its
        /// bindingConfiguration is "wsHttpBindingConfSSL". The contract is a fixed type name, and
        /// the dns identity is always localhost.
        /// </summary>
        private XmlNode GetEndpoint(XmlDocument xmldoc, string configPostfix)
        {
            XmlNode endpoint = xmldoc.CreateElement("endpoint");

            var attribute = CreateAttribute(xmldoc, "address", "");
            endpoint.Attributes.Append(attribute);
            attribute = CreateAttribute(xmldoc, "binding", "wsHttpBinding");
            endpoint.Attributes.Append(attribute);
            attribute = CreateAttribute(xmldoc, "bindingConfiguration", wsHttpBindingConf + configPostfix);
            endpoint.Attributes.Append(attribute);
            attribute = CreateAttribute(xmldoc, "contract", "GarteTo.Reporting.WebViewer.Server.IReportService");
            endpoint.Attributes.Append(attribute);

            var identity = xmldoc.CreateElement("identity");
            endpoint.AppendChild(identity);

            var dns = xmldoc.CreateElement("dns");
            identity.AppendChild(dns);

            attribute = CreateAttribute(xmldoc, "value", "localhost");
            dns.Attributes.Append(attribute);

            return endpoint;
        }
        /// <summary>
        /// Metadata endpoint at "mex": mexHttpsBinding when isSSL is true, mexHttpBinding
        /// otherwise.
        /// </summary>
        private XmlNode GetEndpointMex(XmlDocument xmldoc, bool isSSL)
        {
            XmlNode endpoint = xmldoc.CreateElement("endpoint");

            var attribute = CreateAttribute(xmldoc, "address", "mex");
            endpoint.Attributes.Append(attribute);

            if (isSSL)
                attribute = CreateAttribute(xmldoc, "binding", "mexHttpsBinding");
            else
                attribute = CreateAttribute(xmldoc, "binding", "mexHttpBinding");
            endpoint.Attributes.Append(attribute);

            attribute = CreateAttribute(xmldoc, "contract", "IMetadataExchange");
            endpoint.Attributes.Append(attribute);

            return endpoint;
        }
        private void WriteBindings(XmlDocument xmldoc, XmlNode systemServiceModel, out XmlNode bindings)
        {
            bindings = systemServiceModel.SelectSingleNode("bindings");
            if (bindings == null)
            {
                bindings = xmldoc.CreateElement("bindings");
                systemServiceModel.AppendChild(bindings);
            }
        }
        /// <summary>
        /// Finds or creates the element named by type under bindings; the only caller passes
        /// "wsHttpBinding".
        /// </summary>
        private void WriteWsHttpBinding(XmlDocument xmldoc, XmlNode bindings, string type, out XmlNode wsHttpBinding)
        {
            wsHttpBinding = bindings.SelectSingleNode(string.Format("{0}", type));
            if (wsHttpBinding == null)
            {
                wsHttpBinding = xmldoc.CreateElement(type);
                bindings.AppendChild(wsHttpBinding);
            }
        }
        /// <summary>
        /// Skips the write when parent already has a binding with the same non-empty name (ordinal
        /// comparison), so repeated runs keep one configuration per name.
        /// </summary>
        private void WriteBinding(XmlDocument xmldoc, XmlNode parent, string nameValue, bool isSSL)
        {
            foreach (XmlNode existing in parent.SelectNodes("binding"))
            {
                var nameAttribute = existing.Attributes != null ? existing.Attributes["name"] : null;
                if (nameAttribute != null && !string.IsNullOrEmpty(nameAttribute.Value))
                {
                    if (nameAttribute.Value.Equals(nameValue))
                    {
                        return;
                    }
                }
            }

            XmlNode node = xmldoc.CreateElement("binding");
            parent.AppendChild(node);

            var attribute = CreateAttribute(xmldoc, "name", nameValue);
            node.Attributes.Append(attribute);

            // The security mode follows isSSL, not the wizard's SecurityMode, which may be Both.
            if (isSSL)
                node.AppendChild(GetSecurity(xmldoc, SecurityMode.Transport));
            else
                node.AppendChild(GetSecurity(xmldoc, SecurityMode.None));
        }
        /// <summary>
        /// Writes the enum member's name as text, so SecurityMode.Transport becomes
        /// mode="Transport".
        /// </summary>
        private XmlNode GetSecurity(XmlDocument xmldoc, SecurityMode mode)
        {
            XmlNode security = xmldoc.CreateElement("security");

            XmlAttribute attribute = CreateAttribute(xmldoc, "mode", mode.ToString());
            security.Attributes.Append(attribute);

            return security;
        }
        /// <summary>
        /// Creates an attribute owned by xmldoc with its value set; callers still have to append
        /// it.
        /// </summary>
        private XmlAttribute CreateAttribute(XmlDocument xmldoc, string name, string value)
        {
            var attribute = xmldoc.CreateAttribute(name);
            attribute.Value = value;
            return attribute;
        }
    }
}
