using System.Collections.Generic;
using System.Runtime.Serialization;

namespace GarteTo.Reporting.Silverlight.Server
{
    /// <summary>
    /// A report parameter as the client's parameters panel shows it.
    /// </summary>
    [DataContract]
    public class ParameterInfo
    {
        public ParameterInfo()
        {
            Values = new List<ParameterValue>();
        }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string DisplayName { get; set; }

        [DataMember]
        public ParameterType Type { get; set; }

        [DataMember]
        public string DefaultValue { get; set; }

        [DataMember]
        public bool ShowOnPanel { get; set; }

        [DataMember]
        public bool IsValid { get; set; }

        [DataMember]
        public string ValidationErrorMessage { get; set; }

        [DataMember]
        public List<ParameterValue> Values { get; set; }
    }

    /// <summary>
    /// One value offered for a parameter: the text shown and the value sent.
    /// </summary>
    [DataContract]
    public class ParameterValue
    {
        [DataMember]
        public string Label { get; set; }

        [DataMember]
        public string Value { get; set; }
    }
}
