/*
 * A data-contract label and value pair; ReportParameterValue extends it with a parameter name.
 */
using System.Runtime.Serialization;

namespace GarteTo.ReportingServices.Viewer.Core
{
    [DataContract]
    public class ValidValue
    {
        #region Public Properties

        [DataMember]
        public string Label { get; set; }

        [DataMember]
        public string Value { get; set; }

        #endregion Public Properties
    }
}
