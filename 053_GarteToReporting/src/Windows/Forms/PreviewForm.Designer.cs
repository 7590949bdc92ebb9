namespace GarteTo.Reporting.Windows.Forms
{
	using System.Resources;
}
