using Windows.UI.Xaml;
using GarteTo.WinRT.Viewer.Model;

namespace GarteTo.WinRT.Viewer.Controls
{
    /// <summary>
    /// Определяет методы экспорта отчета.
    /// </summary>
    public interface IExportProcessor
    {
    /// <summary>
    /// Производит экспорт отчета в заданный формат. 
    /// </summary>
    /// <param name="sender">Объект вызывающий метод.</param>
    /// <param name="exportDefinition">Параметры экспорта.</param>
        void ProcessExport(FrameworkElement sender, ExportDefinition exportDefinition);
    }
}
