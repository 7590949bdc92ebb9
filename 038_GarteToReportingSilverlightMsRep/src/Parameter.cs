/*
 * A plain holder pairing a parameter name with an untyped value.
 */
namespace GarteTo.Reporting.Silverlight.MsReporting.Client
{
    public class Parameter
    {
        public string Name { get; set; }

        public object Value { get; set; }
    }
}
