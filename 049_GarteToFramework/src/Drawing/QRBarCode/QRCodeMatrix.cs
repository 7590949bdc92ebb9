/*
 * Builds and paints a full QR symbol. It sizes a module grid from the version; lays down finder,
 * timing and alignment patterns and version information; and picks a mask, scoring every candidate
 * when the mask is Auto. It then writes format information and codeword bits, masks the data, and
 * paints the result with a white margin. Each BarContent carries a colour plus Functional and
 * Clear flags. The drawing helpers set these flags so that FindCodeWordPlacement avoids reserved
 * or already written modules, and masking leaves functional ones alone. Codeword placement keeps
 * its zigzag state in the direction and upwards fields, which both repaint methods reset before
 * placing codewords.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using GarteTo.Framework.Drawing.QRBarCode.LinearMatrix.EAN;
    
namespace GarteTo.Framework.Drawing.QRBarCode
{
    internal partial class QRCodeMatrix
    {
        /// <summary>
        /// The module grid is indexed [x, y], and DrawSymbol paints the first index horizontally.
        /// </summary>
        protected BarContent[,] matrix;
        protected int modulesPerSide;
        /// <summary>
        /// This is the size of one module in drawing units: the target size divided by the side
        /// length plus an eight-module margin.
        /// </summary>
        protected float barWidth;
        protected float barHeight;
        protected List<Codeword> codewords;
        /// <summary>
        /// This holds the state of the zigzag walk. When direction is false, the next step moves
        /// left within the current column pair; when it is true, the next step moves back right and
        /// one row on. Upwards tells which way the pair is being traversed. Both fields persist
        /// between calls, so consecutive codewords continue one path.
        /// </summary>
        protected bool direction;
        protected bool upwards = true;

        internal void RepaintBarCode(Graphics graphics, CodeSettings codeSettings, SizeF size, string value)
        {
            QRCodeSettings settings = (QRCodeSettings)codeSettings;
            try
            {
                // Codewords are produced before anything else, so an encoding error leaves the
                // grid untouched and only the message is shown.
                codewords = Logic.GetSymbolCodewords(value, settings);
            }
            catch (Exception exception)
            {
                graphics.DrawString(exception.Message, new Font("Times New Roman", 10), new SolidBrush(Color.Red), 0, 0);
                return;
            }
            direction = false;
            upwards = true;
            // The side length grows by four per version: version 1 gives 21 modules and version 2
            // gives 25.
            modulesPerSide = 17 + (settings.Version * 4);
            barWidth = size.Width / (modulesPerSide + 8);
            barHeight = size.Height / (modulesPerSide + 8);
            matrix = new BarContent[modulesPerSide, modulesPerSide];
            for (int x = 0; x < modulesPerSide; x++)
            {
                for (int y = 0; y < modulesPerSide; y++)
                {
                    //если вначале не задать Color.White - будут ошибки
                    matrix[x, y] = new BarContent(Color.White);
                }
            }
            // Each finder's area is reserved before the finder is drawn: 9 by 9 at the top-left
            // and 8 by 8 at the other two corners. This reservation also covers the separators
            // and, at the top-left, the format strip. The 7 by 7 finder itself starts seven
            // modules from the far edge, inside the reserved eight.
            FillRectangle(0, 0, 9, 9, true);
            //--------создал Finder pattern в левом верхнем углу--------
            DrawFinderPattern(0, 0);
            FillRectangle(modulesPerSide - 8, 0, 8, 8, true);
            DrawFinderPattern(modulesPerSide - 7, 0);
            FillRectangle(0, modulesPerSide - 8, 8, 8, true);
            DrawFinderPattern(0, modulesPerSide - 7);
            DrawTimingPatterns();
            //--------------------нарисовал Finder pattern-ы---------------
            List<Point> coords = CoordinatesOfAlignmentPatterns.GetCoordinates(settings.Version);
            foreach (Point point in coords)
            {
                DrawAlignmentPattern(point.X - 2, point.Y - 2);
            }
            // Both copies of the version information use the same bit sequence. Each helper writes
            // as many modules as the sequence has elements.
            byte[] returnSequence = VersionInformationBitStream.GetBitStream(settings.Version);
            DrawLowerLeftVersionInformation(0, modulesPerSide - 11, returnSequence);
            DrawUpperRightVersionInformation(modulesPerSide - 11, 0, returnSequence);
            // With Auto, the mask is chosen by penalty score. The choice happens before format
            // information is drawn because the format bits take the mask as input.
            QRCodeMask mask = settings.Mask;
            if (mask == QRCodeMask.Auto)
            {
                mask = GetBestMask(matrix);
            }
            returnSequence = FormatInformationBitSequence.GetBitSequence(settings.ErrorCorrectionLevel, mask);
            DrawFormatInformation(returnSequence);
            DrawEncodingRegion(settings.Version);
            // ApplyMask returns a new grid, so the field is replaced rather than flipped in place.
            matrix = ApplyMask(matrix, mask);
            DrawSymbol(graphics, settings);
        }

        /// <summary>
        /// Scores every value of the enum on a masked grid from ApplyMask and keeps the first value
        /// with a strictly smaller penalty. Ties therefore go to the earlier enum value.
        /// </summary>
        private QRCodeMask GetBestMask(BarContent[,] matrix)
        {
            int minRule = int.MaxValue;
            var result = QRCodeMask.Mask000;
            foreach (var value in Enum.GetValues(typeof(QRCodeMask)))
            {
                var item = (QRCodeMask)value;
                var maskedMatrix = ApplyMask(matrix, item);
                int ruleValue = CalculatePenalty(maskedMatrix);
                if (ruleValue < minRule)
                {
                    minRule = ruleValue;
                    result = item;
                }
            }

            return result;
        }

        /// <summary>
        /// The four rule scores are summed, and a lower total means a better mask.
        /// </summary>
        private int CalculatePenalty(BarContent[,] maskedMatrix)
        {
            int penaltyValue = CalculatePenaltyRule1(maskedMatrix);
            penaltyValue += CalculatePenaltyRule2(maskedMatrix);
            penaltyValue += CalculatePenaltyRule3(maskedMatrix);
            penaltyValue += CalculatePenaltyRule4(maskedMatrix);

            return penaltyValue;
        }

        /// <summary>
        /// Counts runs of equal colour, first along the second index for each first index and then
        /// along the first index. A run of length n of at least 5 adds 3 + (n - 5), so a run of 7
        /// adds 5. After a run is measured, the index jumps to its last module and the loop
        /// increment lands on the next run's start, so no run is counted twice.
        /// </summary>
        private int CalculatePenaltyRule1(BarContent[,] maskedMatrix)
        {
            int penalties = 0;
            for (int row = 0; row < maskedMatrix.GetLength(0); row++)
            {
                for (int column = 0; column < maskedMatrix.GetLength(1); column++)
                {
                    int curCount = 0;
                    var curColor = maskedMatrix[row, column].ColorBar;
                    while (column + curCount < maskedMatrix.GetLength(1) && maskedMatrix[row, column + curCount].ColorBar == curColor)
                    {
                        curCount++;
                    }
                    if (curCount >= 5)
                    {
                        penalties += 3 + (curCount - 5);
                    }
                    column += curCount - 1;
                }
            }
            for (int column = 0; column < maskedMatrix.GetLength(1); column++)
            {
                for (int row = 0; row < maskedMatrix.GetLength(0); row++)
                {
                    int curCount = 0;
                    var curColor = maskedMatrix[row, column].ColorBar;
                    while (row + curCount < maskedMatrix.GetLength(0) && maskedMatrix[row + curCount, column].ColorBar == curColor)
                    {
                        curCount++;
                    }
                    if (curCount >= 5)
                    {
                        penalties += 3 + (curCount - 5);
                    }
                    row += curCount - 1;
                }
            }

            return penalties;
        }

        /// <summary>
        /// Every 2 by 2 block of one colour adds 3. Blocks may overlap, so a solid 3 by 3 area
        /// holds four blocks and adds 12.
        /// </summary>
        private int CalculatePenaltyRule2(BarContent[,] maskedMatrix)
        {
            int penalties = 0;
            for (int row = 0; row < maskedMatrix.GetLength(0); row++)
            {
                for (int column = 0; column < maskedMatrix.GetLength(1); column++)
                {
                    if (row + 1 < maskedMatrix.GetLength(0) && column + 1 < maskedMatrix.GetLength(1))
                    {
                        var curColor = maskedMatrix[row, column].ColorBar;
                        if (maskedMatrix[row + 1, column].ColorBar == curColor && maskedMatrix[row + 1, column + 1].ColorBar == curColor && maskedMatrix[row, column + 1].ColorBar == curColor)
                        {
                            penalties += 3;
                        }
                    }
                }
            }

            return penalties;
        }

        /// <summary>
        /// Compares an 11-module window starting at each position against both rows of sampleMask,
        /// where 0 counts as white and 1 as black. A window that would run past the edge never
        /// matches. Each match adds 40 and advances the index past the 11 matched modules. The
        /// second half repeats this along the other index.
        /// </summary>
        private int CalculatePenaltyRule3(BarContent[,] maskedMatrix)
        {
            int penalties = 0;
            byte[,] sampleMask = new byte[2, 11] { { 1, 0, 1, 1, 1, 0, 1, 0, 0, 0, 0 }, { 0, 0, 0, 0, 1, 0, 1, 1, 1, 0, 1 } };
            for (int row = 0; row < maskedMatrix.GetLength(0); row++)
            {
                for (int column = 0; column < maskedMatrix.GetLength(1); column++)
                {
                    bool equal = true;
                    int length = 0;
                    for (int i = 0; i < sampleMask.GetLength(0); i++)
                    {
                        equal = true;
                        for (length = 0; length < sampleMask.GetLength(1); length++)
                        {
                            if (column + length < maskedMatrix.GetLength(1) && maskedMatrix[row, column + length].ColorBar != (sampleMask[i, length] == 0 ? Color.White : Color.Black))
                            {
                                equal = false;
                                break;
                            }
                            if (!(column + length < maskedMatrix.GetLength(1)))
                            {
                                equal = false;
                                break;
                            }
                        }
                        if (equal) break;
                    }

                    if (equal)
                    {
                        column += length - 1;
                        penalties += 40;
                    }
                }
            }

            for (int column = 0; column < maskedMatrix.GetLength(1); column++)
            {
                for (int row = 0; row < maskedMatrix.GetLength(0); row++)
                {
                    bool equal = true;
                    int length = 0;
                    for (int i = 0; i < sampleMask.GetLength(0); i++)
                    {
                        equal = true;
                        for (length = 0; length < sampleMask.GetLength(1); length++)
                        {
                            if (row + length < maskedMatrix.GetLength(0) && maskedMatrix[row + length, column].ColorBar != (sampleMask[i, length] == 0 ? Color.White : Color.Black))
                            {
                                equal = false;
                                break;
                            }
                            if (!(row + length < maskedMatrix.GetLength(0)))
                            {
                                equal = false;
                                break;
                            }
                        }
                        if (equal) break;
                    }

                    if (equal)
                    {
                        row += length - 1;
                        penalties += 40;
                    }
                }
            }

            return penalties;
        }

        private int CalculatePenaltyRule4(BarContent[,] maskedMatrix)
        {
            int penalties = 0;
            int blackCount = 0;
            int whiteCount = 0;
            int count = maskedMatrix.GetLength(0) * maskedMatrix.GetLength(1);
            for (int row = 0; row < maskedMatrix.GetLength(0); row++)
            {
                for (int column = 0; column < maskedMatrix.GetLength(1); column++)
                {
                    if (maskedMatrix[row, column].ColorBar == Color.Black)
                    {
                        blackCount++;
                    }
                    else
                    {
                        whiteCount++;
                    }
                }
            }
            // Takes the dark share in percent minus 50, truncates it toward zero, makes it
            // positive, and scales it by 10/5 in floating point. For example, 250 dark modules out
            // of 441 give 56.69 percent, a deviation of 6.69, truncated to 6, for a penalty of 12.
            double darkDeviation = (double)blackCount / count * 100 - 50;
            double dark5 = Math.Abs(Math.Truncate(darkDeviation));

            penalties += (int)(dark5 / 5 * 10);

            return penalties;
        }

        /// <summary>
        /// Builds a grid from Clone() of every element and inverts the non-functional modules where
        /// the pattern holds. GetMask receives (column, row), so i is the second index and j the
        /// first.
        /// </summary>
        private BarContent[,] ApplyMask(BarContent[,] matrix, QRCodeMask mask)
        {
            var result = CloneMatrix(matrix);
            for (int row = 0; row < result.GetLength(0); row++)
            {
                for (int column = 0; column < result.GetLength(1); column++)
                {
                    if (!result[row, column].Functional && GetMask(mask, column, row))
                    {
                        result[row, column].ColorBar = result[row, column].ColorBar == Color.Black ? Color.White : Color.Black;
                    }
                }
            }

            return result;
        }

        private BarContent[,] CloneMatrix(BarContent[,] matrix)
        {
            var result = new BarContent[matrix.GetLength(0), matrix.GetLength(1)];
            for (int row = 0; row < matrix.GetLength(0); row++)
            {
                for (int column = 0; column < matrix.GetLength(1); column++)
                {
                    result[row, column] = (BarContent)matrix[row, column].Clone();
                }
            }

            return result;
        }

        private static Size GetSize(BarContent[,] matrix)
        {
            return new Size(matrix.GetLength(0), matrix.GetLength(1));
        }

        /// <summary>
        /// Mask101 needs both remainders to be zero, which means i * j must be divisible by 6. For
        /// example, i = 2 and j = 3 give true, while i = 2 and j = 2 give 0 + 1 = 1, which is
        /// false. Any value without a case, such as Auto, flips nothing.
        /// </summary>
        private bool GetMask(QRCodeMask mask, int i, int j)
        {
            bool result = false;
            switch (mask)
            {
                case QRCodeMask.Mask000:
                    result = (i + j) % 2 == 0;
                    break;
                case QRCodeMask.Mask001:
                    result = i % 2 == 0;
                    break;
                case QRCodeMask.Mask010:
                    result = j % 3 == 0;
                    break;
                case QRCodeMask.Mask011:
                    result = (i + j) % 3 == 0;
                    break;
                case QRCodeMask.Mask100:
                    result = (i / 2 + j / 3) % 2 == 0;
                    break;
                case QRCodeMask.Mask101:
                    result = (i * j % 2 + i * j % 3) == 0;
                    break;
                case QRCodeMask.Mask110:
                    result = (i * j % 2 + i * j % 3) % 2 == 0;
                    break;
                case QRCodeMask.Mask111:
                    result = ((i + j) % 2 + i * j % 3) % 2 == 0;
                    break;
                default:
                    break;
            }

            return result;
        }

        /// <summary>
        /// Applies the same eight formulas as the overload above, but reads the mask from the
        /// settings after casting them to QRCodeSettings.
        /// </summary>
        private bool GetMask(CodeSettings settings, int i, int j)
        {
            var mask = ((QRCodeSettings)settings).Mask;
            bool result = false;
            switch (mask)
            {
                case QRCodeMask.Mask000:
                    result = (i + j) % 2 == 0;
                    break;
                case QRCodeMask.Mask001:
                    result = i % 2 == 0;
                    break;
                case QRCodeMask.Mask010:
                    result = j % 3 == 0;
                    break;
                case QRCodeMask.Mask011:
                    result = (i + j) % 3 == 0;
                    break;
                case QRCodeMask.Mask100:
                    result = (i / 2 + j / 3) % 2 == 0;
                    break;
                case QRCodeMask.Mask101:
                    result = (i * j % 2 + i * j % 3) == 0;
                    break;
                case QRCodeMask.Mask110:
                    result = (i * j % 2 + i * j % 3) % 2 == 0;
                    break;
                case QRCodeMask.Mask111:
                    result = ((i + j) % 2 + i * j % 3) % 2 == 0;
                    break;
                default:
                    break;
            }

            return result;
        }

        private void SetMask(CodeSettings settings)
        {
            for (int row = 0; row < modulesPerSide; row++)
            {
                for (int column = 0; column < modulesPerSide; column++)
                {
                    if (!matrix[row, column].Functional && GetMask(settings, column, row))
                    {
                        matrix[row, column].ColorBar = matrix[row, column].ColorBar == Color.Black ? Color.White : Color.Black;
                    }
                }
            }
        }

        /// <summary>
        /// Writes bit i of the codeword to points[i] and marks the module as written. Functional
        /// stays false, so masking still applies to these modules. The codeword must have at least
        /// as many bits as there are points.
        /// </summary>
        protected void DrawCodeword(Point[] points, Codeword codeword)
        {
            for (int i = 0; i < points.Length; i++)
            {
                matrix[points[i].X, points[i].Y].ColorBar = codeword[i] == 1 ? Color.Black : Color.White;
                matrix[points[i].X, points[i].Y].Clear = false;
            }
        }

        /// <summary>
        /// Each codeword takes eight free modules. Column x = 6, which holds the vertical timing
        /// pattern, is passed as missedColumn so the walk jumps over it. The next search starts at
        /// the codeword's last module, which is already written and therefore skipped.
        /// </summary>
        private void DrawEncodingRegion(int version)
        {
            Point startPoint = new Point(modulesPerSide - 1, modulesPerSide - 1);
            var points = new Point[8]; // 8 - default value of arg amountPoints
            for (int i = 0; i < codewords.Count; i++)
            {
                points = FindCodeWordPlacement(startPoint.X, startPoint.Y, 8, 6);
                DrawCodeword(points, codewords[i]);
                startPoint = points[7]; // 7 - place of the last Point
            }
        }

        /// <summary>
        /// A module is unavailable if it is reserved or already written.
        /// </summary>
        private bool IsOccupy(int i, int j)
        {
            return (matrix[i, j].Functional || !matrix[i, j].Clear);
        }

        /// <summary>
        /// Collects amountPoints free modules by walking two-module-wide column pairs from right to
        /// left. Within a pair it alternates a step left (i--) with a step back right one row on
        /// (i++, then j-- going up or j++ going down), and takes each free module it lands on. For
        /// a 21-module side starting at (20, 20) going upwards, the first picks are (20, 20), (19,
        /// 20), (20, 19) and (19, 19).
        /// </summary>
        protected Point[] FindCodeWordPlacement(int startX, int startY, int amountPoints, int missedColumn)
        {
            int i = startX, j = startY;
            //upwards следует инициализировать значением true до этого, что и происходит
            List<Point> points = new List<Point>();

            while (points.Count < amountPoints)
            {
                // Past the top edge, the walk turns downward, moves two columns left and returns
                // to row 0. This top-edge turn is the only place missedColumn is checked. For 21
                // modules the pairs start at 20, 18 and so on down to 8; the turn after 8 lands on
                // 6, so the walk moves on to 5.
                if (upwards && j < 0)
                {
                    upwards = !upwards;
                    direction = false;
                    i -= 2;
                    j++;
                    if (i == missedColumn)
                    {
                        i--;
                    }
                }
                // Past the bottom edge, the walk turns upward, moves two columns left and returns
                // to the last row.
                if (!upwards && j >= modulesPerSide)
                {
                    upwards = !upwards;
                    direction = false;
                    i -= 2;
                    j--;
                }
                if (!IsOccupy(i, j))
                {
                    points.Add(new Point(i, j));
                }
                // Stopping before the next step leaves the walk positioned on the last taken
                // module, which is where the next call starts.
                if (points.Count == amountPoints)
                {
                    break;
                }

                if (upwards)
                {
                    if (direction)
                    {
                        i++;
                        j--;
                        direction = false;
                    }
                    else
                    {
                        i--;
                        direction = true;
                    }
                }
                else
                {
                    if (direction)
                    {
                        j++;
                        i++;
                        direction = false;
                    }
                    else
                    {
                        i--;
                        direction = true;
                    }
                }
            }

            return points.ToArray();
        }
		
        /// <summary>
        /// Element k goes to (startX + k / 3, startY + k % 3), so 18 elements fill a block 6 wide
        /// and 3 deep. Every touched module is reserved, even when its bit is 0.
        /// </summary>
        private void DrawLowerLeftVersionInformation(int startX, int startY, byte[] sequence)
        {
            for (int i = 0; i < sequence.Length; i++)
            {
                int row = i / 3;
                int column = i % 3;

                if (sequence[i] == 1)
                {
                    FillBar(startX + row, startY + column);
                }
                matrix[startX + row, startY + column].Functional = true;
                matrix[startX + row, startY + column].Clear = false;
            }
        }

        /// <summary>
        /// This is the transposed placement: element k goes to (startX + k % 3, startY + k / 3),
        /// which gives a block 3 wide and 6 deep.
        /// </summary>
        private void DrawUpperRightVersionInformation(int startX, int startY, byte[] sequence)
        {
            for (int i = 0; i < sequence.Length; i++)
            {
                int column = i % 3;
                int row = i / 3;

                if (sequence[i] == 1)
                {
                    FillBar(startX + column, startY + row);
                }
                matrix[startX + column, startY + row].Functional = true;
                matrix[startX + column, startY + row].Clear = false;
            }
        }
		
        /// <summary>
        /// Timing runs along y = 6 and x = 6 from index 8 while i &lt; modulesPerSide - 8. Even
        /// indices are dark, and the following odd module is reserved but left white. For 21
        /// modules, i takes 8, 10 and 12, which covers indices 8 to 13, where the reserved corner
        /// area begins.
        /// </summary>
        private void DrawTimingPatterns()
        {
            for (int i = 8; i < 6 + modulesPerSide - 14; i += 2)
            {
                FillBar(i, 6);
                matrix[i, 6].Clear = false;
                matrix[i, 6].Functional = true;
                matrix[i + 1, 6].Clear = false;
                matrix[i + 1, 6].Functional = true;

                FillBar(6, i);
                matrix[6, i].Clear = false;
                matrix[6, i].Functional = true;
                matrix[6, i + 1].Clear = false;
                matrix[6, i + 1].Functional = true;
            }
        }

        /// <summary>
        /// Writes the format bits, reading the sequence from its last element backwards, in three
        /// steps. At least 15 elements are needed.
        /// </summary>
        private void DrawFormatInformation(byte[] sequence)
        {
            int x, y, i;
            //первый шаг
            i = 8;
            x = modulesPerSide - 1;
            y = 8;
            // In the first step, bits 0 to 7 go along y = 8, leftwards from x = modulesPerSide -
            // 1.
            for (int n = 0; n < i; n++)
            {
                if (sequence[sequence.Length - 1 - n] == 1)
                {
                    FillBar(x, y);
                }
                matrix[x, y].Clear = false;
                matrix[x, y].Functional = true;
                x--;
            }
            //второй шаг
            x = 8;
            y = 0;
            // In the second step, all 15 bits go around the top-left finder. They run from (8, 0)
            // to (8, 5), jump over the timing row to (8, 7) and (8, 8), continue to (7, 8), jump
            // over x = 6, and finish at (5, 8) through (0, 8). The extra increments at n = 5 and n
            // = 8 make those jumps.
            i = 15;
            for (int n = 0; n < i; n++)
            {
                if (sequence[sequence.Length - 1 - n] == 1)
                {
                    FillBar(x, y);
                }
                matrix[x, y].Clear = false;
                matrix[x, y].Functional = true;

                if (n < 7)
                {
                    y++;
                }
                else
                {
                    x--;
                }

                if (n == 5)
                {
                    y++;
                }
                if (n == 8)
                {
                    x--;
                }
            }
            //третий шаг
            y = modulesPerSide - 8;
            x = 8;
            FillBar(x, y);
            matrix[x, y].Clear = false;
            matrix[x, y].Functional = true;

            for (int n = 8; n < 15; n++)
            {
                y++;
                if (sequence[sequence.Length - 1 - n] == 1)
                {
                    FillBar(x, y);
                }
                matrix[x, y].Clear = false;
                matrix[x, y].Functional = true;
            }
        }

        /// <summary>
        /// This method only sets the flags and leaves colours untouched, so the pattern drawn
        /// afterwards decides which modules are dark.
        /// </summary>
        protected void FillRectangle(int startX, int startY, int width, int height, bool functional)
        {
            for (int x = startX; x < startX + width; x++)
            {
                for (int y = startY; y < startY + height; y++)
                {
                    matrix[x, y].Clear = false;
                    matrix[x, y].Functional = functional;
                }
            }
        }

        protected void FillBar(int x, int y)
        {
            matrix[x, y].ColorBar = Color.Black;
        }

        /// <summary>
        /// Paints the dark parts of a 7 by 7 finder: the outer ring and the 3 by 3 centre (x + 2 to
        /// x + 4 on rows y + 2 to y + 4). It does not change the flags, so callers reserve the area
        /// with FillRectangle first.
        /// </summary>
        protected void DrawFinderPattern(int startX, int startY)
        {
            int y = startY;
            for (int x = startX; x < startX + 7; x++)
            {
                FillBar(x, y);
            }
            y++;
            FillBar(startX, y);
            FillBar(startX + 6, y);
            for (int i = 0; i < 3; i++)
            {
                y++;
                FillBar(startX, y);
                for (int x = startX + 2; x < startX + 5; x++)
                {
                    FillBar(x, y);
                }
                FillBar(startX + 6, y);
            }
            y++;
            FillBar(startX, y);
            FillBar(startX + 6, y);
            y++;
            for (int x = startX; x < startX + 7; x++)
            {
                FillBar(x, y);
            }
        }

        /// <summary>
        /// Reserves a 5 by 5 area, then darkens its outer ring and the single centre module at
        /// (startX + 2, startY + 2).
        /// </summary>
        private void DrawAlignmentPattern(int startX, int startY)
        {
            FillRectangle(startX, startY, 5, 5, true);
            int y = startY;
            for (int x = startX; x < startX + 5; x++)
            {
                FillBar(x, y);
            }
            y++;
            FillBar(startX, y);
            FillBar(startX + 4, y);
            y++;
            FillBar(startX, y);
            FillBar(startX + 2, y);
            FillBar(startX + 4, y);
            y++;
            FillBar(startX, y);
            FillBar(startX + 4, y);
            y++;
            for (int x = startX; x < startX + 5; x++)
            {
                FillBar(x, y);
            }
        }

        private void Swap(ref BarContent a, ref BarContent b)
        {
            BarContent temp = a;
            a = b;
            b = temp;
        }

        /// <summary>
        /// Mirrors the grid first if requested, then copies it into a grid eight modules larger
        /// with a four-module white border and paints each cell, with the first index along x.
        /// </summary>
        protected void DrawSymbol(Graphics graphics, CodeSettings settings)
        {
            if (settings.MirrorImaging)
            {
                Mirroring();
            }
            BarContent[,] newMatrix = new BarContent[modulesPerSide + 8, modulesPerSide + 8];
            for (int i = 0; i < modulesPerSide + 8; i++)
            {
                for (int j = 0; j < modulesPerSide + 8; j++)
                {
                    newMatrix[i, j] = new BarContent(Color.White);
                }
            }
            for (int i = 4; i < modulesPerSide + 4; i++)
            {
                for (int j = 4; j < modulesPerSide + 4; j++)
                {
                    newMatrix[i, j] = matrix[i - 4, j - 4];
                }
            }
            for (int row = 0; row < modulesPerSide + 8; row++)
            {
                for (int column = 0; column < modulesPerSide + 8; column++)
                {
                    var color = newMatrix[row, column].ColorBar;
                    // Reflectance reversal swaps black and white for every cell, including the
                    // white border.
                    if (settings.ReflectanceReversal)
                    {
                        color = color == Color.Black ? Color.White : Color.Black;
                    }
                    graphics.FillRectangle(new SolidBrush(color), row * barWidth, column * barHeight, barWidth, barHeight);
                }
            }
        }
    }
}
