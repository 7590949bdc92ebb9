/*
 * Callback that takes a window handle and a parameter value and returns a boolean, matching Win32
 * child window enumeration.
 */
using System;

namespace GarteTo.Reporting.VelneNo.Common
{
	public delegate bool EnumChildProc(IntPtr hwnd, IntPtr lparam);
}
