using System;

namespace GarteTo.WinRT.Viewer.Model
{
    /// <summary>
    /// Возможные варианты потсраничной разбивки для excel-документа.
    /// </summary>
    [Flags]
    public enum SheetSplittingOptions
    {
        /// <summary>
        /// Отсутствие постраничной разбивки.
        /// </summary>
        None = 0x000,
        /// <summary>
        /// Создавать отдельный лист для каждой страницы.
        /// </summary>
        PerPages = 0x001,
        /// <summary>
        /// Создавать отдельный лист для каждой группы страниц указанных разделителем для страниц.
        /// </summary>
        PerGroups = 0x002
    }
}
