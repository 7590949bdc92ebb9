/*
 * Supplies performance settings through getters: image resolution, whether the page buffer is
 * limited, how many pages it keeps before and after, and the thumbnail size.
 */
namespace GarteTo.Reporting.WPF.Model
{
    internal interface IPerformanceSettings
    {
        int GetImagesResolution();
        bool GetLimitPageBuffer();
        int GetPageBufferLengthAfter();
        int GetPageBufferLengthBefore();
        System.Drawing.Size GetThumbnailsSize();
    }
}
