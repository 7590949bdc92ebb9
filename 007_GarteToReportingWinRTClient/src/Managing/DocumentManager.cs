using GarteTo.Reporting.WinRT.Client.Model;
using GarteTo.Reporting.WinRT.Client.Transport;
using GarteTo.WinRT.Viewer.Managing;
using GarteTo.WinRT.Viewer.Model;
using GarteTo.WinRT.Viewer.Utils;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Windows.UI.Xaml.Media;
using WindowsPanel = Windows.UI.Xaml.Controls.Panel;

#if NETFX_CORE
using Windows.ApplicationModel;
using Windows.UI.Xaml;
using Windows.ApplicationModel.Core;
using Windows.ApplicationModel.Activation;
using Windows.UI.Popups;
using Windows.UI.ViewManagement;
using Windows.UI.Core;
using Windows.Foundation;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Navigation;
#endif

namespace GarteTo.Reporting.WinRT.Client.Managing
{
	internal class DocumentManager : DocumentManagerBase
	{
		private static List<string> _notSupportedCommands = new List<string>() { "ShowCredentialsPanelCommand" };
		private Dictionary<string, object> _paramters = new Dictionary<string, object>();
		private string _reportName = string.Empty;
		private ReportParametersInfo _parametersInfo;

		public DocumentManager()
		{
		}

		public DocumentManager(DocumentManagerBase prototype)
			: base(prototype)
		{
			DocumentManager manager = prototype as DocumentManager;
			if (manager != null)
			{
				Client = manager.Client;
			}
		}

		/// <summary>
		/// Свойство для получения/установки ссылки на обьект клиента для обращения к сервису
		/// </summary>
		public RemoteServiceTransport Client { get; set; }

		FullRequestParameters GetFullRequestParameters()
		{
			FullRequestParameters parameters = new FullRequestParameters()
			{
				ReportName = _reportName,
				Parameters = _paramters
			};
			return parameters;
		}

		/// <summary>
		/// Метод запрашивает список не поддерживаемых команд.
		/// </summary>
		/// <returns>Возвращает список команд.</returns>
		public override List<string> GetNotSupportedCommands()
		{
			return _notSupportedCommands;
		}

		/// <summary>
		/// Выполняет экспорт документа в поток, посылая формат.
		/// </summary>
		/// <param name="format">Формат экспорта</param>
		/// <returns>Возвращает результат экспорта.</returns>
		protected override async Task<ExportResult> DoExportToStream(string format)
		{
			return await Client.ExportToStream(Document.Id,
			   format,
			   null,
			   GetFullRequestParameters());
		}

		/// <summary>
		/// Выполняет экспорт документа в поток, посылая формат и словарь параметров.
		/// </summary>
		/// <param name="format">Формат экспорта</param>
		/// <param name="options">Словарь параметров экспорта.</param>
		/// <returns>Возвращает результат экспорта.</returns>
		protected override async Task<ExportResult> DoExportToStream(string format, Dictionary<string, object> options)
		{
			return await Client.ExportToStream(this.Document.Id,
			   format,
			   options,
			   GetFullRequestParameters());
		}

		/// <summary>
		/// Асинхронный метод для запуска асинхронного выполнения метода LoadReportInfoAsync.
		/// </summary>
		/// <param name="reportName">Имя отчета для подготовки к загрузке.</param>
		/// <param name="historyID">ID истории загрузки отчета.</param>
		/// <param name="parameters">Параметры для отчета.</param>
		protected override async Task DoLoadReportInfoAsync(string reportName, string historyID, List<Parameter> parameters)
		{
			await LoadReportInfoAsync(reportName, historyID, parameters);
		}

		private async Task LoadReportInfoAsync(string reportName, string historyID, List<Parameter> parameters)
		{
			try
			{
				State = DocumentState.Loading;

				await LoadFiltersListAsync();
				await LoadReportAsync(reportName, historyID, parameters);
			}
			catch (Exception ex)
			{
				HandleError(ex);
			}
		}

