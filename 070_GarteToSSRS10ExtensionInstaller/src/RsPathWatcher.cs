/*
 * Finds Reporting Services instances in the local machine registry and describes each one as an
 * RsItem. Instance names are value names under Instance Names\RS, and each value's data names a
 * subkey of the SQL Server key; its Setup subkey supplies Version and SQLPath. Keys are opened
 * with RegOpenKeyEx and the 64-bit view flag, then wrapped into RegistryKey objects by reflection
 * on private framework members. InstallerHelper.CheckInstallation fills in each item's install
 * state, and the list is built on first access to RsItems.
 */
namespace GarteTo.SSRS10Extension.Installer
{
	using System;
	using System.Collections.Generic;
	using Microsoft.Win32;
	using System.Reflection;
	using System.Runtime.InteropServices;
	using System.Runtime.InteropServices.ComTypes;

	public class RsItem
	{
		public string ProductName { get; set; }

		/// <summary>
		/// This is the registry value data, used as the subkey name and as the inventory key;
		/// InstanceName is the value name.
		/// </summary>
		public string InstanceKey { get; set; }

		public string InstanceName { get; set; }

		public string SqlPath { get; set; }

		public Version Version { get; set; }

		public bool IsExtensionInstalled { get; set; }

		public ExtensionStatusEnum InstallStatus { get; set; }
	}

	public class RsWatcher
	{
		private readonly string MSqlMainKey = "Software\\Microsoft\\Microsoft SQL Server";
		private readonly string MSqlNamesKey = "Software\\Microsoft\\Microsoft SQL Server\\Instance Names\\RS";
		private readonly string MSqlRsProductValueKey = "ProductCode";
		private readonly string MSqlRsSetupKey = "Setup";
		private readonly string MSqlRsSQLPathValueKey = "SQLPath";
		private readonly string MSqlRsVersionValueKey = "Version";
		/// <summary>
		/// Stays null until RsItems or CollectRsItems runs; CollectRsItems always replaces the
		/// list.
		/// </summary>
		private List<RsItem> _items;

		#region Private Methods

		private const Int32 KEY_QUERY_VALUE = 0x0001;
		private const Int32 KEY_SET_VALUE = 0x0002;
		private const Int32 KEY_CREATE_SUB_KEY = 0x0004;
		/// <summary>
		/// KEY_WOW64_64KEY selects the 64-bit registry view even when the process runs as 32-bit.
		/// </summary>
		private const Int32 KEY_WOW64_64KEY = 0x0100;

		[DllImport("advapi32.dll", EntryPoint = "RegOpenKeyEx", CharSet = CharSet.Unicode)]
		private static extern Int32 RegOpenKeyEx(IntPtr hKey, string subKey, UInt32 options, Int32 sam, out IntPtr phkResult);

		#endregion

		#region Public Property

		/// <summary>
		/// Get Reporting server Items
		/// </summary>
		public List<RsItem> RsItems
		{
			get
			{
				if (_items == null)
				{
					CollectRsItems();
				}
				return _items;
			}
		}

		#endregion

		/// <summary>
		/// If either key fails to open, the list is left empty rather than null.
		/// </summary>
		public void CollectRsItems()
		{
			_items = new List<RsItem>();

			RegistryKey mainKey = OpenRegistryKey(Registry.LocalMachine, MSqlMainKey);

			if (mainKey == null)
			{
				return;
			}
			RegistryKey instanceKey = OpenRegistryKey(Registry.LocalMachine, MSqlNamesKey);

			if (instanceKey == null)
			{
				return;
			}

			foreach (string valName in instanceKey.GetValueNames())
			{
				RsItem rsItem = CreateRsItem(mainKey, valName, instanceKey.GetValue(valName));

				if (rsItem != null)
				{
					_items.Add(rsItem);
				}
			}
		}

		#region Private Methods

		/// <summary>
		/// Reads the private hkey field of the parent key to get its native handle and calls
		/// RegOpenKeyEx. On success it wraps the returned handle and builds a RegistryKey through a
		/// non-public constructor. A nonzero result returns null.
		/// </summary>
		private RegistryKey OpenRegistryKey(RegistryKey key, string path)
		{
			FieldInfo hKeyField = GetHKeyNonPublicField(typeof(RegistryKey));
			SafeHandle parentKeyHandle = (SafeHandle)hKeyField.GetValue(key);

			IntPtr hKey = IntPtr.Zero;
			var result = RegOpenKeyEx(parentKeyHandle.DangerousGetHandle(), path, 0, KEY_QUERY_VALUE | KEY_SET_VALUE | KEY_CREATE_SUB_KEY | KEY_WOW64_64KEY, out hKey);
			if (result != 0)
			{
				return null;
			}
			SafeHandle safeHandle = CreateRegistrySafeHandle(hKey);

			return (RegistryKey)Activator.CreateInstance(typeof(RegistryKey), BindingFlags.NonPublic | BindingFlags.Instance, null, new object[] { safeHandle, true }, null);
		}

		private static SafeHandle CreateRegistrySafeHandle(IntPtr handle)
		{
			var assembly = typeof(SafeHandle).Assembly;
			var type = assembly.GetType("Microsoft.Win32.SafeHandles.SafeRegistryHandle");

			// The true argument makes the safe handle own the native handle, so releasing the key
			// closes it.
			return (SafeHandle)Activator.CreateInstance(type, BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { handle, true }, null);
		}

		private static FieldInfo GetHKeyNonPublicField(Type type)
		{
			return type.GetField("hkey", BindingFlags.Instance | BindingFlags.NonPublic);
		}

		/// <summary>
		/// Returns null when the value is not a string, when there is no Setup subkey, when the
		/// major version is below 10, or when anything inside the try throws. Example:
		/// "10.50.1600.1" has major 10 and is kept.
		/// </summary>
		private RsItem CreateRsItem(RegistryKey mainKey, string valName, object value)
		{
			string strVal = value as string;

			if (strVal == null)
			{
				return null;
			}

			RegistryKey setupKey = mainKey.OpenSubKey(String.Format("{0}\\{1}", strVal, MSqlRsSetupKey));

			if (setupKey == null)
			{
				return null;
			}

			// This parse is outside the try, so a missing or malformed Version value throws out of
			// CollectRsItems.
			Version rsVersion = new Version((string)setupKey.GetValue(MSqlRsVersionValueKey));

			if (rsVersion.Major < 10) // Support for SSRS 2008 and higher
			{
				return null;
			}

			try
			{
				RsItem rsItem = new RsItem
				                {
				                	InstanceName = valName,
				                	InstanceKey = strVal,
				                	ProductName = GetProductName((string)setupKey.GetValue(MSqlRsProductValueKey)),
				                	SqlPath = (string)setupKey.GetValue(MSqlRsSQLPathValueKey),
				                	Version = rsVersion
				                };

				// This reads both config files; a missing or unreadable file throws and the catch
				// drops the instance.
				InstallerHelper.CheckInstallation(rsItem);

				return rsItem;
			}
			catch
			{ }

			return null;
		}

		/// <summary>
		/// Returns a fixed name; the product code passed in is not used.
		/// </summary>
		private string GetProductName(string value)
		{
			return "Microsoft SQL Reporting Services";
		}

		#endregion
	}
}
