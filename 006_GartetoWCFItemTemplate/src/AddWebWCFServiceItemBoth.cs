/*
 * Web wizard variant that writes both the plain and the SSL wsHttpBinding settings.
 */
namespace Garteto.WCFItemTemplate
{
    public class AddWebWCFServiceItemBoth : AddWebWCFServiceItem
    {
        public AddWebWCFServiceItemBoth() : base(SecurityMode.Both) { }
    }
}
