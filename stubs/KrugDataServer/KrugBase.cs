// Stand-in for the KRUG-2000 SCADA's client assembly (KrugDataServer), the vendor's .NET wrapper
// over its data server's COM object; the server is not rebuilt: the wrapper reads the plant
// database of the DATASERVERLib stand-in (see its DataServer.cs).
using System;
using System.Data;
using DATASERVERLib;

namespace KrugDataServer
{
	/// <summary>
	/// Opens the bases of the remote data server.
	/// </summary>
	public static class CRemoteKrugBase
	{
		/// <summary>
		/// Connects to a base by name; null when the server has no such base.
		/// </summary>
		public static CKrugBase Load(string baseName)
		{
			DataServer server = DataServer.Connect(baseName);
			return server == null ? null : new CKrugBase(server);
		}
	}

	/// <summary>
	/// A base of the data server: its tables and the archive of its recorders' pens.
	/// </summary>
	public class CKrugBase
	{
		internal readonly DataServer Server;

		internal CKrugBase(DataServer server)
		{
			Server = server;
		}

		/// <summary>
		/// Gets the mode the server runs in (10 on the trainer).
		/// </summary>
		public int ServerMode
		{
			get { return Server.ServerMode; }
		}

		/// <summary>
		/// Loads a copy of a table, with its rows or only its columns; null for an unknown id.
		/// </summary>
		public CKrugTable LoadTable(uint tableId, bool loadRows)
		{
			CKrugTable table = new CKrugTable();
			table.TableId = tableId;
			return Server.LoadTable(tableId, loadRows, table) ? table : null;
		}

		/// <summary>
		/// Queries the archive of pens between two times; see GetPenData6.
		/// </summary>
		public bool QueryData6(uint[] penIds, DateTime timeFrom, DateTime timeTo, bool events, uint timeBase, ref uint switchPoint, ref uint timeBaseCount)
		{
			return Server.QueryData(penIds, timeFrom, timeTo, ref switchPoint, ref timeBaseCount);
		}

		/// <summary>
		/// Gets the samples of a pen that the last query selected.
		/// </summary>
		public bool GetPenData6(uint penId, uint timeBaseCount, ref tagEVENTPOINTDATA[] data)
		{
			return Server.GetPenData(penId, timeBaseCount, ref data);
		}
	}

	/// <summary>
	/// A table of the base; column 0 holds the record ids.
	/// </summary>
	public class CKrugTable : DataTable
	{
		/// <summary>
		/// Gets the id of the table in the base.
		/// </summary>
		public uint TableId { get; internal set; }

		/// <summary>
		/// Gets an empty table of the same columns.
		/// </summary>
		public CKrugTable GetCopy()
		{
			CKrugTable copy = (CKrugTable)Clone();
			copy.TableId = TableId;
			return copy;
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
