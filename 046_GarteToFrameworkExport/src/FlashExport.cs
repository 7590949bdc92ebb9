/*
 * Exports a drawing as an SWF file: Save wraps the target stream in a binary writer, lets the
 * caller's paint callback draw onto a Flash graphic stream of the given size, then flushes both.
 */
using System.Text;
using System.Windows.Forms;
using System.IO;
using GarteTo.Framework.Drawing;
using GarteTo.Writers.Flash;
using GarteTo.Framework.Localization;

namespace GarteTo.Framework.Export
{
	public class FlashExport : Export
	{
		public override string Filter
		{
			get	
			{
				return Language.CurrentLanguage.GetString("GarteTo.Framework.Export"
					, "FlashFilesFilter", "Flash files (*.swf)|*.swf") + "|"
					+ GetAllFilesFilter();
			}
		} 

		public override string Description
		{
			get	
			{ 
				return Language.CurrentLanguage.GetString("GarteTo.Framework.Export"
					, "FlashFormat", "SWF - Macromedia Flash 6.0"); 
			}
		}

		public override void Save(Stream stream, PaintCallBack paintMethod, Vector size)
		{
			BinaryWriter writer = new BinaryWriter(stream);
			GraphicStream graphicStream = new FlashStream(writer, size);
			paintMethod(graphicStream);
			// Flushed before the writer, so its pending output passes through the writer first.
			graphicStream.Flush();
			writer.Flush();
		}
	}
}