		/// <summary>
		/// Асинхронный метод вызывает асинхронный метод получения списка экспортных фильров для отчета.
		/// </summary>
		protected override async Task LoadFiltersListAsync()
		{
			List<ExportFilter> filtersList = await Client.ListExportsFormatsAsync();

			if (CustomFilters == null)
			{
				CustomFilters = new List<ExportFilter>();
			}
			else
			{
				CustomFilters.Clear();
			}
			if (filtersList != null)
				CustomFilters.AddRange(filtersList);

			RaiseExportListLoaded();
		}

		/// <summary>
		/// Асинхронный метод выполняет асинхронное обьращение к сервису об информации об отчете, по полученной информации вызываем асинхронный метод рендеринга отчета по полученным параметрам.
		/// </summary>
		/// <param name="reportName">Имя отчета.</param>
		/// <param name="historyID">ID истории загрузки отчета.</param>
		/// <param name="parameters">Параметры для отчета.</param>
		protected override async Task LoadReportAsync(string reportName, string historyID, List<Parameter> parameters)
		{
			// процесс получения отчета:
			Dictionary<string, object> parametersDictionary = parameters.ToDictionary(
				c => c.Name, c => c.Value
			);

			this._reportName = reportName;
			this._paramters = parametersDictionary;

			try
			{
				ReportParametersInfo paramsInfo = await Client.GetReportParametersInfoAsync(reportName,
					parametersDictionary);

				_parametersInfo = paramsInfo;

				if (paramsInfo.AllParametersValidatedSuccessfully == false)
				{
					if (State != DocumentState.ParameterDefining)
					{
						State = DocumentState.ParameterDefining;
						HasReportToDisplay = false;
						RaiseDocumentStateChanged();
					}

					paramsInfo.ResetInvalidMark();
					paramsInfo.MergeWithValues(parametersDictionary);

					ObservableCollection<ReportParameter> paramsInfoParameters = new ObservableCollection<ReportParameter>(paramsInfo.Parameters);
					RaiseParameterListPrepared(paramsInfoParameters.ToList(), true);

					return;
				}

				paramsInfo.MergeWithValues(parameters.Select(x => new ReportParameterValue()
				{
					Name = x.Name,
					Value = Convert.ToString(x.Value)
				}).ToList());

				ObservableCollection<ReportParameter> paramsInfoParameters2 = new ObservableCollection<ReportParameter>(paramsInfo.Parameters);
				RaiseParameterListPrepared(paramsInfoParameters2.ToList(), false);

				await RenderReportAsync(reportName, parametersDictionary);
			}
			catch (Exception ex)
			{
				HandleError(ex);
			}
		}

		/// <summary>
		/// Асинхронный реднеринг отчета по имени и по словарю параметров, и присвоенния полученного ID от сервера свойству Document.ID для выполнения в дальнейшем в методах обращении к сервису.
		/// </summary>
		/// <param name="reportName">Имя отчета.</param>
		/// <param name="parametersDictionary">Словарь параметров отчета.</param>
		private async Task RenderReportAsync(string reportName, Dictionary<string, object> parametersDictionary)
		{
			string id = await Client.RenderAsync(parametersDictionary, reportName);

			// отчет может уже оказаться рассчитанным. Такая ситуация возможна когда
			// вызывается сервис быстрого рассчета отчета, который сразу возвращает отрендеренный отчет.
			if (State != DocumentState.Loaded)
			{
				State = DocumentState.Rendering;

				Render(id);

				State = DocumentState.Loading;

				this.Document.Id = id;
			}
		}

		/// <summary>
		/// Получение информации об отчете по его ID.
		/// </summary>
		/// <param name="id">ID отчета.</param>
		/// <returns>Возвращает информацию об отчете.</returns>
		protected override async Task<DocumentInfo> RequestDocumentInfoAsync(string id)
		{
			if (State == DocumentState.Loaded)
			{
				return new DocumentInfo();
			}
			if (State != DocumentState.Loading)
			{
				throw new InvalidOperationException();
			}

			return await Client.GetDocumentInfoAsync(id, GetFullRequestParameters());
		}

