// Part of the stand-in for the SCADA data server's COM type library (DATASERVERLib; see
// DataServer.cs): the structures of the archive samples as the interop assembly declares them.
namespace DATASERVERLib
{
	/// <summary>
	/// A time as 100-ns ticks since 1601-01-01 UTC, split in two halves.
	/// </summary>
	public struct _FILETIME
	{
		public uint dwLowDateTime;
		public uint dwHighDateTime;
	}

	/// <summary>
	/// A sample of a recorder's pen: its time, value and OPC quality (192 is good).
	/// </summary>
	public struct tagEVENTPOINTDATA
	{
		public _FILETIME ptTime;
		public float ptValue;
		public uint ptQuality;
	}
}
