namespace GarteTo.Olap.Data
{
    /// <summary>
    /// Описывает координатор фоновых вычислений
    /// </summary>
    public interface IEngineSite
    {
        /// <summary>
        /// Оповестить о начале
        /// </summary>
        void ProgressStart();
        /// <summary>
        /// Оповестить об окончании
        /// </summary>
        void ProgressEnd();
        /// <summary>
        /// Обновление комментария о состоянии
        /// </summary>
        /// <param name="state">Новое сообщение</param>
        void ShowProgress(string state);

        /// <summary>
        /// Прогресс остановлен
        /// </summary>
        bool Canceled { get;}
    }
}
