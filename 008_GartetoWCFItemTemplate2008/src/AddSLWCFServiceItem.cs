/*
 * Adds WCF service configuration to a project's configuration file when an item template generates
 * a .svc file. ProjectItemFinishedGenerating drives the work: it gets the config path from the
 * project hierarchy, loads the file as XML and calls find-or-create helpers in parent-to-child
 * order, since each helper needs the node returned by the one before. Behavior and binding names
 * are shared through constants, so the names the endpoints refer to match the elements written
 * elsewhere. IsSSL, set by whichever constructor is used, switches the metadata attribute, the mex
 * binding and the binding security mode to their HTTPS forms.
 */
using System;
using System.ServiceModel;
using System.Collections.Generic;
using EnvDTE;
using Microsoft.VisualStudio.Shell.Interop;
using Microsoft.VisualStudio.Shell;
using System.Windows.Forms;
using Microsoft.VisualStudio.TemplateWizard;
using Microsoft.VisualStudio.OLE.Interop;
using System.Xml;

namespace Garteto.WCFItemTemplate2008
{
    /// <summary>
    /// Implements the template wizard callbacks. The replacement values stored by RunStarted are
    /// read later in ProjectItemFinishedGenerating, so RunStarted must have run on the same
    /// instance first.
    /// </summary>
    public class AddSLWCFServiceItem : IWizard
    {
        /// <summary>
        /// Name of the endpoint behavior that holds webHttp. The rest endpoint's
        /// behaviorConfiguration uses the same constant, so the two always match.
        /// </summary>
        private const string webBehaviorName = "webBehavior";
        /// <summary>
        /// Binding name written under webHttpBinding and referenced by the rest endpoint's
        /// bindingConfiguration.
        /// </summary>
        private const string webHttpBindingConf = "webHttpBindingConf";
        /// <summary>
        /// Binding name written under basicHttpBinding and referenced by the primary endpoint's
        /// bindingConfiguration.
        /// </summary>
        private const string basicHttpBindingConf = "basicHttpBindingConf";

        /// <summary>
        /// Template replacement values saved in RunStarted. A missing $rootnamespace$ or
        /// $safeitemrootname$ key throws KeyNotFoundException, which the catch block in
        /// ProjectItemFinishedGenerating reports.
        /// </summary>
        private Dictionary<string, string> replacementsDictionary;
        private System.IServiceProvider serviceProvider;
        /// <summary>
        /// Filled through the out parameter of IVsProjectSpecialFiles.GetFile. It is then loaded
        /// from and saved back to.
        /// </summary>
        private string configFullPath;

        /// <summary>
        /// When true, the generated config uses httpsGetEnabled, mexHttpsBinding and Transport
        /// security instead of their plain HTTP forms.
        /// </summary>
        internal bool IsSSL;

        public AddSLWCFServiceItem()
        {
            IsSSL = false;
        }

        /// <summary>
        /// Used by the SSL subclass to turn on the HTTPS variants.
        /// </summary>
        public AddSLWCFServiceItem(bool IsSSL)
        {
            this.IsSSL = IsSSL;
        }

        #region IWizard Members

        public virtual void RunFinished()
        {
        }

        public virtual void RunStarted(object automationObject, Dictionary<string, string> replacementsDictionary,
            WizardRunKind runKind, object[] customParams)
        {
            // Only the dictionary is kept. The automation object, run kind and custom parameters
            // are ignored.
            this.replacementsDictionary = replacementsDictionary;
        }

        public bool ShouldAddProjectItem(string filePath)
        {
            // Every file in the template is added; none is filtered out.
            return true;
        }

        #endregion

        #region IWizard Members

        public void BeforeOpeningFile(ProjectItem projectItem)
        {
        }

        public void ProjectFinishedGenerating(Project project)
        {
        }

