/*
 * Assembly attribute naming a product, its license key text and a license holder type; it only
 * stores the three constructor values, which the properties return.
 */
using System;

namespace GarteTo.Framework.Licensing
{
	/// <exclude/>
	[AttributeUsage(AttributeTargets.Assembly)]
	public class LicenseAttribute : Attribute
	{
		#region Private Fields

		private string productName;
		private string licenseKey;
		private Type licenseHolder;

		#endregion
		#region Constructor
		public LicenseAttribute(string productName, Type licenseHolder, string licenseKey)
		{
			this.productName = productName;
			this.licenseHolder = licenseHolder;
			this.licenseKey= licenseKey;
		}

		#endregion

		#region Public Properties

		public string ProductName
		{get{return this.productName;}}
		
		public string LicenseKey
		{get{return this.licenseKey;}}
		
		public Type LicenseHolder
		{get{return this.licenseHolder;}}

		#endregion

	}
}
