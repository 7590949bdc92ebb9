using System;
using System.Security.Cryptography;
using System.Text;

namespace GarteTo.Writers.Pdf.Utilities
{
	/// <summary>
	/// The standard security handler of PDF with RC4: revision 2 with a 40-bit key or revision 3
	/// with a 128-bit key. It makes the O, U and P entries of the encryption dictionary from the
	/// passwords and permissions, and encrypts the strings and streams of each object with the
	/// object's own key.
	/// </summary>
	internal class PdfSecurityHandler
	{
		private static readonly byte[] padding = {
			0x28, 0xBF, 0x4E, 0x5E, 0x4E, 0x75, 0x8A, 0x41, 0x64, 0x00, 0x4E, 0x56, 0xFF, 0xFA, 0x01, 0x08,
			0x2E, 0x2E, 0x00, 0xB6, 0xD0, 0x68, 0x3E, 0x80, 0x2F, 0x0C, 0xA9, 0xFE, 0x64, 0x53, 0x69, 0x7A};

		private int keyLength;
		private int permissions;
		private byte[] documentId;
		private byte[] owner;
		private byte[] user;
		private byte[] key;

		/// <summary>
		/// Makes the keys of a document. keyBits is 40 or 128; an empty owner password gives a
		/// random one, so that only the user password opens the document.
		/// </summary>
		internal PdfSecurityHandler(int keyBits, string userPassword, string ownerPassword, bool print, bool modify, bool copy, bool annotate)
		{
			keyLength = keyBits / 8;
			// Bits 7-8 and 13-32 are 1; revision 2 has no bits 9-12, so they are 1 too.
			permissions = unchecked((int)(keyLength == 5 ? 0xFFFFFFC0 : 0xFFFFF0C0));
			int high = keyLength == 5 ? 0 : 1;
			if (print)
				permissions |= 4 | high * 2048;
			if (modify)
				permissions |= 8 | high * 1024;
			if (copy)
				permissions |= 16 | high * 512;
			if (annotate)
				permissions |= 32 | high * 256;
			documentId = Hash(Encoding.UTF8.GetBytes(Guid.NewGuid().ToString() + DateTime.Now.Ticks));
			if (string.IsNullOrEmpty(ownerPassword))
				ownerPassword = Guid.NewGuid().ToString("N");

			// Algorithm 3: O is the padded user password encrypted with a key from the owner password.
			byte[] ownerKey = Hash(Pad(ownerPassword));
			for (int i = 0; keyLength > 5 && i < 50; i++)
				ownerKey = Hash(ownerKey);
			owner = EncryptRounds(Truncate(ownerKey, keyLength), Pad(userPassword));

			// Algorithm 2: the document key from the user password, O, P and the first ID.
			byte[] p = BitConverter.GetBytes(permissions);
			key = Hash(Concat(Concat(Concat(Pad(userPassword), owner), p), documentId));
			for (int i = 0; keyLength > 5 && i < 50; i++)
				key = Hash(Truncate(key, keyLength));
			key = Truncate(key, keyLength);

			// Algorithms 4 and 5: U lets a reader check the user password.
			if (keyLength == 5)
				user = RC4(key, padding);
			else
				user = Concat(EncryptRounds(key, Hash(Concat(padding, documentId))), new byte[16]);
		}

		/// <summary>
		/// Gets the first element of the document's ID, which the key depends on.
		/// </summary>
		internal byte[] DocumentId
		{
			get { return documentId; }
		}

		/// <summary>
		/// Gets the encryption dictionary.
		/// </summary>
		internal string GetDictionary()
		{
			return "<< /Filter /Standard " + (keyLength == 5 ? "/V 1 /R 2" : "/V 2 /R 3 /Length 128") +
				" /O " + ToHex(owner) + " /U " + ToHex(user) + " /P " + permissions + " >>";
		}

		/// <summary>
		/// Encrypts the first length bytes of the data in place with the key of the object.
		/// </summary>
		internal void Encrypt(int num, byte[] data, int length)
		{
			// Algorithm 1: the object key is the hash of the document key, the object number and
			// the generation 0.
			byte[] objectKey = Truncate(Hash(Concat(key, new byte[] {(byte)num, (byte)(num >> 8), (byte)(num >> 16), 0, 0})), Math.Min(keyLength + 5, 16));
			byte[] encrypted = RC4(objectKey, Truncate(data, length));
			Array.Copy(encrypted, data, length);
		}

		internal static string ToHex(byte[] data)
		{
			StringBuilder s = new StringBuilder("<");
			foreach (byte b in data)
				s.Append(b.ToString("X2"));
			return s.Append(">").ToString();
		}

		/// <summary>
		/// Revision 3 encrypts 20 times, with the key's bytes xor-ed with the round number.
		/// </summary>
		private byte[] EncryptRounds(byte[] roundKey, byte[] data)
		{
			data = RC4(roundKey, data);
			for (int i = 1; keyLength > 5 && i <= 19; i++)
			{
				byte[] k = new byte[roundKey.Length];
				for (int j = 0; j < k.Length; j++)
					k[j] = (byte)(roundKey[j] ^ i);
				data = RC4(k, data);
			}
			return data;
		}

		/// <summary>
		/// The password as Latin-1 bytes, cut or filled up with the padding to 32 bytes.
		/// </summary>
		private static byte[] Pad(string password)
		{
			byte[] bytes = Encoding.GetEncoding("iso-8859-1").GetBytes(password ?? string.Empty);
			byte[] result = new byte[32];
			int length = Math.Min(bytes.Length, 32);
			Array.Copy(bytes, result, length);
			Array.Copy(padding, 0, result, length, 32 - length);
			return result;
		}

		private static byte[] RC4(byte[] rc4Key, byte[] data)
		{
			byte[] s = new byte[256];
			for (int i = 0; i < 256; i++)
				s[i] = (byte)i;
			for (int i = 0, j = 0; i < 256; i++)
			{
				j = (j + s[i] + rc4Key[i % rc4Key.Length]) & 0xFF;
				byte t = s[i];
				s[i] = s[j];
				s[j] = t;
			}
			byte[] result = new byte[data.Length];
			for (int n = 0, i = 0, j = 0; n < data.Length; n++)
			{
				i = (i + 1) & 0xFF;
				j = (j + s[i]) & 0xFF;
				byte t = s[i];
				s[i] = s[j];
				s[j] = t;
				result[n] = (byte)(data[n] ^ s[(s[i] + s[j]) & 0xFF]);
			}
			return result;
		}

		private static byte[] Hash(byte[] data)
		{
			using (MD5 md5 = MD5.Create())
				return md5.ComputeHash(data);
		}

		private static byte[] Concat(byte[] first, byte[] second)
		{
			byte[] result = new byte[first.Length + second.Length];
			first.CopyTo(result, 0);
			second.CopyTo(result, first.Length);
			return result;
		}

		private static byte[] Truncate(byte[] data, int length)
		{
			byte[] result = new byte[length];
			Array.Copy(data, result, length);
			return result;
		}
	}
}
