namespace GarteTo.Reporting.Windows.Forms
{
	using System.Resources;
	using System.Windows.Forms;
	using GarteTo.Reporting.View.V6;
}
