using System;
using System.Collections.Generic;
using GarteTo.WinRT.Viewer.Model;

namespace GarteTo.WinRT.Viewer.Controls
{
    /// <summary>
    /// Данный интерфейс описывает возможность отображения списка экспортируемых форматов данных.
    /// </summary>
    public interface IExportListSource
    {
        /// <summary>
        /// Список форматов данных для экспорта изменился.
        /// </summary>
        event EventHandler ExportFormatsListChanged;

        /// <summary>
        /// Вернуть список форматов данных для экспорта.
        /// </summary>
        /// <returns>Список форматов данных для экспорта.</returns>
        List<ExportFilterExtended> GetExportFormatsList();
    }
}
