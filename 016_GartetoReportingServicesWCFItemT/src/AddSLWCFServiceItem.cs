/*
 * Adds a reporting service's settings to the project's configuration file when a Visual Studio
 * item template generates a .svc file. RunStarted stores the template's replacement values.
 * ProjectItemFinishedGenerating later uses them to name the service, finds or creates the config
 * file, and walks a fixed chain of XML helpers that each return the node the next one extends.
 * Most helpers reuse an existing element and create it only when it is missing, so values already
 * in the file are kept. The IsSSL flag picks the HTTPS or HTTP variant of the server URL, metadata
 * and binding settings.
 */
namespace Garteto.ReportingServices.WCFItemTemplate2008
{
   using System;
   using System.Xml;
   using System.Windows.Forms;
   using System.ServiceModel;
   using System.Collections.Generic;
   using Microsoft.VisualStudio.Shell;
   using EnvDTE;
   using Microsoft.VisualStudio.Shell.Interop;
   using Microsoft.VisualStudio.TemplateWizard;

   /// <summary>
   /// Visual Studio template wizard. Only RunStarted and ProjectItemFinishedGenerating do any work,
   /// and RunStarted must run first because the second one reads the dictionary it stores.
   /// </summary>
   public class AddSLWCFServiceItem : IWizard
   {
      /// <summary>
      /// Name shared by the endpoint behavior that holds the webHttp element and by the rest
      /// endpoint's behaviorConfiguration, so the two must stay equal.
      /// </summary>
      private const string webBehaviorName = "webBehavior";
      private const string webHttpBindingConf = "webHttpBindingConf";
      private const string basicHttpBindingConf = "basicHttpBindingConf";

      /// <summary>
      /// Used both as the configSections entry name and as the element name of the custom section
      /// it declares.
      /// </summary>
      private const string sectionName = "GarteToServices";
      private const string sectionType = "GarteTo.ReportingServices.Viewer.Server.ServicesConfigurationSection, GarteTo.ReportingServices.Viewer.Server";
      private const string sectionAllowLocation = "true";
      private const string sectionAllowDefinition = "Everywhere";

      /// <summary>
      /// Written only when the LogMode element is created; an existing LogMode keeps its own value.
      /// </summary>
      private const string logModeValue = "On";

      /// <summary>
      /// Default report server addresses. The one chosen by IsSSL is written only when the
      /// MsReportingServer element has to be created.
      /// </summary>
      private const string msReportingServerUrl = "http://localhost/reportserver/ReportExecution2005.asmx";
      private const string msReportingServerUrlSSL = "https://localhost/reportserver/ReportExecution2005.asmx";

      /// <summary>
      /// Template replacement values kept from RunStarted; ProjectItemFinishedGenerating reads
      /// $rootnamespace$ and $safeitemrootname$ from it.
      /// </summary>
      private Dictionary<string, string> replacementsDictionary;
      /// <summary>
      /// Created per .svc item from the DTE object, so Visual Studio services such as IVsSolution
      /// can be queried.
      /// </summary>
      private IServiceProvider serviceProvider;
      /// <summary>
      /// Full path of the project's config file, filled by the IVsProjectSpecialFiles lookup and
      /// then used for both Load and Save.
      /// </summary>
      string configFullPath;

      /// <summary>
      /// Selects HTTPS variants throughout: the https server URL, httpsGetEnabled metadata,
      /// mexHttpsBinding and Transport security on both bindings.
      /// </summary>
      internal bool IsSSL = false;

      /// <summary>
      /// Parameterless form for the plain HTTP template; IsSSL stays false.
      /// </summary>
      public AddSLWCFServiceItem()
      {
         this.IsSSL = false;
      }

      /// <summary>
      /// Lets a subclass with its own parameterless constructor fix the SSL mode.
      /// </summary>
      public AddSLWCFServiceItem(bool IsSSL)
      {
         this.IsSSL = IsSSL;
      }


      #region Constants

      /// <summary>
      /// Assembly-qualified type of the generated service, built once per .svc item and written to
      /// the GarteToServices/Service element.
      /// </summary>
      private string garteToServicesServiceType;

