using System.ComponentModel;

namespace Cyrevik.V8x1C.Routines
{
	/// <summary>
	/// Версия платформы 1С:Предприятие.
	/// </summary>
	public enum V8Version
	{
		/// <summary>1С:Предприятие 8.0</summary>
		[Description("1С:Предприятие 8.0")]
		V8_0,

		/// <summary>1С:Предприятие 8.1</summary>
		[Description("1С:Предприятие 8.1")]
		V8_1,

		/// <summary>1С:Предприятие 8.2</summary>
		[Description("1С:Предприятие 8.2")]
		V8_2
	}
}
