/*
 * A data-contract record for one report data source: its id, its name and its prompt text.
 * ReportExecutionInfo lists these in DataSourcePrompts.
 */
using System.Runtime.Serialization;

namespace GarteTo.ReportingServices.Viewer.Core
{
    [DataContract]
    public class ReportDataSource
    {
        #region Public Properties

        [DataMember]
        public string DataSourceID { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string Prompt { get; set; }

        #endregion Public Properties
    }
}
