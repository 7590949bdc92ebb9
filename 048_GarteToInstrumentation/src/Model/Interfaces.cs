/*
 * Declares the contracts that instrument parts share: scales and trajectories map between values,
 * percentages and points; sliders expose a position and limits; and data contexts supply named
 * lists.
 */
using GarteTo.Instrumentation.Model.Drawing;
using GarteTo.Instrumentation.Styles;
using GarteTo.Instrumentation.Model.Design;
using GarteTo.Framework.Drawing;

namespace GarteTo.Instrumentation.Model
{
	public interface IDataContext
	{
        /// <summary>
        /// Возвращает список по имени или возвращает null.
        /// </summary>
        /// <param name="name">Имя запрашиваемого списка</param>
        object GetDataList(string name);
        /// <summary>
        /// Возвращает имена доступных списков.
        /// </summary>
        string[] GetDataListNames();
    }

    /// <summary>
    /// Представляет интерфейс, поддерживающий абстрактное связывание данных.
    /// </summary>
	public interface IDataReceiver
	{
        void DataSourceChanged();
    }

	public interface ILinkedSupported
	{
		double GetRadius( GarteTo.Framework.Drawing.Vector point );
	}
	public interface IScale
	{
		/// <summary>
		/// Turns a scale value into a point at the given radius; PointToValue goes back from a
		/// point alone.
		/// </summary>
		Vector ValueToPoint( double value, double radius );
		double PointToValue( Vector point );
		Colorizer Colorizer { get; }
        double Minimum { get; set; }
        double Maximum { get; set; }

		double PercentToValue( double percent );
		double ValueToPercent( double value );
		
		/// <summary>
		/// These convert between the scale's double value and an object value of any type.
		/// </summary>
		double FromRealValue( object value );
		object ToRealValue( double value );

		/// <summary>
		/// When IsDiscrete is set, the scale's values are read by index through GetDiscreteValue.
		/// </summary>
		bool IsDiscrete { get; }
		int GetDiscreteValuesCount();
		object GetDiscreteValue( int index );
	}

	public interface ISlider
	{
		Vector GetPosition( double radius );
		double Value { get; }
		SmartValue MinLimit { get; }
		SmartValue MaxLimit { get; }
    }

    public interface ITrajectory
    {
        /// <summary>
        /// Maps a portion of the path, at a radius, to a point; PointToPercent reverses it.
        /// </summary>
        Vector PercentToPoint(double portion, double radius);
        double PointToPercent(Vector point);
        double StartDistance { get; }
    }
}
