/*
 * Wraps one license as the name-to-value dictionary that LicenseManager.ParseLicenseKey builds
 * from decoded key text, and exposes fields such as Product, Name and LicenseType by name. Every
 * property reads through the indexer, which yields null for an absent field. IsExpire weighs
 * ExpirationDate against the AssemblyDateAttribute of the assembly that declares a given type, and
 * CheckOption tests whether an option field holds a non-blank value.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Globalization;

namespace GarteTo.WinRT.Framework.Licensing
{
    public class GarteToLicense
    {
        System.Collections.Generic.Dictionary<string, string> license;
        string licenseKey = string.Empty;

        public GarteToLicense(string licenseKey)
        {
            SetLicenseKey(licenseKey);
        }

        public string LicenseKey
        {
            get { return licenseKey; }
        }

        public string ProductName { get { return this["Product"]; } }
        
        public string ByURL { get { return this["ByURL"]; } }

        public string LicenseType { get { return this["LicenseType"]; } }

        public string RegisteredTo { get { return this["Name"]; } }

        public DateTime ExpirationDate
        {
            get
            {
                // A missing field makes DateTime.Parse throw on null, and an unparsable value
                // throws too. Both are swallowed here, leaving MinValue, so IsExpire then treats
                // the license as expired for any dated assembly.
                DateTime result = DateTime.MinValue;
                try
                {
                    result = DateTime.Parse(this["ExpirationDate"], CultureInfo.InvariantCulture);
                }
                catch
                {
                }
                return result;
            }
        }               

        public  bool IsTrial
        {
            get { return this.LicenseType == "TRIAL"; }
        }

        public bool IsExpressVersion
        {
            get { return this.LicenseType == "EXPRESS"; }
        }

        public bool IsExpire(Type type)
        {
            DateTime expireDate = ExpirationDate;
            var attr = System.Reflection.IntrospectionExtensions.GetTypeInfo(type).Assembly.GetCustomAttribute(
                typeof(AssemblyDateAttribute)
                );
            // Throws rather than guessing when the type's assembly carries no
            // AssemblyDateAttribute.
            if (attr == null)
                throw new InvalidOperationException("Target assembly doesn't contain any information about date");
            DateTime attrDate = (attr as AssemblyDateAttribute).Date;
            // The license counts as expired only when the assembly's date is strictly later than
            // the expiration date. An equal date still passes.
            return attrDate > expireDate;
        }

        public string this[string key]
        {
            get
            {
                string result;
                // On a miss, TryGetValue leaves result null, so unknown keys return null rather
                // than throwing.
                license.TryGetValue(key, out result);
                return result;
            }
        }

        void SetLicenseKey(string licenseKey)
        {
            // The dictionary is rebuilt from the given text, so this throws ArgumentException for
            // any non-empty line without a name before '='.
            license = LicenseManager.ParseLicenseKey(licenseKey);
            this.licenseKey = licenseKey;
        }

        public bool CheckOption(string optionName)
        {
            string value = this[optionName];
            // Values were already trimmed during parsing, so a line such as "Grid= " yields "" and
            // the option is off.
            return !string.IsNullOrEmpty(value) && !string.IsNullOrWhiteSpace(value);
        }

    }
}
