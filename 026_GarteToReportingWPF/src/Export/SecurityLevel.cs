/*
 * Lists the export security levels: None, Low40RC4 and High128RC4.
 */
namespace GarteTo.Reporting.WPF.Export
{
    public enum SecurityLevel
    {
        None,
        Low40RC4,
        High128RC4
    }
}
