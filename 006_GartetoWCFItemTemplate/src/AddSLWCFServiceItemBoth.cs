/*
 * Wizard variant that writes both the plain HTTP and the HTTPS configuration.
 */
namespace Garteto.WCFItemTemplate
{
    public class AddSLWCFServiceItemBoth : AddSLWCFServiceItem
    {
        public AddSLWCFServiceItemBoth() : base(SecurityMode.Both) { }
    }
}
