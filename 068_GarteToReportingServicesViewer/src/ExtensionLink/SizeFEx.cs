/*
 * A width and height pair; GetPageSizesArray fills it from the document's float page size, widened
 * to double.
 */
namespace GarteTo.ReportingServices.Viewer.ExtensionLink
{
    public class SizeFEx
    {
        private double _width;
        private double _height;

        public double Width
        {
            get { return _width; }
            set { _width = value; }
        }

        public double Height
        {
            get { return _height; }
            set { _height = value; }
        }
    }
}
