using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("GarteTo.Reporting.WPF.Tests")]
