using System;

#if SILVERLIGHT
using GarteTo.ReportingServices.Viewer.Client.ReportService;

namespace GarteTo.ReportingServices.Viewer.Client
#else
using GarteTo.ReportingServices.Viewer.Core;
// The WPF viewer talks to the report server itself and reports the exception as it was thrown.
using ExceptionDetailBase = System.Exception;

namespace GarteTo.ReportingServices.Viewer.WPF
#endif
{
	/// <summary>Возвращает аргументы, передаваемые в событие отчетной ошибки.</summary>
	public class ReportErrorEventArgs : EventArgs
	{
		/// <summary>Детали возникшего исключения</summary>
		public ExceptionDetailBase Exception { get; set; }

		/// <summary>The view model that has been processed when the error occurred.</summary>
		public ViewModel ViewModel { get; set; }

		/// <summary>If set to true, the error is considered handled.</summary>
		public bool Handled { set; get; }
	}

	/// <summary>Возвращает аргументы, передаваемые в событие получения страницы.</summary>
	public class PageLoadedEventArgs : EventArgs
	{
		/// <summary>Документ, страница которого была получена</summary>
		public Document Document { get; set; }

		/// <summary>Номер страницы</summary>
		public int PageNumber { get; set; }
	}
}
