using System;
using System.Collections.Generic;
using GarteTo.ReportingServices.Viewer.Core;
using GarteTo.ReportingServices.Viewer.WPF.Commands;
using System.Windows;
using System.Windows.Input;
using GarteTo.ReportingServices.Viewer.WPF.Communications;

namespace GarteTo.ReportingServices.Viewer.WPF.Commands
{
    /// <summary>
    /// Класс содержит команды, с помощью которых View взаимодействует с Server'oм.
    /// </summary>
    /// <remarks>
    /// Этот класс нужен для того, чтобы для каждого View экземпляра Viewer'а сделать свой набор своих команд.
    /// </remarks>
    public class ReportViewerCommands : DependencyObject
    {
        /// <summary>
        /// Словарь "название свойства <-> команда".
        /// </summary>
        private Dictionary<string, ICommand> _commandCollection = new Dictionary<string, ICommand>();

        /// <summary>
        /// Команда, которая отображает документ в Viewer'е.
        /// </summary>
        public ICommand RenderDocumentCommand
        {
            // Every getter reads the dictionary with the indexer. Reading a command before its
            // internal setter has run throws KeyNotFoundException, so the owner must assign all
            // commands before the View binds to them.
            get
            {
                // The key string must match the one used in the setter exactly, and it is also the
                // property name. If the property is renamed, both literals must change together.
                return _commandCollection["RenderDocumentCommand"];
            }
            // The setter is internal, so only this assembly can replace a command. A new
            // assignment overwrites the previous entry.
            internal set
            {
                SetCommandValue(value, "RenderDocumentCommand");
            }
        }

        /// <summary>
        /// Команда, очищает View Area в Viewer'e.
        /// </summary>
        public ICommand ClearViewAreaCommand
        {
            get
            {
                return _commandCollection["ClearViewAreaCommand"];
            }
            internal set
            {
                SetCommandValue(value, "ClearViewAreaCommand");
            }
        }

        /// <summary>
        /// Команда уменьшает zoom в Viewer'e.
        /// </summary>
        public ICommand DecreaseZoomCommand
        {
            get
            {
                return _commandCollection["DecreaseZoomCommand"];
            }
            internal set
            {
                SetCommandValue(value, "DecreaseZoomCommand");
            }
        }

        /// <summary>
        /// Команда увеличивает zoom в Viewer'e.
        /// </summary>
        public ICommand IncreaseZoomCommand
        {
            get
            {
                return _commandCollection["IncreaseZoomCommand"];
            }
            internal set
            {
                SetCommandValue(value, "IncreaseZoomCommand");
            }
        }

        /// <summary>
        /// Команда включает Continued Page Viewer.
        /// </summary>
        public ICommand SetContinuedPageModeCommand
        {
            get
            {
                return _commandCollection["SetContinuedPageModeCommand"];
            }
            internal set
            {
                SetCommandValue(value, "SetContinuedPageModeCommand");
            }
        }

        /// <summary>
        /// Команда включает Single Page Viewer.
        /// </summary>
        public ICommand SetSinglePageModeCommand
        {
            get
            {
                return _commandCollection["SetSinglePageModeCommand"];
            }
            internal set
            {
                SetCommandValue(value, "SetSinglePageModeCommand");
            }
        }

        /// <summary>
        /// Команда переходит к последней странице отчета.
        /// </summary>
        public ICommand GoToLastPageCommand
        {
            get
            {
                return _commandCollection["GoToLastPageCommand"];
            }
            internal set
            {
                SetCommandValue(value, "GoToLastPageCommand");
            }
        }

        /// <summary>
        /// Команда переходит к следующей  странице.
        /// </summary>
        public ICommand GoToNextPageCommand
        {
            get
            {
                return _commandCollection["GoToNextPageCommand"];
            }
            internal set
            {
                SetCommandValue(value, "GoToNextPageCommand");
            }
        }

        /// <summary>
        /// Команда переходит к предыдущей странице.
        /// </summary>
        public ICommand GoToPreviousPageCommand
        {
            get
            {
                return _commandCollection["GoToPreviousPageCommand"];
            }
            internal set
            {
                SetCommandValue(value, "GoToPreviousPageCommand");
            }
        }

        /// <summary>
        /// Команда переходит к первой странице отчета.
        /// </summary>
        public ICommand GoToFirstPageCommand
        {
            get
            {
                return _commandCollection["GoToFirstPageCommand"];
            }
            internal set
            {
                SetCommandValue(value, "GoToFirstPageCommand");
            }
        }

        /// <summary>
        /// Команда переключает Viewer в режим выделения прямоугольного региона для Zoom'a.
        /// </summary>
        public ICommand SetZoomToRegionToolCommand
        {
            get
            {
                return _commandCollection["SetZoomToRegionToolCommand"];
            }
            internal set
            {
                SetCommandValue(value, "SetZoomToRegionToolCommand");
            }
        }

