// Stand-in for the series and data points of System.Windows.Forms.DataVisualization.Charting: a
// series holds its chart type, area, legend, data members and points, and binds itself to the
// rows of the chart's data source; points and series keep their custom properties as
// "Name=Value, Name=Value" text.
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

namespace System.Windows.Forms.DataVisualization.Charting
{
	/// <summary>
	/// The settings that a series gives its points and that each point may override, with the
	/// custom properties of the chart type.
	/// </summary>
	public class DataPointCustomProperties : ChartNamedElement
	{
		// One "Name=Value" pair; the value runs up to the comma that starts the next pair, so
		// values such as "255,128,0" keep their commas.
		private static readonly Regex pairPattern = new Regex(@"\s*([^=,]+?)\s*=\s*(.*?)\s*(?:,(?=[^=,]+=)|$)");

		private List<KeyValuePair<string, string>> customProperties = new List<KeyValuePair<string, string>>();

		public DataPointCustomProperties()
		{
		}

		internal DataPointCustomProperties(string name) : base(name)
		{
		}

		/// <summary>
		/// Gets or sets a custom property by name; a property that is not set reads as null, and
		/// setting null or "" removes it.
		/// </summary>
		public string this[string name]
		{
			get
			{
				foreach (KeyValuePair<string, string> pair in customProperties)
					if (pair.Key == name)
						return pair.Value;
				return null;
			}
			set
			{
				int index = customProperties.FindIndex(delegate(KeyValuePair<string, string> pair) { return pair.Key == name; });
				if (string.IsNullOrEmpty(value))
				{
					if (index >= 0)
						customProperties.RemoveAt(index);
				}
				else if (index >= 0)
					customProperties[index] = new KeyValuePair<string, string>(name, value);
				else
					customProperties.Add(new KeyValuePair<string, string>(name, value));
			}
		}

		/// <summary>
		/// Gets or sets all custom properties as "Name=Value, Name=Value".
		/// </summary>
		[DefaultValue("")]
		public string CustomProperties
		{
			get
			{
				StringBuilder text = new StringBuilder();
				foreach (KeyValuePair<string, string> pair in customProperties)
				{
					if (text.Length > 0)
						text.Append(", ");
					text.Append(pair.Key).Append('=').Append(pair.Value);
				}
				return text.ToString();
			}
			set
			{
				customProperties.Clear();
				if (value == null)
					return;
				foreach (Match match in pairPattern.Matches(value))
					if (match.Groups[1].Value.Length > 0)
						this[match.Groups[1].Value] = match.Groups[2].Value;
			}
		}

		/// <summary>
		/// Gets or sets the name of the background image.
		/// </summary>
		[DefaultValue("")]
		public string BackImage { get; set; } = string.Empty;

		/// <summary>
		/// Gets or sets the name of the marker image.
		/// </summary>
		[DefaultValue("")]
		public string MarkerImage { get; set; } = string.Empty;
	}

	/// <summary>
	/// A point of a series: its X value (or axis label) and its Y values.
	/// </summary>
	public class DataPoint : DataPointCustomProperties
	{
		private double[] yValues = new double[1];

		public DataPoint()
		{
		}

		public DataPoint(Series series)
		{
			if (series != null)
				yValues = new double[Math.Max(1, series.YValuesPerPoint)];
		}

		/// <summary>
		/// Gets or sets the X value; points whose X values are all 0 are placed by their index.
		/// </summary>
		[DefaultValue(0.0)]
		public double XValue { get; set; }

		/// <summary>
		/// Gets or sets the Y values: one, or four (high, low, open, close) for price charts.
		/// </summary>
		public double[] YValues
		{
			get { return yValues; }
			set { yValues = value; }
		}

		/// <summary>
		/// Gets or sets the text shown for the point on the X axis or in a pie's legend.
		/// </summary>
		[DefaultValue("")]
		public string AxisLabel { get; set; } = string.Empty;
	}

	public class DataPointCollection : Collection<DataPoint>
	{
	}

	/// <summary>
	/// The label settings of a series.
	/// </summary>
	public class SmartLabelStyle
	{
	}

