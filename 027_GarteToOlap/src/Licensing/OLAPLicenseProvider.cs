using System;
using System.ComponentModel;
using GarteTo.Framework.Licensing;

namespace GarteTo.Olap.Licensing
{
	/// <summary>
	/// The licence provider of the OLAP components. <see cref="Registered"/> is set once a
	/// non-trial licence that covers this build is got; until then the components run as a trial.
	/// </summary>
	public class OLAPLicenseProvider : GarteToLicenseProvider
	{
		static bool registered = false;

		/// <summary>
		/// Gets whether a non-trial licence of the OLAP components was found.
		/// </summary>
		public static bool Registered
		{
			get { return registered; }
		}

		public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
		{
			GarteToLicense license = base.GetLicense(context, type, instance, allowExceptions) as GarteToLicense;
			registered |= license != null && !license.IsTrial && !license.IsExpire(type);
			return license;
		}
	}
}
