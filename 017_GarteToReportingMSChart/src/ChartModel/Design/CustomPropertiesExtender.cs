using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Text;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Linq;
using System.Text.RegularExpressions;

namespace GarteTo.Reporting.MSChart.ChartModel.Design
{
    /// <summary>
    /// Класс-обертка над серией, позволяющий получать и устанавливать свойства, относящиеся только к определенным типам серий.
    /// </summary>
    /// <remarks>
    /// Класс требует, чтобы в конструктор была передана передана серия, конструктор класса объявлен с атрибутом TypeConvertor в котором указан тип TypeConverter
    /// и длля соблюдения соответствующего порядка именования была написана вспомогательная логика. Таблицу принадлежности свойств серий см. в методе 
    /// FillTable()
    /// 
    /// </remarks>
    [TypeConverterAttribute("GarteTo.Reporting.MSChart.ChartModel.Design.CustomPropertiesExtenderTypeConverter, GarteTo.Reporting.MSChart")]
    public class CustomPropertiesExtender
    {
        /// <summary>
        /// Исходная серия, непостредственно от которой мы получаем и в которую мы отдаем свойства
        /// </summary>
        private Series _source;

        /// <summary>
        /// Таблица соответствия Имени свойства его поддержки определенными типами серии
        /// </summary>
        private static Dictionary<string, List<SeriesChartType>> _propertyChartTypeTable;


        /// <summary>
        /// Конструктор клааса
        /// </summary>
        /// <param name="source">Серия источник свойств</param>
        internal CustomPropertiesExtender(Series source)
        {
            // All reads and writes go straight to this series; nothing is cached in the wrapper.
            _source = source;
        }
        /// <summary>
        /// Получает значение свойства из серии
        /// </summary>
        /// <param name="name">Имя свойства</param>
        /// <returns>Значение свойства</returns>
        private string GetValue(string name)
        {
            return _source[name];
        }

        /// <summary>
        /// Получает значение свойства из серии
        /// </summary>
        /// <param name="name">Имя свойства</param>
        /// <param name="defaultValue">Значение по умолчанию</param>
        /// <returns>Значение свойства</returns>
        private string GetValue(string name, string defaultValue)
        {
            string res = GetValue(name);
            // An empty stored string is treated the same as a missing one, so the default is
            // returned, for example "Other" or "StandardError(1)".
            return string.IsNullOrEmpty(res) ? defaultValue : res;
        }
        /// <summary>
        ///  Устанавливает значение свойства серии
        /// </summary>
        /// <param name="name">Имя свойства</param>
        /// <param name="value">Устанавливаемое значение</param>
        private void SetValue(string name, object value)
        {
            // Values are stored as their ToString text, for example the enum member name or the
            // invariant-formatted number. A null value throws here.
            _source[name] = value is IFormattable ? ((IFormattable)value).ToString(null, CultureInfo.InvariantCulture) : value.ToString();
        }
        /// <summary>
        /// Устанавливает значение цвета в серию
        /// </summary>
        /// <param name="name">Имя свойства</param>
        /// <param name="value">Значение свойства</param>
        private void SetColor(string name, Color value)
        {
            // Unnamed colors are written as "R,G,B", for example 255,128,0. The alpha channel is
            // not stored, so a translucent color reads back opaque through GetColor.
            string colorVal = string.Format("{0},{1},{2}", value.R, value.G, value.B);

            // Named and system colors are stored by name so that GetColor can rebuild them with
            // Color.FromName.
            if (value.IsNamedColor || value.IsSystemColor)
                colorVal = value.Name;

            // This check comes last so that Color.Empty always becomes an empty string and
            // overrides both earlier forms. An empty stored value makes the getters return their
            // default.
            if (value == Color.Empty)
                colorVal = String.Empty;

            SetValue(name, colorVal);
        }

        /// <summary>
        /// Получает значение Enum свойства из серии
        /// </summary>
        /// <param name="type">Тип сохраняемого перечисления</param>
        /// <param name="name">Имя свойства</param>
        /// <param name="defaultValue">Значение по умолчанию</param>
        /// <returns>Значение свойства в виде объекта Enum</returns>
        private object GetEnumValue(Type type, string name, object defaultValue)
        {
            string res = GetValue(name);
            // An empty or missing value gives the default. Text that is not a member name or
            // number of the enum makes Enum.Parse throw instead of falling back.
            return string.IsNullOrEmpty(res) ? defaultValue : Enum.Parse(type, res);
        }

        /// <summary>
        /// Получает значение свойства float из серии
        /// </summary>
        /// <param name="name">Имя свойства</param>
        /// <param name="defaultValue">Значение по умолчанию</param>
        /// <returns>Значение свойства в виде float</returns>
        private float GetFloat(string name, float defaultValue)
        {
            string res = GetValue(name);
            float val;
            // Unlike GetEnumValue, unparsable text falls back to the default instead of throwing.
            // float.TryParse uses the invariant culture, the same as ToString in SetValue.
            return string.IsNullOrEmpty(res) || !float.TryParse(res, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out val) ? defaultValue : val;
        }

        /// <summary>
        /// Получает значение свойства double из серии
        /// </summary>
        /// <param name="name">Имя свойства</param>
        /// <param name="defaultValue">Значение по умолчанию</param>
        /// <returns>Значение свойства в виде double</returns>
        private double GetDouble(string name, double defaultValue)
        {
            string res = GetValue(name);
            double val;
            // Unparsable text falls back to the default, and parsing follows the invariant culture
            // as SetValue does.
            return string.IsNullOrEmpty(res) || !double.TryParse(res, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out val) ? defaultValue : val;
        }

        /// <summary>
        /// Получает значение свойства int из серии
        /// </summary>
        /// <param name="name">Имя свойства</param>
        /// <param name="defaultValue">Значение по умолчанию</param>
        /// <returns>Значение свойства в виде int</returns>
        private int GetInt(string name, int defaultValue)
        {
            string res = GetValue(name);
            int val;
            // Unparsable or out-of-range text, for example "3.5" or "99999999999", falls back to
            // the default.
            return string.IsNullOrEmpty(res) || !int.TryParse(res, out val) ? defaultValue : val;
        }
        /// <summary>
        /// Получает значение свойства bool из серии
        /// </summary>
        /// <param name="name">Имя свойства</param>
        /// <param name="defaultValue">Значение по умолчанию</param>
        /// <returns>Значение свойства в виде bool</returns>
        private bool GetBool(string name, bool defaultValue)
        {
            string res = GetValue(name);
            bool val;
            // Only "True" or "False" (case-insensitive) is recognised; anything else gives the
            // default.
            return string.IsNullOrEmpty(res) || !bool.TryParse(res, out val) ? defaultValue : val;
        }

        /// <summary>
        /// Получает свойство цвета из серии
        /// </summary>
        /// <param name="name">Имя свойства</param>
        /// <param name="defaultValue">Значение по умолчанию</param>
        /// <returns>Значение свойства цвета</returns>
        private Color GetColor(string name, Color defaultValue)
        {
            string res = GetValue(name);

            if (string.IsNullOrEmpty(res))
                return defaultValue;

            // A value with exactly three comma-separated parts is read as R,G,B with full alpha.
            // int.Parse throws on non-numeric parts, and Color.FromArgb throws on parts outside
            // 0..255.
            if (res.Contains(','))
            {
                string[] elements = res.Split(',');

                if (elements.Length == 3)
                    return Color.FromArgb(int.Parse(elements[0]), int.Parse(elements[1]), int.Parse(elements[2]));

            }

            // Any other text, including a comma list that does not have three parts, is tried as a
            // color name. A result equal to Color.Empty falls back to the default.
            Color result = Color.FromName(res);

            return result != Color.Empty ? result : defaultValue;
        }

        /// <summary>
        /// Статический конструктор класса
        /// </summary>
        static CustomPropertiesExtender()
        {
            // The dictionary must exist before FillTable adds to it. A duplicate key in FillTable
            // throws from Add and fails type initialisation, which makes the class unusable.
            _propertyChartTypeTable = new Dictionary<string, List<SeriesChartType>>();
            FillTable();
        }

