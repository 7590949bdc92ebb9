/*
 * Lists the stages a document can be in: Init, Rendering, Loading, Loaded, Search, Disposed and
 * Error.
 */
namespace GarteTo.Reporting.WPF.Managing
{
    internal enum DocumentState
    {
        Init,
        Rendering,
        Loading,
        Loaded,
        Search,
        Disposed,
        Error
    }
}
