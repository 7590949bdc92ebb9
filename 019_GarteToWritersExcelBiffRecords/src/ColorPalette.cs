using System;
using System.Drawing;

namespace GarteTo.Writers.Excel
{
    /// <summary>
    /// The workbook's 56 colours (indexes 8 to 63). Starts as the standard palette; a colour it
    /// lacks takes the place of an unused entry from the end, and once none is left the nearest
    /// colour is used.
    /// </summary>
    internal class ColorPalette
    {
        private const int                       FirstIndex = 8;

        private static readonly int[]           standard = new int[]
        {
            0x000000, 0xFFFFFF, 0xFF0000, 0x00FF00, 0x0000FF, 0xFFFF00, 0xFF00FF, 0x00FFFF,
            0x800000, 0x008000, 0x000080, 0x808000, 0x800080, 0x008080, 0xC0C0C0, 0x808080,
            0x9999FF, 0x993366, 0xFFFFCC, 0xCCFFFF, 0x660066, 0xFF8080, 0x0066CC, 0xCCCCFF,
            0x000080, 0xFF00FF, 0xFFFF00, 0x00FFFF, 0x800080, 0x800000, 0x008080, 0x0000FF,
            0x00CCFF, 0xCCFFFF, 0xCCFFCC, 0xFFFF99, 0x99CCFF, 0xFF99CC, 0xCC99FF, 0xFFCC99,
            0x3366FF, 0x33CCCC, 0x99CC00, 0xFFCC00, 0xFF9900, 0xFF6600, 0x666699, 0x969696,
            0x003366, 0x339966, 0x003300, 0x333300, 0x993300, 0x993366, 0x333399, 0x333333
        };

        private Color[]                         colors = new Color[standard.Length];
        private bool[]                          used = new bool[standard.Length];
        private int                             free = standard.Length - 1;

        public ColorPalette()
        {
            for (int i = 0; i < standard.Length; i++)
                colors[i] = Color.FromArgb(standard[i]);
        }

        /// <summary>
        /// The 56 colours in index order.
        /// </summary>
        public Color[] Colors
        {
            get{return colors;}
        }

        /// <summary>
        /// Palette index of a colour, the colour's alpha ignored.
        /// </summary>
        public int GetIndex(Color color)
        {
            for (int i = 0; i < colors.Length; i++)
            {
                if (colors[i].R == color.R && colors[i].G == color.G && colors[i].B == color.B)
                {
                    used[i] = true;
                    return FirstIndex + i;
                }
            }
            while (free >= 0 && used[free])
                free--;
            if (free >= 0)
            {
                colors[free] = Color.FromArgb(color.R, color.G, color.B);
                used[free] = true;
                return FirstIndex + free;
            }
            int nearest = 0;
            int distance = int.MaxValue;
            for (int i = 0; i < colors.Length; i++)
            {
                int r = colors[i].R - color.R;
                int g = colors[i].G - color.G;
                int b = colors[i].B - color.B;
                if (r * r + g * g + b * b < distance)
                {
                    distance = r * r + g * g + b * b;
                    nearest = i;
                }
            }
            return FirstIndex + nearest;
        }
    }
}
