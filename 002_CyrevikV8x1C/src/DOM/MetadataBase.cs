namespace Cyrevik.V8x1C.DOM
{
	/// <summary>
	/// Объект или коллекция метаданных: имя и вид.
	/// </summary>
	public abstract class MetadataBase
	{
		private readonly string name;
		private readonly MetadataType metadataType;

		internal MetadataBase(string name, MetadataType metadataType)
		{
			this.name = name;
			this.metadataType = metadataType;
		}

		/// <summary>
		/// Имя.
		/// </summary>
		public string Name
		{
			get { return name; }
		}

		/// <summary>
		/// Вид.
		/// </summary>
		public MetadataType MetadataType
		{
			get { return metadataType; }
		}
	}
}
