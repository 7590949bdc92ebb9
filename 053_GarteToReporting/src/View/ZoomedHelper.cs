namespace GarteTo.Reporting.View
{
    using GarteTo.Reporting.DOM;
}
