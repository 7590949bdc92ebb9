using Cyrevik.V8x1C.DOM;
using Cyrevik.V8x1C.UI;

namespace Cyrevik.V8x1C.Samples.SimpleViewer
{
    /// <summary>
    /// Простейший вывод данных
    /// </summary>
    public static class SimpleViewerSample
    {
        /// <summary>
        /// Выводит дерево объектов информационной базы, начиная с конфигурации
        /// </summary>
        /// <param name="session">Сессия с сервером 1С:Предприятия</param>
        public static void Run(Session session)
        {
            // The control is disposed once the modal dialog closes.
            using (var objViewControl = new V8ObjectViewControl())
            {
                // Loads the tree from the session, starting at the configuration, before showing
                // it.
                objViewControl.LoadData(session, null);
                Utils.ShowDialog("Конфигурация 1С:Предприятие", objViewControl);
            }
        }
    }
}
