/*
 * Declares the COM interop surface for a data-access server, plus a few enums and delegates for
 * the public API. One interface creates and removes groups and looks up error text. Group
 * interfaces manage item lists, state and synchronous reads and writes, and a callback interface
 * lets the server push results back into managed code. Every interface method uses PreserveSig, so
 * failures arrive as uint HRESULT return values instead of exceptions, and callers must check
 * them. Arrays mostly cross the boundary as IntPtr, so callers marshal and free that memory
 * themselves.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;

namespace GarteTo.Framework.Connectivity {
	#region Common Types

	#region COM Interfaces

	/// <summary>
	/// Implemented on the managed side and called by the server. Under COM rules, [In] pointers
	/// stay owned by the caller, so copy any data needed before returning rather than keeping the
	/// pointers.
	/// </summary>
	[ComImport, ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("39c13a70-011e-11d0-9675-0020afd8adb3")]
	internal interface IOPCDataCallback {

		/// <summary>
		/// The five IntPtr arguments each address dwCount parallel entries, one per changed item.
		/// The uint return value is the HRESULT handed back to the server.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig)]
		uint OnDataChange([In] int dwTransid,
			[In] uint hClientGroup,
			[In] int hrMasterquality,
			[In] uint hrMastererror,
			[In] int dwCount,
			[In] IntPtr phClientItems,
			[In] IntPtr pvValues,
			[In] IntPtr pwQualities,
			[In] IntPtr pftTimeStamps,
			[In] IntPtr ppErrors);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		uint OnReadComplete([In] int dwTransid,
			[In] uint hClientGroup,
			[In] int hrMasterquality,
			[In] uint hrMastererror,
			[In] int dwCount,
			[In] IntPtr phClientItems,
			[In] IntPtr pvValues,
			[In] IntPtr pwQualities,
			[In] IntPtr pftTimeStamps,
			[In] IntPtr ppErrors);

		/// <summary>
		/// A write completion carries only client handles and per-item errors, with no values,
		/// qualities or timestamps.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig)]
		uint OnWriteComplete([In] int dwTransid,
			[In] uint hClientGroup,
			[In] uint hrMastererr,
			[In] int dwCount,
			[In] IntPtr phClientItems,
			[In] IntPtr ppErrors);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		uint OnCancelComplete([In] int dwTransid, [In] uint hClientGroup);
	}


	/// <summary>
	/// Reads and changes a group's update rate, active flag, name and related settings after the
	/// group has been created.
	/// </summary>
	[ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("39c13a50-011e-11d0-9675-0020afd8adb3")]
	internal interface IOPCGroupStateMgt {

		[MethodImpl(MethodImplOptions.PreserveSig)]
		uint GetState(out int pUpdateRate,
			[MarshalAs(UnmanagedType.Bool)]
			out bool pActive,
			[MarshalAs(UnmanagedType.LPWStr)]
			out String ppName,
			out uint pTimeBias,
			out float pPercentDeadband,
			out int pLCID,
			out int phClientGroup,
			out int phServerGroup);

		/// <summary>
		/// The ref parameters go to native code as pointers. The requested update rate goes in, and
		/// the rate the server applied comes back separately through pRevisedUpdateRate.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig)]
		uint SetState([In] ref uint pRequestedUpdateRate,
			out uint pRevisedUpdateRate,
			[MarshalAs(UnmanagedType.Bool), In]
			ref bool pActive,
			[In] ref long pTimeBias,
			[In] ref float pPercentDeadband,
			[In] ref int pLCID,
			[In] ref uint phClientGroup);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		uint SetName([MarshalAs(UnmanagedType.LPWStr), In] string szName);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		uint CloneGroup([MarshalAs(UnmanagedType.LPWStr), In] string szName,
			[In] ref Guid riid,
			[MarshalAs(UnmanagedType.IUnknown)]
			out object ppUnk);
	}


	/// <summary>
	/// The server handles reported through ppAddResults are the ints that later calls take in
	/// phServerItems.
	/// </summary>
	[ComImport, Guid("39c13a54-011e-11d0-9675-0020afd8adb3"),
	InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	internal interface IOPCItemMgt	{

		[MethodImpl(MethodImplOptions.PreserveSig)]
		uint AddItems([In] int dwCount,
			[In] IntPtr pItemArray,
			out IntPtr ppAddResults,
			out IntPtr ppErrors);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		uint ValidateItems([In] int dwCount,
			[In] IntPtr pItemArray,
			[In, MarshalAs(UnmanagedType.Bool)]
			bool bBlobUpdate,
			out IntPtr ppValidationResults,
			out IntPtr ppErrors);

		/// <summary>
		/// SizeParamIndex = 0 ties the array's element count to dwCount, so keep dwCount equal to
		/// the array length.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig)]
		uint RemoveItems([In] int dwCount,
			[In, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)]
			int[] phServerItems,
			out IntPtr ppErrors);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		uint SetActiveState([In] int dwCount,
			[In, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)]
			int[] phServerItems,
			[In, MarshalAs(UnmanagedType.Bool)]
			bool bActive,
			out IntPtr ppErrors);

		/// <summary>
		/// phServerItems and phClient are read in parallel, so entry i of each refers to the same
		/// item.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig)]
		uint SetClientHandles([In] int dwCount,
			[In, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)]
			int[] phServerItems,
			[In, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)]
			int[] phClient,
			out IntPtr ppErrors);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		uint SetDatatypes([In] int dwCount,
			[In, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)]
			int[] phServerItems,
			[In] IntPtr pRequestedDatatypes,
			out IntPtr ppErrors);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		uint CreateEnumerator([In] ref Guid riid,
			[MarshalAs(UnmanagedType.IUnknown)]
			out object ppUnk);
	}


	/// <summary>
	/// Output arrays are allocated by the callee with the COM task allocator and hold dwCount
	/// entries. The caller must release them with Marshal.FreeCoTaskMem.
	/// </summary>
	[ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown),
	Guid("39c13a72-011e-11d0-9675-0020afd8adb3")]
	internal interface IOPCItemProperties {

		[MethodImpl(MethodImplOptions.PreserveSig)]
		uint QueryAvailableProperties([In] string szItemID,
			out int dwCount,
			out IntPtr ppPropertyIDs,
			out IntPtr ppDescriptions,
			out IntPtr ppvtDataTypes);

		/// <summary>
		/// SizeParamIndex = 1 points at dwCount, the second parameter, as the length of
		/// pdwPropertyIDs.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig)]
		uint GetItemProperties([MarshalAs(UnmanagedType.LPWStr), In] string szItemID,
			[In] int dwCount,
			[In, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 1)]
			int[] pdwPropertyIDs,
			out IntPtr ppvData,
			out IntPtr ppErrors);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		uint LookupItemIDs([MarshalAs(UnmanagedType.LPWStr), In] string szItemID,
			[In] int dwCount,
			[In, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 1)]
			int[] pdwPropertyIDs,
			out IntPtr ppszNewItemIDs,
			out IntPtr ppErrors);
	}


	/// <summary>
	/// Entry point for a server connection: groups are created and removed here, and its error
	/// codes can be turned into text.
	/// </summary>
	[ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown),
	Guid("39c13a4d-011e-11d0-9675-0020afd8adb3")]
	internal interface IOPCServer {

		/// <summary>
		/// riid selects which interface ppUnk carries. Casting the returned object to another
		/// interface declared here makes the runtime call QueryInterface, and that cast fails if
		/// the group does not support it.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig)]
		uint AddGroup([In, MarshalAs(UnmanagedType.LPWStr)] string szName,
			[In] bool bActive,
			[In] uint dwRequestedUpdateRate,
			[In] uint hClientGroup,
			[In] ref long pTimeBias,
			[In] ref float pPercentDeadband,
			[In] int dwLCID,
			out uint phServerGroup,
			out uint pRevisedUpdateRate,
			[In] ref Guid riid,
			[MarshalAs(UnmanagedType.IUnknown)]
			out object ppUnk);

		/// <summary>
		/// Turns an HRESULT from any of these calls into text in the locale given by dwLocale.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig)]
		uint GetErrorString([In, MarshalAs(UnmanagedType.U4)] uint dwError,
			[In] int dwLocale,
			[MarshalAs(UnmanagedType.LPWStr)]
			out string ppString);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		uint GetGroupByName([In, MarshalAs(UnmanagedType.LPWStr)] string szName,
			[In] ref Guid riid,
			[MarshalAs(UnmanagedType.IUnknown)]
			out object ppUnk);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		uint GetStatus([MarshalAs(UnmanagedType.LPStruct)] out ServerStatus ppServerStatus);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		uint RemoveGroup([In] uint hServerGroup, [In] bool bForce);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		uint CreateGroupEnumerator([In] uint dwScope, [In] ref Guid riid, out UCOMIEnumString ppUnk);
	}


	/// <summary>
	/// Finds server classes by category through an enumerator and maps between class IDs, ProgIDs
	/// and display names.
	/// </summary>
	[ComImport, Guid("13486D50-4821-11D2-A494-3CB306C10000"),
	InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	internal interface IOPCServerList	{

		[MethodImpl(MethodImplOptions.PreserveSig)]
		uint EnumClassesOfCategories([In] uint cImplemented,
			[In] ref Guid catidImpl,
			[In] uint cRequired,
			[In] ref Guid catidReq,
			out IEnumGUID ppUnk);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		uint GetClassDetails([In] ref Guid clsid,
			[MarshalAs(UnmanagedType.LPWStr)]
			out string ppszProgID,
			[MarshalAs(UnmanagedType.LPWStr)]
			out string ppszUserType);

		/// <summary>
		/// Callers should check the returned HRESULT before using clsid.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig)]
		uint CLSIDFromProgID([In, MarshalAs(UnmanagedType.LPWStr)] string szProgId,
			out Guid clsid);
	}


	/// <summary>
	/// Blocking reads and writes on a group's items.
	/// </summary>
	[ComImport, Guid("39227004-A18F-4B57-8B0A-5235670F4468"),
	InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	internal interface IOPCSyncIO {

		/// <summary>
		/// phServer is passed by reference, so native code receives its address and reads dwCount
		/// handles starting there. ppItemValues is marked [Out] but declared as an IntPtr passed by
		/// value, so whatever comes back depends on the buffer the caller supplies.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig)]
		uint Read([In] uint dwSource,
			[In] uint dwCount,
			[In] ref int phServer,
			[Out] IntPtr ppItemValues,
			out IntPtr ppErrors);

		/// <summary>
		/// With LPArray, each object in pItemValues is marshaled as a VARIANT, so value i is
		/// written to the item whose handle is at position i.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig)]
		uint Write([In] uint dwCount,
			[In] ref int phServer,
			[In, MarshalAs(UnmanagedType.LPArray)]
			object[] pItemValues,
			out IntPtr ppErrors);
	}


	#endregion

	/// <summary>
	/// Public identity of a transaction: a numeric ID and a readable description.
	/// </summary>
	public interface ITransaction
	{
		int ID { get; }

		String Description { get; }
	}

	internal enum OPCBrowseDirection: int
	{
        Up = 1,
        Down = 2,
        To = 3
	}

	internal enum OPCBrowseType: int
	{
        Branch = 1,
        Leaf = 2,
        Flat = 3
	}

	internal enum OPCNamespaceType: int
	{
        Hierarchial = 1,
        Flat = 2
	}

	/// <summary>
	/// Handlers receive plain EventArgs, so they get no detail about which properties changed.
	/// </summary>
	public delegate void PropertiesChangeEventHandler(object sender, EventArgs e);

	internal enum PropertyID: int
	{
		CanonicalDataType = 1,
		AccessRights = 5,
		ScanRate = 6
	}

	/// <summary>
	/// Values are not declared in numeric order, and Bad is 0, so an uninitialized Quality field
	/// reads as Bad.
	/// </summary>
	public enum Quality: int
	{
		Error = 2,

		Bad = 0,

		Good = 3,

		Uncertain = 1
	}

	/// <summary>
	/// No member has the value 0, so default(ServerState) does not match any named state.
	/// </summary>
	internal enum ServerState: int
	{
		Failed = 2,

		Noconfig = 3,

		Running = 1,

		Suspended = 4,

		Test = 5
	}

	public delegate void WriteStatusEventHandler(object sender, WriteStatusEventArgs e);

	#endregion
}
