/*
 * Data-contract enum whose members all carry EnumMember and fixed numbers, zero being String.
 */
using System.Runtime.Serialization;

namespace GarteTo.Reporting.Silverlight.Server
{
    [DataContract]
    public enum ParameterType
    {
        [EnumMember]
        String = 0,
        [EnumMember]
        Integer = 1,
        [EnumMember]
        Float = 2,
        [EnumMember]
        Boolean = 3,
        [EnumMember]
        DateTime = 4
    }
}
