/*
 * Enumerations for wizard options: page number alignment and placement, data layout style, and the
 * aggregate applied to a field.
 */
using System.Windows.Forms;

using GarteTo.Framework.ComponentModel;
using GarteTo.Reporting.DOM;

namespace GarteTo.Reporting.Wizards
{
    public enum PageNumberAlign
    {
        Left,
        Center,
        Right
    }
    
    /// <summary>
    /// Flags enum where Both is Header | Footer, which is 3, so checking for one placement needs a
    /// bitwise AND rather than equality.
    /// </summary>
    [System.Flags]
    public enum PageNumberPosition
    {
        None = 0,
        Header = 1,
        Footer = 2,
        Both = Header | Footer
    }

    public enum DataLayoutType 
    { 
        Card, 
        List 
    } 

    public enum WizardAggregateType
    {
        None,
        Sum,
        Count,
        Min,
        Max,
        Avg,
        StandardDeviation,
        EstimateOfStandardDeviation,
        Variance,
        EstimateOfVariance,
        Median,
        Skewness,
        Kurtosis
    }
}
