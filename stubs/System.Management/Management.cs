// Stand-in for System.Management (WMI), which Mono does not implement: only the members that
// prn_test calls. It serves the Win32_Printer class from the printers this machine really has
// (PrinterSettings.InstalledPrinters, read from CUPS under Mono) and refuses other classes as WMI
// refuses an unknown class.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing.Printing;

namespace System.Management
{
	/// <summary>
	/// A WMI class, named by its path.
	/// </summary>
	public class ManagementClass
	{
		private readonly string className;

		public ManagementClass(string path)
		{
			className = path;
		}

		/// <summary>
		/// Returns the instances of the class.
		/// </summary>
		public ManagementObjectCollection GetInstances()
		{
			if (!string.Equals(className, "Win32_Printer", StringComparison.OrdinalIgnoreCase))
				throw new ManagementException("Invalid class ");

			List<ManagementObject> printers = new List<ManagementObject>();
			foreach (string name in PrinterSettings.InstalledPrinters)
			{
				ManagementObject printer = new ManagementObject();
				printer.properties["Name"] = name;
				printers.Add(printer);
			}
			return new ManagementObjectCollection(printers);
		}
	}

	/// <summary>
	/// One WMI instance with its property values.
	/// </summary>
	public class ManagementObject
	{
		internal readonly Dictionary<string, object> properties = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

		public object this[string propertyName]
		{
			get
			{
				object value;
				if (!properties.TryGetValue(propertyName, out value))
					throw new ManagementException("Not found ");
				return value;
			}
		}
	}

	/// <summary>
	/// The instances that a query returned.
	/// </summary>
	public class ManagementObjectCollection : IEnumerable
	{
		private readonly List<ManagementObject> objects;

		internal ManagementObjectCollection(List<ManagementObject> objects)
		{
			this.objects = objects;
		}

		public IEnumerator GetEnumerator()
		{
			return objects.GetEnumerator();
		}
	}

	/// <summary>
	/// The error WMI raises for an unknown class or property.
	/// </summary>
	public class ManagementException : SystemException
	{
		public ManagementException(string message) : base(message)
		{
		}
	}
}
