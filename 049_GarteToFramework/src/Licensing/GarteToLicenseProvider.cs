using System;
using System.ComponentModel;
using System.Reflection;
using GarteTo.Framework.Licensing.Activation;
using GarteTo.Framework.Localization;
using GarteTo.Framework.Logging;

namespace GarteTo.Framework.Licensing
{
	/// <summary>
	/// The licence provider of the GarteTo components. The key comes from the licence context
	/// (the licences compiled into the application) or from a <see cref="LicenseAttribute"/> of
	/// the application or component assembly, and must carry a valid signature. Without such a
	/// key no licence is given, and the component runs as a trial.
	/// </summary>
	/// <exclude/>
	public class GarteToLicenseProvider : LicenseProvider
	{
		/// <summary>
		/// Whether licence windows may be shown; the providers of server components turn it off.
		/// </summary>
		protected static bool _showWindows = true;

		/// <summary>
		/// Gets the licence of the component type, or null when there is no valid key.
		/// </summary>
		public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
		{
			if (type == null)
				return null;
			LicenseUsageMode usageMode = context != null ? context.UsageMode : LicenseUsageMode.Runtime;

			string licenseKey = null;
			if (context != null)
				licenseKey = context.GetSavedLicenseKey(type, null);
			if (licenseKey == null || licenseKey.Length == 0)
				licenseKey = FindAttributeLicenseKey(type);
			if (licenseKey == null || licenseKey.Length == 0)
				return null;

			// Keys kept in attributes and licence files may be in the encoded "{...}" form.
			if (licenseKey.Trim().StartsWith("{"))
				licenseKey = LicensingUtilities.DecodeLicenseKey(licenseKey);

			bool valid;
			try
			{
				valid = usageMode == LicenseUsageMode.Designtime ?
					LicensingUtilities.CheckDesignTimeLicenseKey(licenseKey) :
					LicensingUtilities.CheckRunTimeLicenseKey(licenseKey);
			}
			catch (Exception ex)
			{
				Logger.WriteDebug("Cannot check licence key " + ex.ToString());
				valid = false;
			}
			if (!valid)
				return null;

			GarteToLicense license = new GarteToLicense(licenseKey);
			license.UsageMode = usageMode;
			// At design time the key is stored, so it is compiled into the application.
			if (usageMode == LicenseUsageMode.Designtime && context != null)
				context.SetSavedLicenseKey(type, licenseKey);
			return license;
		}

		/// <summary>
		/// Finds the key of a <see cref="LicenseAttribute"/> whose licence holder belongs to the
		/// assembly of the type, on the application assembly or on the type's own assembly.
		/// </summary>
		private static string FindAttributeLicenseKey(Type type)
		{
			Assembly[] assemblies = new Assembly[] { Assembly.GetEntryAssembly(), type.Assembly };
			foreach (Assembly assembly in assemblies)
			{
				if (assembly == null)
					continue;
				foreach (LicenseAttribute attribute in assembly.GetCustomAttributes(typeof(LicenseAttribute), false))
				{
					if (attribute.LicenseHolder != null && attribute.LicenseHolder.Assembly == type.Assembly)
						return attribute.LicenseKey;
				}
			}
			return null;
		}

		/// <summary>
		/// Checks a licence got from <see cref="GetLicense"/> for the component type.
		/// </summary>
		/// <exception cref="LicenseException">There is no licence (the component runs as a trial),
		/// the trial has ended, the licence does not cover this build, or the product is not
		/// activated.</exception>
		public static void ValidateLicense(GarteToLicense license, Type type)
		{
			if (license == null)
				throw new LicenseException(type, null, Language.CurrentLanguage.GetString("Framework.Licensing", "NoLicense",
					"No valid licence key was found for {0}; it runs as a trial.", type != null ? type.Name : string.Empty));

			if (license.IsTrial)
			{
				if (license.EpirationDate < DateTime.Now)
				{
					string message = Language.CurrentLanguage.GetString("Framework.Licensing", "TrialExpired",
						"The trial period of {0} has ended.", license.ProductName);
					throw new LicenseException(type, null, message, new TrialExpiredException(message));
				}
				return;
			}

			if (license.IsExpire(type))
				throw new LicenseException(type, null, Language.CurrentLanguage.GetString("Framework.Licensing", "LicenseExpired",
					"The licence of {0} does not cover this version.", license.ProductName));

			if (license.UsageMode == LicenseUsageMode.Runtime)
			{
				try
				{
					ProductActivation.CheckActivation(license.ProductName);
				}
				catch (ProductIsNotActivatedException ex)
				{
					throw new LicenseException(type, null, ex.Message, ex);
				}
			}
		}
	}
}