        /// <summary>
        /// Runs once per generated item, and only .svc items update the config. Steps in order:
        /// resolve the project hierarchy, get or create the config file, load it, add the
        /// behaviors, hosting environment, service and bindings, then save.
        /// </summary>
        public void ProjectItemFinishedGenerating(ProjectItem projectItem)
        {
            // The suffix test is ordinal-insensitive only in culture terms and is case-sensitive,
            // so a file ending in ".SVC" is skipped.
            if (projectItem.Name.EndsWith(".svc"))
            {
                try
                {
                    // Wraps the DTE object as an OLE service provider so shell services such as
                    // IVsSolution can be requested from it.
                    serviceProvider = new ServiceProvider((Microsoft.VisualStudio.OLE.Interop.IServiceProvider)projectItem.DTE);

                    IVsSolution solution = serviceProvider.GetService(typeof(IVsSolution)) as IVsSolution;
                    IVsHierarchy hierarchy = null;
                    // Maps the containing project's unique name to its hierarchy. If the hierarchy
                    // does not implement IVsProjectSpecialFiles, the cast below yields null and
                    // the GetFile call throws, which the catch block reports.
                    solution.GetProjectOfUniqueName(projectItem.ContainingProject.UniqueName, out hierarchy);
                    IVsProjectSpecialFiles projectSpecialFiles = hierarchy as IVsProjectSpecialFiles;
                    uint itemId = 2;
                    uint foundItemId;
                    projectSpecialFiles.GetFile((int)__PSFFILEID.PSFFILEID_AppConfig, itemId, out foundItemId,
                        out configFullPath);
                    // The first lookup only asks for an existing config file. A null path, or a
                    // path with no file behind it, means none exists yet, so the lookup is
                    // repeated with PSFF_CreateIfNotExist to have the project create one before it
                    // is loaded.
                    if (configFullPath == null || !System.IO.File.Exists(configFullPath))
                    {
                        // ORs the create flag into the same value, so the second call carries both
                        // the original bits and PSFF_CreateIfNotExist.
                        itemId = itemId | (uint)__PSFFLAGS.PSFF_CreateIfNotExist;
                        projectSpecialFiles.GetFile((int)__PSFFILEID.PSFFILEID_AppConfig, itemId, out foundItemId,
                            out configFullPath);
                    }

                    string serviceRootNamespace = replacementsDictionary["$rootnamespace$"];
                    string serviceName = replacementsDictionary["$safeitemrootname$"];
                    string fileName = projectItem.Name;
                    // With root namespace "Shop" and item name "Orders", this gives
                    // "Shop.OrdersBehavior". The service element's behaviorConfiguration below
                    // refers to this name.
                    string behabiorName = string.Format("{0}.{1}{2}", serviceRootNamespace, serviceName, "Behavior");

                    var config = new XmlDocument();
                    // A missing or malformed file makes Load throw. Control then goes to the catch
                    // block and nothing is saved.
                    config.Load(configFullPath);

                    XmlNode serviceModelNode;
                    // Must run before every other helper, because each of them hangs its nodes
                    // under system.serviceModel. The boolean result is not used here.
                    SystemServiceModel(config, out serviceModelNode);

                    XmlNode behaviorsNode;
                    Behaviors(config, serviceModelNode, out behaviorsNode);

                    XmlNode serviceBehaviors;
                    ServiceBehaviors(config, behaviorsNode, out serviceBehaviors);

                    // Unlike the endpoint overload, this one appends a new behavior without
                    // checking for an existing one of the same name, so running the wizard again
                    // for the same item adds another.
                    Behavior(config, serviceBehaviors, behabiorName, true, true);

                    XmlNode endpointBehaviors;
                    EndpointBehaviors(config, behaviorsNode, out endpointBehaviors);

                    // Adds the webHttp endpoint behavior only if no behavior named webBehavior
                    // exists yet.
                    Behavior(config, endpointBehaviors, webBehaviorName);

                    // Written before services and bindings. Since the helpers append, element
                    // order in the file follows this call order for newly created sections.
                    ServiceHostingEnvironment(config, serviceModelNode);

                    XmlNode services;
                    Services(config, serviceModelNode, out services);
                    // The service name is the namespace-qualified type, for example "Shop.Orders".
                    // A new service element is appended on every run.
                    Service(config, services, behabiorName, string.Format("{0}.{1}", serviceRootNamespace, serviceName));

                    XmlNode bindings;
                    Bindings(config, serviceModelNode, out bindings);
                    XmlNode webHttpBinding;
                    // Finds or creates the webHttpBinding section and then adds the named binding
                    // inside it. The basicHttpBinding pair below follows the same two steps.
                    HttpBinding(config, bindings, "webHttpBinding", out webHttpBinding);
                    Binding(config, webHttpBinding, webHttpBindingConf);
                    XmlNode basicHttpBinding;
                    HttpBinding(config, bindings, "basicHttpBinding", out basicHttpBinding);
                    Binding(config, basicHttpBinding, basicHttpBindingConf);

                    // Save is reached only if every step above succeeded, so a failure part-way
                    // leaves the file on disk unchanged.
                    config.Save(configFullPath);
                }
                catch (Exception ex)
                {
                    // Any failure, including a missing service, hierarchy or config file, is shown
                    // to the user with its stack trace rather than rethrown, so item generation
                    // itself carries on.
                    MessageBox.Show(ex.Message + "\n\n" + ex.StackTrace, "Error");
                }
            }
        }

