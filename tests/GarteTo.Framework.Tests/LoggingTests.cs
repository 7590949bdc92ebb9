using System.Collections.Generic;
using GarteTo.Framework.Logging;
using Xunit;

namespace GarteTo.Framework.Tests
{
	/// <summary>
	/// The custom logger named in App.config.
	/// </summary>
	public class RecordingLogger : Logger
	{
		/// <summary>
		/// Static because App.config creates this logger, so a test can only reach what it recorded
		/// through a shared list.
		/// </summary>
		public static readonly List<string> Lines = new List<string>();

		void Add(string level, string text)
		{
			// Locked because log calls may come from other threads while a test reads the list.
			lock (Lines)
				Lines.Add(level + ":" + text);
		}

		public override void WriteFatalMsg(string text) { Add("Fatal", text); }
		public override void WriteErrorMsg(string text) { Add("Error", text); }
		public override void WriteWarningMsg(string text) { Add("Warning", text); }
		public override void WriteInfoMsg(string text) { Add("Info", text); }
		public override void WriteDebugMsg(string text) { Add("Debug", text); }
	}

	public class LoggingTests
	{
		[Fact]
		public void ConfiguredLoggerGetsMessagesUpToItsLevel()
		{
			Logger.WriteError("disk full");
			Logger.WriteWarning("low memory");
			Logger.WriteInfo("started");
			// Same lock as Add, so nothing is appended while the asserts enumerate the list.
			lock (RecordingLogger.Lines)
			{
				Assert.Contains("Error:disk full", RecordingLogger.Lines);
				Assert.Contains("Warning:low memory", RecordingLogger.Lines);
				// The configured level lets Error and Warning through but drops Info.
				Assert.DoesNotContain("Info:started", RecordingLogger.Lines);
			}
		}
	}
}
