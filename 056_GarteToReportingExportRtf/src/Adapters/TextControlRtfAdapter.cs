/*
 * Writes cell properties for text controls: \rtlch when the text runs right to left, a vertical
 * cell alignment from TextAlign, then the inherited border, margin and fill words.
 */
using System.IO;
using GarteTo.Reporting.DOM;
using GarteTo.Framework.Drawing;

namespace GarteTo.Reporting.Export.Rtf.Adapters
{
    /// <summary>
    /// Адаптер для контрола, который отображает текст.
    /// </summary>
    public class TextControlRtfAdapter : BoxRtfAdapter
    {
        public override void RtfWriteControl(StreamWriter writer, ReportControl control, RtfFile file)
        {
            if (((TextControl) control).RightToLeft)
                writer.Write("\\rtlch ");
            
            WriteAlign(writer, ((control as TextControl).TextAlign));
            base.RtfWriteControl(writer, control, file);
        }
    } ;
}
