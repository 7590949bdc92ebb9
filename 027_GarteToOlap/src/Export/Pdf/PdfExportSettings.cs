using GarteTo.Framework;
using GarteTo.Framework.Drawing;

namespace GarteTo.Olap.Export.Pdf
{
	/// <summary>
	/// Класс, задающий параметры экспорта сводной таблицы в формат Pdf. 
	/// </summary>
	[ExcludeDocumentation]
	public class PdfExportSettings
	{
		/// <summary>
		/// The defaults below repeat captions, dimensions and the title on every page, and embed
		/// fonts.
		/// </summary>
		public PdfExportSettings()
		{
		}

		/// <summary>
		/// Page margins in points, the same unit as PageSize and the graphics used for measuring.
		/// </summary>
		private Margins margins = new Margins(28.346, 34.016, 42.52, 28.346);
        /// <summary>
        /// Width and height are in points. Height is also used to flip Y into PDF coordinates.
        /// </summary>
        private Vector pageSize = new Vector(595.276, 841.89);
		private bool fieldCaptionsOnEveryPage = true;
		private bool dimensionOnEveryPage = true;
		private bool titleOnEveryPage = true;
		private bool embedFont = true;

		/// <summary>
		/// Задает поля страницы.
		/// </summary>
		public Margins Margins 
		{
            get { return this.margins; }
			set 
			{ 
				this.margins = value;
			}
		}

		/// <summary>
		/// Задает размер страницы.
		/// </summary>
		public Vector PageSize
		{
            get { return this.pageSize; }
			set 
			{
				this.pageSize = value;
			}
		}

        public bool FieldCaptionsOnEveryPage 
        {
            get { return this.fieldCaptionsOnEveryPage ; }
            set { this.fieldCaptionsOnEveryPage = value ; }
		}

		public bool DimensionsOnEveryPage 
		{
            get { return this.dimensionOnEveryPage ; }
			set { this.dimensionOnEveryPage = value ; }
		}

		public bool TitleOnEveryPage 
		{
			get { return this.titleOnEveryPage ; }
			set { this.titleOnEveryPage = value ; }
		}

		/// <summary>
		/// Задает флаг необходимости встраивания шрифтов в итоговый pdf-файл.
		/// </summary>
		public bool EmbedFont
		{
			// This value is passed to the writer's EmbeddedFonts when the export starts.
			get { return this.embedFont; }
			set { this.embedFont = value; }
		}
	}
}
