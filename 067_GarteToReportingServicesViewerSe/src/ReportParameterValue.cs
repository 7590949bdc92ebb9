/*
 * Adds a parameter name to the label and value inherited from ValidValue, giving one named
 * parameter value.
 */
using System.Runtime.Serialization;

namespace GarteTo.ReportingServices.Viewer.Core
{
    [DataContract]
    public class ReportParameterValue : ValidValue
    {
        #region Public Properties

        [DataMember]
        public string Name { get; set; }

        #endregion Public Properties
    }
}