        /// <summary>
        /// Заполняет таблицу свойств
        /// </summary>
        private static void FillTable()
        {




            // Each key is a property name of this class, and its list holds the chart types for
            // which IsPropertySupported returns true. A new property needs an entry here, or it is
            // reported as unsupported for every type.
            _propertyChartTypeTable.Add("DrawSideBySide", new List<SeriesChartType>(new SeriesChartType[] 
            { 
                SeriesChartType.Bar, 
                SeriesChartType.Column,
                SeriesChartType.RangeColumn,
                SeriesChartType.BoxPlot,
                SeriesChartType.RangeBar,
                SeriesChartType.ErrorBar
            }));


            _propertyChartTypeTable.Add("EmptyPointValue", new List<SeriesChartType>(new SeriesChartType[] 
            { 
                SeriesChartType.Bubble,
                SeriesChartType.Line,
                SeriesChartType.Spline,
                SeriesChartType.StepLine,
                SeriesChartType.Column,
                SeriesChartType.RangeColumn,
                SeriesChartType.RangeBar,

                SeriesChartType.Radar,
                SeriesChartType.Range,
                SeriesChartType.SplineRange,
                SeriesChartType.Polar,
                SeriesChartType.Area,
                SeriesChartType.SplineArea,
                SeriesChartType.Bar
            }));

            _propertyChartTypeTable.Add("BarLabelStyle", new List<SeriesChartType>(new SeriesChartType[] 
            { 
                SeriesChartType.StackedBar, 
                SeriesChartType.StackedBar100, 
                SeriesChartType.RangeBar,
            }));

            _propertyChartTypeTable.Add("BarLabelStyleBar", new List<SeriesChartType>(new SeriesChartType[] 
            { 
                SeriesChartType.Bar
            }));

            _propertyChartTypeTable.Add("StackedGroupName", new List<SeriesChartType>(new SeriesChartType[] 
            { 
                SeriesChartType.StackedBar, 
                SeriesChartType.StackedBar100,
                SeriesChartType.StackedColumn , 
                SeriesChartType.StackedColumn100
            }));

            _propertyChartTypeTable.Add("DrawingStyle", new List<SeriesChartType>(new SeriesChartType[] 
            { 
                SeriesChartType.Bar, 
                SeriesChartType.Column,
                SeriesChartType.StackedBar, 
                SeriesChartType.StackedBar100,
                SeriesChartType.StackedColumn , 
                SeriesChartType.StackedColumn100, 
                SeriesChartType.RangeBar,
                SeriesChartType.RangeColumn

            }));
            _propertyChartTypeTable.Add("PointWidth", new List<SeriesChartType>(new SeriesChartType[] 
            { 
                SeriesChartType.Bar, 
                SeriesChartType.Candlestick,
                SeriesChartType.Column,
                SeriesChartType.StackedBar, 
                SeriesChartType.StackedBar100,
                SeriesChartType.StackedColumn , 
                SeriesChartType.StackedColumn100, 
                SeriesChartType.Stock,
                SeriesChartType.BoxPlot,
                SeriesChartType.ErrorBar,
                SeriesChartType.RangeBar,
                SeriesChartType.RangeColumn
            }));
            _propertyChartTypeTable.Add("PixelPointWidth", new List<SeriesChartType>(new SeriesChartType[] 
            { 
                SeriesChartType.Bar, 
                SeriesChartType.Candlestick,
                SeriesChartType.Column,
                SeriesChartType.StackedBar, 
                SeriesChartType.StackedBar100,
                SeriesChartType.StackedColumn , 
                SeriesChartType.StackedColumn100, 
                SeriesChartType.Stock,
                SeriesChartType.BoxPlot,
                SeriesChartType.ErrorBar,
                SeriesChartType.RangeBar,
                SeriesChartType.RangeColumn

                
            }));
            _propertyChartTypeTable.Add("MinPixelPointWidth", new List<SeriesChartType>(new SeriesChartType[] 
            { 
                SeriesChartType.Bar, 
                SeriesChartType.Candlestick,
                SeriesChartType.Column,
                SeriesChartType.StackedBar, 
                SeriesChartType.StackedBar100,
                SeriesChartType.StackedColumn , 
                SeriesChartType.StackedColumn100, 
                SeriesChartType.Stock,
                SeriesChartType.BoxPlot,
                SeriesChartType.ErrorBar,
                SeriesChartType.RangeBar,
                SeriesChartType.RangeColumn

                
            }));
            _propertyChartTypeTable.Add("MaxPixelPointWidth", new List<SeriesChartType>(new SeriesChartType[] 
            { 
                SeriesChartType.Bar, 
                SeriesChartType.Candlestick,
                SeriesChartType.Column,
                SeriesChartType.StackedBar, 
                SeriesChartType.StackedBar100,
                SeriesChartType.StackedColumn , 
                SeriesChartType.StackedColumn100, 
                SeriesChartType.Stock,
                SeriesChartType.BoxPlot,
                SeriesChartType.ErrorBar,
                SeriesChartType.RangeBar,
                SeriesChartType.RangeColumn

                
            }));
            _propertyChartTypeTable.Add("PriceUpColor", new List<SeriesChartType>(new SeriesChartType[] 
            { 
                SeriesChartType.Candlestick ,
                SeriesChartType.PointAndFigure,
                SeriesChartType.Kagi,
                SeriesChartType.Renko,
                SeriesChartType.ThreeLineBreak


            }));

            _propertyChartTypeTable.Add("PriceDownColor", new List<SeriesChartType>(new SeriesChartType[] 
            { 
                SeriesChartType.Candlestick 


            }));
            _propertyChartTypeTable.Add("LabelValueType", new List<SeriesChartType>(new SeriesChartType[] 
            { 
                SeriesChartType.Stock, 
                SeriesChartType.Candlestick


            }));
            _propertyChartTypeTable.Add("OpenCloseStyle", new List<SeriesChartType>(new SeriesChartType[] 
            {       SeriesChartType.Stock
                    


            }));

            _propertyChartTypeTable.Add("ShowOpenClose", new List<SeriesChartType>(new SeriesChartType[] 
            {       SeriesChartType.Stock 
            }));
            _propertyChartTypeTable.Add("BubbleScaleMin", new List<SeriesChartType>(new SeriesChartType[] 
            {      
                SeriesChartType.Bubble
            }));
            _propertyChartTypeTable.Add("BubbleScaleMax", new List<SeriesChartType>(new SeriesChartType[] 
            {      
                SeriesChartType.Bubble
            }));
            _propertyChartTypeTable.Add("BubbleMaxSize", new List<SeriesChartType>(new SeriesChartType[] 
            {      
                SeriesChartType.Bubble
            }));
            _propertyChartTypeTable.Add("BubbleMinSize", new List<SeriesChartType>(new SeriesChartType[] 
            {      
                SeriesChartType.Bubble
            }));
            _propertyChartTypeTable.Add("BubbleUseSizeForLabel", new List<SeriesChartType>(new SeriesChartType[] 
            {      
                SeriesChartType.Bubble
            }));
            _propertyChartTypeTable.Add("PieDrawingStyle", new List<SeriesChartType>(new SeriesChartType[] 
            {      
                SeriesChartType.Pie,
                SeriesChartType.Doughnut
            }));
            _propertyChartTypeTable.Add("CollectedThreshold", new List<SeriesChartType>(new SeriesChartType[] 
            {      
                SeriesChartType.Pie,
                SeriesChartType.Doughnut
            }));
            _propertyChartTypeTable.Add("CollectedThresholdUsePercent", new List<SeriesChartType>(new SeriesChartType[] 
            {      
                SeriesChartType.Pie,
                SeriesChartType.Doughnut
            }));
            _propertyChartTypeTable.Add("CollectedSliceExploded", new List<SeriesChartType>(new SeriesChartType[] 
            {      
                SeriesChartType.Pie,
                SeriesChartType.Doughnut
            }));
            _propertyChartTypeTable.Add("CollectedLabel", new List<SeriesChartType>(new SeriesChartType[] 
            {      
                SeriesChartType.Pie,
                SeriesChartType.Doughnut
            }));
            _propertyChartTypeTable.Add("CollectedLegendText", new List<SeriesChartType>(new SeriesChartType[] 
            {      
                SeriesChartType.Pie,
                SeriesChartType.Doughnut
            }));
            _propertyChartTypeTable.Add("CollectedColor", new List<SeriesChartType>(new SeriesChartType[] 
            {      
                SeriesChartType.Pie,
                SeriesChartType.Doughnut
            }));
            _propertyChartTypeTable.Add("PieStartAngle", new List<SeriesChartType>(new SeriesChartType[] 
            {      
                SeriesChartType.Pie,
                SeriesChartType.Doughnut
            }));
            _propertyChartTypeTable.Add("LabelsRadialLineSize", new List<SeriesChartType>(new SeriesChartType[] 
            {      
                SeriesChartType.Pie,
                SeriesChartType.Doughnut
            }));
            _propertyChartTypeTable.Add("LabelsHorizontalLineSize", new List<SeriesChartType>(new SeriesChartType[] 
            {      
                SeriesChartType.Pie,
                SeriesChartType.Doughnut
            }));
            _propertyChartTypeTable.Add("PieLabelStyle", new List<SeriesChartType>(new SeriesChartType[] 
            {      
                SeriesChartType.Pie,
                SeriesChartType.Doughnut
            }));
            _propertyChartTypeTable.Add("MinimumRelativePieSize", new List<SeriesChartType>(new SeriesChartType[] 
            {      
                SeriesChartType.Pie,
                SeriesChartType.Doughnut
            }));
            _propertyChartTypeTable.Add("LabelLineSize3D", new List<SeriesChartType>(new SeriesChartType[] 
            {      
                SeriesChartType.Pie,
                SeriesChartType.Doughnut
            }));
            _propertyChartTypeTable.Add("PieLineColor", new List<SeriesChartType>(new SeriesChartType[] 
            {      
                SeriesChartType.Pie,
                SeriesChartType.Doughnut
            }));
            _propertyChartTypeTable.Add("DoughnutRadius", new List<SeriesChartType>(new SeriesChartType[] 
            {      
                SeriesChartType.Pie,
                SeriesChartType.Doughnut
            }));
            _propertyChartTypeTable.Add("LabelStyle", new List<SeriesChartType>(new SeriesChartType[] 
            {SeriesChartType.Column,   
                SeriesChartType.Bubble,
                SeriesChartType.Line       ,
                SeriesChartType.Spline     ,
                SeriesChartType.StepLine   ,    
                SeriesChartType.Area       ,
                SeriesChartType.SplineArea,     
                SeriesChartType.Range       ,
                SeriesChartType.SplineRange,   
                SeriesChartType.Radar      ,     
                SeriesChartType.Polar
            }));
            _propertyChartTypeTable.Add("ShowMarkerLines", new List<SeriesChartType>(new SeriesChartType[] 
            {      
                SeriesChartType.Line       ,
                SeriesChartType.Spline     ,
                SeriesChartType.StepLine   ,   
                SeriesChartType.Area       ,
                SeriesChartType.SplineArea,    
                SeriesChartType.Range       ,
                SeriesChartType.SplineRange   
            }));
            _propertyChartTypeTable.Add("LineTension", new List<SeriesChartType>(new SeriesChartType[] 
            {      
            SeriesChartType.Spline,     
            SeriesChartType.SplineArea,   
            SeriesChartType.SplineRange  
            }));
            _propertyChartTypeTable.Add("PixelPointDepth", new List<SeriesChartType>(new SeriesChartType[] 
            {      
                SeriesChartType.Area         ,
                SeriesChartType.Bar          ,
                SeriesChartType.Bubble       ,
                SeriesChartType.Candlestick  ,
                SeriesChartType.Column       ,
                SeriesChartType.Line       ,
                SeriesChartType.Spline     ,
                SeriesChartType.SplineArea,
                SeriesChartType.StackedArea  ,
                SeriesChartType.StackedArea100,
                SeriesChartType.StackedBar ,
                SeriesChartType.StackedBar100,
                SeriesChartType.StackedColumn,
                SeriesChartType.StackedColumn100,
                SeriesChartType.StepLine     ,
                SeriesChartType.Stock        ,
                SeriesChartType.ThreeLineBreak,
                SeriesChartType.BoxPlot      ,
                SeriesChartType.ErrorBar     ,
                SeriesChartType.RangeBar     ,
                SeriesChartType.Kagi         ,
                SeriesChartType.PointAndFigure,            
                SeriesChartType.Range       ,
                SeriesChartType.RangeColumn  ,          
                SeriesChartType.Renko        ,
                SeriesChartType.SplineRange,  
                SeriesChartType.FastLine
             }));
            _propertyChartTypeTable.Add("PixelPointGapDepth", new List<SeriesChartType>(new SeriesChartType[] 
            {      
                SeriesChartType.Area         ,
                SeriesChartType.Bar          ,
                SeriesChartType.Bubble       ,
                SeriesChartType.Candlestick  ,
                SeriesChartType.Column       ,
                SeriesChartType.Line       ,
                SeriesChartType.Spline     ,
                SeriesChartType.SplineArea,
                SeriesChartType.StackedArea  ,
                SeriesChartType.StackedArea100,
                SeriesChartType.StackedBar ,
                SeriesChartType.StackedBar100,
                SeriesChartType.StackedColumn,
                SeriesChartType.StackedColumn100,
                SeriesChartType.StepLine     ,
                SeriesChartType.Stock        ,
                SeriesChartType.ThreeLineBreak,
                SeriesChartType.BoxPlot      ,
                SeriesChartType.ErrorBar     ,
                SeriesChartType.RangeBar     ,
                SeriesChartType.Kagi         ,
                SeriesChartType.PointAndFigure,            
                SeriesChartType.Range       ,
                SeriesChartType.RangeColumn  ,          
                SeriesChartType.Renko        ,
                SeriesChartType.SplineRange,  
                SeriesChartType.FastLine
             }));
            _propertyChartTypeTable.Add("AreaDrawingStyle", new List<SeriesChartType>(new SeriesChartType[] 
            {      
                SeriesChartType.Polar,
                SeriesChartType.Radar
             }));
            _propertyChartTypeTable.Add("CircularLabelsStyle", new List<SeriesChartType>(new SeriesChartType[] 
            {      
                SeriesChartType.Polar,
                SeriesChartType.Radar
             }));
            _propertyChartTypeTable.Add("PolarDrawingStyle", new List<SeriesChartType>(new SeriesChartType[] 
            {      
                SeriesChartType.Polar
             }));
            _propertyChartTypeTable.Add("RadarDrawingStyle", new List<SeriesChartType>(new SeriesChartType[] 
            {      
                SeriesChartType.Radar
             }));
            _propertyChartTypeTable.Add("BoxPlotPercentile", new List<SeriesChartType>(new SeriesChartType[] 
            {      
                SeriesChartType.BoxPlot
             }));
            _propertyChartTypeTable.Add("BoxPlotWhiskerPercentile", new List<SeriesChartType>(new SeriesChartType[] 
            {      
                SeriesChartType.BoxPlot
             }));
            _propertyChartTypeTable.Add("BoxPlotShowAverage", new List<SeriesChartType>(new SeriesChartType[] 
            {      
                SeriesChartType.BoxPlot
             }));
            _propertyChartTypeTable.Add("BoxPlotShowMedian", new List<SeriesChartType>(new SeriesChartType[] 
            {      
                SeriesChartType.BoxPlot
             }));
            _propertyChartTypeTable.Add("BoxPlotShowUnusualValues", new List<SeriesChartType>(new SeriesChartType[] 
            {      
                SeriesChartType.BoxPlot
             }));
            _propertyChartTypeTable.Add("BoxPlotSeries", new List<SeriesChartType>(new SeriesChartType[] 
            {      
                SeriesChartType.BoxPlot
             }));
            _propertyChartTypeTable.Add("ErrorBarStyle", new List<SeriesChartType>(new SeriesChartType[] 
            {      
                SeriesChartType.ErrorBar
             }));
            _propertyChartTypeTable.Add("ErrorBarCenterMarkerStyle", new List<SeriesChartType>(new SeriesChartType[] 
            {      
                SeriesChartType.ErrorBar
             }));
            _propertyChartTypeTable.Add("ErrorBarSeries", new List<SeriesChartType>(new SeriesChartType[] 
            {      
                SeriesChartType.ErrorBar
             }));
            _propertyChartTypeTable.Add("ErrorBarType", new List<SeriesChartType>(new SeriesChartType[] 
            {      
                SeriesChartType.ErrorBar
             }));
            _propertyChartTypeTable.Add("UsedYValueHigh", new List<SeriesChartType>(new SeriesChartType[] 
            {      
                SeriesChartType.PointAndFigure
             }));
            _propertyChartTypeTable.Add("UsedYValueLow", new List<SeriesChartType>(new SeriesChartType[] 
            {      
                SeriesChartType.PointAndFigure
             }));
            _propertyChartTypeTable.Add("BoxSize", new List<SeriesChartType>(new SeriesChartType[] 
            {      
                 SeriesChartType.PointAndFigure,
                 SeriesChartType.Renko
             }));
            _propertyChartTypeTable.Add("ProportionalSymbols", new List<SeriesChartType>(new SeriesChartType[] 
            {      
                 SeriesChartType.PointAndFigure
             }));
            _propertyChartTypeTable.Add("ReversalAmount", new List<SeriesChartType>(new SeriesChartType[] 
            {      
                 SeriesChartType.PointAndFigure,
                 SeriesChartType.Kagi
             }));
            _propertyChartTypeTable.Add("UsedYValue", new List<SeriesChartType>(new SeriesChartType[] 
            {      
                 SeriesChartType.Kagi,
                 SeriesChartType.Renko, 
                 SeriesChartType.ThreeLineBreak
             }));
            _propertyChartTypeTable.Add("NumberOfLinesInBreak", new List<SeriesChartType>(new SeriesChartType[] 
            {      
                 SeriesChartType.ThreeLineBreak
             }));
            _propertyChartTypeTable.Add("FunnelLabelStyle", new List<SeriesChartType>(new SeriesChartType[] 
            {
                SeriesChartType.Funnel
            }));
            _propertyChartTypeTable.Add("FunnelNeckWidth", new List<SeriesChartType>(new SeriesChartType[] 
            {
                SeriesChartType.Funnel
            }));
            _propertyChartTypeTable.Add("FunnelNeckHeight", new List<SeriesChartType>(new SeriesChartType[] 
            {
                SeriesChartType.Funnel
            }));
            _propertyChartTypeTable.Add("FunnelMinPointHeight", new List<SeriesChartType>(new SeriesChartType[] 
            {
                SeriesChartType.Funnel
            }));
            _propertyChartTypeTable.Add("Funnel3DRotationAngle", new List<SeriesChartType>(new SeriesChartType[] 
            {
                SeriesChartType.Funnel
            }));
            _propertyChartTypeTable.Add("FunnelPointGap", new List<SeriesChartType>(new SeriesChartType[] 
            {
                SeriesChartType.Funnel
            }));
            _propertyChartTypeTable.Add("Funnel3DDrawingStyle", new List<SeriesChartType>(new SeriesChartType[] 
            {
                SeriesChartType.Funnel
            }));
            _propertyChartTypeTable.Add("FunnelStyle", new List<SeriesChartType>(new SeriesChartType[] 
            {
                SeriesChartType.Funnel
            }));
            _propertyChartTypeTable.Add("FunnelInsideLabelAlignment", new List<SeriesChartType>(new SeriesChartType[] 
            {
                SeriesChartType.Funnel
            }));
            _propertyChartTypeTable.Add("FunnelOutsideLabelPlacement", new List<SeriesChartType>(new SeriesChartType[] 
            {
                SeriesChartType.Funnel
            }));

            _propertyChartTypeTable.Add("CalloutLineColor", new List<SeriesChartType>(new SeriesChartType[] 
            {
                SeriesChartType.Funnel,
                SeriesChartType.Pyramid
            }));
            _propertyChartTypeTable.Add("PyramidLabelStyle", new List<SeriesChartType>(new SeriesChartType[] 
            {
                SeriesChartType.Pyramid
            }));
            _propertyChartTypeTable.Add("PyramidMinPointHeight", new List<SeriesChartType>(new SeriesChartType[] 
            {
                SeriesChartType.Pyramid
            }));
            _propertyChartTypeTable.Add("Pyramid3DRotationAngle", new List<SeriesChartType>(new SeriesChartType[] 
            {
                SeriesChartType.Pyramid
            }));
            _propertyChartTypeTable.Add("PyramidPointGap", new List<SeriesChartType>(new SeriesChartType[] 
            {
                SeriesChartType.Pyramid
            }));
            _propertyChartTypeTable.Add("Pyramid3DDrawingStyle", new List<SeriesChartType>(new SeriesChartType[] 
            {
                SeriesChartType.Pyramid
            }));
            _propertyChartTypeTable.Add("PyramidInsideLabelAlignment", new List<SeriesChartType>(new SeriesChartType[] 
            {
                SeriesChartType.Pyramid
            }));
            _propertyChartTypeTable.Add("PyramidOutsideLabelPlacement", new List<SeriesChartType>(new SeriesChartType[] 
            {
                SeriesChartType.Pyramid
            }));
            _propertyChartTypeTable.Add("PyramidValueType", new List<SeriesChartType>(new SeriesChartType[] 
            {
                SeriesChartType.Pyramid
            }));
        }

