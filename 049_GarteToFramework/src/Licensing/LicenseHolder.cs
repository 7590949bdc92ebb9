/*
 * Abstract supplier of a product's agreement text, name and purchase link.
 */
namespace GarteTo.Framework.Licensing
{
	/// <exclude/>
	public abstract class LicenseHolder
	{
		public abstract string LicenseAgreement {get;}
		public abstract string ProductName {get;}
		public abstract string BuyLink {get;}
	}
}
