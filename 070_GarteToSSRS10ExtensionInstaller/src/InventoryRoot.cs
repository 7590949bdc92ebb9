/*
 * Serializable root of inventory.xml, holding one InventoryServer per Reporting Services instance,
 * matched by InstanceKey. Sync adds missing entries and copies each instance's detected install
 * state. The flag methods update a single entry after a successful change. Entries for instances
 * no longer detected are never removed.
 */
namespace GarteTo.SSRS10Extension.Installer
{
	using System.Collections.Generic;
	using System.Xml.Serialization;

	[XmlRoot(ElementName = "Inventory")]
	public class InventoryRoot
	{
		private List<InventoryServer> _servers;

		[XmlArrayItem(ElementName = "Server")]
		[XmlArray(ElementName = "Servers")]
		public List<InventoryServer> Servers
		{
			get
			{
				// Creating the list lazily means the serializer and GetServer never see null.
				if (_servers == null)
				{
					_servers = new List<InventoryServer>();
				}

				return _servers;
			}
			set { _servers = value; }
		}

		#region Public Methods

		public void SetInstallFlag(RsItem rsItem)
		{
			InventoryServer inventoryServerItem = GetServer(rsItem.InstanceKey);

			if (inventoryServerItem == null)
			{
				inventoryServerItem = new InventoryServer
				                      {
				                      	InstanceKey = rsItem.InstanceKey,
				                      	InstanceName = rsItem.InstanceName,
				                      	SqlPath = rsItem.SqlPath,
				                      	Version = rsItem.Version.ToString()
				                      };

				// _servers is not null here because GetServer read Servers, which creates the
				// list.
				_servers.Add(inventoryServerItem);
			}
			inventoryServerItem.IsInstalled = true;
		}

		/// <summary>
		/// Linear search using case-sensitive string equality; returns the first match, or null.
		/// </summary>
		private InventoryServer GetServer(string instanceKey)
		{
			foreach (InventoryServer item in Servers)
			{
				if (item.InstanceKey == instanceKey)
				{
					return item;
				}
			}

			return null;
		}

		public void Sync(List<RsItem> rsItems)
		{
			foreach (RsItem rsItem in rsItems)
			{
				InventoryServer inventoryServerItem = GetServer(rsItem.InstanceKey);

				if (inventoryServerItem == null)
				{
					inventoryServerItem = new InventoryServer
					                      {
					                      	InstanceKey = rsItem.InstanceKey,
					                      	InstanceName = rsItem.InstanceName,
					                      	SqlPath = rsItem.SqlPath,
					                      	Version = rsItem.Version.ToString()
					                      };

					_servers.Add(inventoryServerItem);
				}
				inventoryServerItem.IsInstalled = rsItem.IsExtensionInstalled;
			}
		}

		/// <summary>
		/// An unknown instance is ignored; no entry is created just to mark it uninstalled.
		/// </summary>
		public void SetUninstallFlag(RsItem rsItem)
		{
			InventoryServer inventoryServerItem = GetServer(rsItem.InstanceKey);

			if (inventoryServerItem != null)
			{
				inventoryServerItem.IsInstalled = false;
			}
		}

		#endregion
	}
}
