/*
 * Data contract carrying one serializable string option, ResourceServiceURL, with no logic.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace GarteTo.ReportingServices.Viewer.Server
{
    [DataContract]
    public class InitialOptions
    {
        [DataMember]
        public string ResourceServiceURL { get; set; }
    }
}
