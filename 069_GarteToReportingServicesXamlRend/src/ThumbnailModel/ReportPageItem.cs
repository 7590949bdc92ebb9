namespace GarteTo.ReportingServices.XamlRendering.ThumbnailModel
{
    /// <summary>
    /// An item of a page model, placed in page pixels, that paints itself on a thumbnail.
    /// </summary>
    public abstract class ReportPageItem
    {
        protected ReportPageItem(double x, double y, double width, double height)
        {
            X = x;
            Y = y;
            Width = width;
            Height = height;
        }

        public double X { get; private set; }

        public double Y { get; private set; }

        public double Width { get; private set; }

        public double Height { get; set; }

        public abstract void Paint(IPainter painter);
    }
}
