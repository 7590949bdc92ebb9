using System;
using GarteTo.Framework;

namespace GarteTo.Reporting.Data.Olap
{
	/// <summary>
	/// Represents a class which stores data of all
	/// OLAP Facts in DataCube.
	/// </summary>
	[ExcludeDocumentation]
	public class FactTable
	{
		#region Private/Internal Fields

		private AggregateFunctionFactory	factory ;
		private IAggregateFunction[,]		table ;
		private IAggregateFunction			tableTotal ;

		#endregion
		
		#region Constructors

		/// <summary>
		/// Sets initial state for the FactTable
		/// </summary>
		/// <param name="rowCount">Row count.</param>
		/// <param name="columnCount">Column count.</param>
		public FactTable( AggregateFunctionFactory factory, int rowCount, int columnCount )
		{
			// Each cell and the total get their own function from the factory, so they aggregate
			// independently.
			if( factory == null )
				throw new ArgumentNullException("factory") ;
			this.factory = factory ;
			table = new IAggregateFunction[rowCount, columnCount] ;
			for( int i = 0; i < rowCount; i++ )
			{
				for( int j = 0; j < columnCount; j++ )
					table[i,j] = factory.CreateFunction() ;
			}
			tableTotal = factory.CreateFunction() ;
		}

		#endregion
		
		#region Methods

		/// <summary>
		/// Adds the value to the intersection of the FactTable i-th row
		/// and the j-th column and affects the aggregate function.
		/// </summary>
		public void AddValue( int i, int j, double value )
		{
			table[i,j].AddValue(value) ;
		}

		/// <summary>
		/// Adds the value to the total value.
		/// The total value is also affected by the aggregate function.
		/// </summary>
		public void AddTotalValue( double value )
		{
			tableTotal.AddValue(value) ;
		}

		/// <summary>
		/// Returns a value by index of column and row.
		/// </summary>
		/// <param name="i">Row index.</param>
		/// <param name="j">Column index.</param>
		/// <returns>Value result calculated by the aggregate function.</returns>
		public double this[int i, int j]
		{
			get { return table[i,j].GetResult() ; }
		}

		/// <summary>
		/// Returns the row count.
		/// </summary>
		public int RowCount
		{
			// Upper bound plus one gives the length of each dimension, including zero for an empty
			// table.
			get	{ return table.GetUpperBound(0) + 1 ; }
		}

		/// <summary>
		/// Returns the column count.
		/// </summary>
		public int ColumnCount
		{
			get	{ return table.GetUpperBound(1) + 1 ; }
		}

		/// <summary>
		/// Indicates whether it is possible to get the percentage.
		/// </summary>
		public bool CanGetPercent
		{
			get { return factory.CanGetPercent ; }
		}

		/// <summary>
		/// Returns the percent value.
		/// </summary>
		/// <param name="value">Value.</param>
		public double GetPercent( double value )
		{
			if( !CanGetPercent )
				throw new InvalidOperationException() ;
			double fullValue = tableTotal.GetResult() ;
			if( fullValue != 0 )
				return 100.0 * value / fullValue ;
			return 0 ;
		}

		/// <summary>
		/// Indicates whether the result value on the i-th row and j-th column is valid for calculation.
		/// </summary>
		/// <param name="i">Row index.</param>
		/// <param name="j">Column index.</param>
		public bool IsValid( int i, int j )
		{
			return table[i,j].ValidResult ;
		}

		#endregion
	}
}
