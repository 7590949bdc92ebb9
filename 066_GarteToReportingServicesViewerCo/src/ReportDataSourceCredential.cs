using System.Runtime.Serialization;

namespace GarteTo.ReportingServices.Viewer.Core
{
    /// <summary>
    /// Credentials a viewer gives for one data source of a report.
    /// </summary>
    [DataContract]
    public class ReportDataSourceCredential
    {
        [DataMember]
        public string DataSourceName { get; set; }

        [DataMember]
        public string UserName { get; set; }

        [DataMember]
        public string Password { get; set; }

        [DataMember]
        public bool UseCredentials { get; set; }
    }
}
