using DATASERVERLib;
using KrugDataServer;
using System;
using System.Collections.Generic;
using System.Data;

namespace GarteTo.Reporting.Krug
{
    /// <summary>
    /// Holds the data read from the KRUG-2000 data base.
    /// </summary>
    public static class KrugDataBase
    {
        /// <summary>
        /// Loaded once, when the class is first used. GetTable and GetTableStructure return null if
        /// this is null.
        /// </summary>
        internal static readonly CKrugBase Base = CRemoteKrugBase.Load("OBD");
        /// <summary>
        /// The two-digit year in a packed date is added to 2000, or to 1970 when the server runs in
        /// mode 10.
        /// </summary>
        private const int ScadaYear = 2000;
        private const int TrainerYear = 1970;
        private const int TrainerMode = 10;
        internal const uint RecordersTableId = 720898;
        internal const uint PensTableId = 720899;

        public static CKrugTable GetTable(uint tableId)
        {
            return Base?.LoadTable(tableId, true);
        }

        /// <summary>
        /// Parses a time stamp packed as two floats: the date as YYMMDD, the time as SSMMHH.
        /// </summary>
        public static DateTime ParseTime(float date, float time)
        {
            var pDate = ((int)date).ToString("000000");
            var pTime = ((int)time).ToString("000000");
            int year = (Base.ServerMode == TrainerMode ? TrainerYear : ScadaYear) + Convert.ToInt32(pDate.Substring(0, 2));
            return new DateTime(year, Convert.ToInt32(pDate.Substring(2, 2)), Convert.ToInt32(pDate.Substring(4, 2)),
                Convert.ToInt32(pTime.Substring(4, 2)), Convert.ToInt32(pTime.Substring(2, 2)), Convert.ToInt32(pTime.Substring(0, 2)));
        }

        /// <summary>
        /// Gets a copy of the structure of a table by id.
        /// </summary>
        internal static CKrugTable GetTableStructure(uint tableId)
        {
            return Base?.LoadTable(tableId, false);
        }

        /// <summary>
        /// Gets, for each recorder id, the rows of its pens (column 2 of the pen table holds the
        /// recorder). Recorders without pens get no entry.
        /// </summary>
        internal static Dictionary<uint, List<DataRow>> GetRecordersPenRows()
        {
            var result = new Dictionary<uint, List<DataRow>>();
            foreach (DataRow row in GetTable(PensTableId).Rows)
            {
                var recorderId = Convert.ToUInt32(row[2]);
                if (!result.ContainsKey(recorderId))
                    result.Add(recorderId, new List<DataRow>());
                result[recorderId].Add(row);
            }
            return result;
        }

        /// <summary>
        /// Gets the structure of a trend table: Time, then the value and the quality of each pen.
        /// </summary>
        internal static DataTable GetTrendTableDataStructure(uint[] recordIds)
        {
            var result = new DataTable()
                         {
                             Columns = { new DataColumn("Time", typeof(DateTime)) }
                         };
            var penTable = GetTable(PensTableId);
            foreach (var id in recordIds)
            {
                var record = penTable.GetRowByRecordId(id);
                result.Columns.Add(new DataColumn(string.Format("Самописец_{0}_Перо_{1}_Значение", record[2], record[10]), typeof(object)));
                result.Columns.Add(new DataColumn(string.Format("Самописец_{0}_Перо_{1}_Качество", record[2], record[10]), typeof(uint)));
            }
            return result;
        }

        /// <summary>
        /// Gets the trend table of the pens between two times: a row for each time any pen has a
        /// sample, in ascending order; a pen without a sample at a time gets a null value and
        /// quality 0. Null when a query of the server fails.
        /// </summary>
        internal static DataTable GetTrendTableData(uint[] recordIds, DateTime timeFrom, DateTime timeTo)
        {
            var server = CRemoteKrugBase.Load("OBD");
            var result = GetTrendTableDataStructure(recordIds);

            tagEVENTPOINTDATA[] recordData = null;
            uint switchPoint = 0, timeBaseCount = 0;
            var dates = new SortedSet<DateTime>();
            var penValues = new Dictionary<uint, Dictionary<DateTime, tagEVENTPOINTDATA>>();
            foreach (var id in recordIds)
            {
                if (!server.QueryData6(new uint[] { id }, timeFrom, timeTo, true, 0, ref switchPoint, ref timeBaseCount))
                    return null;
                if (!server.GetPenData6(id, timeBaseCount, ref recordData))
                    return null;
                var values = new Dictionary<DateTime, tagEVENTPOINTDATA>();
                penValues.Add(id, values);
                foreach (var eventData in recordData)
                {
                    var time = ToDateTime(eventData.ptTime);
                    if (!values.ContainsKey(time))
                        values.Add(time, eventData);
                    dates.Add(time);
                }
            }
            foreach (var date in dates)
            {
                var row = result.NewRow();
                row[0] = date;
                for (int i = 0; i < recordIds.Length; i++)
                {
                    tagEVENTPOINTDATA sample;
                    bool found = penValues[recordIds[i]].TryGetValue(date, out sample);
                    row[2 * i + 1] = found ? (object)sample.ptValue : null;
                    row[2 * i + 2] = found ? sample.ptQuality : 0u;
                }
                result.Rows.Add(row);
            }
            return result;
        }

        /// <summary>
        /// Converts a server time to a .NET time; a time out of DateTime's range gives the smallest
        /// one the server can write.
        /// </summary>
        internal static DateTime ToDateTime(_FILETIME time)
        {
            long longTime = ((long)time.dwHighDateTime << 32) + time.dwLowDateTime;
            try
            {
                return DateTime.FromFileTimeUtc(longTime);
            }
            catch
            {
                return DateTime.FromFileTimeUtc(0xffffffff);
            }
        }
    }
}
