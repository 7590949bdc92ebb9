using System.Collections.Generic;

namespace GarteTo.Reporting.Silverlight.Client.Export
{
    /// <summary>
    /// Параметры экспорта xlsx-файла
    /// </summary>
    public class ExcelOpenXMLExportOptions : ExportOptions
    {
        private SheetSplittingOptions _sheetSplittingOptions;

        /// <summary>
        /// Качество картинки (для JPEG)
        /// </summary>
        public int PictureQuality { get; set; }
        /// <summary>
        /// Разрешение
        /// </summary>
        public int Resolution { get; set; }

        /// <summary>
        /// Экспортировать в одну большую страницу без page break
        /// </summary>
        public bool ExportWithoutPageDelimiter { get; set; }

        /// <summary>
        /// Экспортировать как данные
        /// </summary>
        public bool ExportAsData { get; set; }

        public SheetSplittingOptions SheetSplittingOptions
        {
            get { return _sheetSplittingOptions; }
            set { _sheetSplittingOptions = value; }
        }

        /// <summary>
        /// Extends the base option set with Excel-specific keys. The key names differ from the
        /// dialog's query-string names, so both must change together. Adding a key the base already
        /// holds would throw.
        /// </summary>
        public override Dictionary<string, object> GetOptionsDictionary()
        {
            Dictionary<string, object> ret = base.GetOptionsDictionary();
            ret.Add( "ExportInLargePage", ExportWithoutPageDelimiter );
            // The enum is sent as its integer value, so the order of SheetSplittingOptions members
            // is part of the contract.
            ret.Add( "SplittingOption", (int)SheetSplittingOptions );
            ret.Add( "ImageResolution", Resolution );
            ret.Add( "PictureQuality", PictureQuality );
            ret.Add("ExportAsData", ExportAsData);
            return ret;
        }
    }


}
