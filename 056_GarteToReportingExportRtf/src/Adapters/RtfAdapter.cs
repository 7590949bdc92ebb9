/*
 * Declares the three operations every RTF adapter implements and the conversion helpers they
 * share. In the adapters shown, Render writes nothing and only asks the RtfFile for font, color
 * and bookmark entries; CreateRtfString returns a control's RTF content; RtfWriteControl writes
 * its table-cell properties to a stream. The helpers escape text, scale lengths, map alignments to
 * RTF words, and turn a Picture into a \pict group of hex-encoded JPEG data.
 */
using System;
using System.Text;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using GarteTo.Reporting.DOM;
using GarteTo.Framework.Drawing;
using GarteTo.Framework;

namespace GarteTo.Reporting.Export.Rtf.Adapters
{
    /// <summary>
    /// Определяет базовые операции адаптера для преобразования контролов в формат RTF.
    /// </summary>
    public abstract class RtfAdapter
	{
        public abstract void Render(ReportControl control, RtfFile file);

        public abstract string CreateRtfString(ReportControl control, RtfFile file);

        public abstract void RtfWriteControl(StreamWriter writer, ReportControl control, RtfFile file);

        #region Конвертирование различных параметров.

        /// <summary>
        /// Multiplies by 5.2 and truncates to a multiple of 10, e.g. 37 gives 192.4, then 19, then
        /// 190; negative inputs truncate toward zero.
        /// </summary>
        protected static int Round(double x)
        {
            return 10*(int) (x*26/5/10);
        }

        /// <summary>
        /// Backslashes and braces get a backslash, a newline becomes \line, a tab becomes a space,
        /// and | falls through to the default case.
        /// </summary>
        public static string ConvertString(string text)
        {
			StringBuilder buff = new StringBuilder();
            foreach (char ch in text)
            {
                switch (ch)
                {
                    case '\\':
                        buff.Append(@"\\");
                        break;
                    case '\n':
                        buff.Append("\\line ");
                        break;
                    case '\t':
                        buff.Append(" ");
                        break;
                    case '{':
                        buff.Append(@"\{");
                        break;
                    case '}':
                        buff.Append(@"\}");
                        break;
                    case '|':
                    default:
                        if (((int) ch) >= 128)
                            buff.Append(@"\u" + Convert.ToString((int) (short) ch) + "  ");
                        else 
                            buff.Append(ch.ToString());
                        break;
                }
            }
            return buff.ToString();
        }

        /// <summary>
        /// Truncated percentage, e.g. 192 over 200 gives 96.
        /// </summary>
        private int Percent(double pSize, double iSize)
        {
            return (int) (pSize/iSize*100);
        }

        /// <summary>
        /// Коэффицент масштабирования для формата RTF.
        /// </summary>
        private int GetScaleFactor(double size, double rezolution)
        {
            // A power of two from the integer quotient of size by 2185*resolution/96, e.g. at 96
            // dpi sizes below 2185 give 1 and sizes from 2185 to 4369 give 2.
            return (int) Math.Pow(2, (int) (size/(2185*rezolution/96)));
        }

        protected string RtfSavePicture(Picture picture, int quality)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("{\\pict\\jpegblip ");
            // Encodes a flattened copy that is disposed afterwards, so the Picture's own image is
            // left as it was.
            using (Image image = CreateImage(picture.Image, picture.Fill))
            {
                // The larger of the width and height factors multiplies both scales.
                int scaleFactor = Math.Max(GetScaleFactor(image.Width, image.HorizontalResolution),
                    GetScaleFactor(image.Height, image.VerticalResolution));
                // Stretch scales each axis on its own, e.g. a width of 600 at 96 dpi asks for 192
                // pixels, 100% of a 192-pixel image; Uniform uses the smaller percentage on both
                // axes, and other size modes write no scale words.
                if (picture.SizeMode == PictureSizeMode.Stretch)
                {
                    sb.Append(@"\picscalex");
                    sb.Append((Percent(picture.Size.Width/300*image.HorizontalResolution, image.Width)*scaleFactor).ToString());
                    sb.Append(@"\picscaley");
                    sb.Append((Percent(picture.Size.Height/300*image.VerticalResolution, image.Height)*scaleFactor).ToString());
                }
                if (picture.SizeMode == PictureSizeMode.Uniform)
                {
                    int pscalex = Percent(picture.Size.Width/300*image.HorizontalResolution, image.Width);
                    int pscaley = Percent(picture.Size.Height/300*image.VerticalResolution, image.Height);
                    int pscale = Math.Min(pscalex, pscaley);
                    sb.Append(@"\picscalex");
                    sb.Append((pscale*scaleFactor).ToString());
                    sb.Append(@"\picscaley");
                    sb.Append((pscale*scaleFactor).ToString());
                }

                sb.Append(GetRtfBitmap(image, quality));
            }
            sb.Append("}");
            return sb.ToString();
        }

