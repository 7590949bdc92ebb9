/*
 * Logger variant chosen for LogMode.Trace. It sends each message to System.Diagnostics.Trace, with
 * the current local time and a level tag such as GarteTo Error as the category. Level filtering
 * happens in Logger before these methods run.
 */
using System;
using System.Diagnostics;

namespace GarteTo.Framework.Logging
{
	internal class TraceLogger : Logger
	{
		public override void WriteFatalMsg(string text)
		{
			Trace.WriteLine(text, DateTime.Now.ToString() + " GarteTo Fatal");
		}

		public override void WriteErrorMsg(string text)
		{
			Trace.WriteLine(text,DateTime.Now.ToString() + " GarteTo Error");
		}

		public override void WriteWarningMsg(string text)
		{
			Trace.WriteLine(text, DateTime.Now.ToString() + " GarteTo Warning");
		}

		public override void WriteInfoMsg(string text)
		{
			Trace.WriteLine(text, DateTime.Now.ToString() + " GarteTo Info");
		}

		public override void WriteDebugMsg(string text)
		{
			Trace.WriteLine(text, DateTime.Now.ToString() + " GarteTo Debug");
		}
	}
}