        /// <summary>
        /// Проверяет, поддерживает ли свойство с данным именем конкретный тип серии
        /// </summary>
        /// <param name="Name">Имя свойства</param>
        /// <returns>true, если определенный тип серии поддерживается свойством скрестным ею, false - в противном случае</returns>
        public bool IsPropertySupported(string Name)
        {
            // Unknown names return false. The check uses the series' current ChartType, so the
            // result changes when the chart type changes.
            return _propertyChartTypeTable.ContainsKey(Name) && (_propertyChartTypeTable[Name].IndexOf(_source.ChartType) > -1);
        }

        /// <summary>
        /// <para>Gets or sets the drawing style for data points drawn side by side.</para>
        /// </summary>
        [GarteTo.Reporting.MSChart.ChartModel.Design.Attributes.Support2D]
        [GarteTo.Reporting.MSChart.ChartModel.Design.Attributes.Support3D]
        [Browsable(true)]
        [DefaultValue(ExtendedEnable.Auto)]
        public ExtendedEnable DrawSideBySide
        {
            get { return (ExtendedEnable)GetEnumValue(typeof(ExtendedEnable), "DrawSideBySide", ExtendedEnable.Auto); }
            set { SetValue("DrawSideBySide", value); }
        }
        /// <summary>
        /// <para>Gets or sets the method used to calculate the value of an empty data point.</para>
        /// </summary>
        [GarteTo.Reporting.MSChart.ChartModel.Design.Attributes.Support3D]
        [GarteTo.Reporting.MSChart.ChartModel.Design.Attributes.Support2D]
        [Browsable(true)]
        [DefaultValue(EmptyPointValueTypes.Average)]
        public EmptyPointValueTypes EmptyPointValue
        {
            get { return (EmptyPointValueTypes)GetEnumValue(typeof(EmptyPointValueTypes), "EmptyPointValue", EmptyPointValueTypes.Average); }
            set { SetValue("EmptyPointValue", value); }
        }
        /// <summary>
        /// <para>Gets or sets the horizontal position of the data point labels within or outside 
        /// a chart area. The position applies to the StackedBar, StackedBar100 and RangeBar 
        /// chart types.</para>
        /// </summary>
        [GarteTo.Reporting.MSChart.ChartModel.Design.Attributes.Support2D]
        [GarteTo.Reporting.MSChart.ChartModel.Design.Attributes.Support3D]
        [Browsable(true)]
        [DefaultValue(HorizontalPosition.Center)]
        public HorizontalPosition BarLabelStyle
        {
            get { return (HorizontalPosition)GetEnumValue(typeof(HorizontalPosition), "BarLabelStyle", HorizontalPosition.Center); }
            set { SetValue("BarLabelStyle", value); }

        }
        /// <summary>
        /// <para>Gets or sets the horizontal position of the data point labels within or outside 
        /// a chart area. The position applies to the Bar chart types.</para>
        /// </summary>
        [Browsable(true)]
        [DefaultValue(HorizontalPosition.Outside)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DisplayName("BarLabelStyle")]
        [GarteTo.Reporting.MSChart.ChartModel.Design.Attributes.Support2D]
        [GarteTo.Reporting.MSChart.ChartModel.Design.Attributes.Support3D]
        public HorizontalPosition BarLabelStyleBar
        {
            // This property shares the series key "BarLabelStyle" with the BarLabelStyle property,
            // so both edit one stored value. Its table entry "BarLabelStyleBar" limits it to Bar
            // series, and it falls back to Outside instead of Center when the value is empty.
            get { return (HorizontalPosition)GetEnumValue(typeof(HorizontalPosition), "BarLabelStyle", HorizontalPosition.Outside); }
            set { SetValue("BarLabelStyle", value); }

        }





