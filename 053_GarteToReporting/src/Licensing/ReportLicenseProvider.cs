/*
 * Records license flags on each lookup: GetLicense asks the base provider, then updates the static
 * IsExpress and RssRegistered values that other code reads afterwards.
 */
using System;
using System.ComponentModel;
using GarteTo.Framework.Licensing;

namespace GarteTo.Reporting.Licensing
{
	public class ReportLicenseProvider : GarteToLicenseProvider
	{
		public static bool RssRegistered
		{
			get { return rssRegistered; }
		}

		public static bool IsExpress
		{
			get { return isExpress; }
		}

		static bool rssRegistered = false;
		static bool isExpress = false;

		public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
		{
			GarteToLicense license = base.GetLicense(context, type, instance, allowExceptions) as GarteToLicense;

			// A null or non-GarteToLicense result clears isExpress, even if set earlier.
			isExpress = license != null && (isExpress || license.IsExpressVersion);
			// Only ever turns on: after one non-trial, unexpired license with "RSS", later calls
			// cannot clear it.
			rssRegistered |= license != null && !license.IsTrial && 
				!license.IsExpire(type) && license.CheckOption("RSS");

			return license;
		}
	}
}
