namespace GarteTo.Reporting.VelneNo.Common
{
	/// <summary>
	/// Уведомляемся.
	/// </summary>
	public interface INotify : IUpdate
	{
		/// <summary>
		/// Добавить получателя уведомлений.
		/// </summary>
		void AddNotifier(INotifier sender);

		/// <summary>
		/// Убрать получателя уведомлений.
		/// </summary>
		void RemoveNotifier(INotifier sender);

		/// <summary>
		/// Оповестить всех отправителей об изменении.
		/// </summary>
		void Notify();
	}
}
