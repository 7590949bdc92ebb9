using GarteTo.WinRT.Framework.Helpers;
using GarteTo.WinRT.Framework.Licensing;

// The licence manager judges a key's expiry against this date, and refuses a licensed type whose
// assembly carries none.
[assembly: AssemblyDate(VersionInfo.Date)]
