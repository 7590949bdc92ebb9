/*
 * Data contract that carries a single error message back to the client.
 */
using GarteTo.Reporting.Silverlight.Server.Cache;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace GarteTo.Reporting.Silverlight.Server
{    
    [DataContract]
    public class ErrorMessage
    {
        [DataMember]
        public string Message { get; set; }
    }
}
