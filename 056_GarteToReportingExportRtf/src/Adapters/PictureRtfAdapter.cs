/*
 * Writes a Picture control as a paragraph alignment word and an embedded JPEG inside hyperlink and
 * bookmark markup, and as a table cell whose vertical alignment comes from the image alignment,
 * followed by the box's border, margin and fill words.
 */
using System.IO;
using GarteTo.Reporting.DOM;
using GarteTo.Framework.Drawing;
using System.Windows.Forms;
using System.Text;

namespace GarteTo.Reporting.Export.Rtf.Adapters
{
    /// <summary>
    /// Адаптер для контрола-изображения.
    /// </summary>
    public class PictureRtfAdapter : BoxRtfAdapter
    {
        public override string CreateRtfString(ReportControl control, RtfFile file)
        {
            StringBuilder body = new StringBuilder(BeginHyperlink(control, file));
            body.Append(CreateAlignmentString((((Picture) control).ImageAlign)));
            body.Append(RtfSavePicture(control as Picture, file.JpegQuality));
            body.Append(EndHyperlink(control, file));
            return body.ToString();
        }

        public override void RtfWriteControl(StreamWriter writer, ReportControl control, RtfFile file)
        {
            Picture picture = control as Picture;
            WriteAlign(writer, picture.ImageAlign);
            base.RtfWriteControl(writer, control, file);
        }
    } ;
}
