using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("GarteTo.SSRS10Extension.Installer.Tests")]
