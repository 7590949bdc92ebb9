/*
 * Measures a text box's content height. Its paragraphs are placed top-aligned in a zero-height
 * rectangle of the item's measured width, and the method returns the lowest bottom edge among the
 * placed fragments.
 */
using System.Collections.Generic;
using System.Drawing;
using GarteTo.ReportingServices.XamlRendering.ModelWriting;
using GarteTo.ReportingServices.XamlRendering.ThumbnailModel;
using GarteTo.ReportingServices.XamlRendering.ThumbnailModel.Text;
using System;

namespace GarteTo.ReportingServices.XamlRendering.Utilities
{
    internal class TextBoxMesureTool : ITextBoxMesureTool
    {
        public double Mesure(TextBoxReportPageItem element)
        {
            List<FragmentPosition> placeFragments = new TextLinesPlacer(element.Paragraphs, TextVerticalAlignment.Top)
                .PlaceFragments(_graphics, new RectangleF(0, 0, (float)element.MeasureWidth, 0));
            double maxBottom = 0;
            foreach (FragmentPosition item in placeFragments)
            {
                maxBottom = Math.Max(maxBottom, item.Y + item.Fragment.MeasureBlock(_graphics).Height);
            }
            return maxBottom;
        }

        /// <summary>
        /// A 1x1 bitmap supplies a Graphics object that is used only for text measurement.
        /// </summary>
        Graphics _graphics = Graphics.FromImage(new Bitmap(1,1));
    }
}
