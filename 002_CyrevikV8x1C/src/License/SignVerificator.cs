/*
 * Signs payloads with DSA and packs them as a 4-byte signature length, the signature, then the
 * payload bytes unchanged; VerifyAndDecrypt unpacks that layout and checks the signature. The
 * string overloads wrap the byte ones with Encoding.Default and Base64, so the signing and
 * verifying machines must share a code page. Signing needs an instance built from a private key,
 * while a public-only key is enough to verify.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace Cyrevik.V8x1C.License
{
	public class SignVerificator
	{
		/// <summary>
		/// FromXmlString replaces the parameters generated for this 512-bit size with those of the
		/// imported key.
		/// </summary>
		private const int keySize = 512;
		private readonly DSACryptoServiceProvider _algorithm;

		public SignVerificator(string key)
		{
			_algorithm = new DSACryptoServiceProvider(keySize);
			_algorithm.FromXmlString(key);
		}

		public static void GenerateKeys(out string publicKey, out string privateKey)
		{
			var alg = new DSACryptoServiceProvider(keySize);
			publicKey = alg.ToXmlString(false);
			privateKey = alg.ToXmlString(true);
		}

		/// <summary>
		/// Verify sign
		/// </summary>
		public bool VerifySign(byte[] data, byte[] sign)
		{
			return _algorithm.VerifyData(data, sign);
		}

		/// <summary>
		/// Verify sign
		/// </summary>
		public bool VerifySign(string data, string sign)
		{
			return VerifySign(Convert.FromBase64String(data), Convert.FromBase64String(sign));
		}

		/// <summary>
		/// Sign
		/// </summary>
		public byte[] Sign(byte[] data)
		{
			return _algorithm.SignData(data);
		}

		/// <summary>
		/// Sign and encrypt
		/// </summary>
		public byte[] SignAndCrypt(byte[] data)
		{
			byte[] sign = Sign(data);
			// With a 40-byte DSA signature and 10 payload bytes the buffer is 4 + 40 + 10 = 54
			// bytes.
			var signedData = new byte[4 + sign.Length + data.Length];

			// The length prefix is written in the machine's byte order and read back by
			// BitConverter in VerifyAndDecrypt.
			BitConverter.GetBytes(sign.Length).CopyTo(signedData, 0);
			sign.CopyTo(signedData, 4);
			data.CopyTo(signedData, 4 + sign.Length);

			return signedData;
		}

		/// <summary>
		/// Sign and encrypt
		/// </summary>
		public string SignAndCrypt(string data)
		{
			byte[] bytesData = Encoding.Default.GetBytes(data);
			byte[] signedData = SignAndCrypt(bytesData);
			return Convert.ToBase64String(signedData);
		}

		/// <summary>
		/// Verify and decrypt
		/// </summary>
		public bool VerifyAndDecrypt(byte[] signedData, out byte[] data)
		{
			try
			{
				// A prefix that is negative or larger than the buffer makes the allocation or copy
				// throw, and the catch turns that into false with data null.
				var signLength = BitConverter.ToInt32(signedData, 0);

				var sign = new byte[signLength];
				Array.Copy(signedData, 4, sign, 0, sign.Length);

				data = new byte[signedData.Length - signLength - 4];
				Array.Copy(signedData, 4 + signLength, data, 0, data.Length);

				if(VerifySign(data, sign))
					return true;
				data = null;
			}
			catch
			{
				data = null;
			}

			return false;
		}

		/// <summary>
		/// Verify and decrypt
		/// </summary>
		public bool VerifyAndDecrypt(string signedData, out string data)
		{
			try
			{
				byte[] bytesSignedData = Convert.FromBase64String(signedData);
				byte[] bytesData;

				if(VerifyAndDecrypt(bytesSignedData, out bytesData))
				{
					data = Encoding.Default.GetString(bytesData);
					return true;
				}
				data = null;
			}
			catch
			{
				data = null;
			}

			return false;
		}
	}
}
