using System.ComponentModel;
namespace GarteTo.Olap
{
    /// <summary>
    /// Represend print settings for class DataCubeView
    /// </summary>
    public class DataCubePrintSettings
    {
        /// <summary>
        /// All print options start off, so by default captions, dimensions and title are not
        /// repeated on each page and cell colours are printed.
        /// </summary>
        private bool fieldCaptionsOnEveryPage = false;
        private bool dimensionOnEveryPage = false;
        private bool titleOnEveryPage = false;
        private bool ignoreColors = false;

        /// <summary>
        /// Get or set whether display the captions of fields when print
        /// </summary>
        [DefaultValue(false)]
        [Category("Behavior")]
        public bool FieldCaptionsOnEveryPage
        {
            get
            {
                return fieldCaptionsOnEveryPage;
            }

            set
            {
                fieldCaptionsOnEveryPage = value;
            }
        }

        /// <summary>
        /// Get or set whether display a dimensions when print
        /// </summary>
        [DefaultValue(false)]
        [Category("Behavior")]
        public bool DimensionsOnEveryPage
        {
            get
            {
                return dimensionOnEveryPage;
            }

            set
            {
                dimensionOnEveryPage = value;
            }
        }

        /// <summary>
        /// Get or set whether display a title when print
        /// </summary>
        [DefaultValue(false)]
        [Category("Behavior")]
        public bool TitleOnEveryPage
        {
            get
            {
                return titleOnEveryPage;
            }

            set
            {
                titleOnEveryPage = value;
            }
        }

        /// <summary>
        /// Get or set whether ignore colors of cells when print table
        /// </summary>
        [DefaultValue(false)]
        [Category("Behavior")]
        public bool IgnoreColors
        {
            get
            {
                return ignoreColors;
            }

            set
            {
                ignoreColors = value;
            }
        }

    }
}
