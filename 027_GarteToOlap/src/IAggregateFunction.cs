namespace GarteTo.Olap
{
	/// <summary>
	/// Используется в качестве параметра методов вычисления итогов.
	/// </summary>
	public interface IAggregateFunction 
	{
		/// <summary>
		/// Добавляет значение к итогам.
		/// </summary>
		/// <param name="value">Добавляемое значение.</param>
		void AddValue(double value);

		/// <summary>
		/// Вычисляет итог.
		/// </summary>
		/// <returns>Возвращает итог.</returns>
		double GetResult();

		/// <summary>
		/// Возвращает ложь если невозможно вычислить итог.
		/// </summary>
		bool ValidResult {get;}

	}
}