      #endregion

      #region IWizard Members

      public virtual void RunFinished()
      {
      }

      /// <summary>
      /// Keeps only the replacement dictionary; the automation object, run kind and custom
      /// parameters are ignored.
      /// </summary>
      public virtual void RunStarted(object automationObject, Dictionary<string, string> replacementsDictionary, WizardRunKind runKind, object[] customParams)
      {
         this.replacementsDictionary = replacementsDictionary;
      }

      /// <summary>
      /// Accepts every file in the template, so all items are added to the project.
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
      /// Runs once per generated item and only acts on names ending in ".svc". Any exception is
      /// caught and shown, and because Save comes last, a failure part way through leaves the file
      /// on disk unchanged.
      /// </summary>
      public void ProjectItemFinishedGenerating(ProjectItem projectItem)
      {
         // The check is case-sensitive, so an item ending in ".SVC" is skipped.
         if (projectItem.Name.EndsWith(".svc"))
         {
            try
            {
               // ServiceProvider from Microsoft.VisualStudio.Shell wraps the DTE's OLE service
               // provider, giving managed GetService access.
               serviceProvider = new ServiceProvider(projectItem.DTE as Microsoft.VisualStudio.OLE.Interop.IServiceProvider);

               uint itemId;
               // Maps the automation project back to its IVsHierarchy by unique name, because
               // special-file lookup is only available through IVsProjectSpecialFiles on the
               // hierarchy.
               IVsSolution vsSolution = serviceProvider.GetService(typeof(IVsSolution)) as IVsSolution;
               IVsHierarchy project = null;
               vsSolution.GetProjectOfUniqueName(projectItem.ContainingProject.UniqueName, out project);
               IVsProjectSpecialFiles prjSpecialFiles = project as IVsProjectSpecialFiles;
               uint flags = (uint)__PSFFLAGS.PSFF_FullPath;
               // First look up the config file without creating it; a null path, or one with no
               // file behind it, means the project has none yet.
               prjSpecialFiles.GetFile((int)__PSFFILEID.PSFFILEID_AppConfig, flags, out itemId, out configFullPath);

               // Second call adds PSFF_CreateIfNotExist, so the project gets a new config file
               // when none exists.
               if (configFullPath == null || !System.IO.File.Exists(configFullPath))
               {
                  flags = (uint)(__PSFFLAGS.PSFF_FullPath | __PSFFLAGS.PSFF_CreateIfNotExist);
                  prjSpecialFiles.GetFile((int)__PSFFILEID.PSFFILEID_AppConfig, flags, out itemId, out configFullPath);
               }

               // Loads the app.config file (web.config in web sites/web services)
               // to add the new service to it
               string service_namespace = replacementsDictionary["$rootnamespace$"];
               // The generated item's root name, e.g. "ReportService" for an item added as
               // ReportService.svc.
               string service_name = replacementsDictionary["$safeitemrootname$"];
               string service_file_name = projectItem.Name;
               // With namespace "MyApp" and item "ReportService" this yields "MyApp.ReportService,
               // MyApp", i.e. the type name followed by an assembly name taken to equal the root
               // namespace.
               garteToServicesServiceType = string.Format("{0}.{1}, {2}", service_namespace, service_name, service_namespace);


               XmlDocument doc = new XmlDocument();
               // Load throws if the file is missing or not well-formed XML; the catch below
               // reports that in a message box.
               doc.Load(configFullPath);

               // configSections/section node
               XmlNode serviceNode;
               // The section declaration is added before the custom GarteToServices element is
               // built, so the configuration system can recognise that element.
               ConfigSections(doc, out serviceNode);
               Section(doc, serviceNode, sectionName, sectionType, sectionAllowLocation, sectionAllowDefinition);

               // GarteToServices node
               XmlNode garteToServicesNode;
               GarteToServices(doc, out garteToServicesNode);

               // Sets GarteToServices/LogMode node
               LogMode(doc, garteToServicesNode, logModeValue);

               // Sets GarteToServices/Service node
               XmlNode garteToServices_ServiceNode;
               // Each step below passes the node returned by the previous one, building
               // GarteToServices/Service/MsReportingServer/Credentials; the Credentials element
               // gets empty Domain, UserName and Password values.
               GarteToServicesService(doc, garteToServicesNode, out garteToServices_ServiceNode, garteToServicesServiceType);
               
               // Sets MsReportingServer node
               XmlNode msReportingServerNode;
               // The URL only matters if MsReportingServer is created now; an existing element
               // keeps its URL whatever IsSSL is.
               if (IsSSL)
               {
                  MsReportingServer(doc, garteToServices_ServiceNode, out msReportingServerNode, msReportingServerUrlSSL);
               }
               else
               {
                  MsReportingServer(doc, garteToServices_ServiceNode, out msReportingServerNode, msReportingServerUrl);
               }

               // Sets Credentials node
               Credentials(doc, msReportingServerNode, "", "", "");

               // Sets System.ServiceModel node
               XmlNode serviceModelNode;
               // The returned flag, which says whether system.serviceModel already existed, is not
               // used here.
               SystemServiceModel(doc, out serviceModelNode);

               // Sets System.ServiceModel/behaviors node
               XmlNode behaviors, serviceBehaviors, endpointBehaviors;
               Behaviors(doc, serviceModelNode, out behaviors);

               // Sets System.ServiceModel/behaviors/serviceBehaviors node
               ServiceBehaviors(doc, behaviors, out serviceBehaviors);

               // Sets System.ServiceModel/behaviors/serviceBehaviors/behavior node
               string serviceBehavior = string.Format("{0}.{1}{2}", service_namespace, service_name, "Behavior");
               // The behavior name is namespace, item name and "Behavior" joined, e.g.
               // "MyApp.ReportServiceBehavior". The service element added after it refers to that
               // same string through behaviorConfiguration.
               Behavior(doc, serviceBehaviors, serviceBehavior, true, true);

               // Sets System.ServiceModel/behaviors/endpointBehaviors node
               EndpointBehaviors(doc, behaviors, out endpointBehaviors);

               // Sets System.ServiceModel/behaviors/endpointBehaviors/behavior node
               Behavior(doc, endpointBehaviors, webBehaviorName);

               // Sets System.ServiceModel/serviceHostingEnvironment node
               ServiceHostingEnvironment(doc, serviceModelNode);

               // Sets System.ServiceModel/services node
               XmlNode serviceRoot;
               // Both bindings below receive the same configuration names the endpoints refer to,
               // basicHttpBindingConf and webHttpBindingConf.
               Services(doc, serviceModelNode, out serviceRoot);

               // Sets System.ServiceModel/services/service node
               Service(doc, serviceRoot, serviceBehavior, string.Format("{0}.{1}", service_namespace, service_name));

               // Sets bindings node
               XmlNode bindings, httpBinding;
               Bindings(doc, serviceModelNode, out bindings);

               // Sets webHttpBinding node
               HttpBinding(doc, bindings, "webHttpBinding", out httpBinding);

               // Sets webHttpBinding/binding node
               Binding(doc, httpBinding, webHttpBindingConf);
               
               // Sets basicHttpBinding node
               HttpBinding(doc, bindings, "basicHttpBinding", out httpBinding);

               // Sets basicHttpBinding/binding node
               Binding(doc, httpBinding, basicHttpBindingConf);

               // Writes the whole document back to the same path it was loaded from.
               doc.Save(configFullPath);
            }
            catch (Exception exception)
            {
               // Errors are shown to the user rather than rethrown, so the template still finishes
               // adding the item.
               MessageBox.Show(exception.Message + "\n\n" + exception.StackTrace, "Error");
            }
         }
      }

