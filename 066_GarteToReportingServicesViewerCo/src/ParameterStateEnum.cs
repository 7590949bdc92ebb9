/*
 * Members are in alphabetical order, so their integer values differ from MSES.ParameterStateEnum;
 * convert between the two by name, not by cast.
 */
namespace GarteTo.ReportingServices.Viewer.Core
{
    /// <summary>
    /// Parameter state enum
    /// </summary>
    public enum ParameterStateEnum
    {
#pragma warning disable 1591
        DynamicValuesUnavailable,
        HasOutstandingDependencies,
        HasValidValue,
        MissingValidValue
#pragma warning restore 1591
    }
}
