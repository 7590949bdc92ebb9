/*
 * Collects report rendering options as string key/value pairs and turns them into a <DeviceInfo>
 * XML fragment with one element per key. Typed properties read and write through the string
 * indexer, parsing or formatting values, so every option ends up in the same dictionary. The
 * thumbnail options are seeded at construction. Other keys appear in the output only once they are
 * assigned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace GarteTo.ReportingServices.Viewer.WinRT.Communications.Direct
{
    class DeviceInfoBuilder
    {
        /// <summary>
        /// Maps option name to raw string value; this is the only state, and ToString writes it out
        /// directly.
        /// </summary>
        Dictionary<string, string> _keyValues;

        public DeviceInfoBuilder()
        {
            _keyValues = new Dictionary<string, string>();
            _keyValues.Add("GenerateThumbnails", "true");
            _keyValues.Add("ThumbnailHeight", "140");
            _keyValues.Add("ThumbnailWidth", "200");
        }

        public string this[string key]
        {
            // A missing key reads as an empty string instead of throwing; the parsing properties
            // rely on this to fall back to null or to a default.
            get { return GetKeyValue(key); }
            set { SetKeyValue(key, value); }
        }

        void SetKeyValue(string key, string value)
        {
            // Removing first lets one call both add a new key and overwrite an existing one, since
            // Add alone would throw on a duplicate.
            _keyValues.Remove(key);
            _keyValues.Add(key, value);
        }

        string GetKeyValue(string key)
        {
            if (_keyValues.ContainsKey(key))
                return _keyValues[key];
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
                bool isTrial;
                // bool.TryParse accepts "True" or "False" in any case; an absent key reads as
                // empty, fails to parse and yields null.
                if (bool.TryParse(this["IsTrialLicense"], out isTrial))
                    return isTrial;
                return null;
            }
            set
            {

                // Formatting a null bool? gives an empty string, so null round-trips back to null;
                // true is stored as "True".
                this["IsTrialLicense"] = string.Format("{0}", value);
            }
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
                // The link is kept Base64-encoded over its UTF-8 bytes; an unset key decodes from
                // an empty string to an empty array and returns an empty string.
                var bytes = Convert.FromBase64String(this["BuyNowLink"]);
                return Encoding.UTF8.GetString(bytes, 0, bytes.Length);
            }
            set
            {
                this["BuyNowLink"] = Convert.ToBase64String(Encoding.UTF8.GetBytes(value));
            }
        }

        public string ReportLocalization
        {
            get
            {
                return this["ReportLocalization"];
            }
            set
            {
                this["ReportLocalization"] = value;
            }
        }



        public string XamlTargetClient
        {
            // The value is stored under the key XamlExportType rather than the property's name,
            // and that is the element name ToString writes.
            get { return this["XamlExportType"]; }
            set { this["XamlExportType"] = value; }
        }


        public int ThumbnailHeight
        {
            // int.Parse throws FormatException if the stored text is not a number, for example
            // after an empty string is assigned through the indexer.
            get { return int.Parse(this["ThumbnailHeight"]); }
            set { this["ThumbnailHeight"] = value.ToString(); }
        }

        public int ThumbnailWidth
        {
            get { return int.Parse(this["ThumbnailWidth"]); }
            set { this["ThumbnailWidth"] = value.ToString(); }
        }

        public int XDpi
        {
            get
            {
                int x;
                // Falls back to 96 when the key is missing or holds no integer; YDpi below works
                // the same way.
                if (int.TryParse(this["XDpi"], out x))
                    return x;
                return 96;
            }
            set { this["XDpi"] = string.Format("{0}", value); }
        }

        public int YDpi
        {
            get
            {
                int y;
                if (int.TryParse(this["YDpi"], out y))
                    return y;
                return 96;
            }
            set { this["YDpi"] = string.Format("{0}", value); }
        }


        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append("<DeviceInfo>");
            foreach (var parameter in _keyValues)
                sb.AppendFormat("<{0}>{1}</{0}>", parameter.Key, parameter.Value);
            sb.Append("</DeviceInfo>");
            return sb.ToString();
        }
    }
}
