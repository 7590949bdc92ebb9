namespace GarteTo.Reporting.Windows.Forms
{
	using System.Windows.Forms;

	using GarteTo.Framework.Windows.Forms;
	using GarteTo.Reporting.View;
}