        /// <summary>
        /// The "//" path searches the whole document, not just the root's children. When none is
        /// found, a new element is appended as the last child of the root and the method returns
        /// false; otherwise it returns true.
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
        /// SelectSingleNode with a bare name looks only at direct children and returns the first
        /// match. If there is none, an empty element is appended. The same find-or-create pattern
        /// is used for serviceBehaviors, endpointBehaviors, services and bindings.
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
        /// Adds an endpoint behaviour with a webHttp child unless one already exists under this
        /// name. The existence check looks at every behavior child with a matching name.
        /// </summary>
        private void Behavior(XmlDocument xmldoc, XmlNode endpointBehaviors, string webBehavior)
        {
            XmlNode templateBehavior;
            // Looks for a direct behavior child whose name attribute equals webBehavior; the first
            // such child is returned.
            templateBehavior = endpointBehaviors.SelectSingleNode(string.Format("behavior[@name='{0}']", webBehavior));
            if (templateBehavior != null)
            {
                if (templateBehavior.Attributes != null && templateBehavior.Attributes.Count > 0)
                {
                    // The node found by the lookup always carries the name attribute.
                    var name = templateBehavior.Attributes["name"].Value;
                    // Repeats the name comparison with ordinal string equality. When it matches,
                    // nothing is added, which makes repeated runs leave a single webBehavior.
                    if (!string.IsNullOrEmpty(name) && name.Equals(webBehavior))
                    {
                        return;
                    }
                }
            }

            // Reached when no matching behavior exists. The new element is appended after any
            // existing behaviors.
            templateBehavior = xmldoc.CreateElement("behavior");
            endpointBehaviors.AppendChild(templateBehavior);
            var nameAttr = CreateAttribute(xmldoc, "name", webBehavior);
            templateBehavior.Attributes.Append(nameAttr);
            //end behavior name...

            var webHttp = xmldoc.CreateElement("webHttp");
            templateBehavior.AppendChild(webHttp);
        }