      /// <summary>
      /// Searches the whole document for configSections. When it is missing, the new element is
      /// placed as the first child of the root, since .NET configuration requires configSections to
      /// come first.
      /// </summary>
      private void ConfigSections(XmlDocument xmldoc, out XmlNode configSectionsNode)
      {
         configSectionsNode = xmldoc.SelectSingleNode("//configSections");
         if (configSectionsNode == null)
         {
            configSectionsNode = xmldoc.CreateElement("configSections");
            // FirstChild can be a comment or whitespace node; inserting before it still makes
            // configSections the first element.
            XmlNode firstElement = xmldoc.DocumentElement.FirstChild;
            if (firstElement != null)
            {
               xmldoc.DocumentElement.InsertBefore(configSectionsNode, firstElement);
            }
            else
            {
               xmldoc.DocumentElement.AppendChild(configSectionsNode);
            }
         }
      }

      /// <summary>
      /// Adds one section declaration with name, type, allowLocation and allowDefinition
      /// attributes. An existing declaration is left untouched, even if its attributes differ.
      /// </summary>
      private void Section(XmlDocument xmldoc, XmlNode configSectionsNode, string name, string type, string allowLocation, string allowDefinition)
      {
         // The lookup is fixed to the name "GarteToServices" rather than the name parameter; it
         // matches only while sectionName keeps that value.
         XmlNode sectionNode = configSectionsNode.SelectSingleNode("section[@name=\"GarteToServices\"]");
         if (sectionNode == null)
         {
            sectionNode = xmldoc.CreateElement("section");

            sectionNode.Attributes.Append(CreateAttribute(xmldoc, "name", name));
            sectionNode.Attributes.Append(CreateAttribute(xmldoc, "type", type));
            sectionNode.Attributes.Append(CreateAttribute(xmldoc, "allowLocation", allowLocation));
            sectionNode.Attributes.Append(CreateAttribute(xmldoc, "allowDefinition", allowDefinition));

            configSectionsNode.AppendChild(sectionNode);
         }
      }

