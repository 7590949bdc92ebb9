#if SILVERLIGHT
namespace GarteTo.ReportingServices.Viewer.Client
#else
namespace GarteTo.ReportingServices.Viewer.WPF
#endif
{
	using System.Windows;

	/// <summary>
	/// Credentials for referenced resource authentication.
	/// </summary>
	public class CustomAuthenticationCredential
	{
		/// <summary>
		/// Plain auto-properties with no validation. Any of the three may be null.
		/// </summary>
		public string Authority { get; set; }

		public string UserName { get; set; }

		public string Password { get; set; }
	} 
}
