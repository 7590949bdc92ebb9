/*
 * Web wizard variant that writes only the SSL (Transport) wsHttpBinding settings.
 */
namespace Garteto.WCFItemTemplate
{
    public class AddWebWCFServiceItemSSL : AddWebWCFServiceItem
    {
        public AddWebWCFServiceItemSSL() : base(SecurityMode.Transport) { }
    }
}
