using System.Runtime.Serialization;
namespace GarteTo.Reporting.Silverlight.Server
{
    /// <summary>
    /// Each member carries EnumMember, so both values serialize, by name.
    /// </summary>
    [DataContract]
    public enum Direction
	{
		[EnumMember]
		Forward = 0,
        
		[EnumMember]
		Backward = 1
	}
}
