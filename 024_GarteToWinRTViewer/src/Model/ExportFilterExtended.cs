/*
 * Bundles an export filter's display name, filter name, a ButtonTemplateSet for its logo, and raw
 * logo bitmap bytes. ButtonTemplateSet is the same type the ExportDefinition constructor takes.
 */
using GarteTo.WinRT.Viewer.Controls;

namespace GarteTo.WinRT.Viewer.Model
{
    public class ExportFilterExtended
    {
        #region public string DisplayName { get; set; }

        public string DisplayName
        {
            get;
            set;
        }

        #endregion

        #region public string FilterName { get; set; }

        public string FilterName
        {
            get;
            set;
        }

        #endregion

        #region public ButtonTemplateSet LogoTemplate { get; set; }

        public ButtonTemplateSet LogoTemplate
        {
            get;
            set;
        }

        #endregion

        #region public byte[] LogoBitmap { get; set; }

        /// <summary>
        /// Raw bytes; they are not decoded here.
        /// </summary>
        public byte[] LogoBitmap
        {
            get;
            set;
        }

        #endregion
    }
}
