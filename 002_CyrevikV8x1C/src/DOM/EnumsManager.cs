namespace Cyrevik.V8x1C.DOM
{
	/// <summary>
	/// Менеджеры перечислений информационной базы.
	/// </summary>
	public class EnumsManager
	{
		private readonly object enums;

		internal EnumsManager(object enums)
		{
			this.enums = enums;
		}

		/// <summary>
		/// Менеджер перечисления по имени.
		/// </summary>
		public EnumManager this[string name]
		{
			get { return new EnumManager(LateBinding.GetProperty(enums, name)); }
		}
	}
}