      /// <summary>
      /// Finds GarteToServices anywhere in the document; when it is missing, it is created as the
      /// last child of the root.
      /// </summary>
      private void GarteToServices(XmlDocument xmldoc, out XmlNode garteToServicesNode)
      {
         garteToServicesNode = xmldoc.SelectSingleNode("//GarteToServices");
         if (garteToServicesNode == null)
         {
            garteToServicesNode = xmldoc.CreateElement(sectionName);
            xmldoc.DocumentElement.AppendChild(garteToServicesNode);
         }
      }

      /// <summary>
      /// Find-or-create under GarteToServices, writing the value attribute only on creation.
      /// </summary>
      private void LogMode(XmlDocument xmldoc, XmlNode garteToServicesNode, string value)
      {
         XmlNode logmodeNode = garteToServicesNode.SelectSingleNode("LogMode");
         if (logmodeNode == null)
         {
            logmodeNode = xmldoc.CreateElement("LogMode");

            logmodeNode.Attributes.Append(CreateAttribute(xmldoc, "value", value));

            garteToServicesNode.AppendChild(logmodeNode);
         }
      }

      /// <summary>
      /// Reuses the first Service child when there is one. A second .svc item added later therefore
      /// keeps the earlier item's Type rather than getting an element of its own.
      /// </summary>
      private void GarteToServicesService(XmlDocument xmldoc, XmlNode garteToServicesNode, out XmlNode garteToServices_ServiceNode, string type)
      {
         garteToServices_ServiceNode = garteToServicesNode.SelectSingleNode("Service");
         if (garteToServices_ServiceNode == null)
         {
            garteToServices_ServiceNode = xmldoc.CreateElement("Service");

            garteToServices_ServiceNode.Attributes.Append(CreateAttribute(xmldoc, "Type", type));

            garteToServicesNode.AppendChild(garteToServices_ServiceNode);
         }
      }

      /// <summary>
      /// Find-or-create under the Service element, writing the Url attribute only on creation.
      /// </summary>
      private void MsReportingServer(XmlDocument xmldoc, XmlNode garteToServices_ServiceNode, out XmlNode msReportingServerNode, string url)
      {
         msReportingServerNode = garteToServices_ServiceNode.SelectSingleNode("MsReportingServer");
         if (msReportingServerNode == null)
         {
            msReportingServerNode = xmldoc.CreateElement("MsReportingServer");

            msReportingServerNode.Attributes.Append(CreateAttribute(xmldoc, "Url", url));

            garteToServices_ServiceNode.AppendChild(msReportingServerNode);
         }
      }

