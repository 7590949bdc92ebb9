namespace GarteTo.Reporting.Windows.Forms
{
	using GarteTo.Framework.Windows.Forms;

	using GarteTo.Reporting.DOM;
}
