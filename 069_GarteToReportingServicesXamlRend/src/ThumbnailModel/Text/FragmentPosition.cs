using System;
using System.Collections.Generic;
using System.Drawing;

namespace GarteTo.ReportingServices.XamlRendering.ThumbnailModel.Text
{
    /// <summary>
    /// A text fragment with the position it is drawn at.
    /// </summary>
    public class FragmentPosition
    {
        public TextRun Fragment { get; set; }

        public float X { get; set; }

        public float Y { get; set; }
    }

    /// <summary>
    /// Size of a line of fragments.
    /// </summary>
    public class TextRunBlockMetrics
    {
        /// <summary>
        /// Width of the line's words; whitespace blocks are not counted.
        /// </summary>
        public float Width { get; set; }

        /// <summary>
        /// Height of the tallest fragment.
        /// </summary>
        public float Height { get; set; }

        public int WhitespaceBlockCount { get; set; }
    }

    public static class FragmentPositionExtensions
    {
        /// <summary>
        /// Measures a line of fragments.
        /// </summary>
        public static TextRunBlockMetrics GetMetrics(this List<FragmentPosition> line, Graphics graphics)
        {
            var metrics = new TextRunBlockMetrics();
            foreach (var item in line)
            {
                var size = item.Fragment.MeasureBlock(graphics);
                metrics.Height = Math.Max(metrics.Height, size.Height);
                if (item.Fragment.IsWhiteSpace)
                {
                    metrics.WhitespaceBlockCount++;
                }
                else
                {
                    metrics.Width += size.Width;
                }
            }
            return metrics;
        }
    }
}
