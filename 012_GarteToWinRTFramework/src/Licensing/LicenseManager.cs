/*
 * Decodes license keys, checks their RSA signatures, keeps the accepted licenses, and decides per
 * type whether that type may run. SetKey turns an encoded key into name=value lines, verifies the
 * RunTimeSignature field against the remaining fields with the embedded public key, and stores a
 * GarteToLicense when it matches. ValidateLicense then reads the type's LicenseOptionAttribute and
 * searches the stored licenses for one that is unexpired for the type's assembly and enables that
 * option. The license list and the lazily opened crypto provider are static and shared by all
 * callers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using Windows.ApplicationModel;
using Windows.Security.Cryptography;
using Windows.Security.Cryptography.Core;

namespace GarteTo.WinRT.Framework.Licensing
{
    public class LicenseManager
    {
        /// <summary>
        /// Base64 of a CAPI public-key blob, imported by CheckSign to verify signatures.
        /// </summary>
        private const string Base64PublicKey = "BgIAAACkAABSU0ExAAQAAAEAAQBR7pKCmM7wSyg12ulh7NLLNzoaz4WgfK8KYvbdxz+yTY/Z1ZRhKf1EWWKTMmA294VyOLwx5bhkZxZKapOMDGTqS/TbnuQ8FljNV/MB40OIrbqH+NydLQqBDm1jC71skOBhJOF/lbBYR/AT3vVVDg3rpXyP0iuY/lRuP3NvsZhUmg==";
        /// <summary>
        /// There are 36 symbols, so each byte maps to two characters: the quotient and the
        /// remainder of dividing by 36.
        /// </summary>
        const string Alphabet = "ABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789";
        const string RunTimeSignatureName = "RunTimeSignature";
        const string DesignTimeSignatureName = "DesignTimeSignature";

        /// <summary>
        /// Licenses accepted by SetKey, in the order they were added. ValidateLicense takes the
        /// first match in this order.
        /// </summary>
        static readonly List<GarteToLicense> licenses = new List<GarteToLicense>();
        static readonly object lockObject = new object();
        static AsymmetricKeyAlgorithmProvider cryptoServiceProvider = null;

        static string Encode(byte[] bytes, bool split)
        {
            var result = new StringBuilder();
            if (bytes != null)
                for (var i = 0; i < bytes.Length; i++)
                {
                    // When split is set, a line break is inserted after every 32 bytes, which is
                    // 64 characters.
                    if (split && i % 32 == 0 && i > 0)
                        result.Append("\r\n");
                    // Example: byte 200 gives 200/36 = 5, which is 'F', and 200%36 = 20, which is
                    // 'U', so the output is "FU". The largest byte, 255, gives "HD", so first
                    // characters stay within A to H.
                    result.Append(Alphabet[bytes[i] / Alphabet.Length]);
                    result.Append(Alphabet[bytes[i] % Alphabet.Length]);
                }
            return result.ToString();
        }
        static string EncodeLicenseKey(string licenseKey, bool split)
        {
            return "{" + Encode(Encoding.Unicode.GetBytes(licenseKey), split) + "}";
        }
        static byte[] Decode(string text)
        {
            if (text == null)
                text = string.Empty;
            // Integer division ignores a trailing odd character, and pairs are read without
            // checking that they belong to the alphabet.
            var bytes = new byte[text.Length / 2];
            for (var i = 0; i < bytes.Length * 2; i += 2)
                bytes[i / 2] = (byte)(Alphabet.IndexOf(text[i]) * Alphabet.Length + Alphabet.IndexOf(text[i + 1]));
            // An odd byte count drops its last byte. This leaves whole two-byte units for the
            // Encoding.Unicode decoding in DecodeLicenseKey, and it applies to signature text as
            // well.
            if (bytes.Length % 2 > 0)
            {
                var res = new byte[bytes.Length - 1];
                for (var i = 0; i < bytes.Length - 1; i++)
                    res[i] = bytes[i];
                return res;
            }
            return bytes;
        }
        static string DecodeLicenseKey(string text)
        {
            var s1 = new StringBuilder();
            var start = false;
            for (var i = 0; i < text.Length; i++)
            {
                // Only alphabet characters are collected, so braces, spaces and the line breaks
                // added by Encode are skipped. Reading stops at the first '}'.
                if (!start && text[i] == '{')
                    start = true;
                else
                    if (text[i] == '}')
                        break;
                    else
                        if (Alphabet.IndexOf(text[i]) != -1)
                            s1.Append(text[i]);
            }
            var decodedLicenceKey = Decode(s1.ToString());
            return Encoding.Unicode.GetString(decodedLicenceKey, 0, decodedLicenceKey.Length);
        }
        internal static Dictionary<string, string> ParseLicenseKey(string decryptedLicenseKey)
        {
            var license = new Dictionary<string, string>();
            // CR characters are removed so CRLF and LF keys split alike. The appended "\n" only
            // produces an empty last piece, which is skipped.
            var pairs = (decryptedLicenseKey + "\n").Replace("\r", "").Split('\n');
            foreach (var s in pairs)
                if (s.Length > 0)
                {
                    // The split happens at the first '=', so "Name=A=B" stores Name as "A=B". A
                    // line with no name before '=', including one of only spaces, throws. A
                    // repeated name keeps its last value.
                    var index = s.IndexOf("=");
                    if (index > 0)
                    {
                        var fieldName = s.Substring(0, index).Trim();
                        var fieldValue = s.Substring(index + 1).Trim();
                        license[fieldName] = fieldValue;
                    }
                    else
                        throw new ArgumentException("decryptedLicenseKey");
                }
            return license;
        }
        static string GetRunTimeLicenseText(IDictionary<string, string> license)
        {
            // The signed text is rebuilt from the parsed fields in dictionary enumeration order,
            // without either signature field, as "name=value\r\n" per field. Verification succeeds
            // only if this matches the bytes that were signed.
            var result = new Dictionary<string, string>();
            foreach (var k in license.Keys)
                if (k != DesignTimeSignatureName && k != RunTimeSignatureName)
                    result.Add(k, license[k]);
            {
                var text = new StringBuilder();
                foreach (var k in result.Keys)
                {
                    text.Append(k);
                    text.Append("=");
                    text.Append(result[k] + "\r\n");
                }
                return text.ToString();
            }
        }
        static bool CheckRunTimeLicenseKey(string decryptedLicenseKey)
        {
            Dictionary<string, string> license =
                ParseLicenseKey(decryptedLicenseKey);
            string runTimeLicenseText = GetRunTimeLicenseText(license);
            string signature;
            // A missing RunTimeSignature throws. A present but wrong signature just returns false.
            // DesignTimeSignature is excluded from the text but is not verified here.
            if (!license.TryGetValue(RunTimeSignatureName, out signature))
                throw new ArgumentException("Invalid license key");
            return CheckSign(runTimeLicenseText,
                license[RunTimeSignatureName], LicenseManager.Base64PublicKey);            
        }
        private static AsymmetricKeyAlgorithmProvider CryptoServiceProvider
        {
            get {
                // The provider is opened once, on first use; the lock keeps concurrent first calls
                // from each opening one.
                lock (lockObject)
                {
                    if (cryptoServiceProvider == null)
                        cryptoServiceProvider =
                            AsymmetricKeyAlgorithmProvider.OpenAlgorithm(AsymmetricAlgorithmNames.RsaSignPkcs1Sha1);
                }
                
                return cryptoServiceProvider;
            }
        }
        static bool CheckSign(string licenseText, string signText, string publicKeyBase64)
        {
            // The signature uses the same two-character alphabet as the key, decoded by Decode,
            // and the text is hashed as UTF-16 bytes.
            var signature = CryptographicBuffer.CreateFromByteArray(Decode(signText));
            var hashAlgorithm = HashAlgorithmProvider.OpenAlgorithm(HashAlgorithmNames.Sha1);
            var licenseTextArray = Encoding.Unicode.GetBytes(licenseText);
            var data = CryptographicBuffer.CreateFromByteArray(licenseTextArray);

            var publicKeyBuffer = CryptographicBuffer.DecodeFromBase64String(publicKeyBase64);

            var pk = CryptoServiceProvider.ImportPublicKey(publicKeyBuffer,
                CryptographicPublicKeyBlobType.Capi1PublicKey);

            // VerifySignature hashes the data with SHA-1 itself, as set by the RsaSignPkcs1Sha1
            // provider, and checks it against the RSA signature.
            var verified = CryptographicEngine.VerifySignature(pk, data, signature);
            return verified;
        }
        public static void SetKey(string licenseKey)
        {
            string decryptedLicenseKey = DecodeLicenseKey(licenseKey);            
            bool checkKey = CheckRunTimeLicenseKey(decryptedLicenseKey);
            if (checkKey)
            {
                // The stored GarteToLicense receives the decoded text, so its LicenseKey property
                // returns that text, not the encoded key. A key whose signature fails is dropped
                // silently.
                licenses.Add(new GarteToLicense(decryptedLicenseKey));
            }
        }        
        public static GarteToLicenseInfo ValidateLicense(Type type)
        {
            var context = new GarteToLicenseInfo();
            // In the designer, IsDesignTime is set and IsActive stays false, before any attribute
            // or license is looked at.
            if (DesignMode.DesignModeEnabled)
            {
                context.IsDesignTime = true;
                return context;
            }
            var attributes = type.GetTypeInfo().GetCustomAttributes(typeof(LicenseOptionAttribute));
            // A type without the attribute, or one with an empty option, is active with no license
            // attached.
            if (attributes == null || attributes.Count() == 0)
            {
                context.IsActive = true;
                return context;
            }
            var attribute = attributes.First() as LicenseOptionAttribute;
            string option = attribute.Option;
            if (string.IsNullOrEmpty(option))
            {
                context.IsActive = true;
                return context;
            }
            GarteToLicense targetLicense = null;
            // IsExpire throws when the type's assembly lacks AssemblyDateAttribute. That can
            // happen only when at least one license is stored, because the loop body never runs
            // otherwise.
            foreach (GarteToLicense license in licenses)
            {
                if (!license.IsExpire(type) && license.CheckOption(option))
                {
                    targetLicense = license;
                    break;
                }
            }
            context.License = targetLicense;
            // When no license matched, IsTrial is true and IsActive is false, and the reverse when
            // one did.
            context.IsTrial = targetLicense == null;
            context.IsActive = (targetLicense != null);
            return context;           
        }
    }
}
