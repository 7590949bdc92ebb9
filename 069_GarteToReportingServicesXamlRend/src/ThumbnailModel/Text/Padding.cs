/*
 * Holds four side paddings read from a list ordered left, right, top, bottom; a list of any other
 * length throws ArgumentException.
 */
using System;
using System.Collections.Generic;

namespace GarteTo.ReportingServices.XamlRendering.ThumbnailModel.Text
{
    public class Padding
    {
        public Padding(List<int> paddings)
        {
            if (paddings.Count != 4)
            {
                throw new ArgumentException("paddings should contain 4 items");
            }

            // Indices 0 and 1 are horizontal and 2 and 3 vertical, so [1, 2, 3, 4] gives Left 1,
            // Right 2, Top 3, Bottom 4.
            Left = paddings[0];
            Top = paddings[2];
            Right = paddings[1];
            Bottom = paddings[3];
        }

        public int Left { get; set; }

        public int Right { get; set; }

        public int Top { get; set; }

        public int Bottom { get; set; }
    }
}
