/*
 * Wraps a single remote Ralvatix base, loaded once from "OBD" when the class is first used, behind
 * static helpers. GetTable and GetTableStructure load tables by id through it and return null if
 * the base is null. The pen helpers group or filter pen rows by the recorder id in their column 2.
 * The trend helpers build a time-ordered table with a value and quality column pair per pen.
 * ParseTime and ToDateTime turn the server's date and time encodings into DateTime.
 */
using DATASERVERLib;
using RalvatixDataServer;
using GarteTo.Reporting.Ralvatix.Data;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace GarteTo.Reporting.Ralvatix
{
    /// <summary>
    /// Класс, предназначенный для хранения данных, полученных из базы СК-Дельта.
    /// </summary>
    public static class RalvatixDataBase
    {
        /// <summary>
        /// Static readonly, so it is loaded in the type initializer and shared by every helper
        /// except GetTrendTableData, which loads its own instance.
        /// </summary>
        internal static readonly CRalvatixBase Base = CRemoteRalvatixBase.Load("OBD");
        /// <summary>
        /// Base years added to the two-digit year: ScadaYear normally, TrainerYear when
        /// Base.ServerMode equals TrainerMode.
        /// </summary>
        private const int ScadaYear = 2000;
        private const int TrainerYear = 1970;
        private const int TrainerMode = 10;

        public static CRalvatixTable GetTable(uint tableId)
        {
            return Base?.LoadTable(tableId, true);
        }

        /// <summary>
        /// Производит разбор значений отметок времени.
        /// </summary>
        /// <param name="date">Дата, закодированная в СК-Дельта.</param>
        /// <param name="time">Время, закодированное в СК-Дельта.</param>
        /// <returns><see cref="DateTime"/></returns>
        public static DateTime ParseTime(float date, float time)
        {
            // The float parts are truncated to integers and left-padded with zeros to six digits,
            // then read as yymmdd for the date and, in this order, ssmmhh for the time. For
            // example, date 51231 becomes "051231", giving 2005-12-31 in normal mode or 1975-12-31
            // in trainer mode, and time 304512 gives 12:45:30.
            var pDate = ((int)date).ToString();
            var pTime = ((int)time).ToString();
            while (pDate.Length < 6)
                pDate = "0" + pDate;

            int year = (Base.ServerMode == TrainerMode ? TrainerYear : ScadaYear) + Convert.ToInt32(pDate.Substring(0, 2));
            int month = Convert.ToInt32(pDate.Substring(2, 2));
            int day = Convert.ToInt32(pDate.Substring(4, 2));

            while (pTime.Length < 6)
                pTime = "0" + pTime;

            int t_sec = Convert.ToInt32(pTime.Substring(0, 2));
            int t_min = Convert.ToInt32(pTime.Substring(2, 2));
            int t_hour = Convert.ToInt32(pTime.Substring(4, 2));

            // Out-of-range parts, such as month 00, make the DateTime constructor throw.
            return new DateTime(year, month, day, t_hour, t_min, t_sec);
        }

        /// <summary>
        /// Получает копию структуру таблицы по Id.
        /// </summary>
        /// <param name="tableId">Id таблицы.</param>
        /// <returns><see cref="CRalvatixTable"/></returns>
        internal static CRalvatixTable GetTableStructure(uint tableId)
        {
            // Same call as GetTable but with false as the second argument;
            // RalvatixRecordDataSource uses the result as the structure into which it adds one
            // row.
            return Base?.LoadTable(tableId, false);
        }

        // Возвращает словарь, содержащий для каждого Id самописеца строки,
        // соответствующие записям перьев, принадлежащих этому самописцу.
        internal static Dictionary<uint, List<DataRow>> GetRecordersPenRows()
        {
            // Groups every row of table 720899 by the uint value in its column 2; rows keep table
            // order within each list, and recorders with no rows get no key, which FillNode treats
            // as having no pens.
            var result = new Dictionary<uint, List<DataRow>>();
            var table = GetTable(720899);
            foreach (DataRow row in table.Rows)
            {
                var recorderId = Convert.ToUInt32(row[2]);
                if (!result.ContainsKey(recorderId))
                {
                    result.Add(recorderId, new List<DataRow>());
                }
                result[recorderId].Add(row);
            }
            return result;
        }

        // Возвращает таблицу, содержащую информацию о всех перьях
        // указанного самописца (копия таблицы перьев).
        internal static CRalvatixTable GetPensTable(uint recorderId)
        {
            var penTable = GetTable(720899);
            // Starts from GetCopy of the pen table and adds the item arrays of rows whose column 2
            // equals recorderId; if none match, the copy is returned as is.
            var result = penTable.GetCopy();
            foreach (DataRow row in penTable.Rows)
            {
                if (Convert.ToUInt32(row[2]) == recorderId)
                {
                    result.Rows.Add(row.ItemArray);
                }
            }
            return result;
        }

        // Возвращает таблицу - структуру данных для трендной таблицы.
        internal static DataTable GetTrendTableDataStructure(uint[] recordIds)
        {
            // Column 0 is Time; each pen then adds an object value column and a uint quality
            // column, named from columns 2 and 10 of its pen row, in the order of recordIds.
            var result = new DataTable()
                         {
                             Columns = { new DataColumn("Time", typeof(DateTime)) }
                         };
            var penTable = GetTable(720899);
            foreach (var id in recordIds)
            {
                var record = penTable.GetRowByRecordId(id);
                result.Columns.Add(new DataColumn(string.Format("Самописец_{0}_Перо_{1}_Значение", record[2], record[10]), typeof(object)));
                result.Columns.Add(new DataColumn(string.Format("Самописец_{0}_Перо_{1}_Качество", record[2], record[10]), typeof(uint)));
            }
            return result;
        }

        // Возвращает таблицу - данные для трендной таблицы.
        internal static DataTable GetTrendTableData(uint[] recordIds, DateTime timeFrom, DateTime timeTo)
        {
            // Loads its own server instance rather than using Base; each pen is queried separately
            // over the same time range.
            var server = CRemoteRalvatixBase.Load("OBD");
            var result = GetTrendTableDataStructure(recordIds);

            tagEVENTPOINTDATA[] recordData = null;
            uint switchPoint = 0, timeBaseCount = 0;
            var dates = new SortedSet<DateTime>();
            var penValues = new Dictionary<uint, Dictionary<DateTime, tagEVENTPOINTDATA>>();
            foreach (var id in recordIds)
            {
                // QueryData6 fills timeBaseCount, which GetPenData6 then uses to fetch that pen's
                // points; if either call fails for any pen, the whole method returns null rather
                // than a partial table.
                if (!server.QueryData6(new uint[] { id }, timeFrom, timeTo, true, 0, ref switchPoint, ref timeBaseCount))
                    return null;
                if (!server.GetPenData6(id, timeBaseCount, ref recordData))
                    return null;
                var values = new Dictionary<DateTime, tagEVENTPOINTDATA>();
                // A repeated id in recordIds makes this Add throw. For each pen only the first
                // point at a given time is kept, while the SortedSet gathers the union of all
                // times in ascending order, which becomes the row order.
                penValues.Add(id, values);
                foreach (var eventData in recordData)
                {
                    var time = ToDateTime(eventData.ptTime);
                    if (!values.ContainsKey(time))
                        values.Add(time, eventData);
                    if (!dates.Contains(time))
                        dates.Add(time);
                }
            }
            foreach (var date in dates)
            {
                var row = result.NewRow();
                row[0] = date;
                // For pen index i the value goes to column 2i+1 and the quality to 2i+2, matching
                // the structure; with ids {7, 9}, pen 9 uses columns 3 and 4. A pen with no point
                // at that time gets a null value and quality 0.
                for (int i = 0; i < recordIds.Length; i++)
                {
                    row[2 * i + 1] = penValues[recordIds[i]].ContainsKey(date) ? (object)penValues[recordIds[i]][date].ptValue : null;
                    row[2 * i + 2] = (uint)(penValues[recordIds[i]].ContainsKey(date) ? penValues[recordIds[i]][date].ptQuality : 0);
                }
                result.Rows.Add(row);
            }
            return result;
        }


        // Конвертирует значения времени из типа сервера СК-Делта в тип .Net.
        internal static DateTime ToDateTime(_FILETIME time)
        {
            // Joins the two 32-bit halves of the FILETIME into one 64-bit count with the high half
            // shifted left by 32; for example, high 1 and low 5 give 4294967301. The low half is
            // taken as uint so its top bit is not sign-extended.
            ulong high = (ulong)time.dwHighDateTime;
            uint low = (uint)time.dwLowDateTime;
            long longTime = ((long)high << 32) + low;
            // FromFileTimeUtc throws for counts outside its range, for example when the shifted
            // high half makes the value negative; such times come back as the fixed time built
            // from 0xffffffff instead of an exception.
            try
            {
                return DateTime.FromFileTimeUtc(longTime);
            }
            catch // иначе возвращать при вызове Incorrect_Value из-за ограниченности типа
            {
                return DateTime.FromFileTimeUtc(0xffffffff);
            }
        }
    }
}
