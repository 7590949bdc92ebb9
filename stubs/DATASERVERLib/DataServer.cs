// Stand-in for the SCADA data server, a COM server of the plant's control system that is a whole
// host program and is not rebuilt; Mono has no COM, so the vendors' client assemblies
// (RalvatixDataServer, KrugDataServer) are built against this assembly in place of the interop
// assembly and call the server object directly. It holds one operational base, "OBD", of a small
// boiler plant in memory: the variable tables (analog and discrete inputs and outputs, manual
// input), the recorders and their pens, and the pens' archive, a sample every ten minutes from the
// start of the day before the server started until then.
using System;
using System.Collections.Generic;
using System.Data;

namespace DATASERVERLib
{
	/// <summary>
	/// The data server of one operational base.
	/// </summary>
	public class DataServer
	{
		public const uint RecordersTableId = 720898;
		public const uint PensTableId = 720899;
		private const uint GoodQuality = 192;

		private readonly Dictionary<uint, DataTable> tables = new Dictionary<uint, DataTable>();
		private readonly Dictionary<uint, List<tagEVENTPOINTDATA>> archive = new Dictionary<uint, List<tagEVENTPOINTDATA>>();
		private readonly Dictionary<uint, tagEVENTPOINTDATA[]> queried = new Dictionary<uint, tagEVENTPOINTDATA[]>();
		private readonly List<uint> tableIds = new List<uint>();

		private DataServer()
		{
			DateTime now = DateTime.Now;
			DateTime day = now.Date.AddDays(-1);
			DataTable analogInputs = AddTable(131073, "Входная аналоговая", "Значение", typeof(float), "Ед. изм.");
			analogInputs.Rows.Add(1u, "TI101", "Температура газов на выходе топки", 412.5f, "°C");
			analogInputs.Rows.Add(2u, "PI102", "Давление пара в барабане", 3.8f, "МПа");
			analogInputs.Rows.Add(3u, "FI103", "Расход питательной воды", 56.2f, "м3/ч");
			DataTable analogOutputs = AddTable(131074, "Аналоговая выходная", "Значение", typeof(float), "Ед. изм.");
			analogOutputs.Rows.Add(1u, "TV101", "Клапан подачи газа", 42f, "%");
			analogOutputs.Rows.Add(2u, "FV103", "Клапан подпитки", 18.5f, "%");
			DataTable discreteInputs = AddTable(131075, "Входная дискретная", "Состояние", typeof(int), null);
			discreteInputs.Rows.Add(1u, "HS201", "Насос Н-1 в работе", 1);
			discreteInputs.Rows.Add(2u, "HS202", "Насос Н-2 в работе", 0);
			discreteInputs.Rows.Add(3u, "LS203", "Уровень в деаэраторе выше нормы", 0);
			DataTable discreteOutputs = AddTable(131076, "Дискретная выходная", "Состояние", typeof(int), null);
			discreteOutputs.Rows.Add(1u, "XV301", "Открыть задвижку З-1", 1);
			discreteOutputs.Rows.Add(2u, "XV302", "Пуск дымососа Д-1", 0);
			// Float attributes from column 3 on: value, initial value, low and high limit. Dates are
			// packed as YYMMDD and times as SSMMHH, the way the plant's panels enter them.
			DataTable manualInput = AddTable(131081, "Ручной ввод", "Значение", typeof(float), null);
			manualInput.Columns.Add("Начальное значение", typeof(float));
			manualInput.Columns.Add("Нижняя граница", typeof(float));
			manualInput.Columns.Add("Верхняя граница", typeof(float));
			float date = (day.Year % 100) * 10000 + day.Month * 100 + day.Day;
			manualInput.Rows.Add(1u, "RV_DATE1", "Дата начала смены", date, date, 0f, 991231f);
			manualInput.Rows.Add(2u, "RV_TIME1", "Время начала смены", 8f, 8f, 0f, 595923f);
			manualInput.Rows.Add(3u, "RV_DATE2", "Дата конца смены", date, date, 0f, 991231f);
			manualInput.Rows.Add(4u, "RV_TIME2", "Время конца смены", 20f, 20f, 0f, 595923f);
			manualInput.Rows.Add(5u, "RV_PLAN", "План выработки пара, т", 120f, 0f, 0f, 500f);

			// Recorders: kind 0 is base, 1 derived, 2 event.
			DataTable recorders = NewTable(RecordersTableId, "Самописцы");
			recorders.Columns.Add("Id", typeof(uint));
			recorders.Columns.Add("Вид", typeof(uint));
			recorders.Columns.Add("Наименование", typeof(string));
			recorders.Rows.Add(1u, 0u, "Котёл К-1");
			recorders.Rows.Add(2u, 1u, "Питательная вода");
			// Pens: id, tag, recorder, source table and record, reserved attributes, the pen's number
			// in its recorder (column 10), reserved attributes, name (column 27).
			DataTable pens = NewTable(PensTableId, "Перья");
			pens.Columns.Add("Id", typeof(uint));
			pens.Columns.Add("Тег", typeof(string));
			pens.Columns.Add("Самописец", typeof(uint));
			pens.Columns.Add("Таблица источника", typeof(uint));
			pens.Columns.Add("Запись источника", typeof(uint));
			for (int i = 5; i < 27; i++)
				pens.Columns.Add(i == 10 ? "Номер пера" : "Резерв " + i, typeof(uint));
			pens.Columns.Add("Наименование", typeof(string));
			AddPen(pens, 1, 1, 1, analogInputs.Rows[0]);
			AddPen(pens, 2, 1, 2, analogInputs.Rows[1]);
			AddPen(pens, 3, 2, 1, analogInputs.Rows[2]);

			// The archive: each pen's source value, swinging by 5% over four hours.
			foreach (DataRow pen in pens.Rows)
			{
				float value = (float)analogInputs.Rows.Find(pen[4])[3];
				List<tagEVENTPOINTDATA> samples = new List<tagEVENTPOINTDATA>();
				for (DateTime time = day; time <= now; time = time.AddMinutes(10))
				{
					long ticks = time.ToUniversalTime().ToFileTimeUtc();
					tagEVENTPOINTDATA sample = new tagEVENTPOINTDATA();
					sample.ptTime.dwLowDateTime = (uint)ticks;
					sample.ptTime.dwHighDateTime = (uint)(ticks >> 32);
					sample.ptValue = value * (1 + 0.05f * (float)Math.Sin((time - day).TotalMinutes * Math.PI / 120));
					sample.ptQuality = GoodQuality;
					samples.Add(sample);
				}
				archive.Add((uint)pen[0], samples);
			}
		}

