using System.Runtime.Serialization;
using GarteTo.Reporting.WebViewer.Model.Exceptions;

namespace GarteTo.Reporting.WebViewer.Model
{
	/// <summary>
	/// Model representing a request to load the document map.
	/// </summary>
	[DataContract(Name = "LoadDocumentMapInfoFullRequest")]
	public class LoadDocumentMapInfoFullRequest : FullRequest
	{
		/// <summary>
		/// Model representing a request to load the document map.
		/// </summary>
		[DataMember(Name = "DocumentMapInfoRequest", IsRequired = true, Order = 1)]
		public LoadDocumentMapInfoRequest DocumentMapInfoRequest { get; set; }

		public override bool IsValid(out BaseException validationException)
		{
			// The map request is checked only after the base passes, so a base failure is returned
			// unchanged.
			if (base.IsValid(out validationException))
			{
				if (DocumentMapInfoRequest == null)
				{
					validationException = ExceptionBuilder.EmptyRequest();
					return false;
				}
			} 

			// At this point validationException is null only when every check passed.
			return validationException == null;
		}
	}
}
