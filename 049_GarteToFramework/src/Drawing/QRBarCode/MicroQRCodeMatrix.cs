/*
 * Renders a Micro QR symbol onto a Graphics surface, reusing the drawing, placement and output
 * helpers of QRCodeMatrix. RepaintBarCode validates the settings, obtains the codewords, sizes and
 * clears the module grid, and then draws in a fixed order: the single finder pattern, timing
 * patterns along the first row and column, format information, codeword bits, the mask and finally
 * the painted symbol. The order matters because each functional step marks modules as Functional
 * or not Clear. Later codeword placement skips those modules, and masking leaves the functional
 * ones untouched. The shared direction and upwards fields are reset at the start of each repaint
 * so that codeword placement begins a fresh zigzag walk.
 */
using System;
using System.Drawing;
using GarteTo.Framework.Drawing.QRBarCode.LinearMatrix.EAN;
    
namespace GarteTo.Framework.Drawing.QRBarCode
{
    internal class MicroQRCodeMatrix : QRCodeMatrix
    {
        internal void RepaintBarCode(Graphics graphics, CodeSettings codeSettings, SizeF size, string value)
        {
            // These are the walker state fields that FindCodeWordPlacement carries across calls.
            // Without this reset, a second repaint would resume the previous symbol's zigzag
            // direction.
            direction = false;
            upwards = true;
            MicroQRCodeSettings settings = (MicroQRCodeSettings)codeSettings;
            // Validation and codeword generation share one handler. Any exception message is drawn
            // in red at the top-left corner, and nothing else is painted.
            try
            {
                TestingSettings(settings);
                codewords = Logic.GetMicroSymbolCodewords(value, settings);
            }
            catch (Exception exception)
            {
                graphics.DrawString(exception.Message, new Font("Times New Roman", 10), new SolidBrush(Color.Red), 0, 0);
                return;
            }
            // Micro QR sides grow by two modules per version: version 1 gives 11 modules and
            // version 4 gives 17.
            modulesPerSide = 9 + (settings.Version * 2);
            // The eight extra modules per dimension become the four-module white margin on each
            // side that DrawSymbol adds. For version 1, the width is split into 19 cells.
            barWidth = size.Width / (modulesPerSide + 8);
            barHeight = size.Height / (modulesPerSide + 8);
            matrix = new BarContent[modulesPerSide, modulesPerSide];
            for (int x = 0; x < modulesPerSide; x++)
            {
                for (int y = 0; y < modulesPerSide; y++)
                {
                    matrix[x, y] = new BarContent(Color.White);
                }
            }

            // The 9 by 9 top-left block (the finder, its separator row and column, and the format
            // strip at index 8) is reserved as functional before anything is drawn. This makes
            // placement and masking skip it.
            FillRectangle(0, 0, 9, 9, true);
            //--------создал Finder pattern в левом верхнем углу--------
            DrawFinderPattern(0, 0);
            DrawTimingPatterns();
            // The format bits encode the version, the level and the mask, and here the mask is
            // taken directly from the settings.
            var returnSequence = FormatInformationBitSequence.GetMicroBitSequence(settings.Version, settings.ErrorCorrectionLevel, settings.Mask);
            DrawFormatInformation(returnSequence);
            DrawEncodingRegion(settings.Version);
            // Masking runs only after every codeword is written, and it flips non-functional
            // modules in place.
            SetMask(settings);
            DrawSymbol(graphics, settings);
        }

        /// <summary>
        /// Versions 2 and 3 accept only L or M, and version 4 accepts L, M or Q. Any other version
        /// number, including 1, passes with any level. The thrown exception is caught by
        /// RepaintBarCode, which shows its message instead of the symbol.
        /// </summary>
        private void TestingSettings(MicroQRCodeSettings settings)
        {
            switch (settings.Version)
            {
                case 2:
                case 3:
                    if (!(settings.ErrorCorrectionLevel == QRCodeErrorCorrectionLevel.L || settings.ErrorCorrectionLevel == QRCodeErrorCorrectionLevel.M))
                    {
                        throw ExceptionBuilder.SetMicroCodeVersionException();
                    }
                    break;
                case 4:
                    if (!(settings.ErrorCorrectionLevel == QRCodeErrorCorrectionLevel.Q || settings.ErrorCorrectionLevel == QRCodeErrorCorrectionLevel.L || settings.ErrorCorrectionLevel == QRCodeErrorCorrectionLevel.M))
                    {
                    throw ExceptionBuilder.SetMicroCodeVersionException();
                    }
                    break;
                default:
                    break;
            }
        }
                
