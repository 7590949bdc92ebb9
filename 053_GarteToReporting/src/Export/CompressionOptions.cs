/*
 * Compression levels for export; NotCompressed is -1, and the other levels count up from Normal at
 * 0.
 */
using GarteTo.Framework;

namespace GarteTo.Reporting.Export
{
    [ExcludeDocumentation]
    public enum CompressionOptions
    {
        NotCompressed = -1,
        Normal = 0,
        Maximum = 1,
        Fast = 2,
        SuperFast = 3
    }
}
