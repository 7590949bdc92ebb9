/*
 * Hook procedure signature that takes a code and two message parameters and returns a
 * pointer-sized result.
 */
using System;

namespace GarteTo.Reporting.VelneNo.Common
{
	public delegate IntPtr HookHandler(int ncode, IntPtr wparam, IntPtr lparam);
}
