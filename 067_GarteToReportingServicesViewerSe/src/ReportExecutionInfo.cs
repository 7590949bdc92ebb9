/*
 * A data-contract snapshot of one report execution: its id and timestamps, whether processing,
 * parameters or credentials are still needed, the parameter and data source arrays, the report
 * name and the history id. ServiceConnection returns it from LoadReport, LoadDrillthroughTarget,
 * SetExecutionCredentials and SetExecutionParameters, after ServiceDataHelper converts the service
 * result.
 */
using System;
using System.Runtime.Serialization;

namespace GarteTo.ReportingServices.Viewer.Core
{
    [DataContract]
    public class ReportExecutionInfo
    {
        #region Public Properties

        [DataMember]
        public string ExecutionID { get; set; }

        [DataMember]
        public DateTime ExecutionDateTime { get; set; }

        [DataMember]
        public DateTime ExpirationDateTime { get; set; }

        [DataMember]
        public bool NeedProcessing { get; set; }

        [DataMember]
        public ReportParameter[] Parameters { get; set; }

        [DataMember]
        public bool ParametersRequired { get; set; }

        [DataMember]
        public ReportDataSource[] DataSourcePrompts { get; set; }

        [DataMember]
        public bool CredentialsRequired { get; set; }

        [DataMember]
        public string ReportName { get; set; }

        [DataMember]
        public string HistoryID { get; set; }

        #endregion Public Properties
    }
}
