using GarteTo.ReportingServices.Viewer.Core;
using GarteTo.ReportingServices.Viewer.WPF.Model;
using Xunit;

namespace GarteTo.ReportingServices.Viewer.WPF.Tests
{
	using Document = GarteTo.ReportingServices.Viewer.Core.Document;

	public class ServerInfoKeepTests
	{
		// The local processor keeps the last five documents; the one read most recently survives
		// and the least recently used one is dropped.
		[Fact]
		public void KeepsMostRecentlyUsedDocuments()
		{
			var keep = new ServerInfoKeep();
			var first = new Document();
			keep.PutDocument("d0", first);
			for (int i = 1; i < 5; i++)
				keep.PutDocument("d" + i, new Document());
			Assert.Same(first, keep.GetDocument("d0"));

			keep.PutDocument("d5", new Document());

			Assert.Same(first, keep.GetDocument("d0"));
			Assert.Null(keep.GetDocument("d1"));
			Assert.NotNull(keep.GetDocument("d5"));
		}

		// Storing under a known id replaces its value but does not make it recent; shrinking keeps
		// only the most recent entries.
		[Fact]
		public void ReplacesWithoutRaisingAndShrinks()
		{
			var keep = new ServerInfoKeep();
			var fresh = new ExecutionCacheObject("a2", "report", null);
			keep.PutExecution("a", new ExecutionCacheObject("a1", "report", null));
			keep.PutExecution("b", new ExecutionCacheObject("b", "report", null));
			keep.PutExecution("a", fresh);
			keep.PutExecution("c", new ExecutionCacheObject("c", "report", null));

			keep.StoredExecutionIDsCount = 3;
			Assert.Same(fresh, keep.GetExecution("a"));
			keep.PutExecution("d", new ExecutionCacheObject("d", "report", null));
			keep.StoredExecutionIDsCount = 2;

			Assert.Null(keep.GetExecution("b"));
			Assert.Null(keep.GetExecution("c"));
			Assert.NotNull(keep.GetExecution("a"));
		}
	}
}