        /// <summary>
        /// <para>Gets or sets the name of the stacked group the series belongs to. The group name applies to StackedBar , StackedBar100, StackedColumn 
        /// and StackedColumn100 chart types.</para>
        /// </summary>
        [GarteTo.Reporting.MSChart.ChartModel.Design.Attributes.Support2D]
        [GarteTo.Reporting.MSChart.ChartModel.Design.Attributes.Support3D]
        [Browsable(true)]
        [DefaultValue("")]
        public string StackedGroupName
        {
            // Returns the raw value, which may be null or empty when the setting was never set.
            get { return GetValue("StackedGroupName"); }
            set { SetValue("StackedGroupName", value); }
        }
        /// <summary>
        /// <para>Gets or sets the shape of the bar or column chart type. The drawing style applies 
        /// to the Bar, Column, StackedBar, StackedBar100, StackedColumn, StackedColumn100, 
        /// RangeBar, and RangeColumn chart types.</para>
        /// </summary>
        [GarteTo.Reporting.MSChart.ChartModel.Design.Attributes.Support2D]
        [GarteTo.Reporting.MSChart.ChartModel.Design.Attributes.Support3D]
        [Browsable(true)]
        [DefaultValue(BarDrawingStyle.Default)]
        public BarDrawingStyle DrawingStyle
        {
            get { return (BarDrawingStyle)GetEnumValue(typeof(BarDrawingStyle), "DrawingStyle", BarDrawingStyle.Default); }
            set { SetValue("DrawingStyle", value); }
        }
        /// <summary>
        /// <para>Gets or sets the relative width of data points.</para>
        /// </summary>
        [Browsable(true)]
        [GarteTo.Reporting.MSChart.ChartModel.Design.Attributes.Support2D]
        [GarteTo.Reporting.MSChart.ChartModel.Design.Attributes.Support3D]
        [DefaultValue(0.8)]

        public float PointWidth
        {
            get { return GetFloat("PointWidth", 0.8f); }
            set
            {
                // Clamped to 0..2, for example 2.5 is stored as 2 and -1 as 0.
                if (value < 0)
                    value = 0;

                if (value > 2)
                    value = 2;

                SetValue("PointWidth", value);
            }
        }
        /// <summary>
        /// <para>Gets or sets the absolute width of data points.</para>
        /// </summary>
        [GarteTo.Reporting.MSChart.ChartModel.Design.Attributes.Support2D]
        [GarteTo.Reporting.MSChart.ChartModel.Design.Attributes.Support3D]
        [Browsable(true)]
        [DefaultValue(0)]
        public int PixelPointWidth
        {
            get { return GetInt("PixelPointWidth", 0); }
            set
            {
                // Negative pixel widths are stored as 0. There is no upper bound.
                if (value < 0)
                    value = 0;

                SetValue("PixelPointWidth", value);
            }
        }

        /// <summary>
        /// <para>Gets or sets a minimum width of a bar or a column data point plotted in pixels.</para>
        /// </summary>
        [Browsable(true)]
        [DefaultValue(0)]
        [GarteTo.Reporting.MSChart.ChartModel.Design.Attributes.Support2D]
        [GarteTo.Reporting.MSChart.ChartModel.Design.Attributes.Support3D]
        public int MinPixelPointWidth
        {
            get { return GetInt("MinPixelPointWidth", 0); }
            set
            {
                if (value < 0)
                    value = 0;

                SetValue("MinPixelPointWidth", value);
            }
        }
        /// <summary>
        /// <para>Gets or sets a maximum width of a bar or a column data point plotted in pixels.</para>
        /// </summary>
        [Browsable(true)]
        [DefaultValue(0)]
        [GarteTo.Reporting.MSChart.ChartModel.Design.Attributes.Support3D]
        [GarteTo.Reporting.MSChart.ChartModel.Design.Attributes.Support2D]
        public int MaxPixelPointWidth
        {
            get { return GetInt("MaxPixelPointWidth", 0); }
            set
            {
                if (value < 0)
                    value = 0;

                SetValue("MaxPixelPointWidth", value);
            }
        }
        /// <summary>
        /// <para>Gets or sets the drawing color of the high value marker. The PriceUpColor property
        /// applies to the Candlestick, PointAndFigure, Kagi, Renko, and ThreeLineBreak chart types.</para>
        /// </summary>
        [Browsable(true)]
        [DefaultValue(typeof(Color), "Empty")]
        [GarteTo.Reporting.MSChart.ChartModel.Design.Attributes.Support3D]
        [GarteTo.Reporting.MSChart.ChartModel.Design.Attributes.Support2D]
        public Color PriceUpColor
        {
            get { return GetColor("PriceUpColor", Color.Empty); }
            set
            {
                SetColor("PriceUpColor", value);
            }
        }
        /// <summary>
        /// <para>Gets or sets the drawing color of the low value marker. The PriceDownColor property
        /// applies to the Candlestick chart type.</para>
        /// </summary>
        [DefaultValue(typeof(Color), "Empty")]
        [Browsable(true)]
        [GarteTo.Reporting.MSChart.ChartModel.Design.Attributes.Support3D]
        [GarteTo.Reporting.MSChart.ChartModel.Design.Attributes.Support2D]
        public Color PriceDownColor
        {
            get { return GetColor("PriceDownColor", Color.Empty); }
            set
            {
                SetColor("PriceDownColor", value);
            }
        }
        /// <summary>
        /// <para>Gets or sets the value type for the label. The label value type applies 
        /// to the Stock, and Candlestick chart types.</para>
        /// </summary>
        [GarteTo.Reporting.MSChart.ChartModel.Design.Attributes.Support3D]
        [GarteTo.Reporting.MSChart.ChartModel.Design.Attributes.Support2D]
        [Browsable(true)]
        [DefaultValue(StockValueTypes.Close)]
        public StockValueTypes LabelValueType
        {
            get { return (StockValueTypes)GetEnumValue(typeof(StockValueTypes), "LabelValueType", StockValueTypes.Close); }
            set { SetValue("LabelValueType", value); }

        }