        private void DrawEncodingRegion(int version)
        {
            // Placement starts at the bottom-right module, and each codeword takes as many free
            // positions as it has bits. The next codeword restarts from the last position used;
            // that module is now written, so IsOccupy skips it and the walk continues on one path.
            // Passing -1 as missedColumn matches no column, so no column is jumped.
            Point startPoint = new Point(modulesPerSide - 1, modulesPerSide - 1);
            Point[] points = new Point[8];
            for (int i = 0; i < codewords.Count; i++)
            {
                points = FindCodeWordPlacement(startPoint.X, startPoint.Y, codewords[i].Length, -1);
                DrawCodeword(points, codewords[i]);
                startPoint = points[codewords[i].Length - 1]; 
            }
        }

        /// <summary>
        /// Here i is the second matrix index and j the first, because SetMask passes (column, row).
        /// For Mask01, i = 2 and j = 3 give 1 + 1 = 2, which is even, so that module flips. Enum
        /// values without a case flip nothing.
        /// </summary>
        private bool GetMask(CodeSettings settings, int i, int j)
        {
            MicroQRCodeMask mask = ((MicroQRCodeSettings)settings).Mask;
            bool result = false;
            switch (mask)
            {
                case MicroQRCodeMask.Mask00:
                    result = i % 2 == 0;
                    break;
                case MicroQRCodeMask.Mask01:
                    result = (i / 2 + j / 3) % 2 == 0;
                    break;
                case MicroQRCodeMask.Mask10:
                    result = (i * j % 2 + i * j % 3) % 2 == 0;
                    break;
                case MicroQRCodeMask.Mask11:
                    result = ((i + j) % 2 + i * j % 3) % 2 == 0;
                    break;
                default:
                    break;
            }

            return result;
        }

        private void SetMask(CodeSettings settings)
        {
            // The loop's row is the first matrix index. Functional modules keep their colour,
            // while non-functional modules that no codeword reached, still white, are flipped as
            // well.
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

        private void DrawFormatInformation(byte[] sequence)
        {
            // The fifteen format bits are read from the last element backwards. Bits 14 to 7 go to
            // (8, 1) through (8, 8); j then steps back to 8, and bits 6 to 0 go to (7, 8) down to
            // (1, 8). The two strips therefore meet at (8, 8) without overlapping. The sequence
            // needs at least 15 entries.
            int i = 8;
            int j = 1;
            int n = 14;
            while (n >= 7)
            {
                matrix[i, j].ColorBar = sequence[n--] == 1 ? Color.Black : Color.White;
                matrix[i, j].Clear = false;
                matrix[i, j].Functional = true;

                j++;
            }
            
            j--;
            while (n >= 0)
            {
                i--;
                matrix[i, j].ColorBar = sequence[n--] == 1 ? Color.Black : Color.White;
                matrix[i, j].Clear = false;
                matrix[i, j].Functional = true;
            }
        }

        private void DrawTimingPatterns()
        {
            // Timing runs along the first row and first column from index 8. Even indices are
            // dark, and each following odd module stays white but is reserved. The side length is
            // always odd, so the last even index is the final module and its i + 1 falls outside
            // the grid. For an 11-module side, i = 10 has no neighbour, which is why the bound
            // check is needed.
            for (int i = 8; i < modulesPerSide; i += 2)
            {
                FillBar(i, 0);
                matrix[i, 0].Clear = false;
                matrix[i, 0].Functional = true;
                if (i + 1 < modulesPerSide)
                {
                    matrix[i + 1, 0].Clear = false;
                    matrix[i + 1, 0].Functional = true;
                }

                FillBar(0, i);
                matrix[0, i].Clear = false;
                matrix[0, i].Functional = true;
                if (i + 1 < modulesPerSide)
                {
                    matrix[0, i + 1].Clear = false;
                    matrix[0, i + 1].Functional = true;
                }
            }
        }
    }
}
