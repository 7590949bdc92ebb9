namespace GarteTo.Reporting.Windows.Forms
{
}
