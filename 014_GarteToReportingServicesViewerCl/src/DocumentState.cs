/*
 * Lists the states a report document moves through, from initialization to disposal.
 */
namespace GarteTo.ReportingServices.Viewer.Client
{
    enum DocumentState
    {
        Init,
        ParameterDefining,
        Rendering,
        Loading,
        Loaded,
        Search,
        Disposed,
        Error
    }
}
