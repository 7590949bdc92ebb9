using System.Runtime.Serialization;

namespace GarteTo.WinRT.Viewer.Model
{
    /// <summary>
    /// The search type enum.
    /// </summary>
    public enum SearchTypeEnum
    {
        /// <summary>
        /// EnumMember serializes members by name, so renaming changes the serialized value.
        /// </summary>
        [EnumMemberAttribute()]
        Reporting,
        [EnumMemberAttribute()]
        Shooter,
        /// <summary>
        /// Searched on the client, in the text of the pages shown.
        /// </summary>
        [EnumMemberAttribute()]
        Local,
    }

}
