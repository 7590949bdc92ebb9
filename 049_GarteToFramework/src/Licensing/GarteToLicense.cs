/*
 * License built from key/value license text. The constructor parses it with
 * LicensingUtilities.ParseLicenseKey, which throws on a malformed line, and the properties read
 * fields by name through the indexer, which returns an empty string for a missing field. RegKey
 * encodes the registered name together with the machine's hardware ID.
 */
using System;
using System.ComponentModel;
using System.Collections.Specialized;
using System.Globalization;

namespace GarteTo.Framework.Licensing
{
	/// <exclude/>
	public class GarteToLicense : License
	{
		LicenseUsageMode usageMode;
		NameValueCollection license;
		
		string licenseKey = string.Empty;

		public GarteToLicense(string licenseKey)
		{
			SetLicenseKey(licenseKey);
		}

		public override void Dispose()
		{
		}

		void SetLicenseKey(string licenseKey)
		{
			license = LicensingUtilities.ParseLicenseKey(licenseKey);

			this.licenseKey = licenseKey;
			
			SetRegKey();
		}
		
		void SetRegKey()
		{
		}

		public bool CheckOption(string option)
		{
			string s = this[option];
			return (s != null) && (s.Trim().Length > 0);
		}

		public string RegKey
		{
			get
			{
				return LicensingUtilities.EncodeLicenseKey(RegisteredTo + "\n" + LicensingUtilities.HardwareID, false);
			}
		}

		public override string LicenseKey
		{
			get{ return this.licenseKey;}
		}
		
		public string ProductName
		{get {return this["Product"];}}

		public string LicenseType
		{get {return this["LicenseType"];}}

		public string BuyURL
		{get {return this["BuyURL"];}}

		public string RegisteredTo
		{
			get {return this["Name"];}
		}

		public LicenseUsageMode UsageMode
		{
			get{return this.usageMode;}
			set{this.usageMode = value;}
		}

		/// <summary>
		/// A missing or unparsable ExpirationDate yields DateTime.MinValue, so IsExpire then
		/// reports expiry for any assembly that carries an AssemblyDateAttribute.
		/// </summary>
		public DateTime EpirationDate
		{
			get
			{
				DateTime rv = DateTime.MinValue;
				try
				{
					rv = DateTime.Parse(this["ExpirationDate"], CultureInfo.InvariantCulture);
				}
				catch{}
				return rv;
			}
		}
		
		/// <summary>
		/// Expired when the first AssemblyDateAttribute of the type's assembly is later than the
		/// expiration date, or when the assembly has none.
		/// </summary>
		public bool IsExpire(Type type)
		{
			object[] o = type.Assembly.GetCustomAttributes(typeof(AssemblyDateAttribute), true);
			if (o.Length > 0)
				return (((AssemblyDateAttribute)o[0]).Date > EpirationDate);
			else
				return true;
		}

		public bool IsTrial
		{get{return LicenseType == "TRIAL";}}

		public bool IsExpressVersion
		{get{return LicenseType == "EXPRESS";}}
		
		public NameValueCollection License
		{
			get{ return this.license; }
		}
		
		public string this[string name]
		{
			get
			{
				string temp = license[name];
				if (temp != null)
					return temp;
				else
					return string.Empty;
			}
		}
	}
}
