/*
 * Places a background image on a thumbnail page: position and size go to ReportPageItem, the image
 * resource id and repeat mode are kept, and Paint hands all six values to an IPainter.
 */
using Microsoft.ReportingServices.OnDemandReportRendering;

namespace GarteTo.ReportingServices.XamlRendering.ThumbnailModel
{
    public class BackgroundImageReportPageItem : ReportPageItem
    {
        private readonly string _resourceId;
        private readonly BackgroundRepeatTypes _repeatType;

        public string ResourceId
        {
            get { return _resourceId; }
        }

        public BackgroundRepeatTypes RepeatType
        {
            get { return _repeatType; }
        }

        public BackgroundImageReportPageItem(double x, double y, double width, double height, string resourceId, BackgroundRepeatTypes repeatType) : base(x, y, width, height)
        {
            _resourceId = resourceId;
            _repeatType = repeatType;
        }

        /// <summary>
        /// No drawing happens here; the painter gets the inherited rectangle and the stored values
        /// unchanged.
        /// </summary>
        public override void Paint(IPainter painter)
        {
            painter.DrawImage(X, Y, Width, Height, _resourceId, _repeatType);
        }
    }
}
