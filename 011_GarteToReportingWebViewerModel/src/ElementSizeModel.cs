/*
 * A float width and height pair set through the constructor; DocumentInfoModel keeps a list of
 * these for its pages.
 */
using System.Runtime.CompilerServices;

namespace GarteTo.Reporting.WebViewer.Model
{
    public class ElementSizeModel
    {
        public ElementSizeModel(float width, float height)
        {
            Width = width;
            Height = height;
        }

        [PreserveCase]
        public float Width;
        [PreserveCase]
        public float Height;
    }
}
