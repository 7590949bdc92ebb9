/*
 * Installs, removes and checks the XAML rendering extension for one Reporting Services instance,
 * working in the ReportServer folder under the instance's SqlPath. Installing copies the rendering
 * assembly into ReportServer\bin, plus the R2 assembly for versions 10.50 and later, plus the link
 * assembly. It then registers the renderer in rsreportserver.config and adds FullTrust code groups
 * to rssrvpolicy.config. Uninstalling deletes those files and removes the same entries.
 * CheckInstallation reads both config files and rates an instance as Installed, Corrupted or
 * NotInstalled.
 */
namespace GarteTo.SSRS10Extension.Installer
{
	using System;
	using System.IO;
	using System.Xml;

	internal class InstallerHelper
	{
		/// <summary>
		/// This is the folder the assemblies are copied from; callers pass
		/// InventoryWatcher.AssemblyPath.
		/// </summary>
		private readonly string _sourcePath;
		private static readonly string RenderingAssembly = "GarteTo.ReportingServices.XamlRendering.dll";
		private static readonly string RenderingAssemblyR2 = "GarteTo.ReportingServices.XamlRendering.R2.dll";
		private static readonly string RootFolder = "ReportServer";
		private static readonly string ConfigFile = "rsreportserver.config";
		private static readonly string PolicyFile = "rssrvpolicy.config";
		private static readonly string ExtensionXPath = "Extensions/Render";
		/// <summary>
		/// This is the Name attribute used both to look up and to create the policy code groups.
		/// </summary>
		private static readonly string PolicyClassName = "GarteToExtensionGodeGroup";
		private static readonly string PolicyCodeGroupXPath = "mscorlib/security/policy/PolicyLevel/CodeGroup";
		private readonly string ExtensionName = "XAML";
		private readonly string ExtensionType = "GarteTo.ReportingServices.XamlRendering.XamlRenderer,GarteTo.ReportingServices.XamlRendering";
		private readonly string LinkAssembly = "GarteTo.ReportingServices.Viewer.ExtensionLink.dll";

		public InstallerHelper(string sourcePath)
		{
			_sourcePath = sourcePath;
		}

		/// <summary>
		/// IsExtensionInstalled depends only on the main rendering assembly in bin. Status comes
		/// from the config files but is forced to NotInstalled when that assembly is missing. XML
		/// load errors propagate to the caller.
		/// </summary>
		public static void CheckInstallation(RsItem rsItem)
		{
			string rsExtensionPath;

			rsItem.IsExtensionInstalled = false;
			rsItem.InstallStatus = ExtensionStatusEnum.NotInstalled;

			rsExtensionPath = Path.Combine(rsItem.SqlPath, RootFolder + "\\bin");

			if (File.Exists(Path.Combine(rsExtensionPath, RenderingAssembly)))
			{
				rsItem.IsExtensionInstalled = true;
			}
			CheckInstallStatus(rsItem);

			if (!rsItem.IsExtensionInstalled)
			{
				rsItem.InstallStatus = ExtensionStatusEnum.NotInstalled;
			}
		}

		/// <summary>
		/// Example: 10.0 gives false, 10.50 gives true, 11.0 gives true; only 10.50 and later need
		/// the R2 assembly and its second code group.
		/// </summary>
		private bool NeedExtended(Version Version)
		{
			return ((Version.Major == 10) && (Version.Minor >= 50)) || (Version.Major > 10);
		}

