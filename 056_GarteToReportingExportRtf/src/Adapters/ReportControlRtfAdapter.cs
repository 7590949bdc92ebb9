/*
 * Supplies the default RTF output for a report control: the hyperlink and bookmark wrapping that
 * the text and picture adapters reuse, and a fallback that paints the control onto a 300 dpi
 * bitmap and embeds it as a stretched JPEG. Render only adds the control's bookmark to the file,
 * and RtfWriteControl writes no cell properties. BeginHyperlink and EndHyperlink must be paired
 * with the same control and file so their groups balance.
 */
using System;
using System.Drawing;
using System.Text;
using System.IO;
using GarteTo.Reporting.DOM;

namespace GarteTo.Reporting.Export.Rtf.Adapters
{
    /// <summary>
    /// Адаптер для базового контрола, который реализует создание структуры контрола, обработку свойств
    /// и т.д. на основне этого адаптера может быть реализован адаптер для любого контрола, который
    /// не предусматривает специальной обработки параметров.
    /// </summary>
    public class ReportControlRtfAdapter : RtfAdapter
    {
        public override void Render(ReportControl control, RtfFile file)
        {
            file.AddBookmark(control.Bookmark);
        }
    
        /// <summary>
        /// True only when the Uri constructor accepts the string, which requires an absolute URI;
        /// any exception counts as false.
        /// </summary>
        private bool ValidHyperLink(string hyperlink)
        {
            bool _result = false;
            try
            {
                Uri _uri = new Uri(hyperlink);
                _result = true;
            }
            catch
            {
            }

            return _result;
        }

        /// <summary>
        /// A control links only when its hyperlink is non-empty and names either a bookmark already
        /// in file or a parseable URI; otherwise no field is written.
        /// </summary>
        private bool IsHyperlink(ReportControl control, RtfFile file)
        {
            return control.Hyperlink != null && control.Hyperlink != "" &&
                   (file.Bookmarks.Contains(control.Hyperlink) || ValidHyperLink(control.Hyperlink));
        }

        protected string BeginHyperlink(ReportControl control, RtfFile file)
        {
            StringBuilder body = new StringBuilder();

            if (IsHyperlink(control, file))
            {
                body.Append(@"{\field{\*\fldinst HYPERLINK ");
                // Internal targets use the \l switch with the name stripped of # and prefixed with
                // _, e.g. #total gives HYPERLINK \\l "_total"; the doubled backslash is an escaped
                // backslash inside the field instruction.
                if (file.Bookmarks.Contains(control.Hyperlink))
                {
                    body.Append(@"\\l ""_");
                    body.Append(control.Hyperlink.Replace("#", ""));
                }
                else
                {
                    body.Append(@""""); 
                    body.Append(control.Hyperlink);
                }
                body.Append(@""" }{\fldrslt ");
            }

            // The bookmark start uses the same _ prefix and # removal, so internal links and
            // bookmarks agree on names.
            if (control.Bookmark != null && control.Bookmark != "")
            {
                body.Append(@"{\*\bkmkstart _");
                body.Append(control.Bookmark.Replace("#", ""));
                body.Append(@"}");
            }

            return body.ToString();
        }

        protected string EndHyperlink(ReportControl control, RtfFile file)
        {
            StringBuilder body = new StringBuilder();

            if (IsHyperlink(control, file))
            {
                // Closes the \fldrslt and \field groups that BeginHyperlink opened.
                body.Append(@"}}");
            }

            if (control.Bookmark != null && control.Bookmark != "")
            {
                body.Append(@"{\*\bkmkend _");
                body.Append(control.Bookmark.Replace("#", ""));
                body.Append(@"}");
            }

            return body.ToString();
        }

        public override String CreateRtfString(ReportControl control, RtfFile file)
        {
            GarteTo.Framework.Drawing.Vector imageSize = control.Size;

            // Document units are 1/300 inch, so at 300 dpi one drawing unit is one pixel; the
            // extra pixel on each side covers the fractional part lost by the casts.
            using (Bitmap imageBitmap = new Bitmap((int) imageSize.Width + 1, (int) control.Size.Height + 1))
            {
                imageBitmap.SetResolution(300, 300);
                using (Graphics gr = Graphics.FromImage(imageBitmap))
                {
                    Picture image = new Picture();
                    gr.PageUnit = GraphicsUnit.Document;

                    // Картинка создается на собственном растре, который совпадает с размерами контрола,
                    // поэтому перед отрисовкой необходимо залить фон.
                    gr.FillRectangle(Brushes.White, 0, 0, ((RectangleF) control.Bounds).Width + 1,
                        ((RectangleF) control.Bounds).Height + 1);

                    // The control paints at its place on the page; the offset brings it to the bitmap's origin.
                    control.Paint(new PaintArguments(gr, control.Bounds) { Offset = -control.VisualBounds.Location });

                    // The wrapper Picture is stretched and centered at the control's rounded
                    // location.
                    image.Image = imageBitmap;
                    image.Location = new GarteTo.Framework.Drawing.Vector(
                        RtfFile.Round(control.Location.X),
                        RtfFile.Round(control.Location.Y));
                    image.Size = new GarteTo.Framework.Drawing.Vector(
                        control.Size.Width, control.Size.Height);
                    image.ImageAlign = ContentAlignment.MiddleCenter;
                    image.SizeMode = PictureSizeMode.Stretch;

                    // The RTF is built inside the using blocks, before the bitmap and graphics are
                    // disposed.
                    StringBuilder builder = new StringBuilder(BeginHyperlink(control, file));
                    builder.Append(RtfSavePicture(image, file.JpegQuality));
                    builder.Append(EndHyperlink(control, file));

                    return builder.ToString();
                }
            }
        }

        public override void RtfWriteControl(StreamWriter writer, ReportControl control, RtfFile file)
        {
        }
    } ;
}
