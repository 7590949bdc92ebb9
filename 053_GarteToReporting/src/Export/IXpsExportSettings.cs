/*
 * Settings for XPS export: image resolution, fill replacement, keeping the original image
 * resolution, a page range string, and applying compression options.
 */
using GarteTo.Framework;

namespace GarteTo.Reporting.Export
{
    [ExcludeDocumentation]
    public interface IXpsExportSettings
    {
        int ImageResolution { set; get; }
        bool ReplaceFill { set; get; }
        bool KeepOriginalImageResolution { set; get; }
        string PagesRange { set; get; }
        void CompressionOptionConverter(CompressionOptions options);
    }
}
