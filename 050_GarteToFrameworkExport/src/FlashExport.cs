using System.IO;
using GarteTo.Framework.Localization;
using GarteTo.Framework.Drawing;
using GarteTo.Writers.Flash;

namespace GarteTo.Framework.Export
{
	/// <summary>
	/// Экспертер формата <see langword="SWF"/>
	/// </summary>
	public class FlashExport : Export
	{
		#region Constructor
		/// <summary>
		/// Построение объекта FlashExport
		/// </summary>
		public FlashExport():base()
		{}
		#endregion

		#region Properties
		/// <summary>
		/// Формирует фильтр export'а
		/// </summary>
		public override string Filter
		{
			get
			{
				// The Flash filter comes first, then the all-files entry. The English text is the
				// fallback.
				return Language.CurrentLanguage.GetString("GarteTo.Framework.Export","FlashFilesFilter","Flash files (*.swf)|*.swf")+
					"|"+GetAllFilesFilter();
			}
		}
		
		/// <summary>
		/// Определяет описание формата файла
		/// </summary>
		public override string Description
		{
			get
			{
				return Language.CurrentLanguage.GetString("GarteTo.Framework.Export","FlashFormat","SWF - Macromedia Flash 6.0");
			}
		}
		#endregion

		#region Methods
		/// <summary>
		/// Сохраняет объект в поток
		/// </summary>
		/// <param name="stream">Поток записи</param>
		/// <param name="paintMethod">Процедура, формирующая контент для export'а</param>
		/// <param name="size">Размер выходного объекта</param>
		public override void Save(Stream stream, PaintCallBack paintMethod, Vector size)
		{
			// The writer is not disposed, because disposing a BinaryWriter closes the underlying
			// stream, which belongs to the caller.
			BinaryWriter writer = new BinaryWriter(stream);
			// The size goes to the Flash stream unchanged, because this format has no scale,
			// resolution or pixel settings.
			GraphicStream graph=new FlashStream(writer,size);
			paintMethod(graph);
			// The graphic stream is flushed before the writer, so its output is in the writer's
			// buffer when that buffer is pushed to the stream.
			graph.Flush();
			writer.Flush();
		}
		#endregion
	}
}
