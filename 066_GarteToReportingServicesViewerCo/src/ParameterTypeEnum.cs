/*
 * Float and Integer are swapped relative to MSES.ParameterTypeEnum, so an integer cast between the
 * two enums mixes those types up.
 */
namespace GarteTo.ReportingServices.Viewer.Core
{
    /// <summary>
    /// Parameter type enum
    /// </summary>
    public enum ParameterTypeEnum
    {
#pragma warning disable 1591
        Boolean,
        DateTime,
        Float,
        Integer,
        String
#pragma warning restore 1591
    }
}