        /// <summary>
        /// <para>Gets or sets a type of the opening or closing mark for a Stock chart type.</para>
        /// </summary>
        [GarteTo.Reporting.MSChart.ChartModel.Design.Attributes.Support3D]
        [GarteTo.Reporting.MSChart.ChartModel.Design.Attributes.Support2D]
        [Browsable(true)]
        [DefaultValue(StockMarkStyle.Line)]
        public StockMarkStyle OpenCloseStyle
        {
            get { return (StockMarkStyle)GetEnumValue(typeof(StockMarkStyle), "OpenCloseStyle", StockMarkStyle.Line); }
            set { SetValue("OpenCloseStyle", value); }

        }
        /// <summary>
        /// <para>Gets or sets the open or close value visibility property for a Stock chart type.</para>
        /// </summary>
        [GarteTo.Reporting.MSChart.ChartModel.Design.Attributes.Support3D]
        [GarteTo.Reporting.MSChart.ChartModel.Design.Attributes.Support2D]
        [Browsable(true)]
        [DefaultValue(OpenClose.Both)]
        public OpenClose ShowOpenClose
        {
            get { return (OpenClose)GetEnumValue(typeof(OpenClose), "ShowOpenClose", OpenClose.Both); }
            set { SetValue("ShowOpenClose", value); }

        }
        /// <summary>
        /// <para>Gets or sets the range minimum value for the bubble sizes. The bubble scale 
        /// minimum applies to type Bubble.</para>
        /// </summary>
        [Browsable(true)]
        [DefaultValue(0f)]
        [GarteTo.Reporting.MSChart.ChartModel.Design.Attributes.Support2D]
        [GarteTo.Reporting.MSChart.ChartModel.Design.Attributes.Support3D]
        public float BubbleScaleMin
        {
            get { return GetFloat("BubbleScaleMin", 0f); }
            set
            {
                SetValue("BubbleScaleMin", value);
            }

        }
        /// <summary>
        /// <para>Gets or sets the range maximum value for the bubble sizes. The bubble scale 
        /// maximum applies to type Bubble.</para>
        /// </summary>
        [GarteTo.Reporting.MSChart.ChartModel.Design.Attributes.Support2D]
        [GarteTo.Reporting.MSChart.ChartModel.Design.Attributes.Support3D]
        [Browsable(true)]
        [DefaultValue(0f)]
        public float BubbleScaleMax
        {
            get { return GetFloat("BubbleScaleMax", 0f); }
            set
            {
                SetValue("BubbleScaleMax", value);
            }

        }
        /// <summary>
        /// <para>Gets or sets the maximum bubble size (in percents) when drawing a Bubble chart type.</para>
        /// </summary>
        [GarteTo.Reporting.MSChart.ChartModel.Design.Attributes.Support3D]
        [GarteTo.Reporting.MSChart.ChartModel.Design.Attributes.Support2D]
        [Browsable(true)]
        [DefaultValue(15f)]
        public float BubbleMaxSize
        {
            get { return GetFloat("BubbleMaxSize", 15f); }
            set
            {
                // Clamped to 0..100 percent. Nothing enforces BubbleMinSize being at most
                // BubbleMaxSize.
                if (value < 0)
                    value = 0;

                if (value > 100)
                    value = 100;

                SetValue("BubbleMaxSize", value);
            }

        }
        /// <summary>
        /// <para>Gets or sets the minimum bubble size (in percents) when drawing a Bubble chart 
        /// type.</para>
        /// </summary>
        [Browsable(true)]
        [DefaultValue(3f)]
        [GarteTo.Reporting.MSChart.ChartModel.Design.Attributes.Support3D]
        [GarteTo.Reporting.MSChart.ChartModel.Design.Attributes.Support2D]
        public float BubbleMinSize
        {
            get { return GetFloat("BubbleMinSize", 3f); }
            set
            {
                if (value < 0)
                    value = 0;

                if (value > 100)
                    value = 100;

                SetValue("BubbleMinSize", value);
            }
        }
        /// <summary>
        /// <para>Gets or sets a value that specifies whether the bubble labels are drawn using 
        /// a size as the source of data. The bubble label size applies to the Bubble chart types.</para>
        /// </summary>
        [Browsable(true)]
        [DefaultValue(false)]
        [GarteTo.Reporting.MSChart.ChartModel.Design.Attributes.Support3D]
        [GarteTo.Reporting.MSChart.ChartModel.Design.Attributes.Support2D]
        public bool BubbleUseSizeForLabel
        {
            get { return GetBool("BubbleUseSizeForLabel", false); }
            set
            {
                SetValue("BubbleUseSizeForLabel", value);
            }

        }
        /// <summary>
        /// <para>Gets or sets the style in which the slices of the Pie chart drawn.</para>
        /// </summary>
        [GarteTo.Reporting.MSChart.ChartModel.Design.Attributes.Support2D]
        [Browsable(true)]
        [DefaultValue(PieDrawingStyle.Default)]
        public PieDrawingStyle PieDrawingStyle
        {
            get { return (PieDrawingStyle)GetEnumValue(typeof(PieDrawingStyle), "PieDrawingStyle", PieDrawingStyle.Default); }
            set { SetValue("PieDrawingStyle", value); }
        }
        /// <summary>
        /// <para>Gets or sets the value used to group small slices into one combined slice. The 
        /// grouping threshold applies to the Pie and Doughnut chart types.</para>
        /// </summary>
        [GarteTo.Reporting.MSChart.ChartModel.Design.Attributes.Support2D]
        [GarteTo.Reporting.MSChart.ChartModel.Design.Attributes.Support3D]
        [Browsable(true)]
        [DefaultValue(0f)]
        public double CollectedThreshold
        {
            get { return GetDouble("CollectedThreshold", 0); }
            set
            {
                // Negative thresholds are stored as 0.
                if (value < 0)
                    value = 0;

                if (value > double.MaxValue)
                    value = double.MaxValue;

                SetValue("CollectedThreshold", value);
            }
        }
        /// <summary>
        /// <para>Gets or sets a Boolean value that determines whether the value of the threshold 
        /// property is a value measured in percents or as an absolute value. The collected threshold 
        /// uses percent applies to the Pie and Doughnut chart types.</para>
        /// </summary>
        [Browsable(true)]
        [DefaultValue(true)]
        [GarteTo.Reporting.MSChart.ChartModel.Design.Attributes.Support2D]
        [GarteTo.Reporting.MSChart.ChartModel.Design.Attributes.Support3D]
        public bool CollectedThresholdUsePercent
        {
            get { return GetBool("CollectedThresholdUsePercent", true); }
            set
            {
                SetValue("CollectedThresholdUsePercent", value);
            }

        }
        /// <summary>
        /// <para>Gets or sets a Boolean value that determines whether the slice is exploded out of 
        /// the collected series.</para>
        /// </summary>
        [GarteTo.Reporting.MSChart.ChartModel.Design.Attributes.Support3D]
        [GarteTo.Reporting.MSChart.ChartModel.Design.Attributes.Support2D]
        [Browsable(true)]
        [DefaultValue(false)]
        public bool CollectedSliceExploded
        {
            get { return GetBool("CollectedSliceExploded", false); }
            set
            {
                SetValue("CollectedSliceExploded", value);
            }

        }
        /// <summary>
        /// <para>Gets or sets a custom data point label inside of a collected slice. </para>
        /// </summary>
        [GarteTo.Reporting.MSChart.ChartModel.Design.Attributes.Support3D]
        [GarteTo.Reporting.MSChart.ChartModel.Design.Attributes.Support2D]
        [Browsable(true)]
        [DefaultValue("")]
        public string CollectedLabel
        {

            get { return GetValue("CollectedLabel"); }
            set
            {
                SetValue("CollectedLabel", value);
            }

        }

        /// <summary>
        /// <para>Gets or sets text that is shown in legend when the slice is collected. </para>
        /// </summary>
        [GarteTo.Reporting.MSChart.ChartModel.Design.Attributes.Support2D]
        [GarteTo.Reporting.MSChart.ChartModel.Design.Attributes.Support3D]
        [Browsable(true)]
        [DefaultValue("Other")]
        public string CollectedLegendText
        {
            get { return GetValue("CollectedLegendText", "Other"); }
            set
            {
                SetValue("CollectedLegendText", value);
            }

        }
        /// <summary>
        /// <para>Gets or sets the color of a collected slice.</para> 
        /// </summary>
        [GarteTo.Reporting.MSChart.ChartModel.Design.Attributes.Support3D]
        [GarteTo.Reporting.MSChart.ChartModel.Design.Attributes.Support2D]
        [Browsable(true)]
        [DefaultValue(typeof(Color), "Empty")]
        public Color CollectedColor
        {
            get { return GetColor("CollectedColor", Color.Empty); }
            set
            {
                SetColor("CollectedColor", value);
            }
        }
        /// <summary>
        /// <para>Gets or sets the angle of the starting point of the first pie slice.</para>
        /// </summary>
        [Browsable(true)]
        [DefaultValue(0)]
        [GarteTo.Reporting.MSChart.ChartModel.Design.Attributes.Support3D]
        [GarteTo.Reporting.MSChart.ChartModel.Design.Attributes.Support2D]
        public int PieStartAngle
        {
            get { return GetInt("PieStartAngle", 0); }
            set
            {
                // Clamped to 0..360, so -90 is stored as 0 rather than wrapped to 270.
                if (value < 0)
                    value = 0;
                if (value > 360)
                    value = 360;

                SetValue("PieStartAngle", value);
            }
        }
        /// <summary>
        /// <para>Gets or sets the size of the line that joins the slice of a Pie/Doughnut chart 
        /// with the slice label.</para> 
        /// </summary>
        [Browsable(true)]
        [DefaultValue(1f)]
        [GarteTo.Reporting.MSChart.ChartModel.Design.Attributes.Support2D]
        public float LabelsRadialLineSize
        {

            get { return GetFloat("LabelsRadialLineSize", 1f); }
            set
            {
                if (value < 0)
                    value = 0;

                if (value > 100)
                    value = 100;

                SetValue("LabelsRadialLineSize", value);
            }
        }
        /// <summary>
        /// <para>Gets or sets the length of the line that joins the slice of a Pie/Doughnut chart 
        /// with the slice label.</para> 
        /// </summary>
        [GarteTo.Reporting.MSChart.ChartModel.Design.Attributes.Support2D]
        [Browsable(true)]
        [DefaultValue(1f)]
        public float LabelsHorizontalLineSize
        {
            get { return GetFloat("LabelsHorizontalLineSize", 1f); }
            set
            {
                if (value < 0)
                    value = 0;

                if (value > 100)
                    value = 100;

                SetValue("LabelsHorizontalLineSize", value);
            }

        }
        /// <summary>
        /// <para>Gets or sets the positioning of the Pie or Doughnut data point labels. </para>
        /// </summary>
        [GarteTo.Reporting.MSChart.ChartModel.Design.Attributes.Support2D]
        [Browsable(true)]
        [DefaultValue(PieLabelStyle.Inside)]
        [GarteTo.Reporting.MSChart.ChartModel.Design.Attributes.Support3D]
        public PieLabelStyle PieLabelStyle
        {
            get { return (PieLabelStyle)GetEnumValue(typeof(PieLabelStyle), "PieLabelStyle", PieLabelStyle.Inside); }
            set { SetValue("PieLabelStyle", value); }
        }

        /// <summary>
        /// <para>Gets or sets the size of the smallest pie/doughnut relative to its standard size 
        /// (in percents).</para>
        /// </summary>
        [Browsable(true)]
        [DefaultValue(30f)]
        [GarteTo.Reporting.MSChart.ChartModel.Design.Attributes.Support3D]
        [GarteTo.Reporting.MSChart.ChartModel.Design.Attributes.Support2D]
        public float MinimumRelativePieSize
        {
            get { return GetFloat("MinimumRelativePieSize", 30f); }
            set
            {
                // The lower bound is 30, not 0, so 10 is stored as 30.
                if (value < 30)
                    value = 30;

                if (value > 100)
                    value = 100;

                SetValue("MinimumRelativePieSize", value);
            }

        }
        /// <summary>
        /// <para>Gets or sets the size of the line that joins the Pie/Doughnut chart when rendered 
        /// in 3D.</para> 
        /// </summary>
        [Browsable(true)]
        [DefaultValue(100f)]
        [DisplayName("3DLabelLineSize")]
        [GarteTo.Reporting.MSChart.ChartModel.Design.Attributes.Support3D]
        public float LabelLineSize3D
        {
            // The series key is "3DLabelLineSize", which starts with a digit and so cannot be a
            // property name. The table and IsPropertySupported use the property name
            // "LabelLineSize3D" instead.
            get { return GetFloat("3DLabelLineSize", 100f); }
            set
            {
                // Clamped to 30..200, which matches the default of 100.
                if (value < 30)
                    value = 30;
                if (value > 200)
                    value = 200;
                SetValue("3DLabelLineSize", value);
            }

        }