		/// <summary>
		/// Получения миниатюры по указанному номеру страницы.
		/// </summary>
		/// <param name="pageNumber">Номер страницы.</param>
		/// <returns>Информация о миниатюре.</returns>
		protected override async Task<ThumbnailInfo> RequestPageThumbnailAsync(int pageNumber)
		{
			try
			{
				ThumbnailInfo info = await this.Client.GetPageThumbnailAsync(Document.Id,
					pageNumber,
					GetFullRequestParameters());

				return info;
			}
			catch (Exception ex)
			{
				HandleError(ex);
			}

			return new ThumbnailInfo()
			{
				PageNumber = pageNumber,
				ThumbnailImage = new byte[0]
			};
		}

		protected override async Task DoRenderAsync(string id)
		{
		}

		/// <summary>
		/// Получение информации о странице по ее номеру.
		/// </summary>
		/// <param name="pageNumber">Номер страницы</param>
		/// <returns>Информация о заданной странице.</returns>
		protected override async Task<PageInfo> GetPageInfoAsync(int pageNumber)
		{
			try
			{
				PageInfo pageInfo = await this.Client.GetPageInfoAsync(this.Document.Id,
					pageNumber,
					GetFullRequestParameters());

				return pageInfo;
			}
			catch (Exception ex)
			{
				HandleError(ex);
			}

			return new PageInfo();
		}

		/// <summary>
		/// Загрузка изображений из документа для отрисовки.
		/// </summary>
		/// <param name="panel">Панель для отрисовки документа.</param>
		/// <param name="pageNumber">Номер страницы для отрисовки.</param>
		protected override void LoadImages(WindowsPanel panel, int pageNumber)
		{
			var brushes = PageTreeHelper.CollectImageBrushes(panel);

			foreach (ImageBrush item in brushes)
			{
				string documentID = GarteTo.WinRT.Viewer.Extenders.ReportImageInfo.GetDocumentID(item);
				string resourceID = GarteTo.WinRT.Viewer.Extenders.ReportImageInfo.GetResourceID(item);
				bool isAdditionalResource = GarteTo.WinRT.Viewer.Extenders.ReportImageInfo.GetIsAdditionalResource(item);

				if ((string.IsNullOrEmpty(documentID) == false) &&
					(string.IsNullOrEmpty(resourceID) == false))
				{
					var task = SetImageSource(item, documentID, resourceID, isAdditionalResource, pageNumber);
					_loadImageTasks.Add(task);
				}
			}
		}

		/// <summary>
		/// Асинхронный метод установки в виде изображения ресурса из документа по имени и типу ресурса и порядковому номеру страницы.
		/// </summary>
		/// <param name="item">Обьект визуализации загружаемого ресурса.</param>
		/// <param name="documentID">ID документа, от которого пришел запрос на закгрузку больше.</param>
		/// <param name="resourceID">ID ресурса, который будет грузиться.</param>
		/// <param name="isAdditionalResource">Является ли ресурс дополнительным</param>
		/// <param name="pageNumber">Порядковый номер загружаемой страницы.</param>
		private async Task SetImageSource(ImageBrush item, string documentID, string resourceID, bool isAdditionalResource, int pageNumber)
		{
			try
			{
				byte[] buffer = null;

				if (isAdditionalResource)
				{
					buffer = Document.Pages[pageNumber].AdditionalResources[resourceID];
				}
				else
				{
					buffer = await Client.GetImageAsync(documentID, resourceID, GetFullRequestParameters());
				}

				var bitmapImage = await GarteTo.WinRT.Viewer.Utils.BytesToImageConverter.ConvertBytes(buffer);

				await item.Dispatcher.RunAsync(Windows.UI.Core.CoreDispatcherPriority.Normal, () =>
				{
					item.ImageSource = bitmapImage;
				});
			}
			catch (Exception ex)
			{
				HandleError(ex);
			}
		}

		/// <summary>
		/// Метод поиска в асинзронном режиме.
		/// </summary>
		/// <param name="options">Параметры для поиска в отчете.</param>
		/// <returns>Результат поиска.</returns>
		protected override async Task<SearchResult> DoFindAsync(FindOptions options)
		{
			return await Client.FindAsync(this.Document.Id,
				options,
				GetFullRequestParameters());
		}

