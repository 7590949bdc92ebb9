/*
 * Holds an authority, user name and password together as plain settable strings.
 */
namespace GarteTo.ReportingServices.Viewer.Client
{
    public class CustomAuthenticationCredential
    {
        public string Authority { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
    }
}
