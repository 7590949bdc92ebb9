using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace GarteTo.Framework.Connectivity {
	/// <summary>
	/// The COM GUID enumerator that IOPCServerList.EnumClassesOfCategories hands back with the
	/// CLSIDs of the servers found.
	/// </summary>
	[ComImport, Guid("0002E000-0000-0000-C000-000000000046"),
	InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	internal interface IEnumGUID {

		/// <summary>
		/// Fills up to celt entries of rgelt; pceltFetched tells how many were returned.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig)]
		uint Next([In] int celt,
			[Out, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)]
			Guid[] rgelt,
			out int pceltFetched);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		uint Skip([In] int celt);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		uint Reset();

		[MethodImpl(MethodImplOptions.PreserveSig)]
		uint Clone(out IEnumGUID ppenum);
	}
}
