namespace GarteTo.Reporting.VelneNo.Common
{
	/// <summary>
	/// Интерфейс, описывающий контракт десериализуемого объекта.
	/// </summary>
	public interface ISerializationInfo
	{
		/// <summary>
		/// Провести десериализацию.
		/// </summary>
		void Load();

		/// <summary>
		/// Провести приведение восстановленных данных к необходимому виду.
		/// </summary>
		/// <param name="owner">Таблица.</param>
		void FixupReferences(object owner);
	}
}