        private Image CreateImage(Image image, Fill fill)
        {
            // Same pixel size as the source, or 1x1 when there is none, painted with the fill
            // before the image so transparent areas take its color; a null fill, or one of the
            // empty fill's type, becomes white.
            Image bmp = image != null ? new Bitmap(image.Width, image.Height) : new Bitmap(1, 1);
            // Mono gives a new bitmap no resolution; Windows gives it the screen's, 96 dpi.
            if (bmp.HorizontalResolution == 0)
                ((Bitmap) bmp).SetResolution(96, 96);
            using (Graphics G = Graphics.FromImage(bmp))
            {
                if (fill == null || fill.GetType() == Fill.Empty.GetType())
                    fill = new SolidFill(Color.White);
                Rectangle r = new Rectangle(0, 0, bmp.Width, bmp.Height);
                G.FillRectangle(fill.CreateBrush(r), r);

                if (image != null)
                {
                    // The source is drawn at its pixel size rather than its physical size
                    // (libgdiplus would not scale by the ratio of source to target dpi).
                    G.DrawImage(image, new Rectangle(0, 0, bmp.Width, bmp.Height));
                }
            }
            return bmp;
        }

        internal static string GetRtfBitmap(Image img, int quality)
        {
            StringBuilder body = new StringBuilder();
            // Encodes as JPEG at the given quality and writes each byte as two lowercase hex
            // digits, e.g. 0x0A as 0a.
            using(MemoryStream MemStream = new MemoryStream())
            {
                var formatCodec = GetEncoderInfo("image/jpeg");
                var qualityEncoderParameter = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, quality);
                EncoderParameters formatEncoderParameters = new EncoderParameters(1);
                formatEncoderParameters.Param[0] = qualityEncoderParameter;
                img.Save(MemStream, formatCodec, formatEncoderParameters);
                var imageAsBytes = MemStream.ToArray();
                for (int i = 0; i < imageAsBytes.Length; i++)
                    body.Append(imageAsBytes[i].ToString("x").PadLeft(2, '0'));
            }
            return body.ToString();
        }

        /// <summary>
        /// Returns the first encoder whose MIME type matches, or null if none does.
        /// </summary>
        private static ImageCodecInfo GetEncoderInfo(String mimeType)
        {
            var encoders = ImageCodecInfo.GetImageEncoders();
            for (int j = 0; j < encoders.Length; j++)
            {
                if (encoders[j].MimeType == mimeType)
                    return encoders[j];
            }
            return null;
        }

        /// <summary>
        /// Uses only the horizontal part of the alignment; values not listed give an empty string.
        /// </summary>
        protected string CreateAlignmentString(ContentAlignment alignment)
        {
            var body = new StringBuilder();
            switch (alignment)
            {
                case ContentAlignment.BottomRight:
                case ContentAlignment.MiddleRight:
                case ContentAlignment.TopRight:
                    body.Append(@"\qr");
                    break;
                case ContentAlignment.BottomCenter:
                case ContentAlignment.MiddleCenter:
                case ContentAlignment.TopCenter:
                    body.Append(@"\qc");
                    break;
                case ContentAlignment.BottomLeft:
                case ContentAlignment.MiddleLeft:
                case ContentAlignment.TopLeft:
                    body.Append(@"\ql");
                    break;
            }
            return body.ToString();
        }

        /// <summary>
        /// Uses only the vertical part, as a cell vertical alignment word; values not listed write
        /// nothing.
        /// </summary>
        protected void WriteAlign(StreamWriter writer, ContentAlignment alignment)
        {
            switch (alignment)
            {
                case ContentAlignment.BottomLeft:
                case ContentAlignment.BottomCenter:
                case ContentAlignment.BottomRight:
                    writer.Write(@"\clvertalb");
                    break;
                case ContentAlignment.MiddleLeft:
                case ContentAlignment.MiddleCenter:
                case ContentAlignment.MiddleRight:
                    writer.Write(@"\clvertalc");
                    break;
                case ContentAlignment.TopLeft:
                case ContentAlignment.TopCenter:
                case ContentAlignment.TopRight:
                    writer.Write(@"\clvertalt");
                    break;
            }
        }

        #endregion
    }
}
