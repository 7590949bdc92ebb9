/*
 * Two holder types: ReportClipboard wraps a report control collection, and XMLReportClipboard
 * wraps one XML text string set at construction.
 */
using System;
using GarteTo.Reporting.DOM;
using System.IO.Compression;
using System.Xml.Serialization;
using GarteTo.Framework.Serialization;

namespace GarteTo.Reporting.Designer
{
    public class ReportClipboard
    {
        /// <summary>
        /// Created with the object and never replaced, so Controls always returns this same
        /// collection; callers change it in place.
        /// </summary>
        ReportControlCollection controls = new ReportControlCollection();

        public ReportClipboard()
        {
        }

        [XSerializable]
        public ReportControlCollection Controls
        {
            get { return controls; }
        }
        
    }

    /// <summary>
    /// Marks the type for .NET runtime serialization, which covers the private xmlText field.
    /// </summary>
    [Serializable]
    public class XMLReportClipboard
    {
        #region Constructors

        public XMLReportClipboard(string xmltxt)
        {
            XMLText = xmltxt;
        }

        #endregion

        #region Properties

        public string XMLText {
            get {
                return xmlText;
            }
            set {
                xmlText = value;
            }
        }

        private string xmlText;

        #endregion
    }


}
