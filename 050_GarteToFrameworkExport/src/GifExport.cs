using System.Drawing.Imaging;
using GarteTo.Framework.Localization;
using GarteTo.Framework.Drawing; 

namespace GarteTo.Framework.Export
{
	/// <summary>
	/// Класс предназначенный для экспорта файлов формата <see langword="GIF"/>
	/// </summary>
	public class GifExport : ImageExport
	{
		#region Constructors

		/// <summary>
		/// Конструктор по умолчанию
		/// </summary>
		public GifExport():base()
		{}

		/// <summary>
		/// Строит объект GifExport
		/// </summary>
		/// <param name="size">Размер изображения</param>
		public GifExport(Vector size):base(size)
		{}

		/// <summary>
		/// Строит объект GifExport для выходного изображения
		/// </summary>
		/// <param name="resolution">Разрешение изображения</param>
		/// <param name="scale">MasШтаб</param>
		public GifExport(int resolution,double scale):base(resolution,scale)
		{}

		/// <summary>
		/// Строит объект GifExport для выходного изображения
		/// </summary>
		/// <param name="resolution">Разрешение изображения</param>
		public GifExport(int resolution):base(resolution)
		{}

		/// <summary>
		/// Строит объект GifExport для выходного изображения
		/// </summary>
		/// <param name="scale">Масштаб</param>
		public GifExport(double scale):base(scale)
		{}
		#endregion

		#region Проперти
		/// <summary>
		/// Формирует фильтр export'а
		/// </summary>
		public override string Filter
		{
			get
			{
				// The GIF filter comes first so it is the default in a file dialog, followed by
				// the all-files entry. The English text is used when the language has no entry.
				return Language.CurrentLanguage.GetString("GarteTo.Framework.Export","GifFilesFilter","Gif files (*.gif)|*.gif")+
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
				// This is also returned by ToString and labels the format in lists.
				return Language.CurrentLanguage.GetString("GarteTo.Framework.Export","GifFormat","GIF - CompuServe GIF");
			}
		}
		#endregion

		/// <summary>
		/// Возвращает формат <see langword="Gif"/>
		/// </summary>
		/// <returns>Формат <see langword="Gif"/></returns>
		protected override ImageFormat GetImageFormat()
		{
			// The GDI+ GIF encoder reduces the image to a palette of at most 256 colours, so the
			// colours of the anti-aliased rendering can shift.
			return ImageFormat.Gif;
		}

	}
}