		private DataTable NewTable(uint id, string name)
		{
			DataTable table = new DataTable(name);
			tables.Add(id, table);
			tableIds.Add(id);
			return table;
		}

		/// <summary>
		/// A variable table: id, tag, name, value and, where given, the unit.
		/// </summary>
		private DataTable AddTable(uint id, string name, string valueName, Type valueType, string unitName)
		{
			DataTable table = NewTable(id, name);
			table.Columns.Add("Id", typeof(uint));
			table.Columns.Add("Тег", typeof(string));
			table.Columns.Add("Наименование", typeof(string));
			table.Columns.Add(valueName, valueType);
			if (unitName != null)
				table.Columns.Add(unitName, typeof(string));
			table.PrimaryKey = new DataColumn[] { table.Columns[0] };
			return table;
		}

		private static void AddPen(DataTable pens, uint id, uint recorder, uint number, DataRow source)
		{
			DataRow pen = pens.NewRow();
			pen[0] = id;
			pen[1] = "PEN" + id;
			pen[2] = recorder;
			pen[3] = 131073u;
			pen[4] = source[0];
			pen[10] = number;
			pen[27] = source[2];
			pens.Rows.Add(pen);
		}

		private static DataServer operationalBase;

		/// <summary>
		/// Connects to a base of the server by name; only "OBD", the operational base, exists, other
		/// names give null.
		/// </summary>
		public static DataServer Connect(string baseName)
		{
			if (baseName != "OBD")
				return null;
			if (operationalBase == null)
				operationalBase = new DataServer();
			return operationalBase;
		}

		/// <summary>
		/// Gets the mode the server runs in: 0 on the plant (10 would be the trainer).
		/// </summary>
		public int ServerMode
		{
			get { return 0; }
		}

		/// <summary>
		/// Gets the ids of the tables of the base.
		/// </summary>
		public uint[] TableIds
		{
			get { return tableIds.ToArray(); }
		}

		/// <summary>
		/// Copies a table of the base into the given table: its name and columns, and the rows when
		/// asked; false for an unknown id.
		/// </summary>
		public bool LoadTable(uint tableId, bool withRows, DataTable target)
		{
			DataTable table;
			if (!tables.TryGetValue(tableId, out table))
				return false;
			target.TableName = table.TableName;
			foreach (DataColumn column in table.Columns)
				target.Columns.Add(column.ColumnName, column.DataType);
			if (withRows)
				foreach (DataRow row in table.Rows)
					target.Rows.Add(row.ItemArray);
			return true;
		}

		/// <summary>
		/// Selects the archive samples of the pens between two times for GetPenData; count gets the
		/// number of samples of the last pen, switchPoint the index of the first sample past the
		/// start. False when a pen is unknown.
		/// </summary>
		public bool QueryData(uint[] penIds, DateTime from, DateTime to, ref uint switchPoint, ref uint count)
		{
			long fromTicks = from.ToUniversalTime().ToFileTimeUtc();
			long toTicks = to.ToUniversalTime().ToFileTimeUtc();
			foreach (uint penId in penIds)
			{
				List<tagEVENTPOINTDATA> samples;
				if (!archive.TryGetValue(penId, out samples))
					return false;
				List<tagEVENTPOINTDATA> selected = samples.FindAll(delegate(tagEVENTPOINTDATA sample)
				{
					long ticks = ((long)sample.ptTime.dwHighDateTime << 32) + sample.ptTime.dwLowDateTime;
					return ticks >= fromTicks && ticks <= toTicks;
				});
				queried[penId] = selected.ToArray();
				count = (uint)selected.Count;
				switchPoint = 0;
			}
			return true;
		}

		/// <summary>
		/// Gives the first count samples a query selected for the pen; false when none was queried.
		/// </summary>
		public bool GetPenData(uint penId, uint count, ref tagEVENTPOINTDATA[] data)
		{
			tagEVENTPOINTDATA[] selected;
			if (!queried.TryGetValue(penId, out selected))
				return false;
			data = new tagEVENTPOINTDATA[Math.Min(count, (uint)selected.Length)];
			Array.Copy(selected, data, data.Length);
			return true;
		}
	}
}
