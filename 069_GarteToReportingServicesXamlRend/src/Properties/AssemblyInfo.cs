using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("GarteTo.ReportingServices.XamlRendering.Tests")]
