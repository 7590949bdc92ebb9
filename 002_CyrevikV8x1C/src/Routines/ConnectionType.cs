namespace Cyrevik.V8x1C.Routines
{
	/// <summary>
	/// Вариант размещения информационной базы.
	/// </summary>
	public enum ConnectionType
	{
		/// <summary>Файловая база.</summary>
		File,

		/// <summary>База на сервере 1С:Предприятия.</summary>
		Server
	}
}
