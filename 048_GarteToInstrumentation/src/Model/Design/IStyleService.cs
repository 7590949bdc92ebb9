using GarteTo.Instrumentation.Styles;

namespace GarteTo.Instrumentation.Model.Design
{
	/// <summary>
	/// Определяет сервис доступа к стилям.
	/// </summary>
	[GarteTo.Framework.ExcludeDocumentation]
	public interface IStyleService
	{
		/// <summary>
		/// The collection of styles shared through the service.
		/// </summary>
		StyleCollection Styles { get; }
	}
}
