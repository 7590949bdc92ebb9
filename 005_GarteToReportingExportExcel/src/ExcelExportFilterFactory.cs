using GarteTo.Reporting.Export;

namespace GarteTo.Reporting.Export.Excel
{
	/// <summary>
	/// Класс <see cref="ExcelExportFilterFactory"/> является фабрикой для получения фильтра экспрта Excel.
	/// </summary>
	public class ExcelExportFilterFactory : ExportFilterFactory
	{

		/// <summary>
		/// A single shared factory is created lazily the first time Factory is read.
		/// </summary>
		static private ExcelExportFilterFactory factory;

		static public ExcelExportFilterFactory Factory
		{
			get
			{
				if (factory == null)
				{
					factory = new ExcelExportFilterFactory();
				}
				return factory;
			}
		}
		
		/// <summary>
		/// Создает фильтр экспорта.
		/// </summary>
		/// <returns>Созданный фильтр экспорта.</returns>
		public override ExportFilter CreateFilter()
		{
			// Each call returns a new filter, so filter state is never shared between exports.
			return new ExcelExportFilter();
		}
		
		/// <summary>
		/// Получает формат экспорта.
		/// </summary>
		/// <returns>Формат экспорта.</returns>
		public override string GetFilterFormat()
		{
			return "Excel";
		}
		
		/// <summary>
		/// Получает расширения файлов, которые создаются при экспорте.
		/// </summary>
		/// <returns>Расширения фалов, которые создаются при экспорте.</returns>
		public override string GetFilterFileExtension()
		{
			// The extension is returned without a leading dot.
			return "xls";
		}
	}
}
