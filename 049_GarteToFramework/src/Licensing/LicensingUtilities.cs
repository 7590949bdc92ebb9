/*
 * License keys are lines of Name=Value pairs that also carry signature entries. The run-time text
 * leaves out both signatures and the design-time text leaves out only its own, so the design-time
 * signature also covers the run-time one. CheckSign hashes the rebuilt UTF-16 text with SHA-1 and
 * verifies the decoded signature against one of two embedded RSA public keys. Binary data travels
 * as pairs of characters from a 36-character alphabet.
 */
using System;
using System.Collections.Specialized;
using System.Security.Cryptography;
using System.Text;
using System.Diagnostics;
using GarteTo.Framework.Windows.Forms;

namespace GarteTo.Framework.Licensing
{
	/// <exclude/>
	public class LicensingUtilities
	{
		#region Private Fields

		private static string GarteToRunTimePublicKey = "<RSAKeyValue><Modulus>mlSYsW9zP25U/pgr0o98pesNDlX13hPwR1iwlX/hJGHgkGy9C2NtDoEKLZ3c+Ie6rYhD4wHzV81YFjzkntv0S+pkDIyTakoWZ2S45TG8OHKF9zZgMpNiWUT9KWGU1dmPTbI/x932YgqvfKCFzxo6N8vS7GHp2jUoS/DOmIKS7lE=</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>";
		private static string GarteToDesignTimePublicKey = "<RSAKeyValue><Modulus>2lsccUCy5lRS3FlnjdVIorg5j2tDxsKJGlkxYK3BNC6Y3jdEOI/hz66smBi3wo4eQAdKn1+6hqUZpte/rwLIMyVsWso1PFxVAhSYgkvsl56oIFwHrm46Rr/coa3sppoxk/Xga6CKVWFYqfkHCVfZrO268dcnFunc+ZYrVpKaPzk=</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>";
		static public string DesignTimeSignatureName = "DesignTimeSignature";
		static public string RunTimeSignatureName = "RunTimeSignature";
		
		private static string alphabet = "ABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789";

		#endregion

		#region LicenseKeyUtilities

		/// <summary>
		/// Blank lines are skipped and \r is removed; every other line splits at its first '=',
		/// both sides are trimmed, and a later duplicate key overwrites an earlier one. A line with
		/// no '=', or one that starts with '=', throws. Null input yields an empty collection.
		/// </summary>
		static public NameValueCollection ParseLicenseKey(string licenseKey)
		{
			NameValueCollection nvc = new NameValueCollection();
			
			string[] tokens = (licenseKey + "\n").Replace("\r", "").Split('\n');
			for (int i=0; i<tokens.Length; i++)
			{
				if (tokens[i].Length > 0)
				{
					int index = tokens[i].IndexOf("=");
					if (index > 0)
					{
						string key = tokens[i].Substring(0, index).Trim();
						string val = tokens[i].Substring(index + 1).Trim();
						nvc[key] = val;
					}
					else
					{
						throw ExceptionBuilder.ArgumentHasInvalidFormat("licenseKey");
					}
				}
			}
			return nvc;
		}

		public static string GetRunTimeLicenseText(NameValueCollection license)
		{
			// The signed text is rebuilt from the parsed pairs as key=value\r\n lines, so spacing
			// around '=' and blank lines in the key do not change it.
			NameValueCollection nvc = new NameValueCollection();
			
			foreach (string s in license.Keys)
			{
				if (s != DesignTimeSignatureName && s != RunTimeSignatureName)
					nvc.Add(s, license[s]);
			}
			
			StringBuilder sb = new StringBuilder();
			foreach (string s in nvc.Keys)
			{
				sb.Append(s);
				sb.Append("=");
				sb.Append(nvc[s] + "\r\n");
			}
			return sb.ToString();
		}

		public static string GetDesignTimeLicenseText(NameValueCollection license)
		{
			NameValueCollection nvc = new NameValueCollection();
			
			foreach (string s in license.Keys)
			{
				if (s != DesignTimeSignatureName)
					nvc.Add(s, license[s]);
			}
			
			StringBuilder sb = new StringBuilder();
			foreach (string s in nvc.Keys)
			{
				sb.Append(s);
				sb.Append("=");
				sb.Append(nvc[s] + "\r\n");
			}
			return sb.ToString();
		}

		/// <summary>
		/// Reverses Encode: each character pair gives high·36 + low, so 'F','U' gives 5·36 + 20 =
		/// 200. Pair values above 255 wrap when cast. A trailing odd character is ignored, and an
		/// odd byte count loses its last byte.
		/// </summary>
		static public byte[] Decode(string text)
		{
			if (text == null)
				text = string.Empty;

			byte[] result = new byte[text.Length / 2];
			for (int i=0; i<result.Length * 2; i+=2)
			{
				result[i / 2] = (byte)(alphabet.IndexOf(text[i]) * alphabet.Length + alphabet.IndexOf(text[i + 1]));
			}
			if (result.Length % 2 > 0)
			{
				byte[] b = new byte[result.Length - 1];
				for (int i=0; i<result.Length - 1; i++)
					b[i] = result[i];
				return b;
			}
			return result;
		}

		static public string DecodeLicenseKey(string text)
		{
			StringBuilder sb = new StringBuilder();
			bool collect = false;
			// Stops at the first '}' and keeps only alphabet characters, so the line breaks from a
			// split Encode are dropped.
			for (int i=0; i<text.Length; i++)
			{
				
				if (!collect && text[i] == '{')
					collect = true;
				else if (text[i] == '}')
					break;
				else
					if (alphabet.IndexOf(text[i]) != -1)
						sb.Append(text[i]);
			}
			return System.Text.Encoding.Unicode.GetString(Decode(sb.ToString()));
		}