        /// <summary>
        /// Service-behavior overload. It writes a behavior with serviceMetadata and serviceDebug
        /// children, with both enabled as "true".
        /// </summary>
        private void Behavior(XmlDocument xmldoc, XmlNode serviceBehaviors, string behaviorName,
            bool httpGetEnabled, bool includeExceptionDetailInFaults)
        {
            //behabiorconfiguration..
            XmlNode templateBehavior = xmldoc.CreateElement("behavior");
            serviceBehaviors.AppendChild(templateBehavior);
            var nameAttr = CreateAttribute(xmldoc, "name", behaviorName);
            templateBehavior.Attributes.Append(nameAttr);
            //end behavior name...

            //service metadata
            XmlNode serviceMetadata = xmldoc.CreateElement("serviceMetadata");
            templateBehavior.AppendChild(serviceMetadata);
            // Selects the metadata attribute by transport: httpsGetEnabled when IsSSL is set,
            // httpGetEnabled otherwise. Only one of the two is ever written.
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
            nameAttr = CreateAttribute(xmldoc, "includeExceptionDetailInFaults", "true");
            serviceDebug.Attributes.Append(nameAttr);
            //end service debug
        }

        /// <summary>
        /// Creates an attribute owned by xmldoc, so it can be appended to any element of that
        /// document.
        /// </summary>
        private XmlAttribute CreateAttribute(XmlDocument xmldoc,
            string name, string value)
        {
            var nameAttr = xmldoc.CreateAttribute(name);
            nameAttr.Value = value;
            return nameAttr;
        }

