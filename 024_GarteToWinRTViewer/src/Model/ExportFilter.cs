/*
 * Names an export filter together with a display name and optional picture bytes. The
 * parameterless constructor leaves every value null.
 */
namespace GarteTo.WinRT.Viewer.Model
{
    public class ExportFilter
    {
        #region public ExportFilter()

        public ExportFilter()
        {            
        }

        #endregion

        #region public ExportFilter(string exportFilterName, string displayName)

        /// <summary>
        /// Stores both names as given; Picture stays null.
        /// </summary>
        public ExportFilter(string exportFilterName, string displayName)
        {
            ExportFilterName = exportFilterName;
            DisplayName = displayName;
        }

        #endregion

        #region public string ExportFilterName { get; set; }

        public string ExportFilterName
        {
            get;
            set;
        }

        #endregion

        #region public string DisplayName { get; set; }

        public string DisplayName
        {
            get;
            set;
        }

        #endregion

        #region public byte[] Picture {get; set; }

        public byte[] Picture
        {
            get;
            set;
        }

        #endregion

        /// <summary>
        /// Returns the filter name, not DisplayName, so any list that shows items through ToString
        /// shows the internal name.
        /// </summary>
        public override string ToString()
        {
            return ExportFilterName;
        }
    }
}
