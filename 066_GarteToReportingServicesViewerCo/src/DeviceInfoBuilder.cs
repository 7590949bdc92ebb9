/*
 * Collects named string settings in one dictionary and writes them out as a flat DeviceInfo XML
 * fragment through ToString. Typed properties wrap the string indexer, converting booleans,
 * integers and Base64 text to and from the stored strings. Reads of absent keys fall back to an
 * empty string or a default value.
 */
using System.Collections.Generic;
using System.Text;
using System;

namespace GarteTo.ReportingServices.Viewer.Core
{
    public class DeviceInfoBuilder
    {
        private readonly Dictionary<string, string> _keyValues = new Dictionary<string, string>();

        public string this[string key]
        {
            get { return GetKeyValue(key); }
            set { SetKeyValue(key, value); }
        }

        private void SetKeyValue(string key, string value)
        {
            // Removing first lets the setter overwrite an existing key; Add alone would throw on a
            // duplicate.
            _keyValues.Remove(key);
            _keyValues.Add(key, value);
        }

        private string GetKeyValue(string key)
        {
            if (_keyValues.ContainsKey(key))
            {
                return _keyValues[key];
            }
            // A missing key reads as an empty string rather than throwing, and the typed getters
            // rely on this to fall back to their defaults.
            return string.Empty;
        }

        public string ExecutionID
        {
            get { return this["ExecutionID"]; }
            set { this["ExecutionID"] = value; }
        }

        public bool? IsTrialLicense
        {
            get
            {
                bool result;
                // Formatting null stores an empty string, which fails to parse, so null
                // round-trips; true is stored as "True", which parses back.
                if (bool.TryParse(this["IsTrialLicense"], out result))
                {
                    return result;
                }
                return null;
            }
            set { this["IsTrialLicense"] = String.Format("{0}", value); }
        }

        public string TrialLicenseText
        {
            get { return this["TrialLicenseText"]; }
            set { this["TrialLicenseText"] = value; }
        }

        public string BuyNowLink
        {
            get
            {
                // The value is stored as Base64 of its UTF-8 bytes; for example "ab" is stored as
                // "YWI=". An unset key gives an empty string, which decodes to an empty result.
                var bytes = Convert.FromBase64String(this["BuyNowLink"]);
                return Encoding.UTF8.GetString(bytes);
            }
            set
            {
                var bytes = Encoding.UTF8.GetBytes(value);
                this["BuyNowLink"] = Convert.ToBase64String(bytes);
            }
        }

        public string ReportLocalization
        {
            get { return this["ReportLocalization"]; }
            set { this["ReportLocalization"] = value; }
        }

        public string XamlTargetClient
        {
            // Reads and writes the "XamlExportType" element, not one named after the property.
            get { return this["XamlExportType"]; }
            set { this["XamlExportType"] = value; }
        }

        public int XDpi
        {
            get
            {
                int result;
                // A missing or non-numeric entry reads as 96.
                return int.TryParse(this["XDpi"], out result) ? result : 96;
            }
            set { this["XDpi"] = String.Format("{0}", value); }
        }

        public int YDpi
        {
            get
            {
                int result;
                return int.TryParse(this["YDpi"], out result) ? result : 96;
            }
            set { this["YDpi"] = String.Format("{0}", value); }
        }

        public override string ToString()
        {
            var result = new StringBuilder();
            result.Append("<DeviceInfo>");
            foreach (var pair in _keyValues)
            {
                // Each pair becomes one element named by its key; for example XDpi set to 120
                // gives <XDpi>120</XDpi>.
                result.AppendFormat("<{0}>{1}</{0}>", pair.Key, pair.Value);
            }
            result.Append("</DeviceInfo>");
            return result.ToString();
        }
    }
}
