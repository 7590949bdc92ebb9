namespace GarteTo.Instrumentation.Model.Design
{

	/// <summary>
	/// Определяет типы точек, переопределяющих местоположение частей объекта.
	/// </summary>
	public enum PointType
	{ 
		/// <summary>
		/// Свободная точка.
		/// </summary>
		Free,
        /// <summary>
        /// Точка привязана к объекту-владельцу.
        /// </summary>
        Linked,
		/// <summary>
		/// Перемещение частей объекта запрещено.
		/// </summary>
        Frozen
	}
}
