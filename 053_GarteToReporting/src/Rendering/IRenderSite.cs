namespace GarteTo.Reporting.Rendering
{
	using System;
	using GarteTo.Reporting.DOM;

    /// <summary>
    /// <para>Определяет методы управления и обработки событий процесса построения отчета.</para>
    /// <para>Описывает взаимодействие построителя и среды исполнения.</para>
    /// </summary>
    public interface IRenderSite
	{
        /// <summary>
        /// Вызывается перед построением отчета.
        /// </summary>
        void ProgressStart();

        /// <summary>
        /// Вызывается после построения отчета.
        /// </summary>
        void ProgressEnd();

        /// <summary>
        /// Вызывается для отображения текущего состояния построения отчета.
        /// </summary>
        /// <param name="state">Общий статус построения отчета.</param>
        /// <param name="subState">Подстатус или прогресс действия осуществляемого построителем отчета.</param>
		void ShowProgress(string state, string subState);

        /// <summary>
        /// Вызывается для отображения ошибок.
        /// </summary>
        /// <param name="e"><see cref="Exception"/>, который описывает ошибку.</param>
		void ShowError(Exception e);

        /// <summary>
        /// Вызывается при успешном окончании построения отчета.
        /// </summary>
        /// <param name="document">DOM отчета.</param>
		void DocumentCompleted(Document document);

        /// <summary>
        /// Событие генерируемое при запросе прерывания построения отчета.
        /// </summary>
		event EventHandler CancelRender;

        /// <summary>
        /// Вызывается при запросе прерывания построения отчета.
        /// </summary>
		void NotifyCancelRendering();

        /// <summary>
        /// Вызывается при обработке ситуаций возникновения исключений.
        /// </summary>
        /// <param name="e"><see cref="Exception"/> возникший при построении отчета.</param>
        void HandleException(Exception e);

        /// <summary>
        /// Вызывается для отображения сообщений об ошибках в коде.
        /// </summary>
        /// <param name="e"><see cref="Exception"/> возникший при построении отчета.</param>
        bool HandleRenderingException(Exception e);
	}
}