        /// <summary>
        /// Команда переключает Viewer в режим Dynamic Zoom то есть Zoom Default Tool.
        /// </summary>
        public ICommand SetDynamicZoomToolCommand
        {
            get
            {
                return _commandCollection["SetDynamicZoomToolCommand"];
            }
            internal set
            {
                SetCommandValue(value, "SetDynamicZoomToolCommand");
            }
        }

        /// <summary>
        /// Команда переключает Viewer в режим Zoom In.
        /// </summary>
        public ICommand SetZoomInToolCommand
        {
            get
            {
                return _commandCollection["SetZoomInToolCommand"];
            }
            internal set
            {
                SetCommandValue(value, "SetZoomInToolCommand");
            }
        }

        /// <summary>
        /// Команда переключает Viewer в режим Zoom Out.
        /// </summary>
        public ICommand SetZoomOutToolCommand
        {
            get
            {
                return _commandCollection["SetZoomOutToolCommand"];
            }
            internal set
            {
                SetCommandValue(value, "SetZoomOutToolCommand");
            }
        }

        /// <summary>
        /// Команда переключает Viewer в режим Zoom Pan.
        /// </summary>
        public ICommand SetPanToolCommand
        {
            get
            {
                return _commandCollection["SetPanToolCommand"];
            }
            internal set
            {
                SetCommandValue(value, "SetPanToolCommand");
            }
        }

        /// <summary>
        /// Команда изменяет Zoom, так чтоб уместилась ширина страницы.
        /// </summary>
        public ICommand PageWidthZoomCommand
        {
            get
            {
                return _commandCollection["PageWidthZoomCommand"];
            }
            internal set
            {
                SetCommandValue(value, "PageWidthZoomCommand");
            }
        }

        /// <summary>
        /// Команда изменяет Zoom, так чтоб уместилась вся страница.
        /// </summary>
        public ICommand WholePageZoomCommand
        {
            get
            {
                return _commandCollection["WholePageZoomCommand"];
            }
            internal set
            {
                SetCommandValue(value, "WholePageZoomCommand");
            }
        }

        /// <summary>
        /// Команда изменяет Zoom - текущая масштаб страницы - 100%.
        /// </summary>
        public ICommand PageZoom100Command
        {
            get
            {
                return _commandCollection["PageZoom100Command"];
            }
            internal set
            {
                SetCommandValue(value, "PageZoom100Command");
            }
        }

        /// <summary>
        /// Команда для History Navigation вперед.
        /// </summary>
        public ICommand HistoryForwardCommand
        {
            get
            {
                return _commandCollection["HistoryForwardCommand"];
            }
            internal set
            {
                SetCommandValue(value, "HistoryForwardCommand");
            }
        }

        /// <summary>
        /// Команда для History Navigation назад.
        /// </summary>
        public ICommand HistoryBackwardCommand
        {
            get
            {
                return _commandCollection["HistoryBackwardCommand"];
            }
            internal set
            {
                SetCommandValue(value, "HistoryBackwardCommand");
            }
        }

        /// <summary>
        /// Команда выводит Print Dialog.
        /// </summary>
        public ICommand PrintCommand
        {
            get
            {
                return _commandCollection["PrintCommand"];
            }
            internal set
            {
                SetCommandValue(value, "PrintCommand");
            }
        }

        /// <summary>
        /// Команда обновляет документ.
        /// </summary>
        public ICommand RefreshDocumentCommand
        {
            get
            {
                return _commandCollection["RefreshDocumentCommand"];
            }
            internal set
            {
                SetCommandValue(value, "RefreshDocumentCommand");
            }
        }

        /// <summary>
        /// Команда выводит диалог сохранения документа в Word.
        /// </summary>
        public ICommand ExportToWordCommand
        {
            get
            {
                return _commandCollection["ExportToWordCommand"];
            }
            internal set
            {
                SetCommandValue(value, "ExportToWordCommand");
            }
        }

        /// <summary>
        /// Команда выводит диалог сохранения документа в Pdf.
        /// </summary>
        public ICommand ExportToPdfCommand
        {
            get
            {
                return _commandCollection["ExportToPdfCommand"];
            }
            internal set
            {
                SetCommandValue(value, "ExportToPdfCommand");
            }
        }

        /// <summary>
        /// Команда выводит диалог сохранения документа в Tiff.
        /// </summary>
        public ICommand ExportToTiffCommand
        {
            get
            {
                return _commandCollection["ExportToTiffCommand"];
            }
            internal set
            {
                SetCommandValue(value, "ExportToTiffCommand");
            }
        }

