using GarteTo.Reporting.Components;
using GarteTo.Reporting.Export;
using GarteTo.Reporting.View;

namespace GarteTo.Reporting.Windows.Forms
{
	/// <summary>
	/// Creates the dialogs of the reporting library.
	/// </summary>
	public class ReportingFormFactory
	{
		private static ReportingFormFactory factory = new ReportingFormFactory();

		/// <summary>
		/// Gets the factory in use.
		/// </summary>
		public static ReportingFormFactory Factory
		{
			get { return factory; }
		}

		internal virtual IFindForm CreateFindForm()
		{
			return new FindForm();
		}

		internal virtual IPageNumberForm CreatePageNumberForm()
		{
			return new PageNumberForm();
		}

		internal virtual IZoomScaleForm CreateZoomScaleForm()
		{
			return new ZoomScaleForm();
		}

		internal virtual IPreviewForm CreatePreviewForm(IReportSource report)
		{
			return new PreviewForm(report);
		}

		internal virtual IPreviewForm CreateUnlicensePreviewForm(IReportSource report)
		{
			return PreviewForm.CreateUnlicensePreviewForm(report);
		}

		internal virtual IDefaultOptionDialog CreateDefaultOptionDialog(ExportFilter filter)
		{
			return new DefaultOptionDialog(filter);
		}
	}
}