        /// <summary>
        /// Adds aspNetCompatibilityEnabled="true" only when the element is newly created. An
        /// existing serviceHostingEnvironment is left exactly as found, even if it lacks that
        /// attribute.
        /// </summary>
        private void ServiceHostingEnvironment(XmlDocument xmldoc, XmlNode serviceModelNode)
        {
            XmlNode serviceHostingEnvironmentNode = serviceModelNode.SelectSingleNode("serviceHostingEnvironment");
            if (serviceHostingEnvironmentNode == null)
            {
                serviceHostingEnvironmentNode = xmldoc.CreateElement("serviceHostingEnvironment");
                serviceModelNode.AppendChild(serviceHostingEnvironmentNode);
                var nameAttr = CreateAttribute(xmldoc, "aspNetCompatibilityEnabled", "true");
                serviceHostingEnvironmentNode.Attributes.Append(nameAttr);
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
        /// Builds one service element with three endpoints in this order: the primary
        /// basicHttpBinding endpoint, mex, then rest.
        /// </summary>
        private void Service(XmlDocument xmldoc, XmlNode services,
            string behaviorConfiguration, string name)
        {
            var serviceNode = xmldoc.CreateElement("service");
            services.AppendChild(serviceNode);
            var nameAttr = CreateAttribute(xmldoc, "behaviorConfiguration", behaviorConfiguration);
            serviceNode.Attributes.Append(nameAttr);

            nameAttr = CreateAttribute(xmldoc, "name", name);
            serviceNode.Attributes.Append(nameAttr);

            serviceNode.AppendChild(Endpoint(xmldoc));
            serviceNode.AppendChild(EndpointMex(xmldoc));
            serviceNode.AppendChild(EndpointRest(xmldoc));
        }

        /// <summary>
        /// Primary endpoint. The empty address places it at the service's base address, and the dns
        /// identity is set to localhost.
        /// </summary>
        private XmlNode Endpoint(XmlDocument xmldoc)
        {
            var node = xmldoc.CreateElement("endpoint");

            var nameAttr = CreateAttribute(xmldoc, "address", "");
            node.Attributes.Append(nameAttr);

            nameAttr = CreateAttribute(xmldoc, "binding", "basicHttpBinding");
            node.Attributes.Append(nameAttr);

            nameAttr = CreateAttribute(xmldoc, "bindingConfiguration", basicHttpBindingConf);
            node.Attributes.Append(nameAttr);

            // The contract is a fixed interface name and does not depend on the generated service
            // name.
            nameAttr = CreateAttribute(xmldoc, "contract", "GarteTo.Reporting.Silverlight.Server.IReportService");
            node.Attributes.Append(nameAttr);

            var identityNode = xmldoc.CreateElement("identity");
            node.AppendChild(identityNode);
            var dnsNode = xmldoc.CreateElement("dns");
            identityNode.AppendChild(dnsNode);

            nameAttr = CreateAttribute(xmldoc, "value", "localhost");
            dnsNode.Attributes.Append(nameAttr);
            //end of endpoint...

            return node;
        }

        /// <summary>
        /// Metadata exchange endpoint at the relative address "mex". Its binding follows IsSSL so
        /// that it matches the transport chosen for serviceMetadata.
        /// </summary>
        private XmlNode EndpointMex(XmlDocument xmldoc)
        {
            //<endpoint address="mex" binding="mexHttpBinding" contract="IMetadataExchange" />
            var node = xmldoc.CreateElement("endpoint");

            var nameAttr = CreateAttribute(xmldoc, "address", "mex");
            node.Attributes.Append(nameAttr);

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
            //end of endpoint...

            return node;
        }

        /// <summary>
        /// REST endpoint at the relative address "rest". It ties together the webHttp endpoint
        /// behavior and the webHttpBindingConf binding written by the other helpers.
        /// </summary>
        private XmlNode EndpointRest(XmlDocument xmldoc)
        {
            var node = xmldoc.CreateElement("endpoint");

            var nameAttr = CreateAttribute(xmldoc, "address", "rest");
            node.Attributes.Append(nameAttr);

            nameAttr = CreateAttribute(xmldoc, "binding", "webHttpBinding");
            node.Attributes.Append(nameAttr);

            nameAttr = CreateAttribute(xmldoc, "contract",
                "GarteTo.Reporting.Silverlight.Server.IReportServiceResources");
            node.Attributes.Append(nameAttr);

            nameAttr = CreateAttribute(xmldoc, "behaviorConfiguration", webBehaviorName);
            node.Attributes.Append(nameAttr);

            nameAttr = CreateAttribute(xmldoc, "bindingConfiguration", webHttpBindingConf);
            node.Attributes.Append(nameAttr);

            return node;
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
        /// type is both the element looked up and the element created, for example
        /// "webHttpBinding". The format string "{0}" yields type unchanged.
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
        /// Adds a named binding whose security mode follows IsSSL. As with Behavior, every binding
        /// child with a matching name is found by the existence check.
        /// </summary>
        private void Binding(XmlDocument xmldoc, XmlNode parent,
            string nameValue)
        {
            XmlNode templateBinding;
            // Same existence check as the endpoint Behavior overload. A matching name causes an
            // early return, so repeated runs keep one binding per name.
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

            // New bindings are appended after any existing ones inside the section.
            templateBinding = xmldoc.CreateElement("binding");
            parent.AppendChild(templateBinding);

            var nameAttr = CreateAttribute(xmldoc, "name", nameValue);
            templateBinding.Attributes.Append(nameAttr);

            //security
            if (IsSSL)
            {
                // Transport security is used for SSL; the other branch writes None, so the binding
                // never carries message security here.
                templateBinding.AppendChild(Security(xmldoc, SecurityMode.Transport));
            }
            else
            {
                templateBinding.AppendChild(Security(xmldoc, SecurityMode.None));
            }
            //end binding name...
        }

        /// <summary>
        /// mode.ToString() gives the enum member name, so the attribute is "Transport" or "None".
        /// </summary>
        private XmlNode Security(XmlDocument xmldoc, SecurityMode mode)
        {
            //<security mode="None">
            XmlNode security = xmldoc.CreateElement("security");

            var nameAttr = CreateAttribute(xmldoc, "mode", mode.ToString());
            security.Attributes.Append(nameAttr);
            return security;
        }
        #endregion
    }

    /// <summary>
    /// Gives a parameterless type whose instances have IsSSL set, so a template can name it
    /// directly to get the HTTPS configuration.
    /// </summary>
    public class AddSLWCFServiceItemSSL :AddSLWCFServiceItem
    {
        public AddSLWCFServiceItemSSL():base(true)
        {
        }
    }
}
