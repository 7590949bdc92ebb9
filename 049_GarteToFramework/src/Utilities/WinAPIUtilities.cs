/*
 * Wraps Windows calls: WMI for the processor address width, a kernel call for the computer name,
 * and the network API for listing servers on the network. GetOSBits caches its answer in a static
 * field, while the other methods query on every call.
 */
using System;
using System.Management;
using System.Runtime.InteropServices;

namespace GarteTo.Framework.Utilities
{
	/// <summary>
	/// Provides helper methods based on Windows API and WMI.
	/// </summary>
	public sealed class WinAPIUtilities
	{
		/// <summary>
		/// Mirrors a level-100 server entry, a platform id followed by a pointer to a Unicode name.
		/// BrowseLocalNetwork reads these entries one at a time.
		/// </summary>
		[StructLayout( LayoutKind.Sequential, CharSet=CharSet.Auto )] private struct SERVER_INFO_100 {
			public uint sv100_platform_id;
			[MarshalAs(UnmanagedType.LPWStr)] public string sv100_name;
		} 

		[DllImport("Kernel32.dll", CharSet=CharSet.Auto)]
		private static extern int GetComputerNameW( IntPtr lpBuffer,ref int lpnSize);

		[DllImport("Netapi32.dll", CharSet=CharSet.Auto)]
		private static extern int NetServerEnum( IntPtr servername,
			uint level, out IntPtr bufptr, int prefmaxlen,
			out int entriesread, out int totalentries,
			uint servertype, IntPtr domain, IntPtr resume_handle );

		[DllImport("Netapi32.dll", CharSet=CharSet.Auto)]
	    [ExcludeDocumentation]
		public static extern int NetApiBufferFree( IntPtr buffer);
	
		private WinAPIUtilities()
		{
		}
	 
		/// <summary>
		/// 0 means the width has not been queried yet; any positive value is returned directly on
		/// later calls.
		/// </summary>
		private static uint gotOSBits = 0;

		public static uint GetOSBits()
		{
			// Returns the current OS bits
			if (gotOSBits > 0)
			{
				return gotOSBits;
			}
			// Defaults to 32 when the query yields no processors. With several processors, the
			// last one's AddressWidth is kept.
			uint returnBits = 32;
			ManagementObjectSearcher objsearcher = new ManagementObjectSearcher("SELECT * FROM Win32_processor");
			foreach (ManagementObject obj in objsearcher.Get())
			{
				returnBits = (ushort)obj["AddressWidth"];
			}
			objsearcher.Dispose();
			gotOSBits = returnBits;
			return returnBits;
		}

		public static string GetComputerName()
		{
			// Returns the Current Operating System Computer Name within a string
			string retStr = null;
			// buffSize counts characters, and the buffer is allocated at two bytes per character.
			// On success, GetComputerNameW sets buffSize to the length of the name without its
			// terminating null, so PtrToStringUni reads exactly the name. On failure the method
			// returns null.
			int buffSize = 64;
			IntPtr buffPntr = Marshal.AllocCoTaskMem(buffSize*2);
			if (GetComputerNameW(buffPntr, ref buffSize) != 0)
			{
				retStr = Marshal.PtrToStringUni(buffPntr, buffSize);
			}
			Marshal.FreeCoTaskMem(buffPntr);
			return retStr; 
		}

		public static string[] BrowseLocalNetwork()
		{
			IntPtr BufPtr;
			int er=0,tr=0;
			int nStructSize;
			// A prefmaxlen of -1 asks for all entries in one buffer; er receives the number of
			// entries actually returned.
			int lRetval= NetServerEnum(IntPtr.Zero, 100, // Level 100
				out BufPtr, -1,out er,out tr, 3, // All servers
				IntPtr.Zero,IntPtr.Zero);
			
			if (lRetval != 0) 
			{
				throw new InvalidOperationException("NetServerEnum Error = " + lRetval.ToString() );

			}	
			string[] str = new string[er];
			nStructSize = Marshal.SizeOf(typeof(SERVER_INFO_100));
			
			IntPtr lpItem = BufPtr;
			for(int i = 0; i<er; i++) 
			{
								
				SERVER_INFO_100 s = (SERVER_INFO_100)Marshal.PtrToStructure (lpItem, 
					typeof( SERVER_INFO_100 ) );
				str[i] = s.sv100_name;
				// The entries lie contiguously in the buffer, so each step moves forward by the
				// size of one structure.
				lpItem = new IntPtr(lpItem.ToInt64() + nStructSize);
			}
			// The buffer comes from NetServerEnum and is released through the network API's own
			// free function once every name has been copied out.
			NetApiBufferFree(BufPtr);
			return str;
		}
	}
}
