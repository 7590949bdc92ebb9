/*
 * Constant style names for the page header and footer, the page itself, and headers and footers.
 */
namespace GarteTo.Reporting.DOM.Design
{
	internal static class PredefinedStyles
	{
		public const string PageHeader = "PageHeader";
		public const string PageFooter = "PageFooter";
		public const string Page = "Normal";
		public const string Header = "Header1";
		public const string Footer = "Header1";
	}
}
