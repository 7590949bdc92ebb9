namespace GarteTo.Reporting.Windows.Forms
{
	using System.Windows.Forms;
}