        /// <summary>
        /// <para>Gets or sets the drawing color of Pie/Doughnut type joining line. </para>
        /// </summary>
        [GarteTo.Reporting.MSChart.ChartModel.Design.Attributes.Support2D]
        [Browsable(true)]
        [DefaultValue(typeof(Color), "Empty")]
        [GarteTo.Reporting.MSChart.ChartModel.Design.Attributes.Support3D]
        public Color PieLineColor
        {
            get { return GetColor("PieLineColor", Color.Empty); }
            set
            {
                SetColor("PieLineColor", value);
            }
        }
        /// <summary>
        /// <para>Gets or sets the doughnut radius (in percents).</para>
        /// </summary>
        [Browsable(true)]
        [DefaultValue(60f)]
        [GarteTo.Reporting.MSChart.ChartModel.Design.Attributes.Support2D]
        [GarteTo.Reporting.MSChart.ChartModel.Design.Attributes.Support3D]
        public float DoughnutRadius
        {
            get { return GetFloat("DoughnutRadius", 60f); }
            set
            {
                if (value < 0)
                    value = 0;

                // The upper bound is 99, not 100.
                if (value > 99)
                    value = 99;

                SetValue("DoughnutRadius", value);
            }
        }
        /// <summary>
        /// <para>Gets or sets a value that determines the label style.</para>
        /// </summary>
        [GarteTo.Reporting.MSChart.ChartModel.Design.Attributes.Support3D]
        [Browsable(true)]
        [DefaultValue(LabelStyle.Auto)]
        [GarteTo.Reporting.MSChart.ChartModel.Design.Attributes.Support2D]
        public LabelStyle LabelStyle
        {
            get { return (LabelStyle)GetEnumValue(typeof(LabelStyle), "LabelStyle", LabelStyle.Auto); }
            set { SetValue("LabelStyle", value); }
        }
        /// <summary>
        /// <para>Determines whether to show marker axis lines that join 
        /// the series line markers on a chart.</para>
        /// </summary>
        [GarteTo.Reporting.MSChart.ChartModel.Design.Attributes.Support3D]
        [Browsable(true)]
        [DefaultValue(false)]
        public bool ShowMarkerLines
        {
            get { return GetBool("ShowMarkerLines", false); }
            set
            {
                SetValue("ShowMarkerLines", value);
            }
        }
        /// <summary>
        /// <para>Gets or sets a ratio for automatic calculation of the control points of a Spline. 
        /// The line tension applies to the Spline, SplineArea, and SplineRange chart types.</para>
        /// </summary>
        [Browsable(true)]
        [DefaultValue(0.5f)]
        [GarteTo.Reporting.MSChart.ChartModel.Design.Attributes.Support2D]
        [GarteTo.Reporting.MSChart.ChartModel.Design.Attributes.Support3D]
        public float LineTension
        {
            get { return GetFloat("LineTension", 0.5f); }
            set
            {
                if (value < 0)
                    value = 0;
                if (value > 2)
                    value = 2;
                SetValue("LineTension", value);
            }
        }
        /// <summary>
        /// <para>Gets or sets a dimension of data points in pixels.</para>
        /// </summary>
        [Browsable(true)]
        [DefaultValue(0)]
        [GarteTo.Reporting.MSChart.ChartModel.Design.Attributes.Support3D]
        public int PixelPointDepth
        {
            get { return GetInt("PixelPointDepth", 0); }
            set
            {
                // Clamped to 0..10000 pixels.
                if (value < 0)
                    value = 0;

                if (value > 10000)
                    value = 10000;

                SetValue("PixelPointDepth", value);
            }
        }
        /// <summary>
        /// <para>Gets or sets a gap between data points in pixels.</para>
        /// </summary>
        [Browsable(true)]
        [DefaultValue(0)]
        [GarteTo.Reporting.MSChart.ChartModel.Design.Attributes.Support3D]
        public int PixelPointGapDepth
        {
            get { return GetInt("PixelPointGapDepth", 0); }
            set
            {
                if (value < 0)
                    value = 0;

                if (value > 10000)
                    value = 10000;

                SetValue("PixelPointGapDepth", value);
            }
        }
        /// <summary>
        /// <para>Gets or sets the area drawing style of a Polar or Radar chart type.</para>
        /// </summary>
        [GarteTo.Reporting.MSChart.ChartModel.Design.Attributes.Support2D]
        [GarteTo.Reporting.MSChart.ChartModel.Design.Attributes.Support3D]
        [Browsable(true)]
        [DefaultValue(AreaDrawingStyle.Circle)]
        public AreaDrawingStyle AreaDrawingStyle
        {
            get
            {
                return (AreaDrawingStyle)GetEnumValue(typeof(AreaDrawingStyle), "AreaDrawingStyle", AreaDrawingStyle.Circle);
            }
            set
            {
                SetValue("AreaDrawingStyle", value);
            }
        }
        /// <summary>
        /// <para>Gets or sets the positioning of the radial axis labels within or outside the chart 
        /// area.</para>
        /// </summary>
        [Browsable(true)]
        [DefaultValue(CircularLabelsStyle.Auto)]
        [GarteTo.Reporting.MSChart.ChartModel.Design.Attributes.Support3D]
        [GarteTo.Reporting.MSChart.ChartModel.Design.Attributes.Support2D]
        public CircularLabelsStyle CircularLabelsStyle
        {
            get { return (CircularLabelsStyle)GetEnumValue(typeof(CircularLabelsStyle), "CircularLabelsStyle", CircularLabelsStyle.Auto); }
            set { SetValue("CircularLabelsStyle", value); }
        }
        /// <summary>
        /// Gets or sets the drawing style when using the Polar chart type.
        /// </summary>
        [GarteTo.Reporting.MSChart.ChartModel.Design.Attributes.Support2D]
        [Browsable(true)]
        [DefaultValue(PolarDrawingStyle.Line)]
        [GarteTo.Reporting.MSChart.ChartModel.Design.Attributes.Support3D]
        public PolarDrawingStyle PolarDrawingStyle
        {
            get { return (PolarDrawingStyle)GetEnumValue(typeof(PolarDrawingStyle), "PolarDrawingStyle", PolarDrawingStyle.Line); }
            set { SetValue("PolarDrawingStyle", value); }
        }