		/// <summary>
		/// Each copy is skipped when the target already exists, so rerunning on a Corrupted
		/// instance only fills in missing files. Any exception returns false and leaves earlier
		/// copies in place.
		/// </summary>
		public bool Install(RsItem rsItem)
		{
			try
			{
				string rsExtensionPath;

				rsExtensionPath = Path.Combine(rsItem.SqlPath, RootFolder + "\\bin");

				if (!File.Exists(Path.Combine(rsExtensionPath, RenderingAssembly)))
				{
					File.Copy(Path.Combine(_sourcePath, RenderingAssembly), Path.Combine(rsExtensionPath, RenderingAssembly));
				}

				if (NeedExtended(rsItem.Version) && !File.Exists(Path.Combine(rsExtensionPath, RenderingAssemblyR2)))
				{
					File.Copy(Path.Combine(_sourcePath, RenderingAssemblyR2), Path.Combine(rsExtensionPath, RenderingAssemblyR2));
				}

				if (!File.Exists(Path.Combine(rsExtensionPath, LinkAssembly)))
				{
					File.Copy(Path.Combine(_sourcePath, LinkAssembly), Path.Combine(rsExtensionPath, LinkAssembly));
				}
				// The config rewrite runs even when every file was already present, and this is
				// what repairs a Corrupted instance.
				ModifyConfigurationFiles(true, rsItem);
			}
			catch
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// The R2 assembly is deleted whatever the version, if it exists; any exception returns
		/// false after the deletions done so far.
		/// </summary>
		public bool Uninstall(RsItem rsItem)
		{
			try
			{
				string rsExtensionPath;

				rsExtensionPath = Path.Combine(rsItem.SqlPath, RootFolder + "\\bin");

				if (File.Exists(Path.Combine(rsExtensionPath, RenderingAssembly)))
				{
					File.Delete(Path.Combine(rsExtensionPath, RenderingAssembly));
				}

				if (File.Exists(Path.Combine(rsExtensionPath, RenderingAssemblyR2)))
				{
					File.Delete(Path.Combine(rsExtensionPath, RenderingAssemblyR2));
				}
				if (File.Exists(Path.Combine(rsExtensionPath, LinkAssembly)))
				{
					File.Delete(Path.Combine(rsExtensionPath, LinkAssembly));
				}
				ModifyConfigurationFiles(false, rsItem);
			}
			catch
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// The status starts as Corrupted and becomes Installed when the XAML Extension element
		/// exists. Trace: the extension is present but the code group is missing under
		/// FirstMatchCodeGroup, giving Corrupted. If the extension is missing, the status stays
		/// Corrupted whatever the policy holds. If the policy path is not found, the result from
		/// the config file stands.
		/// </summary>
		private static void CheckInstallStatus(RsItem rsItem)
		{
			string rsFilePath;
			XmlDocument xmlDocument = new XmlDocument();
			XmlDocument xmlPolicyDocument = new XmlDocument();
			XmlElement xElement;

			// A null resolver stops XmlDocument from fetching external DTDs or entities while
			// loading.
			xmlDocument.XmlResolver = null;
			xmlPolicyDocument.XmlResolver = null;

			rsItem.InstallStatus = ExtensionStatusEnum.Corrupted;
			rsFilePath = Path.Combine(rsItem.SqlPath, RootFolder);

			xmlDocument.Load(Path.Combine(rsFilePath, ConfigFile));
			xElement = xmlDocument.DocumentElement.SelectSingleNode(ExtensionXPath) as XmlElement;

			if (xElement != null)
			{
				// The literal 'XAML' must stay equal to ExtensionName, or the check and the
				// removal will miss the element that gets added.
				xElement = xElement.SelectSingleNode("Extension[@Name='XAML']") as XmlElement;
				if (xElement != null)
				{
					// xaml extension install
					rsItem.InstallStatus = ExtensionStatusEnum.Installed;
				}
			}

			xmlPolicyDocument.Load(Path.Combine(rsFilePath, PolicyFile));
			xElement = xmlPolicyDocument.DocumentElement.SelectSingleNode(PolicyCodeGroupXPath) as XmlElement;

			if (xElement != null)
			{
				xElement = xElement.SelectSingleNode("CodeGroup[@class='FirstMatchCodeGroup']") as XmlElement;
				if (xElement != null)
				{
					xElement = xElement.SelectSingleNode(String.Format("CodeGroup[@Name='{0}']", PolicyClassName)) as XmlElement;
					if (xElement != null)
					{
						if (rsItem.InstallStatus != ExtensionStatusEnum.Corrupted)
						{
							// Xaml Policy Installed
							rsItem.InstallStatus = ExtensionStatusEnum.Installed;
							return;
						}
					}
					else
					{
						rsItem.InstallStatus = ExtensionStatusEnum.Corrupted;
					}
				}
			}
		}

		/// <summary>
		/// Any existing XAML extension and matching code groups are removed before new ones are
		/// added. Repeated installs therefore leave one set of entries. Both files are saved even
		/// when nothing changed.
		/// </summary>
		private void ModifyConfigurationFiles(bool appendFlag, RsItem rsItem)
		{
			string rsFilePath;
			XmlDocument xmlDocument = new XmlDocument();
			XmlDocument xmlPolicyDocument = new XmlDocument();
			XmlElement xElement;

			xmlDocument.XmlResolver = null;
			xmlPolicyDocument.XmlResolver = null;

			rsFilePath = Path.Combine(rsItem.SqlPath, RootFolder);
			//-- config            ---------------------------------------------
			xmlDocument.Load(Path.Combine(rsFilePath, ConfigFile));
			xElement = xmlDocument.DocumentElement.SelectSingleNode(ExtensionXPath) as XmlElement;

			if (xElement != null)
			{
				XmlElement xExtensionElement = xElement.SelectSingleNode("Extension[@Name='XAML']") as XmlElement;
				if (xExtensionElement != null)
				{
					xElement.RemoveChild(xExtensionElement);
				}

				if (appendFlag)
				{
					xElement.AppendChild(CreateExtensionElement(xmlDocument));
				}
			}
			// The server config is saved before the policy file is loaded, so a failure in the
			// policy step leaves the config change in place.
			xmlDocument.Save(Path.Combine(rsFilePath, ConfigFile));

			//--- policy           ---------------------------------------------
			xmlPolicyDocument.Load(Path.Combine(rsFilePath, PolicyFile));
			xElement = xmlPolicyDocument.DocumentElement.SelectSingleNode(PolicyCodeGroupXPath) as XmlElement;

			if (xElement != null)
			{
				xElement = xElement.SelectSingleNode("CodeGroup[@class='FirstMatchCodeGroup']") as XmlElement;
				if (xElement != null)
				{
					XmlElement xPolicyElement = xElement.SelectSingleNode(String.Format("CodeGroup[@Name='{0}']", PolicyClassName)) as XmlElement;
					if (xPolicyElement != null)
					{
						// For 10.50 and later, a second code group with the same Name is removed
						// too, since those versions get one group per rendering assembly.
						xElement.RemoveChild(xPolicyElement);

						if (NeedExtended(rsItem.Version))
						{
							xPolicyElement = xElement.SelectSingleNode(String.Format("CodeGroup[@Name='{0}']", PolicyClassName)) as XmlElement;
							if (xPolicyElement != null)
							{
								xElement.RemoveChild(xPolicyElement);
							} 
						}
					}

					// New entries are added only when FirstMatchCodeGroup was found; otherwise the
					// policy file is saved unchanged.
					if (appendFlag)
					{
						xElement.AppendChild(CreatePolicyElement(xmlPolicyDocument, rsItem, RenderingAssembly));

						if (NeedExtended(rsItem.Version))
						{
							xElement.AppendChild(CreatePolicyElement(xmlPolicyDocument, rsItem, RenderingAssemblyR2));
						}
					}
				}
			}
			xmlPolicyDocument.Save(Path.Combine(rsFilePath, PolicyFile));
		}

		#region Private Methods

		/// <summary>
		/// Builds a FullTrust UnionCodeGroup whose UrlMembershipCondition matches the full path of
		/// the given assembly in ReportServer\bin. Every group shares PolicyClassName so the name
		/// lookups find them.
		/// </summary>
		private XmlNode CreatePolicyElement(XmlDocument xDocument, RsItem rsItem, string RenderingAssemblyName)
		{
			XmlElement xmlNode = xDocument.CreateElement("CodeGroup");

			xmlNode.SetAttribute("class", "UnionCodeGroup");
			xmlNode.SetAttribute("version", "1");
			xmlNode.SetAttribute("Name", PolicyClassName);
			xmlNode.SetAttribute("Description", "");
			xmlNode.SetAttribute("PermissionSetName", "FullTrust");

			string rsExtensionPath = Path.Combine(rsItem.SqlPath, RootFolder + "\\bin");

			XmlElement xmlMembershipNode = xDocument.CreateElement("IMembershipCondition");
			xmlMembershipNode.SetAttribute("class", "UrlMembershipCondition");
			xmlMembershipNode.SetAttribute("version", "1");
			xmlMembershipNode.SetAttribute("Url", Path.Combine(rsExtensionPath, RenderingAssemblyName));

			xmlNode.AppendChild(xmlMembershipNode);

			return xmlNode;
		}

		private XmlNode CreateExtensionElement(XmlDocument xDocument)
		{
			XmlElement xmlNode = xDocument.CreateElement("Extension");

			xmlNode.SetAttribute("Name", ExtensionName);
			xmlNode.SetAttribute("Type", ExtensionType);
			// XmlConvert writes the lowercase XML boolean "false".
			xmlNode.SetAttribute("Visible", XmlConvert.ToString(false));

			return xmlNode;
		}

		#endregion
	}
}
