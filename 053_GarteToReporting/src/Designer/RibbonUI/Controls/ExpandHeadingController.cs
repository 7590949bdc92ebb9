using System;
using GarteTo.Reporting.Designer.RibbonUI.Controls;

namespace GarteTo.Reporting.Designer.RibbonUI.Controls
{
    /// <summary>
    /// Предназначен для коммуникации между окном скриптов и окном параметров.
    /// </summary>
    internal class ExpandHeadingController
    {
        private ExpandHeadingModel _model;
        private ModernExpandHeading _view;

        /// <summary>
        /// Создает новый экземпляр класса <see cref="ExpandHeadingController"/>.
        /// </summary>
        /// <param name="model">Модель, используемая данным контроллером.</param>
        /// <param name="view">Представление, используемое данным контроллером.</param>
        public ExpandHeadingController(ExpandHeadingModel model, ModernExpandHeading view)
        {
            _model = model;
            _view = view;
            //! Подписываемся на сообщения, приходящие от окна параметров.
            view.ReadSavedScript += new EventHandler<EventArgs>(ReadScriptEventHandler);
            // A changed script is written into the model as is, including null, if the event
            // carries it.
            view.ChangeScript += new EventHandler<ScriptEventArgs>(AcceptEventHandler);
        }

        #region назначение скрипта в модель

        /// <summary>
        /// Устанавливает скрипт в модели.
        /// </summary>
        /// <param name="sender">Отправитель события.</param>
        /// <param name="e">Аргумент события.</param>
        public void AcceptEventHandler(object sender, ScriptEventArgs e)
        {
            _model.SetScript(e.Script);
        }

        /// <summary>
        /// Читает значение скрипта из панели управления и сохраняет в модели.
        /// </summary>
        /// <param name="sender">Отправитель события.</param>
        /// <param name="e">Аргумент события.</param>
        public void ReadScriptEventHandler(object sender, EventArgs e)
        {
            // Makes the model read the saved script itself; the event carries no data.
            _model.ReadScript();
        }
        #endregion
    }
}
