using GarteTo.Reporting.Rendering;

namespace GarteTo.Reporting.DOM
{
    /// <summary>
    /// Specified a contract of regular data band (band witch is generated under every group item).
    /// </summary>
    public interface IRegularBand
    {
        /// <summary>
        /// Specifies a sort priority number. 
        /// Bands with small sort priority number are sorted by aggregaring data before bands with a big sort priority number.
        /// </summary>
        int SortPriority { get; }

        /// <summary>
        /// Gets a value indicated whether the band prepares after data aggregeting or before.
        /// If value is true, band is prepared after data aggregating, otherwise is prepared before.
        /// After data aggregating band should be prepared if band contain an aggregate value.
        /// </summary>
        bool ProcessAggregatesAfter { get; }

        /// <summary>
        /// Render method of band.
        /// </summary>
        void Render();
    }
}
