using System.Runtime.Serialization;
namespace GarteTo.Reporting.Silverlight.Server
{
    /// <summary>
    /// The numeric values form the serialized contract.
    /// </summary>
    [DataContract]
    public enum Direction
	{
		Forward = 0,
        
		Backward = 1
	}
}
