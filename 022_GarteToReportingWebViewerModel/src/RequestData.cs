using System.Runtime.Serialization;
using GarteTo.Reporting.WebViewer.Model.Exceptions;

namespace GarteTo.Reporting.WebViewer.Model
{
	/// <summary>
	/// Base model representing a data request.
	/// </summary>
	[DataContract(Name = "RequestData")]
	public class RequestData
	{
		/// <summary>
		/// Checks the validity of the request data.
		/// </summary>
		/// <param name="requestData">The request data.</param>
		/// <param name="validationException">The validation exception.</param>
		/// <returns>True, if the request data is valid. Else false.</returns>
		public static bool IsValid(RequestData requestData, out BaseException validationException)
		{
			//we check in static method, because when we try to get instance
			//validationRequest in the case of it is null we will get NRE
			//it is not valid way, it is better to use static method.
			if (requestData == null)
			{
				// A null body, for example one that deserialized to nothing, is reported as
				// EmptyRequest instead of raising NullReferenceException.
				validationException = ExceptionBuilder.EmptyRequest();
				return false;
			}

			// Dispatches to the override of the runtime type, so the most derived request's rules
			// apply.
			return requestData.IsValid(out validationException);
		}
		/// <summary>
		/// Checks the validity of the request data.
		/// </summary>
		/// <param name="validationException">The validation exception.</param>
		/// <returns>True, if the request data is valid. Else false.</returns>
		public virtual bool IsValid(out BaseException validationException)
		{
			// The base accepts every instance. Subclasses add their own rules.
			validationException = null;
			return true;
		}
	}
}
