using System;

namespace GarteTo.Reporting.VelneNo.Common
{
	/// <summary>
	/// Обработка событий, посылаемых ячейками - отправителями.
	/// </summary>
	public interface INotifier
	{
		/// <summary>
		/// Обработать событие отправиетля.
		/// </summary>
		/// <param name="sender">Отправитель события.</param>
		/// <param name="e">Аргументы события.</param>
		void Notification(object sender, EventArgs e);
	}
}
