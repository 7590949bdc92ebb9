[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("GarteTo.ReportingServices.Viewer.WPF.Tests")]
