using System;
using System.Collections.Generic;
using Microsoft.Win32;
using GarteTo.Framework.Localization;

namespace GarteTo.Framework.Licensing.Activation
{
	/// <summary>
	/// Checks that a registered product has been activated on this computer. The activation code
	/// of each product is kept under HKEY_CURRENT_USER\Software\GarteTo\Activation.
	/// </summary>
	[ExcludeDocumentation]
	public static class ProductActivation
	{
		private const string activationKeyName = @"Software\GarteTo\Activation";
		private const string activationCodeValueName = "ActivationCode";

		private static bool activationSuppressed;

		/// <summary>
		/// Turns the activation check off for this process.
		/// </summary>
		public static void SupressActivation()
		{
			activationSuppressed = true;
		}

		/// <summary>
		/// Gets a value indicating whether the activation check is off.
		/// </summary>
		public static bool IsActivationSuppressed
		{
			get { return activationSuppressed; }
		}

		/// <summary>
		/// Reads the activation state of the product; an unknown product is neither installed nor activated.
		/// </summary>
		internal static ActivationInfo GetActivationInfo(string productName)
		{
			List<string> products = new List<string>();
			string activationCode = string.Empty;
			bool installed = false;
			using (RegistryKey key = Registry.CurrentUser.OpenSubKey(activationKeyName))
			{
				if (key != null)
				{
					products.AddRange(key.GetSubKeyNames());
					using (RegistryKey productKey = key.OpenSubKey(productName))
					{
						if (productKey != null)
						{
							installed = true;
							activationCode = productKey.GetValue(activationCodeValueName, string.Empty) as string;
							if (activationCode == null)
								activationCode = string.Empty;
						}
					}
				}
			}
			return new ActivationInfo(activationCode, installed, products);
		}

		/// <summary>
		/// Throws when the product has not been activated, unless the check is off.
		/// </summary>
		/// <exception cref="ProductIsNotActivatedException">The product has no activation code.</exception>
		public static void CheckActivation(string productName)
		{
			if (activationSuppressed)
				return;
			ActivationInfo info = GetActivationInfo(productName);
			if (!info.IsProductActivated)
				throw new ProductIsNotActivatedException(Language.CurrentLanguage.GetString("Framework.Licensing", "ProductIsNotActivated",
					"{0} is not activated on this computer.", productName));
		}
	}
}