      /// <summary>
      /// Find-or-create under MsReportingServer; the three attributes are written only on creation.
      /// </summary>
      private void Credentials(XmlDocument xmldoc, XmlNode msReportingServerNode, string domain, string userName, string password)
      {
         XmlNode credentialsNode = msReportingServerNode.SelectSingleNode("Credentials");
         if (credentialsNode == null)
         {
            credentialsNode = xmldoc.CreateElement("Credentials");

            credentialsNode.Attributes.Append(CreateAttribute(xmldoc, "Domain", domain));
            credentialsNode.Attributes.Append(CreateAttribute(xmldoc, "UserName", userName));
            credentialsNode.Attributes.Append(CreateAttribute(xmldoc, "Password", password));

            msReportingServerNode.AppendChild(credentialsNode);
         }
      }

      /// <summary>
      /// Returns true when system.serviceModel was already present and false when it was just
      /// appended to the root.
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
      /// Find-or-create of behaviors directly under system.serviceModel; the service and endpoint
      /// behavior helpers both hang off this node.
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
      /// Endpoint behavior overload: skips when a behavior child already has this name.
      /// </summary>
      private void Behavior(XmlDocument xmldoc, XmlNode endpointBehaviors, string webBehavior)
      {
         // Exact match on the name attribute; if nothing matches, a new behavior is appended even
         // when others already exist.
         XmlNode oldBehaviorNode = endpointBehaviors.SelectSingleNode(string.Format("behavior[@name=\"{0}\"]", webBehavior));

         if (oldBehaviorNode != null)
         {
            // The extra attribute and name check can only pass for a node the select above already
            // matched, so any match leads to the early return.
            if (oldBehaviorNode.Attributes != null && oldBehaviorNode.Attributes.Count > 0)
            {
               // The behavior was selected by its "name" attribute, so the indexer finds it.
               string name = oldBehaviorNode.Attributes["name"].Value;

               if (!string.IsNullOrEmpty(name) && name.Equals(webBehavior))
               {
                  return;
               }
            }
         }

         XmlNode behaviorNode = xmldoc.CreateElement("behavior");
         endpointBehaviors.AppendChild(behaviorNode);

         XmlAttribute attribute;
         attribute = CreateAttribute(xmldoc, "name", webBehavior);
         behaviorNode.Attributes.Append(attribute);

         XmlNode webHttpNode = xmldoc.CreateElement("webHttp");
         behaviorNode.AppendChild(webHttpNode);
      }

      /// <summary>
      /// Does no lookup and appends a new behavior on every call. Both serviceMetadata and
      /// serviceDebug get the value of sectionAllowLocation, which is "true".
      /// </summary>
      private void Behavior(XmlDocument xmldoc, XmlNode serviceBehaviors, string behaviorName, bool httpGetEnabled, bool includeExceptionDetailInFaults)
      {
         XmlNode behaviorNode = xmldoc.CreateElement("behavior");
         serviceBehaviors.AppendChild(behaviorNode);

         XmlAttribute attribute;
         attribute = CreateAttribute(xmldoc, "name", behaviorName);
         behaviorNode.Attributes.Append(attribute);

         // serviceMetadata node
         XmlNode serviceMetadataNode = xmldoc.CreateElement("serviceMetadata");
         behaviorNode.AppendChild(serviceMetadataNode);

         // With SSL the metadata GET is enabled over HTTPS, matching the mexHttpsBinding endpoint
         // EndpointMex emits.
         if (IsSSL)
         {
            attribute = CreateAttribute(xmldoc, "httpsGetEnabled", sectionAllowLocation);
         }
         else
         {
            attribute = CreateAttribute(xmldoc, "httpGetEnabled", sectionAllowLocation);
         }

         serviceMetadataNode.Attributes.Append(attribute);

         // serviceDebug node
         XmlNode serviceDebugNode = xmldoc.CreateElement("serviceDebug");
         behaviorNode.AppendChild(serviceDebugNode);

         // Exception details are switched on in faults, so service errors reach callers in full.
         attribute = CreateAttribute(xmldoc, "includeExceptionDetailInFaults", sectionAllowLocation);
         serviceDebugNode.Attributes.Append(attribute);
      }

