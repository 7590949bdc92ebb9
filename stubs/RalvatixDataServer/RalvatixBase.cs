// Stand-in for the Ralvatix SCADA's client assembly (RalvatixDataServer), the vendor's .NET
// wrapper over its data server's COM object; the server is not rebuilt: the wrapper reads the
// plant database of the DATASERVERLib stand-in (see its DataServer.cs).
using System;
using System.Data;
using DATASERVERLib;

namespace RalvatixDataServer
{
	/// <summary>
	/// Opens the bases of the remote data server.
	/// </summary>
	public static class CRemoteRalvatixBase
	{
		/// <summary>
		/// Connects to a base by name; null when the server has no such base.
		/// </summary>
		public static CRalvatixBase Load(string baseName)
		{
			DataServer server = DataServer.Connect(baseName);
			return server == null ? null : new CRalvatixBase(server);
		}
	}

	/// <summary>
	/// A base of the data server: its tables and the archive of its recorders' pens.
	/// </summary>
	public class CRalvatixBase
	{
		private DataServer server;

		internal CRalvatixBase(DataServer server)
		{
			this.server = server;
		}

		/// <summary>
		/// Gets the mode the server runs in (10 on the trainer).
		/// </summary>
		public int ServerMode
		{
			get { return server.ServerMode; }
		}

		/// <summary>
		/// Loads a copy of a table, with its rows or only its columns; null for an unknown id.
		/// </summary>
		public CRalvatixTable LoadTable(uint tableId, bool loadRows)
		{
			CRalvatixTable table = new CRalvatixTable();
			return server.LoadTable(tableId, loadRows, table) ? table : null;
		}

		/// <summary>
		/// Queries the archive of pens between two times; see GetPenData6.
		/// </summary>
		public bool QueryData6(uint[] penIds, DateTime timeFrom, DateTime timeTo, bool events, uint timeBase, ref uint switchPoint, ref uint timeBaseCount)
		{
			return server.QueryData(penIds, timeFrom, timeTo, ref switchPoint, ref timeBaseCount);
		}

		/// <summary>
		/// Gets the samples of a pen that the last query selected.
		/// </summary>
		public bool GetPenData6(uint penId, uint timeBaseCount, ref tagEVENTPOINTDATA[] data)
		{
			return server.GetPenData(penId, timeBaseCount, ref data);
		}
	}

	/// <summary>
	/// A table of the base; column 0 holds the record ids.
	/// </summary>
	public class CRalvatixTable : DataTable
	{
		/// <summary>
		/// Gets an empty table of the same columns.
		/// </summary>
		public CRalvatixTable GetCopy()
		{
			return (CRalvatixTable)Clone();
		}

		/// <summary>
		/// Gets the row of a record, or null.
		/// </summary>
		public DataRow GetRowByRecordId(uint recordId)
		{
			foreach (DataRow row in Rows)
				if (Convert.ToUInt32(row[0]) == recordId)
					return row;
			return null;
		}
	}
}
