namespace Cyrevik.V8x1C.DOM
{
	/// <summary>
	/// Регистр: измерения и ресурсы.
	/// </summary>
	public class RegisterMetadataBase : MetadataObject
	{
		private readonly MetadataObjectCollection measures;
		private readonly MetadataObjectCollection resources;

		internal RegisterMetadataBase(object metadataObject, MetadataType metadataType)
			: base(metadataObject, metadataType)
		{
			measures = new MetadataObjectCollection("Измерения", MetadataType.Measures,
				LateBinding.GetProperty(metadataObject, "Dimensions"), MetadataType.Measure);
			resources = new MetadataObjectCollection("Ресурсы", MetadataType.Resources,
				LateBinding.GetProperty(metadataObject, "Resources"), MetadataType.Resource);
		}

		/// <summary>
		/// Измерения.
		/// </summary>
		public MetadataObjectCollection Measures
		{
			get { return measures; }
		}

		/// <summary>
		/// Ресурсы.
		/// </summary>
		public MetadataObjectCollection Resources
		{
			get { return resources; }
		}
	}
}
