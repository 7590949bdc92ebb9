using System.Reflection;
using System.Runtime.InteropServices;

[assembly: AssemblyTitle("Security Manager")]
[assembly: AssemblyDescription("Edits lift security databases and programs the security boards.")]
[assembly: AssemblyCompany("ZenroRo")]
[assembly: AssemblyProduct("Security Manager")]
[assembly: ComVisible(false)]
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("SecurityInterfacer.Tests")]
