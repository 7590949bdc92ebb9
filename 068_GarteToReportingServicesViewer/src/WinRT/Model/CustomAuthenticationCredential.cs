namespace GarteTo.ReportingServices.Viewer.WinRT.Model
{
	/// <summary>
	/// User, password and authority for a report server that uses custom (forms) authentication.
	/// </summary>
	public class CustomAuthenticationCredential
	{
		public string UserName { get; set; }
		public string Password { get; set; }
		public string Authority { get; set; }
	}
}
