/*
 * When a .svc item is added through an item template, this Visual Studio wizard opens the
 * project's application configuration file and merges WCF settings into its system.serviceModel
 * section: a SOAP endpoint on basicHttpBinding, a metadata endpoint and a REST endpoint on
 * webHttpBinding. RunStarted stores the template's replacement values, and
 * ProjectItemFinishedGenerating uses them to name a service behavior and a service. It then walks
 * down the XML tree through helpers that each find a child element or create and append it,
 * handing that node to the next helper. The SecurityMode field, fixed at construction, decides
 * whether the plain HTTP settings, the HTTPS settings or both are written. The document is saved
 * back to the same path only if every step succeeds; otherwise the exception is shown in a message
 * box.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using EnvDTE;
using Microsoft.VisualStudio.OLE.Interop;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Shell.Interop;
using Microsoft.VisualStudio.TemplateWizard;

namespace Garteto.WCFItemTemplate
{
    public class AddSLWCFServiceItem : IWizard
    {
        /// <summary>
        /// Name shared by the REST endpoint's behaviorConfiguration and the endpoint behavior
        /// written under endpointBehaviors; the two must stay equal for the reference to resolve.
        /// </summary>
        private const string webBehaviorName = "webBehavior";
        /// <summary>
        /// Base name of the webHttpBinding configuration. The SSL variant appends "SSL", and
        /// EndpointRest builds the same string from this constant plus the postfix, so both places
        /// must agree.
        /// </summary>
        private const string webHttpBindingConf = "webHttpBindingConf";
        /// <summary>
        /// Base name of the basicHttpBinding configuration; Endpoint appends the same "" or "SSL"
        /// postfix, giving basicHttpBindingConf or basicHttpBindingConfSSL, the names written in
        /// ProjectItemFinishedGenerating.
        /// </summary>
        private const string basicHttpBindingConf = "basicHttpBindingConf";

        /// <summary>
        /// Stored by RunStarted and read later by ProjectItemFinishedGenerating for the
        /// $rootnamespace$ and $safeitemrootname$ values.
        /// </summary>
        private Dictionary<string, string> replacementsDictionary;
        private System.IServiceProvider serviceProvider;
        /// <summary>
        /// Full path of the configuration file, filled by IVsProjectSpecialFiles.GetFile; the
        /// document is loaded from and saved back to this path.
        /// </summary>
        private string configFullPath = null;

        /// <summary>
        /// Read by every step that writes metadata flags, endpoints or binding configurations. For
        /// Both, HasNoneSecurity and HasTransportSecurity are both true, so both sets are written.
        /// </summary>
        internal SecurityMode SecurityMode;
        /// <summary>
        /// The default mode writes only the plain HTTP settings.
        /// </summary>
        public AddSLWCFServiceItem()
        {
            SecurityMode = SecurityMode.None;
        }

        public AddSLWCFServiceItem(SecurityMode securityMode)
        {
            SecurityMode = securityMode;
        }

        public virtual void RunFinished()
        {
        }

        /// <summary>
        /// Only keeps the replacement dictionary. The wizard calls this before
        /// ProjectItemFinishedGenerating, which depends on it having been stored.
        /// </summary>
        public virtual void RunStarted(object automationObject, Dictionary<string, string> replacementsDictionary, WizardRunKind runKind, object[] customParams)
        {
            this.replacementsDictionary = replacementsDictionary;
        }

        /// <summary>
        /// Every template file is added; the .svc filter is applied later, when items finish
        /// generating.
        /// </summary>
        public bool ShouldAddProjectItem(string filePath)
        {
            return true;
        }

        public void BeforeOpeningFile(ProjectItem projectItem)
        {
        }

        public void ProjectFinishedGenerating(Project project)
        {
        }
        /// <summary>
        /// Called for each generated item. Only items whose names end in .svc trigger the
        /// configuration edit.
        /// </summary>
        public void ProjectItemFinishedGenerating(ProjectItem projectItem)
        {
            // The check is case-sensitive, so an item named with ".SVC" is skipped.
            if (!projectItem.Name.EndsWith(".svc"))
                return;

            try
            {
                // Wraps the DTE object as an OLE service provider so that Visual Studio services
                // such as IVsSolution can be requested from it.
                serviceProvider = new ServiceProvider(projectItem.DTE as Microsoft.VisualStudio.OLE.Interop.IServiceProvider);

                IVsSolution solution = serviceProvider.GetService(typeof(IVsSolution)) as IVsSolution;
                IVsHierarchy hierarchy = null;
                // Maps the containing project's unique name to its hierarchy, which is then cast
                // to IVsProjectSpecialFiles to locate the configuration file.
                solution.GetProjectOfUniqueName(projectItem.ContainingProject.UniqueName, out hierarchy);
                IVsProjectSpecialFiles specFiles = hierarchy as IVsProjectSpecialFiles;

                uint itemId;
                uint flags = (uint)__PSFFLAGS.PSFF_FullPath;

                // The first lookup asks only for the full path. The path may come back null, or
                // the file may not exist yet.
                specFiles.GetFile(unchecked((int)__PSFFILEID.PSFFILEID_AppConfig), flags, out itemId, out configFullPath);
                if (configFullPath == null || !System.IO.File.Exists(configFullPath))
                {
                    // The second call adds PSFF_CreateIfNotExist, so the project creates the file
                    // before the document below tries to load it.
                    flags = (uint)__PSFFLAGS.PSFF_CreateIfNotExist | (uint)__PSFFLAGS.PSFF_FullPath;
                    specFiles.GetFile(unchecked((int)__PSFFILEID.PSFFILEID_AppConfig), flags, out itemId, out configFullPath);
                }

                // If the template lacks either key, a KeyNotFoundException is thrown, the catch
                // block reports it and nothing is saved.
                var rootNamespace = replacementsDictionary["$rootnamespace$"];
                var projectItemName = replacementsDictionary["$safeitemrootname$"];
                var svcServiceFileName = projectItem.Name;

                // With $rootnamespace$ "MyApp" and $safeitemrootname$ "Report", this gives
                // "MyApp.ReportBehavior", used as the service behavior's name and as the service's
                // behaviorConfiguration.
                var behaviorName = string.Format("{0}.{1}{2}", rootNamespace, projectItemName, "Behavior");
                XmlDocument xmlDoc = new XmlDocument();
                // Changes stay in memory until Save at the end, so an exception in any later step
                // leaves the file on disk as it was.
                xmlDoc.Load(configFullPath);

                XmlNode systemServiceModel;
                // Each helper returns the existing element or a newly appended one, so a file that
                // already has these sections has them reused rather than duplicated.
                SystemServiceModel(xmlDoc, out systemServiceModel);
                XmlNode behaviors;
                Behaviors(xmlDoc, systemServiceModel, out behaviors);

                XmlNode serviceBehaviors;
                ServiceBehaviors(xmlDoc, behaviors, out serviceBehaviors);

                // This service behavior is appended without a name check, so adding a second item
                // with the same name yields a second behavior element with the same name.
                Behavior(xmlDoc, serviceBehaviors, behaviorName, httpGetEnabled: true, includeExceptionDetailInFaults: true);

                XmlNode endpointBehaviors;
                EndpointBehaviors(xmlDoc, behaviors, out endpointBehaviors);
                
                // The shared REST endpoint behavior is written only if no existing endpoint
                // behavior has the same name.
                Behavior(xmlDoc, endpointBehaviors, webBehaviorName);

                // Written only when absent; an existing serviceHostingEnvironment keeps its own
                // attributes.
                ServiceHostingEnvironment(xmlDoc, systemServiceModel);

                XmlNode services;
                Services(xmlDoc, systemServiceModel, out services);
                // The service name is the namespace plus the item name, for example
                // "MyApp.Report", and its behaviorConfiguration points at the behavior written
                // above.
                Service(xmlDoc, services, behaviorName, string.Format("{0}.{1}", rootNamespace, projectItemName));

                XmlNode bindings;
                Bindings(xmlDoc, systemServiceModel, out bindings);

                XmlNode webHttpBinding;
                // Finds or creates the webHttpBinding container, then adds the plain and/or SSL
                // configurations that the REST endpoints reference by name.
                HttpBinding(xmlDoc, bindings, "webHttpBinding", out webHttpBinding);
                // For Both, both conditions hold and two named configurations are added, the plain
                // one first.
                if (SecurityMode.HasNoneSecurity())
                    Binding(xmlDoc, webHttpBinding, webHttpBindingConf, isSSL: false);
                if (SecurityMode.HasTransportSecurity())
                    Binding(xmlDoc, webHttpBinding, "webHttpBindingConfSSL", isSSL: true);

                XmlNode basicHttpBinding;
                HttpBinding(xmlDoc, bindings, "basicHttpBinding", out basicHttpBinding);
                if (SecurityMode.HasNoneSecurity())
                    Binding(xmlDoc, basicHttpBinding, basicHttpBindingConf, isSSL: false);
                if (SecurityMode.HasTransportSecurity())
                    Binding(xmlDoc, basicHttpBinding, "basicHttpBindingConfSSL", isSSL: true);

                xmlDoc.Save(configFullPath);
            }
            catch (Exception ex)
            {
                // Shows the message and the stack trace. The document is not saved on this path.
                MessageBox.Show(ex.Message + "\n\n" + ex.StackTrace, "Error");
            }
        }
        /// <summary>
        /// Searches the whole document for the first system.serviceModel element and, if there is
        /// none, appends one under the root element. The return value tells whether the element
        /// already existed.
        /// </summary>
        private bool SystemServiceModel(XmlDocument xmldoc, out XmlNode serviceModelNode)
        {
            serviceModelNode = xmldoc.SelectSingleNode("//system.serviceModel");
            if (serviceModelNode == null)
            {
                serviceModelNode = xmldoc.CreateElement("system.serviceModel");
                xmldoc.DocumentElement.AppendChild(serviceModelNode);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Find-or-create pattern shared by the section helpers: only a direct child is searched,
        /// and a new element is appended last in the parent.
        /// </summary>
        private void Behaviors(XmlDocument xmldoc, XmlNode serviceModelNode, out XmlNode behaviors)
        {
            behaviors = serviceModelNode.SelectSingleNode("behaviors");
            if (behaviors == null)
            {
                behaviors = xmldoc.CreateElement("behaviors");
                serviceModelNode.AppendChild(behaviors);
            }
        }
        private void ServiceBehaviors(XmlDocument xmldoc, XmlNode behaviors, out XmlNode serviceBehaviors)
        {
            serviceBehaviors = behaviors.SelectSingleNode("serviceBehaviors");
            if (serviceBehaviors == null)
            {
                serviceBehaviors = xmldoc.CreateElement("serviceBehaviors");
                behaviors.AppendChild(serviceBehaviors);
            }
        }
        private void EndpointBehaviors(XmlDocument xmldoc, XmlNode behaviors, out XmlNode endpointBehaviors)
        {
            endpointBehaviors = behaviors.SelectSingleNode("endpointBehaviors");
            if (endpointBehaviors == null)
            {
                endpointBehaviors = xmldoc.CreateElement("endpointBehaviors");
                behaviors.AppendChild(endpointBehaviors);
            }
        }
        /// <summary>
        /// Every behavior child is checked, and the behavior is skipped if one with the same name
        /// already exists.
        /// </summary>
        private void Behavior(XmlDocument xmldoc, XmlNode endpointBehaviors, string webBehavior)
        {
            // Only direct behavior children are compared. Entries with no name or an empty name
            // never match, and the comparison is ordinal and case-sensitive.
            foreach (XmlNode existing in endpointBehaviors.SelectNodes("behavior"))
            {
                XmlAttribute nameAttribute = existing.Attributes != null ? existing.Attributes["name"] : null;
                string name = nameAttribute != null ? nameAttribute.Value : null;
                if (!string.IsNullOrEmpty(name))
                {
                    if (name.Equals(webBehavior))
                        return;
                }
            }

            // The new behavior holds one empty webHttp element, and the REST endpoint refers to it
            // through webBehaviorName.
            XmlNode behavior = xmldoc.CreateElement("behavior");
            endpointBehaviors.AppendChild(behavior);

            XmlAttribute attribute = CreateAttribute(xmldoc, "name", webBehavior);
            behavior.Attributes.Append(attribute);

            XmlNode webHttp = xmldoc.CreateElement("webHttp");
            behavior.AppendChild(webHttp);
        }
        /// <summary>
        /// Appends a service behavior with metadata publishing and fault detail. Transport sets
        /// only httpsGetEnabled, None sets only httpGetEnabled, and Both sets the two together.
        /// </summary>
        private void Behavior(XmlDocument xmldoc, XmlNode serviceBehaviors, string behaviorName, bool httpGetEnabled, bool includeExceptionDetailInFaults)
        {
            XmlNode behavior = xmldoc.CreateElement("behavior");
            serviceBehaviors.AppendChild(behavior);

            XmlAttribute attribute = CreateAttribute(xmldoc, "name", behaviorName);
            behavior.Attributes.Append(attribute);

            XmlNode serviceMetadata = xmldoc.CreateElement("serviceMetadata");
            behavior.AppendChild(serviceMetadata);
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

            XmlNode serviceDebug = xmldoc.CreateElement("serviceDebug");
            behavior.AppendChild(serviceDebug);

            attribute = CreateAttribute(xmldoc, "includeExceptionDetailInFaults", "true");
            serviceDebug.Attributes.Append(attribute);
        }
        /// <summary>
        /// Used by every writer: creates an attribute owned by this document with its value set,
        /// which the caller still has to append.
        /// </summary>
        private XmlAttribute CreateAttribute(XmlDocument xmldoc, string name, string value)
        {
            var attribute = xmldoc.CreateAttribute(name);
            attribute.Value = value;
            return attribute;
        }
        private void ServiceHostingEnvironment(XmlDocument xmldoc, XmlNode serviceModelNode)
        {
            XmlNode node = serviceModelNode.SelectSingleNode("serviceHostingEnvironment");
            if (node == null)
            {
                node = xmldoc.CreateElement("serviceHostingEnvironment");
                serviceModelNode.AppendChild(node);

                XmlAttribute attribute = CreateAttribute(xmldoc, "aspNetCompatibilityEnabled", "true");
                node.Attributes.Append(attribute);

                attribute = CreateAttribute(xmldoc, "multipleSiteBindingsEnabled", "true");
                node.Attributes.Append(attribute);
            }
        }
        private void Services(XmlDocument xmldoc, XmlNode serviceModelNode, out XmlNode services)
        {
            services = serviceModelNode.SelectSingleNode("services");
            if (services == null)
            {
                services = xmldoc.CreateElement("services");
                serviceModelNode.AppendChild(services);
            }
        }
        /// <summary>
        /// Appends a new service element on each call, with no check for an existing one. Each
        /// enabled mode adds three endpoints (SOAP, metadata, REST), so Both yields six, with the
        /// plain ones first and then the SSL ones.
        /// </summary>
        private void Service(XmlDocument xmldoc, XmlNode services, string behaviorConfiguration, string name)
        {
            XmlNode service = xmldoc.CreateElement("service");
            services.AppendChild(service);

            XmlAttribute attribute = CreateAttribute(xmldoc, "behaviorConfiguration", behaviorConfiguration);
            service.Attributes.Append(attribute);
            attribute = CreateAttribute(xmldoc, "name", name);
            service.Attributes.Append(attribute);

            if (SecurityMode.HasNoneSecurity())
            {
                // An empty postfix selects basicHttpBindingConf and webHttpBindingConf, the names
                // written for the plain case.
                service.AppendChild(Endpoint(xmldoc, string.Empty));
                service.AppendChild(EndpointMex(xmldoc, false));
                service.AppendChild(EndpointRest(xmldoc, string.Empty));
            }
            if (SecurityMode.HasTransportSecurity())
            {
                // The "SSL" postfix produces basicHttpBindingConfSSL and webHttpBindingConfSSL,
                // matching the names written for the Transport case.
                service.AppendChild(Endpoint(xmldoc, "SSL"));
                service.AppendChild(EndpointMex(xmldoc, true));
                service.AppendChild(EndpointRest(xmldoc, "SSL"));
            }
        }
        /// <summary>
        /// Builds a detached SOAP endpoint at the service's base address; the caller appends it.
        /// The contract is a fixed type name that does not depend on the item name, and the dns
        /// identity is always localhost.
        /// </summary>
        private XmlNode Endpoint(XmlDocument xmldoc, string configPostfix)
        {
            XmlNode endpoint = xmldoc.CreateElement("endpoint");

            XmlAttribute attribute = CreateAttribute(xmldoc, "address", "");
            endpoint.Attributes.Append(attribute);
            attribute = CreateAttribute(xmldoc, "binding", "basicHttpBinding");
            endpoint.Attributes.Append(attribute);
            attribute = CreateAttribute(xmldoc, "bindingConfiguration", basicHttpBindingConf + configPostfix);
            endpoint.Attributes.Append(attribute);
            attribute = CreateAttribute(xmldoc, "contract", "GarteTo.Reporting.Silverlight.Server.IReportService");
            endpoint.Attributes.Append(attribute);

            XmlNode identity = xmldoc.CreateElement("identity");
            endpoint.AppendChild(identity);
            
            XmlNode dns = xmldoc.CreateElement("dns");
            identity.AppendChild(dns);

            attribute = CreateAttribute(xmldoc, "value", "localhost");
            dns.Attributes.Append(attribute);

            return endpoint;
        }
        /// <summary>
        /// Metadata exchange endpoint at the relative address "mex". It uses the HTTPS metadata
        /// binding when isSSL is true and the HTTP one otherwise.
        /// </summary>
        private XmlNode EndpointMex(XmlDocument xmldoc, bool isSSL)
        {
            XmlNode endpoint = xmldoc.CreateElement("endpoint");

            XmlAttribute attribute = CreateAttribute(xmldoc, "address", "mex");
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

        /// <summary>
        /// REST endpoint at the relative address "rest". It is tied to the webBehavior endpoint
        /// behavior and to the webHttpBinding configuration with the same postfix, for example
        /// webHttpBindingConfSSL for "SSL".
        /// </summary>
        private XmlNode EndpointRest(XmlDocument xmldoc, string configPostfix)
        {
            XmlNode endpointRest = xmldoc.CreateElement("endpoint");

            XmlAttribute attribute = CreateAttribute(xmldoc, "address", "rest");
            endpointRest.Attributes.Append(attribute);

            attribute = CreateAttribute(xmldoc, "binding", "webHttpBinding");
            endpointRest.Attributes.Append(attribute);

            attribute = CreateAttribute(xmldoc, "contract", "GarteTo.Reporting.Silverlight.Server.IReportServiceResources");
            endpointRest.Attributes.Append(attribute);

            attribute = CreateAttribute(xmldoc, "behaviorConfiguration", webBehaviorName);
            endpointRest.Attributes.Append(attribute);

            attribute = CreateAttribute(xmldoc, "bindingConfiguration", webHttpBindingConf + configPostfix);
            endpointRest.Attributes.Append(attribute);

            return endpointRest;
        }

        private void Bindings(XmlDocument xmldoc, XmlNode serviceModelNode, out XmlNode bindings)
        {
            bindings = serviceModelNode.SelectSingleNode("bindings");
            if (bindings == null)
            {
                bindings = xmldoc.CreateElement("bindings");
                serviceModelNode.AppendChild(bindings);
            }
        }
        /// <summary>
        /// type is the element name to find or create under bindings, such as "webHttpBinding". The
        /// Format call passes it through unchanged.
        /// </summary>
        private void HttpBinding(XmlDocument xmldoc, XmlNode bindings, string type, out XmlNode httpBinding)
        {
            httpBinding = bindings.SelectSingleNode(string.Format("{0}", type));
            if (httpBinding == null)
            {
                httpBinding = xmldoc.CreateElement(type);
                bindings.AppendChild(httpBinding);
            }
        }
        /// <summary>
        /// Adds a named binding configuration unless parent already holds a binding with exactly
        /// that name (ordinal comparison), so repeated runs keep one per name. Its only child is a
        /// security element.
        /// </summary>
        private void Binding(XmlDocument xmldoc, XmlNode parent, string nameValue, bool isSSL)
        {
            foreach (XmlNode existing in parent.SelectNodes("binding"))
            {
                XmlAttribute nameAttribute = existing.Attributes != null ? existing.Attributes["name"] : null;
                if (nameAttribute != null && !string.IsNullOrEmpty(nameAttribute.Value))
                {
                    if (nameAttribute.Value.Equals(nameValue))
                    {
                        return;
                    }
                }
            }

            XmlNode binding = xmldoc.CreateElement("binding");
            parent.AppendChild(binding);

            XmlAttribute attribute = CreateAttribute(xmldoc, "name", nameValue);
            binding.Attributes.Append(attribute);

            // The security mode follows isSSL, not the wizard's own SecurityMode, which may be
            // Both.
            if (isSSL)
                binding.AppendChild(Security(xmldoc, SecurityMode.Transport));
            else
                binding.AppendChild(Security(xmldoc, SecurityMode.None));
        }
        /// <summary>
        /// The mode attribute is the enum member's name from ToString, so Transport writes
        /// "Transport" and None writes "None". The callers in this class pass only those two.
        /// </summary>
        private XmlNode Security(XmlDocument xmldoc, SecurityMode mode)
        {
            XmlNode security = xmldoc.CreateElement("security");

            XmlAttribute attribute = CreateAttribute(xmldoc, "mode", mode.ToString());
            security.Attributes.Append(attribute);

            return security;
        }
    }
}