        /// <summary>
        /// <para>Gets or sets the drawing style of the Radar chart type.</para>
        /// </summary>
        [GarteTo.Reporting.MSChart.ChartModel.Design.Attributes.Support2D]
        [GarteTo.Reporting.MSChart.ChartModel.Design.Attributes.Support3D]
        [Browsable(true)]
        [DefaultValue(RadarDrawingStyle.Area)]
        public RadarDrawingStyle RadarDrawingStyle
        {
            get { return (RadarDrawingStyle)GetEnumValue(typeof(RadarDrawingStyle), "RadarDrawingStyle", RadarDrawingStyle.Area); }
            set { SetValue("RadarDrawingStyle", value); }
        }
        /// <summary>
        /// Gets or sets the percentile value for the box in the BoxPlot chart type.
        /// </summary>
        [GarteTo.Reporting.MSChart.ChartModel.Design.Attributes.Support3D]
        [GarteTo.Reporting.MSChart.ChartModel.Design.Attributes.Support2D]
        [Browsable(true)]
        [DefaultValue(25f)]
        public float BoxPlotPercentile
        {
            get { return GetFloat("BoxPlotPercentile", 25f); }
            set
            {
                // Clamped to 0..1000.
                if (value < 0)
                    value = 0;

                if (value > 1000)
                    value = 1000;

                SetValue("BoxPlotPercentile", value);
            }
        }
        /// <summary>
        /// <para>Gets or sets the percentile value, which determines a portion of data points 
        /// containing whiskers. The whisker percentile applies to the BoxPlot chart type.</para>
        /// </summary>
        [GarteTo.Reporting.MSChart.ChartModel.Design.Attributes.Support3D]
        [GarteTo.Reporting.MSChart.ChartModel.Design.Attributes.Support2D]
        [Browsable(true)]
        [DefaultValue(10f)]
        public float BoxPlotWhiskerPercentile
        {
            get { return GetFloat("BoxPlotWhiskerPercentile", 10f); }
            set
            {
                if (value < 0)
                    value = 0;
                if (value > 1000)
                    value = 1000;

                SetValue("BoxPlotWhiskerPercentile", value);
            }
        }
        /// <summary>
        /// <para>Determines whether to draw a marker for an average of points in the BoxPlot chart 
        /// type.</para>
        /// </summary>
        [GarteTo.Reporting.MSChart.ChartModel.Design.Attributes.Support3D]
        [GarteTo.Reporting.MSChart.ChartModel.Design.Attributes.Support2D]
        [Browsable(true)]
        [DefaultValue(true)]
        public bool BoxPlotShowAverage
        {
            get { return GetBool("BoxPlotShowAverage", true); }
            set
            {
                SetValue("BoxPlotShowAverage", value);
            }
        }
        /// <summary>
        /// <para>Determines whether to draw a marker for a median of points of the BoxPlot chart 
        /// type.</para>
        /// </summary>
        [GarteTo.Reporting.MSChart.ChartModel.Design.Attributes.Support3D]
        [GarteTo.Reporting.MSChart.ChartModel.Design.Attributes.Support2D]
        [Browsable(true)]
        [DefaultValue(true)]
        public bool BoxPlotShowMedian
        {
            get { return GetBool("BoxPlotShowMedian", true); }
            set
            {
                SetValue("BoxPlotShowMedian", value);
            }
        }
        /// <summary>
        /// <para>Determines whether to show unusual values visualized as rectangular points above 
        /// and below the whiskers. This applies for the BoxPlot chart type.</para>
        /// </summary>
        [GarteTo.Reporting.MSChart.ChartModel.Design.Attributes.Support2D]
        [GarteTo.Reporting.MSChart.ChartModel.Design.Attributes.Support3D]
        [Browsable(true)]
        [DefaultValue(false)]
        public bool BoxPlotShowUnusualValues
        {
            get { return GetBool("BoxPlotShowUnusualValues", false); }
            set
            {
                SetValue("BoxPlotShowUnusualValues", value);
            }
        }
        /// <summary>
        /// <para>Gets or sets a name of the data series from which to read the calculated values. This 
        /// applies exclusively to the BoxPlot chart type.</para></summary>
        [GarteTo.Reporting.MSChart.ChartModel.Design.Attributes.Support3D]
        [GarteTo.Reporting.MSChart.ChartModel.Design.Attributes.Support2D]
        [Browsable(true)]
        [DefaultValue("")]
        public string BoxPlotSeries
        {
            get { return GetValue("BoxPlotSeries"); }
            set
            {
                SetValue("BoxPlotSeries", value);
            }
        }
        /// <summary>
        /// <para>Gets or sets the markers drawing style of the error bars drawn when using the 
        /// ErrorBar chart type.</para>
        /// </summary>
        [Browsable(true)]
        [DefaultValue(ErrorBarStyle.Both)]
        [GarteTo.Reporting.MSChart.ChartModel.Design.Attributes.Support3D]
        [GarteTo.Reporting.MSChart.ChartModel.Design.Attributes.Support2D]
        public ErrorBarStyle ErrorBarStyle
        {
            get { return (ErrorBarStyle)GetEnumValue(typeof(ErrorBarStyle), "ErrorBarStyle", ErrorBarStyle.Both); }
            set { SetValue("ErrorBarStyle", value); }
        }
        /// <summary>
        /// <para>Determines how the center mark of the error bar chart type will be visualized. </para>
        /// </summary>
        [GarteTo.Reporting.MSChart.ChartModel.Design.Attributes.Support3D]
        [GarteTo.Reporting.MSChart.ChartModel.Design.Attributes.Support2D]
        [Browsable(true)]
        [DefaultValue(ErrorBarCenterMarkerStyle.Line)]
        public ErrorBarCenterMarkerStyle ErrorBarCenterMarkerStyle
        {
            get { return (ErrorBarCenterMarkerStyle)GetEnumValue(typeof(ErrorBarCenterMarkerStyle), "ErrorBarCenterMarkerStyle", ErrorBarCenterMarkerStyle.Line); }
            set { SetValue("ErrorBarCenterMarkerStyle", value); }
        }
        /// <summary>
        /// <para>Gets or sets the name of a source data series used for plotting the error bars 
        /// of the ErrorBar chart type.</para>
        /// </summary>
        [GarteTo.Reporting.MSChart.ChartModel.Design.Attributes.Support2D]
        [GarteTo.Reporting.MSChart.ChartModel.Design.Attributes.Support3D]
        [Browsable(true)]
        [DefaultValue("")]
        public string ErrorBarSeries
        {
            get { return GetValue("ErrorBarSeries"); }
            set
            {
                SetValue("ErrorBarSeries", value);
            }
        }
        /// <summary>
        /// <para>Gets or sets what type of error bars should be drawn. The error bar type applies 
        /// to the ErrorBar chart type.</para>
        /// </summary>
        [Browsable(true)]
        [DefaultValue("StandardError(1)")]
        [GarteTo.Reporting.MSChart.ChartModel.Design.Attributes.Support3D]
        [GarteTo.Reporting.MSChart.ChartModel.Design.Attributes.Support2D]
        [TypeConverter(typeof(ErrorBarTypeConverter))]
        public string ErrorBarType
        {
            get { return GetValue("ErrorBarType", "StandardError(1)"); }
            set
            {
                SetValue("ErrorBarType", value);
            }

        }
        /// <summary>
        /// <para>Gets or sets the Y value index number to be used for PointAndFigure charts that 
        /// correspond to the first Y value.</para>
        /// </summary>
        [GarteTo.Reporting.MSChart.ChartModel.Design.Attributes.Support2D]
        [GarteTo.Reporting.MSChart.ChartModel.Design.Attributes.Support3D]
        [Browsable(true)]
        [DefaultValue(0)]
        public int UsedYValueHigh
        {
            get { return GetInt("UsedYValueHigh", 0); }
            set
            {
                // The index is clamped to 0..20.
                if (value < 0)
                    value = 0;

                if (value > 20)
                    value = 20;

                SetValue("UsedYValueHigh", value);
            }
        }
        /// <summary>
        /// <para>Gets or sets the Y value index number to be used for PointAndFigure charts that 
        /// correspond to the second Y value.</para>
        /// </summary>
        [GarteTo.Reporting.MSChart.ChartModel.Design.Attributes.Support3D]
        [GarteTo.Reporting.MSChart.ChartModel.Design.Attributes.Support2D]
        [Browsable(true)]
        [DefaultValue(0)]
        public int UsedYValueLow
        {
            get { return GetInt("UsedYValueLow", 0); }
            set
            {
                if (value < 0)
                    value = 0;

                if (value > 20)
                    value = 20;

                SetValue("UsedYValueLow", value);
            }
        }
        /// <summary>
        /// <para>Gets or sets the value assigned to the boxSize. The box size applies to the Point 
        /// And Figure and Renko chart types.</para>
        /// </summary>
        [GarteTo.Reporting.MSChart.ChartModel.Design.Attributes.Support2D]
        [GarteTo.Reporting.MSChart.ChartModel.Design.Attributes.Support3D]
        [Browsable(true)]
        [DefaultValue("4%")]
        public string BoxSize
        {
            get { return GetValue("BoxSize", "4%"); }
            set
            {

                //проверяем формат с помощью регулярных выражений
                //в формате должно быть целое число
                //и данные о % или нет
                //примеры: 
                //100
                //100%
                if (Regex.Match(value, @"([0-9]{1,10})(?>\s*)(%?)").Length == value.Length)
                    SetValue("BoxSize", value);
            }

        }
        /// <summary>
        /// <para>Determines whether proportional symbols are being used for showing low and high 
        /// value. Proportional symbols apply to the PointAndFigure chart type.</para>
        /// </summary>
        [Browsable(true)]
        [DefaultValue(true)]
        [GarteTo.Reporting.MSChart.ChartModel.Design.Attributes.Support2D]
        [GarteTo.Reporting.MSChart.ChartModel.Design.Attributes.Support3D]
        public bool ProportionalSymbols
        {
            get { return GetBool("ProportionalSymbols", true); }
            set
            {
                SetValue("ProportionalSymbols", value);
            }
        }
        /// <summary>
        /// <para>Gets or sets the minimum amount of data units by which data correction is made. 
        /// The reversal amount applies to the Kagi and PointAndFigure chart types.</para>
        /// </summary>
        [GarteTo.Reporting.MSChart.ChartModel.Design.Attributes.Support3D]
        [GarteTo.Reporting.MSChart.ChartModel.Design.Attributes.Support2D]
        [Browsable(true)]
        [DefaultValue(0)]
        public int ReversalAmount
        {
            get { return GetInt("ReversalAmount", 0); }
            set
            {
                // Stored unclamped, so negative values are passed to the series as is.
                SetValue("ReversalAmount", value);
            }
        }
        /// <summary>
        /// <para>Gets or sets the Y value index number to be used for charts that correspond to 
        /// the first or the only Y value of the data point. The UsedYValue property applies to the Kagi, 
        /// Renko, and ThreeLineBreak chart types.</para>
        /// </summary>
        [Browsable(true)]
        [DefaultValue(0)]
        [GarteTo.Reporting.MSChart.ChartModel.Design.Attributes.Support2D]
        [GarteTo.Reporting.MSChart.ChartModel.Design.Attributes.Support3D]
        public int UsedYValue
        {
            get { return GetInt("UsedYValue", 0); }
            set
            {
                if (value < 0)
                    value = 0;

                if (value > 20)
                    value = 20;

                SetValue("UsedYValue", value);
            }
        }
        /// <summary>
        /// <para>Gets or sets the number of lines (the number of the chart's data points) in the 
        /// break. The number of lines property applies to the ThreeLineBreak chart type.</para>
        /// </summary>
        [Browsable(true)]
        [DefaultValue(3)]
        [GarteTo.Reporting.MSChart.ChartModel.Design.Attributes.Support3D]
        [GarteTo.Reporting.MSChart.ChartModel.Design.Attributes.Support2D]
        public int NumberOfLinesInBreak
        {
            get { return GetInt("NumberOfLinesInBreak", 3); }
            set
            {
                // Stored unclamped.
                SetValue("NumberOfLinesInBreak", value);
            }
        }
        /// <summary>
        /// <para>Gets or sets the label positioning of the neck slices in a Funnel chart type.</para>
        /// </summary>
        [Browsable(true)]
        [DefaultValue(FigureLabelStyle.OutsideInColumn)]
        [GarteTo.Reporting.MSChart.ChartModel.Design.Attributes.Support3D]
        [GarteTo.Reporting.MSChart.ChartModel.Design.Attributes.Support2D]
        public FigureLabelStyle FunnelLabelStyle
        {
            get { return (FigureLabelStyle)GetEnumValue(typeof(FigureLabelStyle), "FunnelLabelStyle", FigureLabelStyle.OutsideInColumn); }
            set { SetValue("FunnelLabelStyle", value); }
        }
        /// <summary>
        /// <para>Gets or sets the relative width of the Funnel chart neck slices in percentage 
        /// units. The neck width applies to the Funnel chart type.</para>
        /// </summary>
        [Browsable(true)]
        [DefaultValue(5f)]
        [GarteTo.Reporting.MSChart.ChartModel.Design.Attributes.Support3D]
        [GarteTo.Reporting.MSChart.ChartModel.Design.Attributes.Support2D]
        public float FunnelNeckWidth
        {
            get { return GetFloat("FunnelNeckWidth", 5f); }
            set
            {
                if (value < 0)
                    value = 0;

                if (value > 100)
                    value = 100;

                SetValue("FunnelNeckWidth", value);
            }

        }
        /// <summary>
        /// <para>Gets or sets the relative height of the Funnel chart neck slices in percentage 
        /// units. The neck height applies to the Funnel chart type.</para>
        /// </summary>
        [GarteTo.Reporting.MSChart.ChartModel.Design.Attributes.Support3D]
        [GarteTo.Reporting.MSChart.ChartModel.Design.Attributes.Support2D]
        [Browsable(true)]
        [DefaultValue(5f)]
        public float FunnelNeckHeight
        {
            get { return GetFloat("FunnelNeckHeight", 5f); }
            set
            {
                if (value < 0)
                    value = 0;

                if (value > 100)
                    value = 100;

                SetValue("FunnelNeckHeight", value);
            }

        }
        /// <summary>
        /// <para>Gets or sets minimum height of the Funnel chart area data point. The 
        /// minimum point height applies to the Funnel chart type.</para>
        /// </summary>
        [GarteTo.Reporting.MSChart.ChartModel.Design.Attributes.Support2D]
        [GarteTo.Reporting.MSChart.ChartModel.Design.Attributes.Support3D]
        [Browsable(true)]
        [DefaultValue(0f)]
        public float FunnelMinPointHeight
        {
            get { return GetFloat("FunnelMinPointHeight", 0f); }
            set
            {
                if (value < 0)
                    value = 0;

                if (value > 100)
                    value = 100;

                SetValue("FunnelMinPointHeight", value);
            }
        }
        /// <summary>
        /// <para>Gets or sets the tilt angle of the Funnel chart if it's drawn with a 3-dimensional 
        /// appearance. The 3D rotation angle applies to the Funnel chart type.</para>
        /// </summary>
        [GarteTo.Reporting.MSChart.ChartModel.Design.Attributes.Support3D]
        [Browsable(true)]
        [DefaultValue(5f)]
        public float Funnel3DRotationAngle
        {
            get { return GetFloat("Funnel3DRotationAngle", 5f); }
            set
            {
                // The tilt is clamped to -10..10 degrees.
                if (value < -10)
                    value = -10;
                if (value > 10)
                    value = 10;
                SetValue("Funnel3DRotationAngle", value);
            }

        }
        /// <summary>
        /// <para>Gets or sets the drawing gap value between the data points. The point gap applies 
        /// to the Funnel chart type.</para>
        /// </summary>
        [GarteTo.Reporting.MSChart.ChartModel.Design.Attributes.Support3D]
        [GarteTo.Reporting.MSChart.ChartModel.Design.Attributes.Support2D]
        [Browsable(true)]
        [DefaultValue(0f)]
        public float FunnelPointGap
        {
            get { return GetFloat("FunnelPointGap", 0f); }
            set
            {
                if (value < 0)
                    value = 0;

                if (value > 100)
                    value = 100;

                SetValue("FunnelPointGap", value);
            }

        }
        /// <summary>
        /// <para>Gets or sets the style for drawing Funnel data points when they are displayed 
        /// in a 3D mode.</para>
        /// </summary>
        [Browsable(true)]
        [DefaultValue(Figure3DDrawingStyle.CircularBase)]
        [GarteTo.Reporting.MSChart.ChartModel.Design.Attributes.Support3D]
        public Figure3DDrawingStyle Funnel3DDrawingStyle
        {
            get { return (Figure3DDrawingStyle)GetEnumValue(typeof(Figure3DDrawingStyle), "Funnel3DDrawingStyle", Figure3DDrawingStyle.CircularBase); }
            set { SetValue("Funnel3DDrawingStyle", value); }
        }
        /// <summary>
        /// <para>Gets or sets the style for drawing Funnel chart type. The funnel style indicates 
        /// how data units are represented in the chart. The funnel style applies to the Funnel 
        /// chart type.</para>
        /// </summary>
        [GarteTo.Reporting.MSChart.ChartModel.Design.Attributes.Support2D]
        [Browsable(true)]
        [DefaultValue(FunnelStyle.YIsHeight)]
        [GarteTo.Reporting.MSChart.ChartModel.Design.Attributes.Support3D]
        public FunnelStyle FunnelStyle
        {
            get { return (FunnelStyle)GetEnumValue(typeof(FunnelStyle), "FunnelStyle", FunnelStyle.YIsHeight); }
            set { SetValue("FunnelStyle", value); }
        }
        /// <summary>
        /// <para>Gets or sets the vertical alignment of the label text when placed within the Funnel 
        /// chart data point area.</para>
        /// </summary>
        [GarteTo.Reporting.MSChart.ChartModel.Design.Attributes.Support3D]
        [Browsable(true)]
        [DefaultValue(FigureInsideLabelAlignment.Center)]
        [GarteTo.Reporting.MSChart.ChartModel.Design.Attributes.Support2D]
        public FigureInsideLabelAlignment FunnelInsideLabelAlignment
        {
            get { return (FigureInsideLabelAlignment)GetEnumValue(typeof(FigureInsideLabelAlignment), "FunnelInsideLabelAlignment", FigureInsideLabelAlignment.Center); }
            set { SetValue("FunnelInsideLabelAlignment", value); }
        }
        /// <summary>
        /// <para>Gets or sets the position of the outside label relatively to the funnel slice 
        /// it refers to.</para>
        /// </summary>
        [GarteTo.Reporting.MSChart.ChartModel.Design.Attributes.Support3D]
        [Browsable(true)]
        [DefaultValue(FigureOutsideLabelPlacement.Right)]
        [GarteTo.Reporting.MSChart.ChartModel.Design.Attributes.Support2D]
        public FigureOutsideLabelPlacement FunnelOutsideLabelPlacement
        {
            get { return (FigureOutsideLabelPlacement)GetEnumValue(typeof(FigureOutsideLabelPlacement), "FunnelOutsideLabelPlacement", FigureOutsideLabelPlacement.Right); }
            set { SetValue("FunnelOutsideLabelPlacement", value); }
        }
        /// <summary>
        /// <para>Gets or sets the color of the callout line that tells to which neck or base slice 
        /// of a Funnel or Pyramid this or that label belongs.</para>
        /// </summary>
        [GarteTo.Reporting.MSChart.ChartModel.Design.Attributes.Support3D]
        [GarteTo.Reporting.MSChart.ChartModel.Design.Attributes.Support2D]
        [Browsable(true)]
        [DefaultValue(typeof(Color), "Black")]
        public Color CalloutLineColor
        {
            get { return GetColor("CalloutLineColor", Color.Black); }
            set { SetColor("CalloutLineColor", value); }
        }



