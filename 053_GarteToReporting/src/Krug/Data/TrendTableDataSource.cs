/*
 * A report data source that reads trend (pen) data from KRUG-2000 for a time window, plus a type
 * converter that lists table names. TimeSource chooses where the window comes from. It is either
 * an interval ending now, or four links giving start date, start time, end date and end time, each
 * a record id and an attribute id in one table. Changing TimeSource toggles which properties the
 * grid shows by rewriting their PropertyVisible attributes through reflection. The
 * IKrugRecordEditor and IKrugRecordAtributeEditor methods read and write each link by its property
 * name. GetDataNavigator fetches only the column structure at design time and real data for the
 * computed window while rendering.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using GarteTo.Framework;
using GarteTo.Framework.Windows.Forms.Design;
using GarteTo.Reporting.Data;
using GarteTo.Reporting.Ralvatix;
using Enum = System.Enum;

namespace GarteTo.Reporting.Krug.Data
{
    /// <summary>
    /// / Represents data source for KRUG-2000 data base
    /// </summary>
    [GarteTo.Framework.Localization.LocalizableItemName("Common.Dialogs", "KrugTrendDataSource", "Krug2000. Table Trend")]
    public class KrugTrendTableDataSource : KrugDocumentDataSource, IKrugRecordAtributeEditor, IKrugRecordEditor
    {
        /// <summary>
        /// Called here so visibility matches the default Links source from the start; the field
        /// initializer has already set __timeSource before this body runs.
        /// </summary>
        public KrugTrendTableDataSource()
        {
            ResetVisibleAttributes();
        }

        #region properties

        /// <summary>
        /// / Pen ids
        /// </summary>
        [Framework.Serialization.XSerializable]
        [Category("Main")]
        [Editor(typeof(KrugPensEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [GarteTo.Framework.Localization.LocalizableDescription("Reporting.Descriptions", "KrugTrendTableDataSource.PenIds", "Detepmines time source type. If interval time source is selected, you have to choose type of interval and count of intervals. Pens data will be got for selected interval. If the links time source is selected, then you have to choose two variables. Time interval will be created using variables time stamps.")]
        public uint[] PenIds { get; set; }

        /// <summary>
        /// Backing field for TimeSource, read directly by ResetVisibleAttributes. In this class it
        /// is written only by its initializer and the TimeSource setter.
        /// </summary>
        private ETimeSourceTypes __timeSource = ETimeSourceTypes.Links;

        /// <summary>
        /// / Time source 
        /// </summary>
        [Framework.Serialization.XSerializable]
        [Category("Main")]
        [TypeConverter(typeof(LocalaziableEnumTypeConverter))]
        [GarteTo.Framework.Localization.LocalizableDescription("Reporting.Descriptions", "KrugTrendTableDataSource.TimeSource", "TimeSourceType")]
        public ETimeSourceTypes TimeSource
        {
            get { return __timeSource; }
            set
            {
                // The field is set first because ResetVisibleAttributes reads the field, not the
                // property.
                __timeSource = value;
                ResetVisibleAttributes();
            }
        }

        /// <summary>
        /// / Time interval type
        /// </summary>
        [Framework.Serialization.XSerializable]
        [Category("SpecifiedInterval")]
        [PropertyVisible(true)]
        [GarteTo.Framework.Localization.LocalizableDescription("Reporting.Descriptions", "KrugTrendTableDataSource.Interval", "Detepmines time interval type.")]
        [TypeConverter(typeof(LocalaziableEnumTypeConverter))]
        public ETimeIntervalTypes Interval { get; set; } = ETimeIntervalTypes.Hour;

        /// <summary>
        /// / Time interval value
        /// </summary>
        [Framework.Serialization.XSerializable]
        [Category("SpecifiedInterval")]
        [PropertyVisible(true)]
        [GarteTo.Framework.Localization.LocalizableDescription("Reporting.Descriptions", "KrugTrendTableDataSource.IntervalValue", "Detepmines time intervals count.")]
        public uint IntervalValue { get; set; } = 1;

        #region links;

        /// <summary>
        /// / Link on date
        /// </summary>
        [Category("IntervalStartLink")]
        [PropertyVisible(false)]
        [Editor(typeof(KrugRvLinksEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [GarteTo.Framework.Localization.LocalizableDescription("Reporting.Descriptions", "KrugTrendTableDataSource.FromDate", "Determines a link to atribute of RV variable, that stores date.")]
        public string FromDate
        {
            // Display text only, made of the record id, the attribute's numeric value and its
            // localized name. For example, record 12 with an attribute whose value is 3 shows "12,
            // 3 - " followed by that name. The setter discards input and this property is not
            // serialized, so the link changes only through SetRecordId and SetAtribute.
            get { return string.Format("{0}, {1} - {2}", FromDateRecordId, (int)FromDateAtributeId, GetAtributeString(FromDateAtributeId)); }
            set { }
        }

        /// <summary>
        /// / Link on time
        /// </summary>
        [Category("IntervalStartLink")]
        [PropertyVisible(false)]
        [Editor(typeof(KrugRvLinksEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [GarteTo.Framework.Localization.LocalizableDescription("Reporting.Descriptions", "KrugTrendTableDataSource.FromTime", "Determines a link to atribute of RV variable, that stores time.")]
        public string FromTime
        {
            // Same format as FromDate, built from the start-time record and attribute.
            get { return string.Format("{0}, {1} - {2}", FromTimeRecordId, (int)FromTimeAtributeId, GetAtributeString(FromTimeAtributeId)); }
            set { }
        }

        /// <summary>
        /// / Link on date
        /// </summary>
        [Category("IntervalStopLink")]
        [PropertyVisible(false)]
        [Editor(typeof(KrugRvLinksEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [GarteTo.Framework.Localization.LocalizableDescription("Reporting.Descriptions", "KrugTrendTableDataSource.ToDate", "Determines a link to atribute of RV variable, that stores date.")]
        public string ToDate
        {
            // Same format as FromDate, built from the end-date record and attribute.
            get { return string.Format("{0}, {1} - {2}", ToDateRecordId, (int)ToDateAtributeId, GetAtributeString(ToDateAtributeId)); }
            set { }
        }

        /// <summary>
        /// / Link on time
        /// </summary>
        [Category("IntervalStopLink")]
        [PropertyVisible(false)]
        [Editor(typeof(KrugRvLinksEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [GarteTo.Framework.Localization.LocalizableDescription("Reporting.Descriptions", "KrugTrendTableDataSource.ToTime", "Determines a link to atribute of RV variable, that stores time.")]
        public string ToTime
        {
            // Same format as FromDate, built from the end-time record and attribute.
            get { return string.Format("{0}, {1} - {2}", ToTimeRecordId, (int)ToTimeAtributeId, GetAtributeString(ToTimeAtributeId)); }
            set { }
        }


        /// <summary>
        /// / Record id corresponds to date stored in rv variable
        /// </summary>
        [Framework.Serialization.XSerializable]
        [Browsable(false)]
        public uint FromDateRecordId { get; set; }

        /// <summary>
        /// / Attribute id corresponds to date stored in rv variable
        /// </summary>
        [Framework.Serialization.XSerializable]
        [Browsable(false)]
        public ERvFloatAtributes FromDateAtributeId { get; set; } = ERvFloatAtributes.CurrentValue;

        /// <summary>
        /// / Record id corresponds to time stored in rv variable
        /// </summary>
        [Framework.Serialization.XSerializable]
        [Browsable(false)]
        public uint FromTimeRecordId { get; set; }

        /// <summary>
        /// / Attribute id corresponds to time stored in rv variable
        /// </summary>
        [Framework.Serialization.XSerializable]
        [Browsable(false)]
        public ERvFloatAtributes FromTimeAtributeId { get; set; } = ERvFloatAtributes.CurrentValue;

        /// <summary>
        /// / Record id corresponds to date stored in rv variable
        /// </summary>
        [Framework.Serialization.XSerializable]
        [Browsable(false)]
        public uint ToDateRecordId { get; set; }

        /// <summary>
        /// / Attribute id corresponds to date stored in rv variable
        /// </summary>
        [Framework.Serialization.XSerializable]
        [PropertyVisible(false)]
        public ERvFloatAtributes ToDateAtributeId { get; set; } = ERvFloatAtributes.CurrentValue;

        /// <summary>
        /// / Record id corresponds to time stored in rv variable
        /// </summary>
        [Framework.Serialization.XSerializable]
        [Browsable(false)]
        public uint ToTimeRecordId { get; set; }

        /// <summary>
        /// / Attribute id corresponds to time stored in rv variable
        /// </summary>
        [Framework.Serialization.XSerializable]
        [PropertyVisible(false)]
        public ERvFloatAtributes ToTimeAtributeId { get; set; } = ERvFloatAtributes.CurrentValue;
        #endregion
        #endregion

        #region Implementation of IKrugRecordEditor

        /// <summary>
        /// All four links live in the same table, so the property name is ignored. The id equals
        /// the one GetDataNavigator reads link rows from and the last entry of
        /// KrugVariableTablesNameTypeConverter.Tables.
        /// </summary>
        public uint GetTableId(string propertyName)
        {
            return 131081u;
        }

        public uint GetRecordId(string propertyName)
        {
            // Keys are the exact names of the four link properties; any other name yields 0.
            switch (propertyName)
            {
                case "FromDate":
                    return FromDateRecordId;
                case "FromTime":
                    return FromTimeRecordId;
                case "ToDate":
                    return ToDateRecordId;
                case "ToTime":
                    return ToTimeRecordId;
                default:
                    return 0;
            }
        }

        #endregion

        #region Implementation of IKrugRecordAtributeEditor

        public int GetAtribute(string propertyName)
        {
            // Returns the enum's numeric value, which GetDataNavigator also uses as the column
            // index in the link row. Unknown names yield 0.
            switch (propertyName)
            {
                case "FromDate":
                    return (int)FromDateAtributeId;
                case "FromTime":
                    return (int)FromTimeAtributeId;
                case "ToDate":
                    return (int)ToDateAtributeId;
                case "ToTime":
                    return (int)ToTimeAtributeId;
                default:
                    return 0;
            }
        }

        public void SetAtribute(string propertyName, int value)
        {
            // Unknown names are ignored. The int is cast to ERvFloatAtributes without a range
            // check, so any number is stored as given.
            switch (propertyName)
            {
                case "FromDate":
                    FromDateAtributeId = (ERvFloatAtributes)value;
                    break;
                case "FromTime":
                    FromTimeAtributeId = (ERvFloatAtributes)value;
                    break;
                case "ToDate":
                    ToDateAtributeId = (ERvFloatAtributes)value;
                    break;
                case "ToTime":
                    ToTimeAtributeId = (ERvFloatAtributes)value;
                    break;
            }
        }

        public void SetRecordId(string propertyName, uint recordId)
        {
            // Mirrors SetAtribute for record ids; unknown names are ignored.
            switch (propertyName)
            {
                case "FromDate":
                    FromDateRecordId = recordId;
                    break;
                case "FromTime":
                    FromTimeRecordId = recordId;
                    break;
                case "ToDate":
                    ToDateRecordId = recordId;
                    break;
                case "ToTime":
                    ToTimeRecordId = recordId;
                    break;
            }
        }
        #endregion

        #region Internal

        /// <summary>
        /// Filled on the first GetDataNavigator call and refilled on every call made while
        /// rendering.
        /// </summary>
        DataTable m_Table; // Cached table

        #endregion

        #region Overrides of DataSource

        /// <summary>
        /// / Creates data navigator
        /// </summary>
        /// <returns>Data navigator to be used for provisioning data access</returns>
        public override DataNavigator GetDataNavigator()
        {
            // The cache is bypassed whenever rendering, so each render reads data for the current
            // window. Outside rendering, a cached table is returned as it is, whether it holds
            // structure or the data of an earlier render.
            if (m_Table == null || KrugGlobal.RenderingData)
            {
                // Outside rendering, only the column structure for the pens is fetched, and a null
                // PenIds is treated as an empty array.
                if (KrugGlobal.RenderingData)
                {
                    DateTime dateFrom;
                    DateTime dateTo;

                    // In interval mode the window ends at the current local time.
                    if (TimeSource == ETimeSourceTypes.Interval)
                    {
                        dateTo = DateTime.Now;
                        // The numeric value of Interval is taken as a number of seconds and
                        // multiplied by IntervalValue. For example, a member valued 60 with
                        // IntervalValue 2 gives 120 s, or 1,200,000,000 ticks, and dateFrom is
                        // dateTo minus that. The DateTime built here serves only as a tick count.
                        var interval = new DateTime(Convert.ToInt64(Interval) * IntervalValue * TimeSpan.TicksPerSecond);
                        dateFrom = new DateTime(dateTo.Ticks - interval.Ticks);
                    }
                    else
                    {
                        // Links mode reads all four link rows from this one table; a null table is
                        // reported as a lost connection to the database server.
                        var table = KrugDataBase.GetTable(131081u);
                        if(table == null)
                        throw new Exception("Нет связи с сервером БД.");

                        // A record id with no row stops the operation with an exception naming
                        // that id. The links are checked in order (start date, start time, end
                        // date, end time), so the first missing one is the one reported.
                        var rowFromDate = table.GetRowByRecordId(FromDateRecordId);
                        if (rowFromDate == null)
                        {
                            throw new Exception(
                                string.Format(
                                    "Некорректная ссылка для даты начала временного интервала. Переменной РВ с идентификатором {0} не существует в БД.",
                                    FromDateRecordId));
                        }
                        var rowFromTime = table.GetRowByRecordId(FromTimeRecordId);
                        if (rowFromTime == null)
                        {
                            throw new Exception(
                                string.Format(
                                    "Некорректная ссылка для времени начала временного интервала. Переменной РВ с идентификатором {0} не существует в БД.",
                                    FromTimeRecordId));
                        }
                        var rowToDate = table.GetRowByRecordId(ToDateRecordId);
                        if (rowToDate == null)
                        {
                            throw new Exception(
                                string.Format(
                                    "Некорректная ссылка для даты окончания временного интервала. Переменной РВ с идентификатором {0} не существует в БД.",
                                    ToDateRecordId));
                        }
                        var rowToTime = table.GetRowByRecordId(ToTimeRecordId);
                        if (rowToTime == null)
                        {
                            throw new Exception(
                                string.Format(
                                    "Некорректная ссылка для времени окончания временного интервала. Переменной РВ с идентификатором {0} не существует в БД.",
                                    ToTimeRecordId));
                        }

                        // The attribute's numeric value picks the column in the row. The cell is
                        // unboxed as float, so it must hold a float. The date and time values are
                        // passed to KrugDataBase.ParseTime as a pair.
                        dateFrom = KrugDataBase.ParseTime((float)rowFromDate[(int)FromDateAtributeId], (float)rowFromTime[(int)FromTimeAtributeId]);
                        dateTo = KrugDataBase.ParseTime((float)rowToDate[(int)ToDateAtributeId], (float)rowToTime[(int)ToTimeAtributeId]);
                    }

                    // While rendering, PenIds is copied to a new array and passed with the
                    // computed window.
                    m_Table = KrugDataBase.GetTrendTableData(PenIds.ToArray(), dateFrom, dateTo);
                }
                else
                    m_Table = KrugDataBase.GetTrendTableDataStructure((PenIds ?? new uint[0]).ToArray());
            }
            // A new navigator wraps the cached table on every call.
            return new DataTableDataNavigator(m_Table);
        }

        private void ResetVisibleAttributes()
        {
            // Interval and IntervalValue are shown only in Interval mode, and the four link
            // properties only in Links mode. Any other TimeSource value hides all six.
            SetVisibleAtribute("Interval", __timeSource == ETimeSourceTypes.Interval);
            SetVisibleAtribute("IntervalValue", __timeSource == ETimeSourceTypes.Interval);
            
            SetVisibleAtribute("FromDate", __timeSource == ETimeSourceTypes.Links);
            SetVisibleAtribute("FromTime", __timeSource == ETimeSourceTypes.Links);
            SetVisibleAtribute("ToDate", __timeSource == ETimeSourceTypes.Links);
            SetVisibleAtribute("ToTime", __timeSource == ETimeSourceTypes.Links);
        }

        private void SetVisibleAtribute(string propertyName, bool visible)
        {
            // The attribute comes from the type's property descriptors, not from this instance,
            // and its private _visible field is overwritten by reflection. If the property has no
            // PropertyVisible attribute, or the field is not found, nothing changes.
            var attribute = (PropertyVisibleAttribute)TypeDescriptor.GetProperties(GetType())[propertyName].Attributes[typeof(PropertyVisibleAttribute)];
            if (attribute != null)
            {
                var field = attribute.GetType().GetField("_visible", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.IgnoreCase);
                if (field != null)
                    field.SetValue(attribute, visible);
            }
        }

        private string GetAtributeString(ERvFloatAtributes atributeNumber)
        {
            // The key is "ERvFloatAtributes." plus the member name, for example
            // "ERvFloatAtributes.CurrentValue". For a value with no named member, ToString gives
            // the number instead. The member name is also passed as the last argument to
            // GetString.
            string resourceKey = string.Format("{0}.{1}", typeof(ERvFloatAtributes).Name, atributeNumber.ToString());
            return Framework.Localization.Language.CurrentLanguage.GetString("LocalaziableEnumTypeConverter", resourceKey, atributeNumber.ToString());
        }

        /// <summary>
        /// / Gets cloned data source
        /// </summary>
        /// <returns>object</returns>
        public override object Clone()
        {
            var result = new KrugTrendTableDataSource();
            result.Name = Name;
            result.m_Table = m_Table;
            result.PenIds = PenIds;
            // Setting TimeSource through the property reruns the visibility update. m_Table and
            // the PenIds array are shared with the original, not copied.
            result.TimeSource = TimeSource;
            result.FromDateRecordId = FromDateRecordId;
            result.FromDateAtributeId = FromDateAtributeId;
            result.FromTimeRecordId = FromTimeRecordId;
            result.FromTimeAtributeId = FromTimeAtributeId;
            result.ToDateRecordId = ToDateRecordId;
            result.ToDateAtributeId = ToDateAtributeId;
            result.ToTimeRecordId = ToTimeRecordId;
            result.ToTimeAtributeId = ToTimeAtributeId;
            result.Interval = Interval;
            result.IntervalValue = IntervalValue;
            return result;
        }
        #endregion
    }

    [ExcludeDocumentation]
    internal class KrugVariableTablesNameTypeConverter : StringConverter
    {
        /// <summary>
        /// Maps display names to table ids. The first entry matches the default TableName and
        /// TableId of KrugTableDataSource, and the last entry is the id the trend source reads its
        /// links from.
        /// </summary>
        public static readonly Dictionary<string, uint> Tables = new Dictionary<string, uint>
        {
            { "Входная аналоговая", 131073u},
            { "Аналоговая выходная", 131074u},
            { "Входная дискретная", 131075u},
            { "Дискретная выходная", 131076u},
            { "РВ Составная", 131081u}
        };

        #region Overrides of TypeConverter

        /// <summary>
        /// Together with the exclusive flag below, this makes the property grid show the
        /// dictionary's keys as a fixed drop-down list.
        /// </summary>
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return true;
        }

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            return new StandardValuesCollection(Tables.Keys.ToList());
        }

        #endregion
    }
}
