/*
 * Export options for Excel that add a page-delimiter flag, an export-as-data flag, a
 * sheet-splitting choice, and image resolution and quality to the base ExportOptions.
 * GetOptionsDictionary first takes the base dictionary, which also clears PageRange when all pages
 * are selected. It then adds its own keys, so the result holds both sets of entries. Defaults are
 * no page delimiters, not as data, 96 resolution and 100 quality.
 */
using System.Collections.Generic;

namespace GarteTo.WinRT.Viewer.Model
{
    public class ExcelExportOptions : ExportOptions
    {
        bool _exportAsData;
        /// <summary>
        /// Left at the enum's default value unless it is set.
        /// </summary>
        SheetSplittingOptions _splittingOptions;
        bool _exportWithoutPageDelimeters = true;
        int _imageResolution = 96;
        int _imageQuality = 100;

        /// <summary>
        /// Sets the same defaults as the field initializers, so both must be changed together to
        /// change a default.
        /// </summary>
        public ExcelExportOptions()
            : base()
        {
            this.ExportWithoutPageDelimeters = true;
            this.ExportAsData = false;
            this.ImageResolution = 96;
            this.ImageQuality = 100;
        }

        public bool ExportWithoutPageDelimeters
        {
            get
            {
                return _exportWithoutPageDelimeters;
            }
            set
            {
                _exportWithoutPageDelimeters = value;
            }
        }
        
        public bool ExportAsData
        {
            get
            {
                return _exportAsData;
            }
            set
            {
                _exportAsData = value;
            }
        }

        public SheetSplittingOptions SheetSplittingOptions
        {
            get
            {
                return _splittingOptions;
            }
            set
            {
                _splittingOptions = value;
            }
        }

        public int ImageResolution
        {
            get
            {
                return _imageResolution;
            }
            set
            {
                _imageResolution = value;
            }
        }

        public int ImageQuality
        {
            get
            {
                return _imageQuality;
            }
            set
            {
                _imageQuality = value;
            }
        }

        /// <summary>
        /// Uses Dictionary.Add, so every key here must differ from the base keys "Pages" and
        /// ClientOpenAfterExport, or Add throws.
        /// </summary>
        public override Dictionary<string, object> GetOptionsDictionary()
        {
            Dictionary<string, object> options = base.GetOptionsDictionary();
            // The key name differs from the property name: ExportWithoutPageDelimeters is sent as
            // "ExportInLargePage".
            options.Add("ExportInLargePage", ExportWithoutPageDelimeters);
            options.Add("ExportAsData", ExportAsData);

            // Sent as the enum's integer value, not its name.
            options.Add("SplittingOption", (int)SheetSplittingOptions);

            options.Add("ImageResolution", ImageResolution);
            // ImageQuality is sent under the key "PictureQuality".
            options.Add("PictureQuality", ImageQuality);

            return options;
        }
    }
}
