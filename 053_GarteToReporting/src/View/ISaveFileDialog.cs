namespace GarteTo.Reporting.View
{
}
