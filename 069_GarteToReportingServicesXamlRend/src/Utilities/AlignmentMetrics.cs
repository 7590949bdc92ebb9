namespace GarteTo.ReportingServices.XamlRendering.Utilities
{
    /// <summary>
    /// How a line is shifted and how wide its whitespace blocks become.
    /// </summary>
    internal class AlignmentMetrics
    {
        public float LeftShift { get; set; }

        public float AdditionalSpaceWidth { get; set; }
    }
}
