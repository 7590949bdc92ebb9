/*
 * Wizard variant that writes only the HTTPS (Transport) configuration.
 */
namespace Garteto.WCFItemTemplate
{
    public class AddSLWCFServiceItemSSL : AddSLWCFServiceItem
    {
        public AddSLWCFServiceItemSSL() : base(SecurityMode.Transport) { }
    }
}