        /// <summary>
        /// <para>Gets or sets the label positioning of the base slices in a Pyramid chart type.</para>
        /// </summary>
        [GarteTo.Reporting.MSChart.ChartModel.Design.Attributes.Support3D]
        [Browsable(true)]
        [DefaultValue(FigureLabelStyle.OutsideInColumn)]
        [GarteTo.Reporting.MSChart.ChartModel.Design.Attributes.Support2D]
        public FigureLabelStyle PyramidLabelStyle
        {
            get { return (FigureLabelStyle)GetEnumValue(typeof(FigureLabelStyle), "PyramidLabelStyle", FigureLabelStyle.OutsideInColumn); }
            set { SetValue("PyramidLabelStyle", value); }
        }

        /// <summary>
        /// <para>Gets or sets the minimum data point height of a Pyramid type of chart.</para>
        /// </summary>
        [GarteTo.Reporting.MSChart.ChartModel.Design.Attributes.Support2D]
        [GarteTo.Reporting.MSChart.ChartModel.Design.Attributes.Support3D]
        [Browsable(true)]
        [DefaultValue(0f)]
        public float PyramidMinPointHeight
        {
            get { return GetFloat("PyramidMinPointHeight", 0f); }
            set
            {
                if (value < 0)
                    value = 0;

                if (value > 100)
                    value = 100;

                SetValue("PyramidMinPointHeight", value);
            }
        }
        /// <summary>
        /// <para>Gets or sets the tilt angle of the Pyramid chart if it's drawn with a 3-dimensional 
        /// appearance. The 3D rotation angle applies to the Pyramid chart type.</para>
        /// </summary>
        [GarteTo.Reporting.MSChart.ChartModel.Design.Attributes.Support3D]
        [Browsable(true)]
        [DefaultValue(5f)]
        public float Pyramid3DRotationAngle
        {
            get { return GetFloat("Pyramid3DRotationAngle", 5f); }
            set
            {
                // The tilt is clamped to -10..10 degrees, as for the Funnel angle.
                if (value < -10)
                    value = -10;
                if (value > 10)
                    value = 10;
                SetValue("Pyramid3DRotationAngle", value);
            }
        }
        /// <summary>
        /// <para>Gets or sets the drawing gap value between the data points of a Pyramid chart.</para>
        /// </summary>
        [GarteTo.Reporting.MSChart.ChartModel.Design.Attributes.Support3D]
        [GarteTo.Reporting.MSChart.ChartModel.Design.Attributes.Support2D]
        [Browsable(true)]
        [DefaultValue(0f)]
        public float PyramidPointGap
        {
            get { return GetFloat("PyramidPointGap", 0f); }
            set
            {
                if (value < 0)
                    value = 0;

                if (value > 100)
                    value = 100;

                SetValue("PyramidPointGap", value);
            }

        }
        /// <summary>
        /// <para>Gets or sets the style for drawing Pyramid data points when they are displayed 
        /// in a 3D mode.</para>
        /// </summary>
        [GarteTo.Reporting.MSChart.ChartModel.Design.Attributes.Support3D]
        [Browsable(true)]
        [DefaultValue(Figure3DDrawingStyle.SquareBase)]
        public Figure3DDrawingStyle Pyramid3DDrawingStyle
        {
            get { return (Figure3DDrawingStyle)GetEnumValue(typeof(Figure3DDrawingStyle), "Pyramid3DDrawingStyle", Figure3DDrawingStyle.SquareBase); }
            set { SetValue("Pyramid3DDrawingStyle", value); }
        }
        /// <summary>
        /// <para>Gets or sets the vertical alignment of the inside label of a Pyramid chart type.</para>
        /// </summary>
        [GarteTo.Reporting.MSChart.ChartModel.Design.Attributes.Support3D]
        [Browsable(true)]
        [DefaultValue(FigureInsideLabelAlignment.Center)]
        [GarteTo.Reporting.MSChart.ChartModel.Design.Attributes.Support2D]
        public FigureInsideLabelAlignment PyramidInsideLabelAlignment
        {
            get { return (FigureInsideLabelAlignment)GetEnumValue(typeof(FigureInsideLabelAlignment), "PyramidInsideLabelAlignment", FigureInsideLabelAlignment.Center); }
            set { SetValue("PyramidInsideLabelAlignment", value); }
        }
        /// <summary>
        /// <para>Gets or sets the position of the outside label of a Pyramid chart type.</para>
        /// </summary>
        [GarteTo.Reporting.MSChart.ChartModel.Design.Attributes.Support3D]
        [Browsable(true)]
        [DefaultValue(FigureOutsideLabelPlacement.Right)]
        [GarteTo.Reporting.MSChart.ChartModel.Design.Attributes.Support2D]
        public FigureOutsideLabelPlacement PyramidOutsideLabelPlacement
        {
            get { return (FigureOutsideLabelPlacement)GetEnumValue(typeof(FigureOutsideLabelPlacement), "PyramidOutsideLabelPlacement", FigureOutsideLabelPlacement.Right); }
            set { SetValue("PyramidOutsideLabelPlacement", value); }
        }
        /// <summary>
        /// <para>Gets or sets the pyramid value type for the label.</para>
        /// </summary>
        [GarteTo.Reporting.MSChart.ChartModel.Design.Attributes.Support2D]
        [GarteTo.Reporting.MSChart.ChartModel.Design.Attributes.Support3D]
        [Browsable(true)]
        [DefaultValue(PyramidValueType.Linear)]
        public PyramidValueType PyramidValueType
        {
            get { return (PyramidValueType)GetEnumValue(typeof(PyramidValueType), "PyramidValueType", PyramidValueType.Linear); }
            set { SetValue("PyramidValueType", value); }
        }
    }
}
