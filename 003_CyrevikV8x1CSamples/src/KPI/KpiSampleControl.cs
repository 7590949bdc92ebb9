/*
 * Shows an order report for one week, month or year chosen by the user. The button handler asks
 * GetPeriodDates for the range around the picked date and runs a query on the session for rows in
 * that range. It feeds each row into a ReportData, which sums totals and per-bucket values in a
 * keyed DataTable. It then calls Complete and passes ReportData to a report generator built from
 * an embedded template, shown in a ReportViewer. The handler also runs once from OnLoad, so
 * Session must be assigned before the control loads.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Cyrevik.V8x1C.DOM;
using GarteTo.Reporting.Components;
using GarteTo.Reporting.View;

namespace Cyrevik.V8x1C.Samples.KPI
{
    /// <summary>
    ///  Пример отображения графиков и индикаторов
    /// </summary>
    public partial class KpiSampleControl : UserControl
    {
        /// <summary>
        /// Only read by the Session property; btnCalculate_Click uses it for the enum lookup and
        /// the query.
        /// </summary>
        private Session _session;
        private readonly ReportViewer _reportViewer;

        public KpiSampleControl()
        {
            // The designer's controls must exist before the defaults below are written into them.
            InitializeComponent();

            // Index 2 is the third item in the designer's list, so the initial period is a year.
            cmbPeriod.SelectedIndex = 2;
            // Gives the picker a fixed start value, which the first calculation in OnLoad uses.
            dtPckrDate.Value = new DateTime(2009, 1, 1);

            // The viewer is created in code and placed in row 1 of the layout. That row takes the
            // remaining height, while row 0 holds the conditions group box.
            _reportViewer = new ReportViewer();
            _reportViewer.Dock = DockStyle.Fill;
            tableLayoutPanel1.Controls.Add(_reportViewer);
            tableLayoutPanel1.SetRow(_reportViewer, 1);
        }

        /// <summary>
        /// Сессия работы с сервером
        /// </summary>
        public Session Session
        {
            get { return _session; }
            set { _session = value; }
        }

        /// <summary>
        /// Период
        /// </summary>
        private TimePeriod Period
        {
            get
            {
                // The indexes follow the designer's item order. -1, meaning nothing is selected,
                // falls to the default and counts as a year.
                switch (cmbPeriod.SelectedIndex)
                {
                    case (0):
                        return TimePeriod.Week;
                    case (1):
                        return TimePeriod.Month;
                    default:
                        return TimePeriod.Year;
                }
            }
        }

        private void btnCalculate_Click(object sender, EventArgs e)
        {
            // Получаем данные по заказам за заданный период
            var queryText = string.Empty;
            var statusPaided = Session.Enums["СтатусЗаказа"]["Оплачено"];

            // The WHERE clause is left open here; the date condition is appended after the range
            // is known.
            queryText = @"ВЫБРАТЬ Период, Сумма, Количество, Представление(СтатусЗаказа) КАК Оплата
ИЗ РегистрНакопления.ЗаказыПокупателей 
ГДЕ ";

            var query = new Query(Session);

            DateTime startDate;
            DateTime endDate;
            // Both bounds are dates at midnight; the query takes the start inclusively and stops
            // before the midnight that follows the last day.
            GetPeriodDates(Period, out startDate, out endDate);

            // Named parameters are referenced in the text as &СтартДата and &КнцДата.
            query.SetParameter("СтартДата", startDate);
            query.SetParameter("КнцДата", endDate.AddDays(1));
            queryText += " (&СтартДата <= Период И Период < &КнцДата)";

            query.Text = queryText;
            var queryResult = query.Execute();

            ValueTable result = queryResult.Unload();
            // Columns of the DataTable are read below by their query aliases: Период, Количество,
            // Сумма and Оплата.
            var table = result.ToDataTable(true, result.LoadCache());
            var reportData = new ReportData(Period);

            foreach (DataRow r in table.Rows)
            {
                // The casts unbox exact types: Количество must arrive as decimal and is truncated
                // to int, and Сумма must be decimal, or an InvalidCastException is thrown. A row
                // counts as paid only when its Оплата text equals "Оплачено".
                reportData.Add((DateTime)r["Период"],
                               (int)(decimal)r["Количество"],
                               (decimal)r["Сумма"], (string)r["Оплата"] == "Оплачено");
            }
            // Must follow the last Add. It fills empty buckets and computes per-row means and
            // percentages before the report reads the table.
            reportData.Complete();

            // подготавливаем и отображаем отчет
            var reportGenerator = new ReportGenerator();
            // The resource name is the full manifest name of the embedded template. The using
            // block disposes the stream once LoadTemplate returns.
            using (
                Stream stream =
                    Assembly.GetExecutingAssembly().GetManifestResourceStream(
                        "Cyrevik.V8x1C.Samples.KPI.KpiReportTemplate.rst"))
            {
                reportGenerator.LoadTemplate(stream);
            }
            // Clearing first keeps a single source named "Data" for this run.
            reportGenerator.DataSources.Clear();
            reportGenerator.DataSources.Add("Data", reportData);
            // Prepare runs only after both the template and the data source are set. The viewer
            // then receives the prepared generator.
            reportGenerator.Prepare();
            _reportViewer.Source = reportGenerator;

        }

        /// <summary>
        /// По дате расчитываем начало и конец периода
        /// </summary>
        private void GetPeriodDates(TimePeriod period, out DateTime startDate, out DateTime endDate)
        {
            // получаем начало и конец периода
            DateTime calendarDate = dtPckrDate.Value;
            // The time of day is dropped so all bounds fall on midnight.
            var day = calendarDate.Date;

            // .NET numbers Sunday as 0, so Sunday steps back six days and Monday needs no case.
            // For example, a Thursday moves back 3 days to its Monday, and the range ends 6 days
            // later on Sunday.
            if (period == TimePeriod.Week)
            {
                // первый день недели должен быть понедельник, поэтому корректируем дату, если не так
                switch (day.DayOfWeek)
                {
                    case DayOfWeek.Tuesday:
                        day = (calendarDate = day.AddDays(-1)).Date;
                        break;
                    case DayOfWeek.Wednesday:
                        day = (calendarDate = day.AddDays(-2)).Date;
                        break;
                    case DayOfWeek.Thursday:
                        day = (calendarDate = day.AddDays(-3)).Date;
                        break;
                    case DayOfWeek.Friday:
                        day = (calendarDate = day.AddDays(-4)).Date;
                        break;
                    case DayOfWeek.Saturday:
                        day = (calendarDate = day.AddDays(-5)).Date;
                        break;
                    case DayOfWeek.Sunday:
                        day = (calendarDate = day.AddDays(-6)).Date;
                        break;
                }
                startDate = day;
                endDate = startDate.AddDays(6);
            }
            else if (period == TimePeriod.Month)
            {
                // The end is the first of the next month minus one day. A date in February of a
                // non-leap year gives the 1st through the 28th.
                startDate = new DateTime(day.Year, day.Month, 1);
                endDate = (calendarDate = startDate.AddMonths(1).AddDays(-1)).Date;
            }
            else if (period == TimePeriod.Year)
            {
                // Covers 1 January through 31 December of the picked date's year.
                startDate = new DateTime(day.Year, 1, 1);
                endDate = (calendarDate = startDate.AddYears(1).AddDays(-1)).Date;
            }
            else
            {
                // A period outside the three handled ones gets a one-day range.
                startDate = day;
                endDate = day;
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Calculates once with the default period and date so the report is filled when shown.
            // This throws a NullReferenceException if Session is still null.
            btnCalculate_Click(null, EventArgs.Empty);
        }

        /// <summary>
        /// Периоды времени
        /// </summary>
        private enum TimePeriod
        {
            /// <summary>
            /// неделя
            /// </summary>
            Week,

            /// <summary>
            /// месяц
            /// </summary>
            Month,

            /// <summary>
            /// год
            /// </summary>
            Year
        }

        /// <summary>
        /// Класс для хранения данных для отчета
        /// </summary>
        private class ReportData
        {
            /// <summary>
            /// Selects both the bucket key in Add and the set of buckets Complete fills.
            /// </summary>
            private readonly TimePeriod _period;
            private decimal _paySum;
            private int _count;
            private int _payCount;

            /// <summary>
            /// One row per bucket: day of week, day of month or month number.
            /// </summary>
            private readonly DataTable _paySumsTable = new DataTable();
            /// <summary>
            /// Starts at the largest date so the first Add replaces it. Complete reads it to know
            /// which month is covered.
            /// </summary>
            private DateTime _minDate = DateTime.MaxValue;

            public ReportData(TimePeriod period)
            {
                _period = period;
                // Key is typed object so it can hold either an int bucket or a date. The primary
                // key on it lets Rows.Find locate a bucket.
                _paySumsTable.Columns.Add("Key", typeof(object));
                // The zero defaults let Add unbox and increment a freshly created row without null
                // checks.
                _paySumsTable.Columns.Add("PaySum", typeof(decimal)).DefaultValue = 0m;
                _paySumsTable.Columns.Add("PayCount", typeof(int)).DefaultValue = 0;
                _paySumsTable.Columns.Add("MeanPaySum", typeof(decimal)).DefaultValue = 0m;
                _paySumsTable.Columns.Add("PercentPay", typeof(double)).DefaultValue = 0d;
                _paySumsTable.Columns.Add("Count", typeof(int)).DefaultValue = 0;
                _paySumsTable.PrimaryKey = new[] { _paySumsTable.Columns[0] };
            }

            public decimal TotalPaySum
            {
                get { return _paySum; }
                set { _paySum = value; }
            }

            public int TotalCount
            {
                get { return _count; }
                set { _count = value; }
            }

            public int TotalPayCount
            {
                get { return _payCount; }
                set { _payCount = value; }
            }

            public decimal MeanPaySum
            {
                // Paid sum per paid unit. It is zero when nothing is paid, which avoids division
                // by zero.
                get { return TotalPayCount > 0 ? TotalPaySum / TotalPayCount : 0m; }
            }

            public double PayPercent
            {
                get
                {
                    // Share of paid units among all units. For example, 30 paid of 120 gives 25.
                    return TotalPayCount == 0
                               ? 0
                               : 100.0 * TotalPayCount / TotalCount;
                }
            }

            public double[] PayPercents
            {
                get
                {
                    var payPercent = PayPercent;
                    // Paid and unpaid shares, which always add up to 100.
                    return new[] { payPercent, 100 - payPercent };
                }
            }

            public DataTable PaySumsTable
            {
                get { return _paySumsTable; }
            }

            /// <summary>
            /// The caption matches the kind of key that Add uses for the current period.
            /// </summary>
            public string XUnit
            {
                get
                {
                    switch (_period)
                    {
                        case TimePeriod.Week:
                            return "день недели";
                        case TimePeriod.Month:
                            return "день месяца";
                        case TimePeriod.Year:
                            return "месяц";
                        default:
                            return string.Empty;
                    }
                }
            }

            public void Add(DateTime date, int count, decimal sum, bool isPayed)
            {
                if (_minDate > date)
                {
                    _minDate = date;
                }

                // используем кэширование в datatable, так как строки будут часто искаться
                object key = date.Date;
                // Week keys run 1 to 7 with Monday as 1 and Sunday moved from 0 to 7. Month keys
                // are the day number 1 to 31, and year keys the month 1 to 12. The date itself
                // stays the key only for some other period.
                switch (_period)
                {
                    case (TimePeriod.Week):
                        key = date.DayOfWeek == DayOfWeek.Sunday ? 7 : (int)date.DayOfWeek;
                        break;
                    case (TimePeriod.Month):
                        key = date.Day;
                        break;
                    case (TimePeriod.Year):
                        key = date.Month;
                        break;
                }

                var dateRow = GetOrCreateTableRow(key);

                // Only paid rows add to the sums and paid counts, while Count and TotalCount
                // include every row.
                if (isPayed)
                {
                    TotalPaySum += sum;
                    TotalPayCount += count;

                    dateRow["PaySum"] = (decimal)dateRow["PaySum"] + sum;
                    dateRow["PayCount"] = (int)dateRow["PayCount"] + count;
                }

                dateRow["Count"] = (int)dateRow["Count"] + count;
                TotalCount += count;
            }

            /// <summary>
            /// Посчитать средние значения
            /// </summary>
            public void Complete()
            {
                // Adds zero rows for buckets that had no data so every day or month appears. With
                // no rows added, _minDate is still DateTime.MaxValue, whose month has 31 days.
                switch (_period)
                {
                    case (TimePeriod.Week):
                        for (int i = 1; i <= 7; i++)
                        {
                            GetOrCreateTableRow(i);
                        }
                        break;
                    case (TimePeriod.Month):
                        var daysInMonth = DateTime.DaysInMonth(_minDate.Year, _minDate.Month);
                        for (int i = 1; i <= daysInMonth; i++)
                        {
                            GetOrCreateTableRow(i);
                        }
                        break;
                    case (TimePeriod.Year):
                        for (int i = 1; i <= 12; i++)
                        {
                            GetOrCreateTableRow(i);
                        }
                        break;
                }

                // Works per row like MeanPaySum and PayPercent. PaySum 500, PayCount 4 and Count
                // 10 give a mean of 125 and 40 percent.
                foreach (DataRow row in _paySumsTable.Rows)
                {
                    var payCount = (int)row["PayCount"];
                    var paySum = (decimal)row["PaySum"];
                    var count = (int)row["Count"];
                    row["MeanPaySum"] = payCount > 0 ? paySum / payCount : 0m;
                    row["PercentPay"] = payCount > 0 ? 100.0 * payCount / count : 0d;
                }
            }

            private DataRow GetOrCreateTableRow(object key)
            {
                // Keys are always boxed ints for these periods, so a lookup with int i matches
                // rows created by Add.
                var result = _paySumsTable.Rows.Find(key);

                if (result == null)
                {
                    // The new row takes the column defaults, so all its totals start at zero.
                    result = _paySumsTable.NewRow();
                    result[0] = key;
                    _paySumsTable.Rows.Add(result);
                }

                return result;
            }
        }
    }
}
