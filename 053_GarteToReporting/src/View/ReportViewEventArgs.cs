using System;
using GarteTo.Reporting.DOM;

namespace GarteTo.Reporting.View
{
    /// <summary>
    /// Определяет параметры событий, которые возникают для контрола, отображающего объекты ReportControl.
    /// </summary>
    public class ReportViewEventArgs : EventArgs
    {
        /// <summary>
        /// Set only by the constructor; no null check is made, so consumers must allow for a null
        /// control.
        /// </summary>
        private ReportControl control;
        /// <summary>
        /// Starts false; a handler sets it to stop later handlers from handling the event.
        /// </summary>
        private bool handled;

        /// <summary>
        /// Создает новый экземпляр класса ReportViewEventArgs с указанным объектом ReportControl.
        /// </summary>
        /// <param name="control">ReportControl, связанный с данным событием</param>
        public ReportViewEventArgs(ReportControl control)
        {
            // Stored as given, with no copy or validation.
            this.control = control;
        }

        /// <summary>
        /// Возвращает объект ReportControl, с которым связано событие.
        /// </summary>
        public ReportControl Control
        {
            get { return control; }
        }

        /// <summary>
        /// Возвращает или задает, является ли событие обработанным.
        /// Если события установлено true, событие считается обработанным и последующие обработчики событий не вызываются.
        /// </summary>
        public bool Handled
        {
            // The event source reads this after each handler returns to decide whether to
            // continue.
            get { return handled; }
            set { handled = value; }
        }
    }
}
