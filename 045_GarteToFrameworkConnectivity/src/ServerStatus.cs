using System;
using System.Runtime.InteropServices;
using FILETIME = System.Runtime.InteropServices.ComTypes.FILETIME;

namespace GarteTo.Framework.Connectivity {
	/// <summary>
	/// The OPC DA server status (OPCSERVERSTATUS) that IOPCServer.GetStatus returns. It is a class,
	/// so the out parameter marshals as the pointer to a pointer that the server fills; the field
	/// order and sizes must match the native structure.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
	internal class ServerStatus {
		public FILETIME StartTime;

		public FILETIME CurrentTime;

		public FILETIME LastUpdateTime;

		public ServerState ServerState;

		public int GroupCount;

		public int BandWidth;

		public short MajorVersion;

		public short MinorVersion;

		public short BuildNumber;

		public short Reserved;

		[MarshalAs(UnmanagedType.LPWStr)]
		public string VendorInfo;
	}
}
