/*
 * Turns an init-parameter string of the form "key=value;key=value" into ServiceUrl and DebugMode.
 * The constructor parses at once. Every malformed part throws ArgumentException, so an instance
 * only exists when the whole string was accepted. Keys are matched after trimming and
 * lower-casing. A key that repeats overwrites its earlier value, so the last one wins.
 */
using System;

namespace GarteTo.ReportingServices.Viewer.WPF.Utils
{
    /// <summary>
    /// SilverlightInitParamsHelper
    /// </summary>
    public class SilverlightInitParamsHelper
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="initParams">App.InitParams</param>
        public SilverlightInitParamsHelper(string initParams)
        {
            ParseInitParams(initParams);
        }

        #region Properties

        /// <summary>
        /// Gets or sets a web service Url
        /// </summary>
        public string ServiceUrl
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a debug mode state
        /// </summary>
        public DebugModeEnum DebugMode
        {
            get;
            set;
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Parse App.InitParams
        /// </summary>
        /// <param name="initParams">App.InitParams</param>
        private void ParseInitParams(string initParams)
        {
            // Any ';', including a trailing one, starts a new part. An empty part then splits into
            // a single piece and is rejected by ParseParameter.
            string[] arr = initParams.Split(new[] { ';' });

            if (arr.Length == 0)
            {
                throw new ArgumentException("SilverlightInitParamsHelper::ParseInitParams( initParams )");
            }

            for (int i = 0; i < arr.Length; i++)
            {
                // Any '=' beyond the first also splits, so a value that itself contains '=' gives
                // more than two pieces and is rejected.
                string[] kv = arr[i].Split(new[] { '=' });

                ParseParameter(kv);
            }
        }

        /// <summary>
        /// Parse parameter
        /// </summary>
        /// <param name="vals"><[name], [val]> pair</param>
        private void ParseParameter(string[] vals)
        {
            if (vals.Length != 2)
            {
                throw new ArgumentException("SilverlightInitParamsHelper::ParseInitParams( initParams )");
            }

            // Only the key is normalised. For example, " ServiceUrl =svc" gives the key
            // "serviceurl" and stores "svc" as ServiceUrl, while the value itself is kept exactly
            // as written.
            string key = vals[0].Trim().ToLower();

            if (key == "serviceurl")
            {
                this.ServiceUrl = vals[1];
            }
            else if (key == "debugmode")
            {
                this.DebugMode = ParseDebugModeValue(vals[1]);
            }
            else
            {
                throw new ArgumentException("SilverlightInitParamsHelper::ParseInitParams( initParams ), Unknown parameter name");
            }
        }

        /// <summary>
        /// Parse Debug Mode parameter value
        /// </summary>
        /// <param name="val">Value</param>
        /// <returns>Debug mode value</returns>
        private DebugModeEnum ParseDebugModeValue(string val)
        {
            try
            {
                // Matches enum member names regardless of case. Any parse failure is turned into
                // the ArgumentException below.
                return (DebugModeEnum)Enum.Parse(typeof(DebugModeEnum), val, true);
            }
            catch
            {
                throw new ArgumentException("SilverlightInitParamsHelper::ParseInitParams( initParams ), Unknown debug mode value");
            }
        }

        #endregion
    }
}
