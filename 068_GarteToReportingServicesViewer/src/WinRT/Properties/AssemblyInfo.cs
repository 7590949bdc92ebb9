using GarteTo.WinRT.Framework.Helpers;
using GarteTo.WinRT.Framework.Licensing;

// The licence manager judges a key's expiry against this date.
[assembly: AssemblyDate(VersionInfo.Date)]
