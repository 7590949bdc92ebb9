using System.Drawing;
using System.Drawing.Imaging;
using GarteTo.Framework.Localization;
using GarteTo.Framework.Drawing;

namespace GarteTo.Framework.Export
{
	/// <summary>
	/// Class to export a <see langword="BMP"/> file
	/// </summary>
	public class BmpExport : ImageExport
	{
		#region Constructors
		/// <summary>
		/// Default constructor
		/// </summary>
		public BmpExport():base()
		{}

		/// <summary>
		/// Cтроит объект BmpExport
		/// </summary>
		/// <param name="size">Размер изображения</param>
		public BmpExport(Vector size):base(size)
		{}

		/// <summary>
		/// Цроит объект BmpExport для выходного изображения
		/// </summary>
		/// <param name="resolution">Разрешение изображения</param>
		/// <param name="scale">Масштаб</param>
		public BmpExport(int resolution,double scale):base(resolution,scale)
		{}

		/// <summary>
		/// Строит объект BmpExport для выходного изображения
		/// </summary>
		/// <param name="resolution">Разрешение изображения</param>
		public BmpExport(int resolution):base(resolution)
		{}

		/// <summary>
		/// Строит объект BmpExport для выходного изображения
		/// </summary>
		/// <param name="scale">Масштаб</param>
		public BmpExport(double scale):base(scale)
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
				// BMP is listed first so it is the default choice in a file dialog, followed by
				// the all-files entry. The English text is used when the language has no entry.
				return Language.CurrentLanguage.GetString("GarteTo.Framework.Export","BMPFilesFilter","BMP files (*.bmp)|*.bmp")+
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
				// This is also the text returned by ToString, so it labels the format in lists.
				return Language.CurrentLanguage.GetString("GarteTo.Framework.Export","BMPFormat","BMP - Windows Bitmap");
			}
		}
		#endregion
		
		/// <summary>
		/// Возвращает формат
		/// </summary>
		/// <returns>Формат BitMap</returns>
		protected override ImageFormat GetImageFormat()
		{
			// The GDI+ encoder chosen here is what makes the output BMP. Sizing and drawing come
			// from ImageExport.
			return ImageFormat.Bmp;
		}
	}
}
