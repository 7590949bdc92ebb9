using System.Runtime.Serialization;

namespace GarteTo.ReportingServices.Viewer.Core
{
    /// <summary>
    /// A report parameter as the report server describes it to the viewers.
    /// </summary>
    [DataContract]
    public class ReportParameter
    {
        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public ParameterTypeEnum Type { get; set; }

        [DataMember]
        public bool Nullable { get; set; }

        [DataMember]
        public bool AllowBlank { get; set; }

        [DataMember]
        public bool MultiValue { get; set; }

        [DataMember]
        public string Prompt { get; set; }

        [DataMember]
        public bool PromptUser { get; set; }

        [DataMember]
        public ParameterStateEnum State { get; set; }

        [DataMember]
        public string[] Dependencies { get; set; }

        [DataMember]
        public string[] DefaultValues { get; set; }

        [DataMember]
        public ValidValue[] ValidValues { get; set; }

        /// <summary>
        /// Whether the viewer's parameters panel shows the parameter; a viewer's handler may hide it.
        /// </summary>
        [DataMember]
        public bool Visibility { get; set; }
    }
}