		protected override bool CanRenderCurrentReport()
		{
			return true;
		}

		/// <summary>
		/// Асинхронный метод, устанавливает параметры для дальнейщей работы с отчетом.
		/// </summary>
		/// <param name="parameters">Словарь параметров для установки к </param>
		protected override async Task DoSetParametersAsync(ObservableCollection<ReportParameterValue> parameters)
		{
			var parametersDictionary = parameters
				.Select(x =>
				{
					return new
					{
						Name = x.Name,
						ParameterInfo = _parametersInfo.GetParameterByName(x.Name),
						Value = x.Value
					};
				})
				.Where(x => x.ParameterInfo != null)
				.ToDictionary(x => x.Name, x => ConvertParameter(x.Value, x.ParameterInfo));

			_paramters = parametersDictionary;

			try
			{
				ReportParametersInfo paramsInfo = await Client.GetReportParametersInfoAsync(this._reportName,
					parametersDictionary);

				_parametersInfo = paramsInfo;

				if (paramsInfo.AllParametersValidatedSuccessfully == false)
				{
					paramsInfo.MergeWithValues(parameters);

					if (State != DocumentState.ParameterDefining)
					{
						State = DocumentState.ParameterDefining;
						HasReportToDisplay = false;
						RaiseDocumentStateChanged();
					}

					var paramsInfoParameters = new ObservableCollection<ReportParameter>(paramsInfo.Parameters);
					RaiseParameterListPrepared(paramsInfoParameters.ToList(), true);
				}
				else
				{
					paramsInfo.MergeWithValues(parameters);

					var paramsInfoParameters = new ObservableCollection<ReportParameter>(paramsInfo.Parameters);

					RaiseParameterListPrepared(paramsInfoParameters.ToList(), false);

					await RenderReportAsync(this._reportName, parametersDictionary);
				}
			}
			catch (Exception ex)
			{
				HandleError(ex);
			}
		}

		private object ConvertParameter(string value, ReportParameter parameter)
		{
			if (String.IsNullOrEmpty(value) && (parameter.DefaultValues.Count > 0))
			{
				value = parameter.DefaultValues[0];
			}

			if (String.IsNullOrEmpty(value))
			{
				throw new InvalidOperationException("Value was not provided for the parameter " + parameter.Name);
			}

			if (parameter == null)
			{
				return value;
			}

			switch (parameter.Type)
			{
				case ParameterTypeEnum.Boolean:
					return Boolean.Parse(value);
				case ParameterTypeEnum.DateTime:
					return DateTime.Parse(value);
				case ParameterTypeEnum.Float:
					return Double.Parse(value);
				case ParameterTypeEnum.Integer:
					return Int64.Parse(value);
				case ParameterTypeEnum.String:
					return value;
				default:
					throw new NotSupportedException("Unknown parameter type");
			}
		}

		protected override void DoRenderCurrentReport()
		{
			base.DoRenderCurrentReport();
		}

		/// <summary>
		/// Проверка наличия параметров в отчете.
		/// </summary>
		public bool HasParameters()
		{
			return (_parametersInfo != null) &&
								(_parametersInfo.Parameters != null) &&
								(_parametersInfo.Parameters.Count > 0);
		}

		public override void NotifyParametersValidationFail(List<ReportParameterValue> values, Dictionary<string, string> validationErrors)
		{
			base.NotifyParametersValidationFail(values, validationErrors);
			_parametersInfo.ResetInvalidMark();
			_parametersInfo.MergeWithValues(values);
			_parametersInfo.ApplyValidationErrors(validationErrors);

			if (this.State != DocumentState.ParameterDefining)
			{
				this.State = DocumentState.ParameterDefining;
				this.HasReportToDisplay = false;
				this.RaiseDocumentStateChanged();
			}

			var paramsInfoParameters = new ObservableCollection<ReportParameter>(_parametersInfo.Parameters);
			RaiseParameterListPrepared(paramsInfoParameters.ToList(), true);
		}
	}
}
