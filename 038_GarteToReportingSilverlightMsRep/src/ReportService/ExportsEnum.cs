using System.Runtime.Serialization;

namespace GarteTo.Reporting.Silverlight.MsReporting.Client.ReportService
{
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
	[DataContract(Name = "ExportsEnum", Namespace = "http://schemas.datacontract.org/2004/07/GarteTo.Reporting.Silverlight.Server.Core")]
	public enum ExportsEnum
	{

		[EnumMember]
		Pdf,

		[EnumMember]
		Rtf,

		[EnumMember]
		Html,

		[EnumMember]
		Xps,

		[EnumMember]
		Excel,

		[EnumMember]
		Word,

		[EnumMember]
		Image,

		[EnumMember]
		Csv,

		[EnumMember]
		Mhtml,

        [EnumMember]
        Xml,

        [EnumMember]
        Null
    }
}
