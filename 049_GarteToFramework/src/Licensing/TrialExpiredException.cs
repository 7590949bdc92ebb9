using System;
namespace GarteTo.Framework.Licensing
{
	/// <summary>
	/// Exception подкласс, который используется, как исключительная ситуация,
	/// когда закончился пробный период.
	/// </summary>
	/// <exclude />
	[ExcludeDocumentation]
	public class TrialExpiredException : Exception
	{
		/// <summary>
		/// Создает новый экземпляр класса.
		/// </summary>
		public TrialExpiredException() :
			base()
		{
		}

		/// <summary>
		/// Создает новый экземпляр класса с указанным сообщением.
		/// </summary>
		public TrialExpiredException(string message)
			: base(message)
		{
		}

		/// <summary>
		/// Создает новый экземпляр класса с указанным сообщением и 
		/// внутренней ошибкой.
		/// </summary>
		public TrialExpiredException(string message, Exception innerException) :
			base(message, innerException)
		{
		}
	}
}
