namespace GarteTo.Reporting.Export.Html
{
	/// <summary>
	/// Generates <see cref="HtmlExportFilter"/> objects.
	/// </summary>
	public class HtmlExportFilterFactory : ExportFilterFactory
	{
		static HtmlExportFilterFactory factory;

		private HtmlExportFilterFactory()
		{
		}

		/// <summary>
		/// Gets the one and only instance of the factory.
		/// </summary>
		public static HtmlExportFilterFactory Factory
		{
			get
			{
				if (factory == null)
				{
					factory = new HtmlExportFilterFactory();
				}
				return factory;
			}
		}

		public override ExportFilter CreateFilter()
		{
			return new HtmlExportFilter();
		}

		public override string GetFilterFormat()
		{
			return ExportFormat.Html;
		}

		public override string GetFilterFileExtension()
		{
			return "html";
		}
	}
}
