/*
 * Option enums for export: encryption strength and how output is split across sheets.
 */
using System.Runtime.CompilerServices;

namespace GarteTo.Reporting.WebViewer.Client.Export
{
    public enum SecurityLevel
    {
        None,
        Low40RC4,
        High128RC4
    }

    public enum SheetSplittingOptions
    {
        None,
        PerPages,
        PerGroups
    }
}