	/// <summary>
	/// A series of points drawn in a chart area as its chart type says.
	/// </summary>
	public class Series : DataPointCustomProperties
	{
		private DataPointCollection points = new DataPointCollection();
		private string yValueMembers = string.Empty;

		public Series()
		{
		}

		public Series(string name) : base(name)
		{
		}

		/// <summary>
		/// Gets or sets how the series is drawn.
		/// </summary>
		[DefaultValue(SeriesChartType.Column)]
		public SeriesChartType ChartType { get; set; } = SeriesChartType.Column;

		/// <summary>
		/// Gets or sets the name of the chart area the series is drawn in; with none, the first.
		/// </summary>
		[DefaultValue("")]
		public string ChartArea { get; set; } = string.Empty;

		/// <summary>
		/// Gets or sets the name of the legend that lists the series.
		/// </summary>
		[DefaultValue("")]
		public string Legend { get; set; } = string.Empty;

		/// <summary>
		/// Gets or sets the data source's member that gives the X values.
		/// </summary>
		[DefaultValue("")]
		public string XValueMember { get; set; } = string.Empty;

		/// <summary>
		/// Gets or sets the data source's members, comma separated, that give the Y values.
		/// </summary>
		[DefaultValue("")]
		public string YValueMembers
		{
			get { return yValueMembers; }
			set { yValueMembers = value; }
		}

		/// <summary>
		/// Gets or sets how many Y values each point has.
		/// </summary>
		[DefaultValue(1)]
		public int YValuesPerPoint { get; set; } = 1;

		/// <summary>
		/// Gets the points.
		/// </summary>
		public DataPointCollection Points
		{
			get { return points; }
		}

		/// <summary>
		/// Gets or sets the settings of empty points.
		/// </summary>
		public DataPointCustomProperties EmptyPointStyle { get; set; } = new DataPointCustomProperties();

		/// <summary>
		/// Gets or sets the label settings.
		/// </summary>
		public SmartLabelStyle SmartLabelStyle { get; set; } = new SmartLabelStyle();

		/// <summary>
		/// Whether the bound X values were dates (kept as OLE automation dates).
		/// </summary>
		internal bool XValuesAreDates { get; private set; }

		/// <summary>
		/// Replaces the points with one for each row, when the series names Y value members: X from
		/// XValueMember (numbers and dates as values, other values as axis labels), Y from each of
		/// YValueMembers. A member that a row does not have throws ArgumentException.
		/// </summary>
		internal void DataBind(IEnumerable rows)
		{
			if (yValueMembers == null || yValueMembers.Trim().Length == 0)
				return;
			string[] yMembers = yValueMembers.Split(',');
			string xMember = XValueMember == null ? string.Empty : XValueMember.Trim();
			points.Clear();
			XValuesAreDates = false;
			foreach (object row in rows)
			{
				DataPoint point = new DataPoint(this);
				object x = xMember.Length == 0 ? null : GetMember(row, xMember);
				if (x is DateTime)
				{
					point.XValue = ((DateTime)x).ToOADate();
					XValuesAreDates = true;
				}
				else if (x is string)
					point.AxisLabel = (string)x;
				else if (x != null && x != DBNull.Value)
					point.XValue = Convert.ToDouble(x, CultureInfo.InvariantCulture);
				double[] y = new double[Math.Max(YValuesPerPoint, yMembers.Length)];
				for (int i = 0; i < yMembers.Length; i++)
				{
					object value = GetMember(row, yMembers[i].Trim());
					y[i] = value == null || value == DBNull.Value ? 0.0 : Convert.ToDouble(value, CultureInfo.InvariantCulture);
				}
				point.YValues = y;
				points.Add(point);
			}
		}

		private static object GetMember(object row, string member)
		{
			DataRow dataRow = row as DataRow;
			if (dataRow != null)
			{
				if (!dataRow.Table.Columns.Contains(member))
					throw new ArgumentException(string.Format("Column '{0}' does not exist in the data source.", member));
				return dataRow[member];
			}
			PropertyDescriptor property = TypeDescriptor.GetProperties(row).Find(member, true);
			if (property == null)
				throw new ArgumentException(string.Format("Column '{0}' does not exist in the data source.", member));
			return property.GetValue(row);
		}
	}

	public class SeriesCollection : ChartNamedElementCollection<Series>
	{
	}
}