		/// <summary>
		/// Each byte becomes two alphabet characters, value / 36 and then value % 36, so 200 gives
		/// 'F','U'. With split, \r\n goes before bytes 32, 64 and so on, giving 64-character lines;
		/// null gives an empty string.
		/// </summary>
		static public string Encode(byte[] bytes, bool split)
		{
			StringBuilder sb = new StringBuilder();
			if (bytes != null)
			{
				for (int i=0; i<bytes.Length; i++)
				{
					if (split && i % 32 == 0 && i > 0)
						sb.Append("\r\n");

					sb.Append(alphabet[((int)bytes[i]) / alphabet.Length]);
					sb.Append(alphabet[((int)bytes[i]) % alphabet.Length]);
				}
			}

			return sb.ToString();
		}

		static public string EncodeLicenseKey(string licenseKey, bool split)
		{
			return "{" + Encode(Encoding.Unicode.GetBytes(licenseKey), split) + "}";
		}
		
		static RSACryptoServiceProvider cryptoServiceProvider = null;

		/// <summary>
		/// The default 1024-bit provider can fail with CryptographicException, and the fallback
		/// then uses a named container in the machine key store. Either key is replaced by
		/// FromXmlString before every check.
		/// </summary>
		static private RSACryptoServiceProvider CreateCryptoServiceProvider()
		{
			RSACryptoServiceProvider csp = null;
			try
			{
				// use this only for sign, not a key
				csp = new RSACryptoServiceProvider(1024);      // 1024 bit key
			}
			catch (CryptographicException)
			{
				CspParameters csparam = new CspParameters(1);  // csptype.rsafull = 1
				csparam.KeyContainerName = "GarteToContainer";
				csparam.Flags = CspProviderFlags.UseMachineKeyStore;
				csp = new RSACryptoServiceProvider(1024, csparam);
			}
			return csp;
		}
		
		private static readonly object lockObject = new object();
		
		static public bool CheckSign(string licenseText, string signText, string publicKey)
		{
			byte[] Signature = Decode(signText);
			byte[] rgbHash = Encoding.Unicode.GetBytes(licenseText);
			SHA1Managed mgSha = new SHA1Managed();
			byte[] result = mgSha.ComputeHash(rgbHash);

			RSAPKCS1SignatureDeformatter def;
			// The shared provider's key is swapped on each call, so loading the key and verifying
			// have to happen together under the lock, or another thread could change the key in
			// between.
			lock (lockObject)
			{
				if (cryptoServiceProvider == null)
					cryptoServiceProvider = CreateCryptoServiceProvider();
				
				cryptoServiceProvider.FromXmlString(publicKey);
				def = new RSAPKCS1SignatureDeformatter(cryptoServiceProvider);
				def.SetHashAlgorithm("SHA1");
				return def.VerifySignature(result, Signature);
			}
		}

		static public bool CheckRunTimeLicenseKey(string licenseKey)
		{
			NameValueCollection nvc = LicensingUtilities.ParseLicenseKey(licenseKey);
			string licenseText = LicensingUtilities.GetRunTimeLicenseText(nvc);
			// A missing run-time signature arrives here as null, which Decode treats as an empty
			// string.
			return LicensingUtilities.CheckSign(licenseText, nvc[LicensingUtilities.RunTimeSignatureName], GarteToRunTimePublicKey);
		}
			
		static public bool CheckDesignTimeLicenseKey(string licenseKey)
		{
			NameValueCollection nvc = LicensingUtilities.ParseLicenseKey(licenseKey);
			string licenseText = LicensingUtilities.GetDesignTimeLicenseText(nvc);
			string signText = nvc[LicensingUtilities.DesignTimeSignatureName];
			if (signText == null)
				signText = string.Empty;
			return LicensingUtilities.CheckSign(licenseText, signText, GarteToDesignTimePublicKey);
		}
		

		/// <summary>
		/// True when license exists and either regKey's first line is a different name or its
		/// second line matches this machine. A one-line regKey whose line equals RegisteredTo
		/// throws IndexOutOfRangeException at licInfo[1].
		/// </summary>
		public static bool ValidRegKey(GarteToLicense license, string regKey)
		{
			string[] licInfo = regKey.Split('\n');
			return ((license != null) && ((licInfo[0] != license.RegisteredTo) || (licInfo[1] == LicensingUtilities.HardwareID)));
		}

		#endregion
		/// <summary>
		/// Shows a modal warning, disposed once it closes, only for an invalid reg key on a
		/// non-trial license; the same license object is returned in every case.
		/// </summary>
		public static GarteToLicense CheckRegKey(GarteToLicense license, string newRegKey)
		{
			if (!ValidRegKey(license, newRegKey))
			{
				if ((license != null) && (!license.IsTrial))
				{
					using (IWarningForm reg = FrameworkFormFactory.Factory.CreateWarningForm(license != null ? license.ProductName : ""))
						reg.ShowDialog();
				}
			}
			return license;
		}

		public static string HardwareID
		{
			get {
				return Environment.MachineName;
			}
		}

		public static void ExtendTrial()
		{
			// The %0D sequences are URL-encoded carriage returns in the mailto body, which
			// Process.Start hands to the shell.
			Process.Start(String.Format("mailto:{0}?subject={1}&body={2}", 
				"sales@vendor.example", "Extend trial request",
				"Hello,%0D%0DI would like to extend my evaluation period for Perfect Widgets.%0D%0DThanks in advance."
				));
		}

	}
}
