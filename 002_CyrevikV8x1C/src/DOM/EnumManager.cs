namespace Cyrevik.V8x1C.DOM
{
	/// <summary>
	/// Менеджер одного перечисления.
	/// </summary>
	public class EnumManager
	{
		private readonly object manager;

		internal EnumManager(object manager)
		{
			this.manager = manager;
		}

		/// <summary>
		/// Значение перечисления по имени (ссылка внешнего соединения, годная в параметр запроса).
		/// </summary>
		public object this[string name]
		{
			get { return LateBinding.GetProperty(manager, name); }
		}
	}
}
