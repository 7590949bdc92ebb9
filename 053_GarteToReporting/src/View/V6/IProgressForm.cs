namespace GarteTo.Reporting.View.V6
{
	using GarteTo.Framework.Windows.Forms;
}
