namespace GarteTo.Framework.Model
{
	using System;

	/// <summary>
	/// Предоставляет данные для событий, связанных со свойствами.
	/// </summary>
	/// <exclude/>
	[ExcludeDocumentation]
	public class PropertyEventArgs : EventArgs
	{
		/// <summary>
		/// Создает экземпляр класса <see>PropertyEventArgs</see> со значениями по умолчанию.
		/// </summary>
		public PropertyEventArgs()
		{
		}

		/// <summary>
		/// One shared instance. It carries no data, so handing it to every ZoomChanged subscriber
		/// is harmless as long as the class stays field-free.
		/// </summary>
		private static PropertyEventArgs empty = new PropertyEventArgs();

		/// <summary>
		/// Представляет статическое поле, предоставляющее класс, не содержащий данных.
		/// </summary>
		/// <value>Статическое поле, предоставляющее свойству класс, не содержащий данных.</value>
		public static PropertyEventArgs Empty
		{
			get{return PropertyEventArgs.empty;}
		}
	}
}
