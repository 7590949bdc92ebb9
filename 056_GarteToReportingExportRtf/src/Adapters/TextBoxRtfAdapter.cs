/*
 * Writes a TextBox as one run of plain text with paragraph alignment, left and right indents and
 * character formatting, inside hyperlink and bookmark markup. Render requests the same text color
 * and font that CreateRtfString looks up later, with black standing in for a null or empty text
 * fill.
 */
using System.Drawing;
using System.Text;
using GarteTo.Reporting.DOM;
using GarteTo.Framework.Drawing;

namespace GarteTo.Reporting.Export.Rtf.Adapters
{
    /// <summary>
    /// Адаптер для контрола-текстового поля.
    /// </summary>
    public class TextBoxRtfAdapter : TextControlRtfAdapter
    {
        public override void Render(ReportControl control, RtfFile file)
        {
            base.Render(control, file);

            TextBox box = control as TextBox;
            if (Fill.IsNullOrEmpty(box.TextFill))
                file.GetColorIndex(Color.Black);
            else
                file.GetColorIndex(box.TextFill.GetReplaceColor());

            file.GetFontNameIndex(box.Font.FamilyName);
        }

        public override string CreateRtfString(ReportControl control, RtfFile file)
        {
            TextBox box = control as TextBox;

            StringBuilder buff = new StringBuilder(BeginHyperlink(control, file));
            buff.Append(CreateAlignmentString(box.TextAlign));
            // Margins scale by 4.8 and truncate instead of going through Round, e.g. 10 gives
            // \li48 where Round would give 50.
            buff.Append("\\li" + (int) (box.Margins.Left*24/5d));
            buff.Append("\\ri" + (int) (box.Margins.Right*24/5d));

            if (box.Font.Bold == FontStyleMode.On)
                buff.Append(@"\b");
            if (box.Font.Italic == FontStyleMode.On)
                buff.Append(@"\i");
            if (box.Font.Underline == FontStyleMode.On)
                buff.Append(@"\ul");
            if (box.Font.Strikeout == FontStyleMode.On)
                buff.Append(@"\strike");
            buff.Append(@"\f");
            // Font index plus one, as in the advanced text builder; the size is in half points,
            // e.g. 10.5 gives \fs21.
            buff.Append((file.GetFontNameIndex(box.Font.FamilyName) + 1).ToString());
            buff.Append(@"\fs");
            buff.Append(((int) (box.Font.Size*2)).ToString());
            buff.Append(@"\cf");
            if (Fill.IsNullOrEmpty(box.TextFill))
                buff.Append(file.GetColorIndex(Color.Black).ToString());
            else
                buff.Append(file.GetColorIndex(box.TextFill.GetReplaceColor()).ToString());
            buff.Append(" ");
            // Escaped so backslashes, braces and newlines in the text keep the RTF well formed.
            buff.Append(ConvertString(box.Text));
            buff.Append(EndHyperlink(control, file));

            return buff.ToString();
        }

    } ;
}
