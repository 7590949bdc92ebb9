/*
 * Data-contract enum naming the target client for the specific-client page requests.
 */
using System.Runtime.Serialization;
namespace GarteTo.Reporting.Silverlight.Server
{
    [DataContract]
	public enum XamlClient
	{
        [EnumMember]
		Silverlight = 0,
		[EnumMember]
		WinRT = 1,
	}
}