        /// <summary>
        /// Команда выводит диалог сохранения документа в XML.
        /// </summary>
        public ICommand ExportToXMLCommand
        {
            get
            {
                return _commandCollection["ExportToXMLCommand"];
            }
            internal set
            {
                SetCommandValue(value, "ExportToXMLCommand");
            }
        }

        /// <summary>
        /// Команда выводит диалог сохранения документа в Excel.
        /// </summary>
        public ICommand ExportToExcelCommand
        {
            get
            {
                return _commandCollection["ExportToExcelCommand"];
            }
            internal set
            {
                SetCommandValue(value, "ExportToExcelCommand");
            }
        }

        /// <summary>
        /// Команда выводит диалог сохранения документа в Html.
        /// </summary>
        public ICommand ExportToHtmlCommand
        {
            get
            {
                return _commandCollection["ExportToHtmlCommand"];
            }
            internal set
            {
                SetCommandValue(value, "ExportToHtmlCommand");
            }
        }

        /// <summary>
        /// Команда выводит диалог сохранения документа в Csv.
        /// </summary>
        public ICommand ExportToCsvCommand
        {
            get
            {
                return _commandCollection["ExportToCsvCommand"];
            }
            internal set
            {
                SetCommandValue(value, "ExportToCsvCommand");
            }
        }

        /// <summary>
        /// Команда выводит диалог сохранения документа в Mhtml.
        /// </summary>
        public ICommand ExportToMhtmlCommand
        {
            get
            {
                return _commandCollection["ExportToMhtmlCommand"];
            }
            internal set
            {
                SetCommandValue(value, "ExportToMhtmlCommand");
            }
        }

        /// <summary>
        /// Команда выводит диалог сохранения документа в Open XML Excel.
        /// </summary>
        public ICommand ExportToOpenXMLExcelCommand
        {
            get
            {
                return _commandCollection["ExportToOpenXMLExcelCommand"];
            }
            internal set
            {
                SetCommandValue(value, "ExportToOpenXMLExcelCommand");
            }
        }

        /// <summary>
        /// Команда выводит диалог сохранения документа в Open XML Word.
        /// </summary>
        public ICommand ExportToOpenXMLWordCommand
        {
            get
            {
                return _commandCollection["ExportToOpenXMLWordCommand"];
            }
            internal set
            {
                SetCommandValue(value, "ExportToOpenXMLWordCommand");
            }
        }

        /// <summary>
        /// Команда выводит диалог сохранения документа в Rtf.
        /// </summary>
        public ICommand ExportToRtfCommand
        {
            get
            {
                return _commandCollection["ExportToRtfCommand"];
            }
            internal set
            {
                SetCommandValue(value, "ExportToRtfCommand");
            }
        }

        /// <summary>
        /// Команда выводит диалог сохранения документа в Xps.
        /// </summary>
        public ICommand ExportToXpsCommand
        {
            get
            {
                return _commandCollection["ExportToXpsCommand"];
            }
            internal set
            {
                SetCommandValue(value, "ExportToXpsCommand");
            }
        }

        /// <summary>
        /// Команда выводит диалог поиска текста в документе.
        /// </summary>
        public ICommand FindTextCommand
        {
            get
            {
                return _commandCollection["FindTextCommand"];
            }
            internal set
            {
                SetCommandValue(value, "FindTextCommand");
            }
        }

        /// <summary>
        /// Команда для поиска следующего совпадения.
        /// </summary>
        public ICommand FindNextTextCommand
        {
            get
            {
                return _commandCollection["FindNextTextCommand"];
            }
            internal set
            {
                SetCommandValue(value, "FindNextTextCommand");
            }
        }

        /// <summary>
        /// Команда для поиска предыдущего совпадения.
        /// </summary>
        public ICommand FindPreviousTextCommand
        {
            get
            {
                return _commandCollection["FindPreviousTextCommand"];
            }
            internal set
            {
                SetCommandValue(value, "FindPreviousTextCommand");
            }
        }

        /// <summary>
        /// Метод генерирует событие "Доступность для выполнения" для каждой команды.
        /// </summary>
        internal void RaiseCanExecuteChanged()
        {
            // Only CommandBase instances can be told to refresh. Any other ICommand stored here is
            // skipped silently.
            foreach(var i in _commandCollection)
                if (i.Value is CommandBase)
                    (i.Value as CommandBase).RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Метод задает значение команды для определенного свойства.
        /// </summary>
        /// <param name="value">Значение команды.</param>
        /// <param name="propertyName">Имя свойства.</param>
        private void SetCommandValue(ICommand value, string propertyName)
        {
            // A second assignment replaces the command instead of throwing as Add would on a
            // duplicate key. A null value is stored as is, and the getter then returns null.
            if (!_commandCollection.ContainsKey(propertyName))
                _commandCollection.Add(propertyName, value);
            else
                _commandCollection[propertyName] = value;
        }
    }
}