      /// <summary>
      /// Helper that every attribute in this class goes through; the attribute is created on xmldoc
      /// but not yet attached to any node.
      /// </summary>
      private XmlAttribute CreateAttribute(XmlDocument xmldoc, string name, string value)
      {
         XmlAttribute attribute = xmldoc.CreateAttribute(name);
         attribute.Value = value;
         return attribute;
      }

      /// <summary>
      /// Returns at once when serviceHostingEnvironment exists, so an existing
      /// aspNetCompatibilityEnabled setting is never overwritten.
      /// </summary>
      private void ServiceHostingEnvironment(XmlDocument xmldoc, XmlNode serviceModelNode)
      {
         if (serviceModelNode.SelectSingleNode("serviceHostingEnvironment") != null)
         {
            return;
         }

         XmlNode serviceHostEnvNode = xmldoc.CreateElement("serviceHostingEnvironment");
         serviceModelNode.AppendChild(serviceHostEnvNode);

         XmlAttribute attribute;
         attribute = CreateAttribute(xmldoc, "aspNetCompatibilityEnabled", sectionAllowLocation);
         serviceHostEnvNode.Attributes.Append(attribute);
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
      /// Appends a new service element without checking for one of the same name, then adds three
      /// endpoints in order: the base SOAP endpoint, metadata exchange and rest.
      /// </summary>
      private void Service(XmlDocument xmldoc, XmlNode services, string behaviorConfiguration, string name)
      {
         XmlNode serviceNode = xmldoc.CreateElement("service");
         services.AppendChild(serviceNode);

         XmlAttribute attribute;
         attribute = CreateAttribute(xmldoc, "behaviorConfiguration", behaviorConfiguration);
         serviceNode.Attributes.Append(attribute);
         attribute = CreateAttribute(xmldoc, "name", name);
         serviceNode.Attributes.Append(attribute);

         serviceNode.AppendChild(Endpoint(xmldoc));
         serviceNode.AppendChild(EndpointMex(xmldoc));
         serviceNode.AppendChild(EndpointRest(xmldoc));
      }

      /// <summary>
      /// An empty address puts this endpoint at the service's base address. Its
      /// bindingConfiguration must match the basicHttpBinding binding name created later by
      /// Binding.
      /// </summary>
      private XmlNode Endpoint(XmlDocument xmldoc)
      {
         XmlNode endpointNode = xmldoc.CreateElement("endpoint");

         XmlAttribute attribute;
         attribute = CreateAttribute(xmldoc, "address", "");
         endpointNode.Attributes.Append(attribute);
         attribute = CreateAttribute(xmldoc, "binding", "basicHttpBinding");
         endpointNode.Attributes.Append(attribute);
         attribute = CreateAttribute(xmldoc, "bindingConfiguration", basicHttpBindingConf);
         endpointNode.Attributes.Append(attribute);
         attribute = CreateAttribute(xmldoc, "contract", "GarteTo.ReportingServices.Viewer.Server.IReportService");
         endpointNode.Attributes.Append(attribute);

         XmlNode identityNode = xmldoc.CreateElement("identity");
         endpointNode.AppendChild(identityNode);

         XmlNode dnsNode = xmldoc.CreateElement("dns");
         identityNode.AppendChild(dnsNode);

         // Fixes the expected DNS identity of the service to localhost.
         attribute = CreateAttribute(xmldoc, "value", "localhost");
         dnsNode.Attributes.Append(attribute);

         return endpointNode;
      }

      /// <summary>
      /// Relative address "mex" serves metadata under the service address, e.g.
      /// ReportService.svc/mex.
      /// </summary>
      private XmlNode EndpointMex(XmlDocument xmldoc)
      {
         XmlNode endpointNode = xmldoc.CreateElement("endpoint");

         XmlAttribute attribute;
         attribute = CreateAttribute(xmldoc, "address", "mex");
         endpointNode.Attributes.Append(attribute);
         // The mex binding has to match the scheme the serviceMetadata element enabled, so the
         // same IsSSL test decides both.
         if (IsSSL)
         {
            attribute = CreateAttribute(xmldoc, "binding", "mexHttpsBinding");
         }
         else
         {
            attribute = CreateAttribute(xmldoc, "binding", "mexHttpBinding");
         }
         endpointNode.Attributes.Append(attribute);
         attribute = CreateAttribute(xmldoc, "contract", "IMetadataExchange");
         endpointNode.Attributes.Append(attribute);

         return endpointNode;
      }

      /// <summary>
      /// Relative address "rest" exposes the resources contract over webHttpBinding, e.g.
      /// ReportService.svc/rest.
      /// </summary>
      private XmlNode EndpointRest(XmlDocument xmldoc)
      {
         XmlNode endpointNode = xmldoc.CreateElement("endpoint");

         XmlAttribute attribute;
         attribute = CreateAttribute(xmldoc, "address", "rest");
         endpointNode.Attributes.Append(attribute);
         attribute = CreateAttribute(xmldoc, "binding", "webHttpBinding");
         endpointNode.Attributes.Append(attribute);
         attribute = CreateAttribute(xmldoc, "contract", "GarteTo.ReportingServices.Viewer.Server.IReportServiceResources");
         endpointNode.Attributes.Append(attribute);
         // Both names here must match elements created elsewhere: the endpoint behavior that holds
         // webHttp and the webHttpBinding binding configuration.
         attribute = CreateAttribute(xmldoc, "behaviorConfiguration", webBehaviorName);
         endpointNode.Attributes.Append(attribute);
         attribute = CreateAttribute(xmldoc, "bindingConfiguration", webHttpBindingConf);
         endpointNode.Attributes.Append(attribute);

         return endpointNode;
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
      /// Find-or-create of the binding-type element, e.g. webHttpBinding or basicHttpBinding, under
      /// bindings. The Format call returns type unchanged.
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
      /// Same skip rule as the endpoint behavior: skips when a binding child already has this name.
      /// </summary>
      private void Binding(XmlDocument xmldoc, XmlNode parent, string nameValue)
      {
         // Exact name match. A binding with a different name does not stop a new one from being
         // appended beside it.
         XmlNode oldBindingSchema = parent.SelectSingleNode(string.Format("binding[@name=\"{0}\"]", nameValue));
         if (oldBindingSchema != null)
         {
            if (oldBindingSchema.Attributes != null && oldBindingSchema.Attributes.Count > 0)
            {
               string value = oldBindingSchema.Attributes["name"].Value;

               if (!string.IsNullOrEmpty(value) && value.Equals(nameValue))
               {
                  return;
               }
            }
         }

         XmlNode bindingNode = xmldoc.CreateElement("binding");
         parent.AppendChild(bindingNode);

         XmlAttribute attribute;
         attribute = CreateAttribute(xmldoc, "name", nameValue);
         bindingNode.Attributes.Append(attribute);

         // Both bindings receive the same security mode: Transport when IsSSL is set, None
         // otherwise.
         if (IsSSL)
         {
            bindingNode.AppendChild(Security(xmldoc, SecurityMode.Transport));
         }
         else
         {
            bindingNode.AppendChild(Security(xmldoc, SecurityMode.None));
         }
      }

      /// <summary>
      /// Builds a detached security element; the mode text comes from the System.ServiceModel
      /// SecurityMode enum name, e.g. "Transport" or "None".
      /// </summary>
      private XmlNode Security(XmlDocument xmldoc, SecurityMode mode)
      {
         XmlNode securityNode = xmldoc.CreateElement("security");

         XmlAttribute attribute;
         attribute = CreateAttribute(xmldoc, "mode", mode.ToString());
         securityNode.Attributes.Append(attribute);

         return securityNode;
      }

      #endregion
   }


   /// <summary>
   /// Parameterless subtype for a template to reference, so the wizard runs with IsSSL set to true.
   /// </summary>
   public class AddSLWCFServiceItemSSL : AddSLWCFServiceItem
   {
      public AddSLWCFServiceItemSSL() : base(true)
      {
      }
   }

}
