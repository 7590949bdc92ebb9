/*
 * Adds WCF service configuration for a web page client when an item template generates a .svc
 * file. ProjectItemFinishedGenerating locates or creates the project's config file, loads it as
 * XML, and calls find-or-create helpers from system.serviceModel downward, each taking the node
 * the previous one returned. It writes one service behavior, which is skipped if its name already
 * exists, a hosting environment, a service with a wsHttpBinding endpoint and a mex endpoint, and
 * one named wsHttpBinding binding. IsSSL switches metadata, mex binding and security mode to HTTPS
 * forms, and any failure is swallowed so the file stays unsaved.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Xml;
using EnvDTE;
using Microsoft.VisualStudio.OLE.Interop;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Shell.Interop;
using Microsoft.VisualStudio.TemplateWizard;

namespace Garteto.WCFItemTemplate2008
{
    /// <summary>
    /// Wizard for the web page client. It writes one wsHttpBinding endpoint and a mex endpoint.
    /// </summary>
    public class AddWebWCFServiceItem : IWizard
    {
        /// <summary>
        /// Binding name shared by WriteBinding and the primary endpoint's bindingConfiguration.
        /// Being protected, it is also visible to subclasses.
        /// </summary>
        protected const string wsHttpBindingConf = "wsHttpBindingConf";

        /// <summary>
        /// Set in RunStarted and read in ProjectItemFinishedGenerating, so the two must run in that
        /// order on the same instance.
        /// </summary>
        private Dictionary<string, string> _replacementsDictionary;
        private System.IServiceProvider _serviceProvider;
        private string _configFullPath;

        /// <summary>
        /// Chooses the HTTPS variants of metadata, mex binding and binding security when true.
        /// </summary>
        internal bool IsSSL;

        public AddWebWCFServiceItem()
        {
            IsSSL = false;
        }

        /// <summary>
        /// Used by the SSL subclass to enable HTTPS output.
        /// </summary>
        public AddWebWCFServiceItem(bool isSSL)
        {
            IsSSL = isSSL;
        }

        public void RunStarted(object automationObject, 
            Dictionary<string, string> replacementsDictionary, 
            WizardRunKind runKind,
            object[] customParams)
        {
            // Only the replacement values are kept; the other arguments are ignored.
            _replacementsDictionary = replacementsDictionary;
        }

        public bool ShouldAddProjectItem(string filePath)
        {
            // All template files are added.
            return true;
        }

        /// <summary>
        /// Only .svc items trigger the config update. The helper calls below must keep their
        /// parent-before-child order because each needs the node produced by the previous one.
        /// </summary>
        public void ProjectItemFinishedGenerating(ProjectItem projectItem)
        {
            if (projectItem.Name.EndsWith(".svc"))
            {
                try
                {
                    // Turns the DTE object into a service provider so IVsSolution can be requested
                    // from the shell.
                    _serviceProvider = new ServiceProvider((Microsoft.VisualStudio.OLE.Interop.IServiceProvider)projectItem.DTE);

                    var solution = _serviceProvider.GetService(typeof (IVsSolution)) as IVsSolution;
                    IVsHierarchy hierarchy = null;
                    solution.GetProjectOfUniqueName(projectItem.ContainingProject.UniqueName, out hierarchy);
                    // Yields null if the project hierarchy lacks IVsProjectSpecialFiles. The
                    // GetFile call then throws and is swallowed by the empty catch.
                    var projectSpecialFiles = hierarchy as IVsProjectSpecialFiles;
                    uint itemId = 2;
                    uint foundItemId;
                    // If there is no existing config file, the path comes back null or names a file
                    // that is not there, and the lookup is repeated with the create flag set.
                    projectSpecialFiles.GetFile((int) __PSFFILEID.PSFFILEID_AppConfig, itemId, out foundItemId, out _configFullPath);
                    if (_configFullPath == null || !System.IO.File.Exists(_configFullPath))
                    {
                        // The create flag is ORed into the value passed before, so both sets of
                        // bits reach the second call.
                        itemId = itemId | (uint)__PSFFLAGS.PSFF_CreateIfNotExist;
                        projectSpecialFiles.GetFile((int)__PSFFILEID.PSFFILEID_AppConfig, itemId, out foundItemId, out _configFullPath);
                    }

                    string serviceRootNamespace = _replacementsDictionary["$rootnamespace$"];
                    string serviceName = _replacementsDictionary["$safeitemrootname$"];
                    string fileName = projectItem.Name;
                    // With root namespace "MyApp" and item "Report", this gives
                    // "MyApp.ReportBehavior". It names the service behavior and is reused as the
                    // service's behaviorConfiguration.
                    string behabiorName = string.Format("{0}.{1}{2}", serviceRootNamespace, serviceName, "Behavior");

                    var config = new XmlDocument();
                    // Load throws for a missing or malformed file, which ends the update with no
                    // save.
                    config.Load(_configFullPath);

                    XmlNode systemServiceModel;
                    // Creates system.serviceModel under the root element if the document has none
                    // anywhere.
                    WriteSystemServiceModel(config, out systemServiceModel);
                    XmlNode behaviors;
                    WriteBehaviors(config, systemServiceModel, out behaviors);
                    XmlNode serviceBehaviors;
                    WriteServiceBehaviors(config, behaviors, out serviceBehaviors);
                    // Adds the service behavior only when no behavior of the same name already
                    // exists under serviceBehaviors.
                    WriteBehavior(config, serviceBehaviors, behabiorName);
                    // Leaves an existing serviceHostingEnvironment untouched; only a newly created
                    // one gets aspNetCompatibilityEnabled.
                    WriteServiceHostingEnvironment(config, systemServiceModel);
                    XmlNode services;
                    WriteServices(config, systemServiceModel, out services);
                    // As in the browser-plugin wizard, the service name is the namespace-qualified
                    // type, for example "MyApp.Report". A new service element is appended on every
                    // run.
                    WriteService(config, services, behabiorName, string.Format("{0}.{1}", serviceRootNamespace, serviceName));
                    XmlNode bindings;
                    WriteBindings(config, systemServiceModel, out bindings);
                    XmlNode wsHttpBinding;
                    // Finds or creates the wsHttpBinding section and then adds the named binding
                    // to it, skipping the binding if it already exists.
                    WriteWsHttpBinding(config, bindings, "wsHttpBinding", out wsHttpBinding);
                    WriteBinding(config, wsHttpBinding, wsHttpBindingConf);

                    // Reached only when every step succeeded. The following catch discards any
                    // exception without reporting it, so a failed run leaves the file unchanged
                    // and gives no message.
                    config.Save(_configFullPath);
                }
                catch (Exception)
                {
                }
            }
        }

        public void RunFinished()
        {
        }

        public void BeforeOpeningFile(ProjectItem projectItem)
        {
        }

        public void ProjectFinishedGenerating(Project project)
        {
        }

        /// <summary>
        /// The "//" path searches the whole document. When absent, the element is appended as the
        /// last child of the root element.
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
        /// Bare-name lookup checks direct children only. The first match is reused; otherwise an
        /// empty element is appended. WriteServiceBehaviors, WriteServices and WriteBindings follow
        /// the same pattern.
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
        /// Skips adding the behaviour when a behavior child already carries this name.
        /// </summary>
        private void WriteBehavior(XmlDocument xmldoc, XmlNode serviceBehaviors, string serviceBehaviorName)
        {
            XmlNode templateBehavior;
            // Finds the first direct behavior child whose name attribute equals
            // serviceBehaviorName.
            templateBehavior = serviceBehaviors.SelectSingleNode(string.Format("behavior[@name='{0}']", serviceBehaviorName));
            if (templateBehavior != null)
            {
                if (templateBehavior.Attributes != null && templateBehavior.Attributes.Count > 0)
                {
                    var name = templateBehavior.Attributes["name"].Value;
                    // An exact ordinal match returns early, so repeated runs for the same item
                    // keep a single behavior.
                    if (!string.IsNullOrEmpty(name) && name.Equals(serviceBehaviorName))
                    {
                        return;
                    }
                }
            }

            //behavior configuration..
            templateBehavior = xmldoc.CreateElement("behavior");
            // The new behavior goes after any existing ones.
            serviceBehaviors.AppendChild(templateBehavior);
            var nameAttr = CreateAttribute(xmldoc, "name", serviceBehaviorName);
            templateBehavior.Attributes.Append(nameAttr);

            //service metadata
            XmlNode serviceMetadata = xmldoc.CreateElement("serviceMetadata");
            templateBehavior.AppendChild(serviceMetadata);

            // Writes httpsGetEnabled for SSL and httpGetEnabled otherwise; only one of the two is
            // ever set.
            if (IsSSL)
            {
                nameAttr = CreateAttribute(xmldoc, "httpsGetEnabled", "true");
            }
            else
            {
                nameAttr = CreateAttribute(xmldoc, "httpGetEnabled", "true");
            }
            serviceMetadata.Attributes.Append(nameAttr);

            //service debug
            XmlNode serviceDebug = xmldoc.CreateElement("serviceDebug");
            templateBehavior.AppendChild(serviceDebug);
            // Enables exception detail in faults for every behavior this wizard creates.
            nameAttr = CreateAttribute(xmldoc, "includeExceptionDetailInFaults", "true");
            serviceDebug.Attributes.Append(nameAttr);

            //end behavior configuration...
        }

        /// <summary>
        /// Adds aspNetCompatibilityEnabled="true" only to a newly created element.
        /// </summary>
        private void WriteServiceHostingEnvironment(XmlDocument xmldoc, XmlNode systemServiceModel)
        {
            XmlNode serviceHostingEnvironment = systemServiceModel.SelectSingleNode("serviceHostingEnvironment");
            if (serviceHostingEnvironment == null)
            {
                serviceHostingEnvironment = xmldoc.CreateElement("serviceHostingEnvironment");
                systemServiceModel.AppendChild(serviceHostingEnvironment);
                var nameAttr = CreateAttribute(xmldoc, "aspNetCompatibilityEnabled", "true");
                serviceHostingEnvironment.Attributes.Append(nameAttr);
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
        /// Builds one service element with the wsHttpBinding endpoint followed by the mex endpoint.
        /// It is appended even when a service with this name already exists.
        /// </summary>
        private void WriteService(XmlDocument xmldoc, XmlNode services,
            string behaviorConfiguration, string name)
        {
            var service = xmldoc.CreateElement("service");
            services.AppendChild(service);
            var nameAttr = CreateAttribute(xmldoc, "behaviorConfiguration", behaviorConfiguration);
            service.Attributes.Append(nameAttr);

            nameAttr = CreateAttribute(xmldoc, "name", name);
            service.Attributes.Append(nameAttr);

            service.AppendChild(GetEndpoint(xmldoc));
            service.AppendChild(GetEndpointMex(xmldoc));
        }

        /// <summary>
        /// Primary endpoint at the service's base address (empty address), with a dns identity of
        /// localhost.
        /// </summary>
        private XmlNode GetEndpoint(XmlDocument xmldoc)
        {
            var endpoint = xmldoc.CreateElement("endpoint");

            var nameAttr = CreateAttribute(xmldoc, "address", "");
            endpoint.Attributes.Append(nameAttr);

            nameAttr = CreateAttribute(xmldoc, "binding", "wsHttpBinding");
            endpoint.Attributes.Append(nameAttr);

            // Must equal the name WriteBinding writes, which the shared constant ensures.
            nameAttr = CreateAttribute(xmldoc, "bindingConfiguration", wsHttpBindingConf);
            endpoint.Attributes.Append(nameAttr);

            // The contract is a fixed interface name and does not depend on the generated service
            // name.
            nameAttr = CreateAttribute(xmldoc, "contract", "GarteTo.Reporting.WebViewer.Server.IReportService");
            endpoint.Attributes.Append(nameAttr);

            var identity = xmldoc.CreateElement("identity");
            endpoint.AppendChild(identity);
            var dns = xmldoc.CreateElement("dns");
            identity.AppendChild(dns);

            nameAttr = CreateAttribute(xmldoc, "value", "localhost");
            dns.Attributes.Append(nameAttr);

            return endpoint;
        }

        /// <summary>
        /// Metadata exchange endpoint at "mex", whose binding follows IsSSL to match the
        /// serviceMetadata attribute.
        /// </summary>
        private XmlNode GetEndpointMex(XmlDocument xmldoc)
        {
            //<endpoint address="mex" binding="mexHttpBinding" contract="IMetadataExchange" />
            var node = xmldoc.CreateElement("endpoint");

            var nameAttr = CreateAttribute(xmldoc, "address", "mex");
            node.Attributes.Append(nameAttr);

            // mexHttpsBinding for SSL, mexHttpBinding otherwise.
            if (IsSSL)
            {
                nameAttr = CreateAttribute(xmldoc, "binding", "mexHttpsBinding");
            }
            else
            {
                nameAttr = CreateAttribute(xmldoc, "binding", "mexHttpBinding");
            }
            node.Attributes.Append(nameAttr);

            nameAttr = CreateAttribute(xmldoc, "contract", "IMetadataExchange");
            node.Attributes.Append(nameAttr);

            return node;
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
        /// type is both the element searched for and the one created, here "wsHttpBinding". The
        /// format string "{0}" leaves it unchanged.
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
        /// Adds a named binding with Transport security when IsSSL is set, otherwise None, unless a
        /// binding child already carries this name.
        /// </summary>
        private void WriteBinding(XmlDocument xmldoc, XmlNode parent,
            string nameValue)
        {
            XmlNode templateBinding;
            // Looks for the first direct binding child whose name attribute equals nameValue. If
            // found with the same name, the method returns without adding anything.
            templateBinding = parent.SelectSingleNode(string.Format("binding[@name='{0}']", nameValue));
            if (templateBinding != null)
            {
                if (templateBinding.Attributes != null && templateBinding.Attributes.Count > 0)
                {
                    var name = templateBinding.Attributes["name"].Value;
                    if (!string.IsNullOrEmpty(name) && name.Equals(nameValue))
                    {
                        return;
                    }
                }
            }

            // New bindings are appended after any existing ones in the section.
            templateBinding = xmldoc.CreateElement("binding");
            parent.AppendChild(templateBinding);

            var nameAttr = CreateAttribute(xmldoc, "name", nameValue);
            templateBinding.Attributes.Append(nameAttr);

            //security
            if (IsSSL)
            {
                // Transport security for SSL; otherwise None, so no message security is ever
                // written.
                templateBinding.AppendChild(GetSecurity(xmldoc, SecurityMode.Transport));
            }
            else
            {
                templateBinding.AppendChild(GetSecurity(xmldoc, SecurityMode.None));
            }
            //end binding name...
        }

        private XmlNode GetSecurity(XmlDocument xmldoc, SecurityMode mode)
        {
            //<security mode="None">
            XmlNode security = xmldoc.CreateElement("security");

            // The enum's ToString gives the member name, "Transport" or "None".
            var nameAttr = CreateAttribute(xmldoc, "mode", mode.ToString());
            security.Attributes.Append(nameAttr);
            return security;
        }

        /// <summary>
        /// Attributes are created from xmldoc so they can be appended to its elements.
        /// </summary>
        private XmlAttribute CreateAttribute(XmlDocument xmldoc,
            string name, string value)
        {
            var nameAttr = xmldoc.CreateAttribute(name);
            nameAttr.Value = value;
            return nameAttr;
        }
    }

    /// <summary>
    /// Parameterless type whose instances have IsSSL set, so a template can select the HTTPS
    /// configuration by naming this class.
    /// </summary>
    public class AddWebWCFServiceItemSSL : AddWebWCFServiceItem
    {
        public AddWebWCFServiceItemSSL():base(true)
        {
        }
    }
}
