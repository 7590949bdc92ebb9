namespace GarteTo.Framework.Logging
{
	/// <summary>
	/// Регистратор, не выполняющий никакую работу.
	/// </summary>
	internal class NullLogger : Logger
	{
		/// <summary>
		/// Не выполняет какую-либо операцию.
		/// </summary>
		public override void WriteFatalMsg(string text)
		{
		}

		/// <summary>
		/// Не выполняет какую-либо операцию.
		/// </summary>
		public override void WriteErrorMsg(string text)
		{
		}

		/// <summary>
		/// Не выполняет какую-либо операцию.
		/// </summary>
		public override void WriteWarningMsg(string text)
		{
		}

		/// <summary>
		/// Не выполняет какую-либо операцию.
		/// </summary>
		public override void WriteInfoMsg(string text)
		{
		}

		/// <summary>
		/// Не выполняет какую-либо операцию.
		/// </summary>
		public override void WriteDebugMsg(string text)
		{
		}
	}
}
