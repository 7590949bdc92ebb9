namespace GarteTo.Reporting.Windows.Forms
{
	using System.Drawing.Printing;
	using System.Windows.Forms;

	using GarteTo.Framework.Windows.Forms;
	using GarteTo.Reporting.Rendering;
	using GarteTo.Reporting.View;
}
