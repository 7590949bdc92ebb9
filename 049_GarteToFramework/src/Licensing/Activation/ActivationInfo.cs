/*
 * Holds the activation state of a product: its activation code, whether it is installed, whether
 * it may be activated, and the names of installed products, which can be joined into one string.
 */
using System.Collections.Generic;
using System.Text;

namespace GarteTo.Framework.Licensing.Activation
{
	internal class ActivationInfo
	{
		private bool _isProductActivated;
		private bool _isProductInstalled;
		private string _activationCode = string.Empty;
		private List<string> _installedProducts = new List<string>();

		internal ActivationInfo(string activationCode, bool isProductInstalled)
		{
			_isProductInstalled = isProductInstalled;
			_activationCode = activationCode;
			// Any code other than the empty string marks the product as activated.
			_isProductActivated = activationCode != string.Empty;
			ProductCanBeActivated = true;
		}

		internal ActivationInfo(string activationCode, bool isProductInstalled, List<string> products) :
			this(activationCode, isProductInstalled)
		{
			// Keeps the caller's list itself rather than a copy, so later changes to that list
			// show through InstalledProducts.
			_installedProducts = products;
		}

		#region properties

		public string ActivationCode
		{
			get { return _activationCode; }
		}

		public bool IsProductActivated
		{
			get { return _isProductActivated; }
		}

		public bool IsProductInstalled
		{
			get { return _isProductInstalled; }
		}

		public bool ProductCanBeActivated { get; set; }

		public List<string> InstalledProducts
		{
			get { return _installedProducts; }
		}

		#endregion

		/// <summary>
		/// Представляет перечень установленных продуктов в строковом виде. 
		/// </summary>
		public string GetInstalledProductsAsString()
		{
			if (_installedProducts.Count == 0)
				return string.Empty;

			if (_installedProducts.Count == 1)
				return _installedProducts[0];

			// Names are joined with '+', so a list of A, B and C gives A+B+C.
			var sb = new StringBuilder(_installedProducts[0]);
			for (var i = 1; i < _installedProducts.Count; i++)
				sb.AppendFormat("+{0}", _installedProducts[i]);

			return sb.ToString();
		}
	}
}
