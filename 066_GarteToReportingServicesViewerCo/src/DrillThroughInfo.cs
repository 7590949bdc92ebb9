/*
 * Data-contract pair of a report's execution information and a drill-through id, serialized
 * through their backing fields.
 */
using System.Runtime.Serialization;

namespace GarteTo.ReportingServices.Viewer.Core
{
    [DataContract]
    public class DrillThroughInfo
    {
        private ReportExecutionInfo _executionInfo;
        private string _drillThroughId;

        [DataMember]
        public ReportExecutionInfo ExecutionInformation
        {
            get { return _executionInfo; }
            set { _executionInfo = value; }
        }

        [DataMember]
        public string DrillThroughId
        {
            get { return _drillThroughId; }
            set { _drillThroughId = value; }
        }
    }
}
