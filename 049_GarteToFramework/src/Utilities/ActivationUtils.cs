using GarteTo.Framework.Licensing.Activation;

namespace GarteTo.Framework.Utilities
{
	/// <summary>
	/// Вспомогательные методы управления активацией.
	/// </summary>
	/// <exclude />
	[ExcludeDocumentation]
	public static class ActivationUtils
	{
		/// <summary>
		/// Отключает проверку активации.
		/// </summary>
		/// <exclude />
		[ExcludeDocumentation]
		public static void SuppressActivation()
		{
			// Only forwards the call. What suppression does belongs to ProductActivation.
			ProductActivation.SupressActivation();
		}
	}
}
