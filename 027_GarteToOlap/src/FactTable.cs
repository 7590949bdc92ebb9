/*
 * Holds aggregated facts for a grid of row and column indices, creating an aggregate function from
 * the factory only when a cell first receives a value. Reads from cells that were never written
 * fall back to one shared default function. Percentages are taken against the cell in the last row
 * and last column.
 */
using System.Collections;
using GarteTo.Framework;

namespace GarteTo.Olap
{
	[ExcludeDocumentation()]
	public class FactTable
	{
		private class Key 
		{
			private int i;
			private int j;
			public Key(int i, int j) 
			{
				this.i = i; this.j = j;
			}
			public override bool Equals(object obj) 
			{
				Key key = (Key)obj;
				return key.i == i && key.j == j;
			}
			public override int GetHashCode() 
			{
				// Packs i into the high bits: (1, 2) hashes to 65538.
				return (i << 16) + j;
			}
		}

		private AggregateFunctionFactory factory;
		private Hashtable table = new Hashtable();
		/// <summary>
		/// Never receives values; it answers reads and validity checks for cells that have none.
		/// </summary>
		private IAggregateFunction defaultFunction;
		private int rowCount;
		private int columnCount;

		public FactTable(AggregateFunctionFactory factory, int rowCount, int columnCount)
		{
			if ( factory == null ) 
			{
				throw ExceptionBuilder.ArgumentNull("factory");
			}
			this.rowCount = rowCount;
			this.columnCount = columnCount;
			this.factory = factory;
			defaultFunction = factory.CreateFuntion();
		}

		private IAggregateFunction GetFunction(int i, int j) 
		{
			object key = new Key(i, j);
			if (table.ContainsKey(key)) 
			{
				return (IAggregateFunction)table[key];
			}
			else 
			{
				return defaultFunction;
			}
		}

		public void AddValue(int i, int j, double value) 
		{
			object key = new Key(i, j);
			// The Hashtable indexer yields null for a missing key, which triggers lazy creation
			// below.
			IAggregateFunction function = (IAggregateFunction)table[key];
			if (function == null) 
			{
				function = factory.CreateFuntion();
				table.Add(key, function);
			}
			function.AddValue(value);
		}

		public double this[int i, int j] 
		{
			get 
			{
				return GetFunction(i, j).GetResult();
			}
		}

		public int RowCount
		{
			get 
			{
				return rowCount;
			}
		}

		public int ColumnCount 
		{
			get 
			{
				return columnCount;
			}
		}

		public bool CanGetPercent 
		{
			get 
			{
				return factory.CanGetPercent;
			}
		}

		public double GetPercent(double value) 
		{
			if (!CanGetPercent) 
			{
				throw OlapExceptionBuilder.ErrorGettingPercent();
			}
			// The bottom-right cell serves as the grand total. A value of 25 against a total of
			// 200 gives 12.5, and a zero total gives 0 instead of dividing.
			double totalValue = this[this.RowCount - 1, this.ColumnCount - 1];
			if (totalValue != 0) 
			{
				return 100.0 * value / totalValue;
			}
			else 
			{
				return 0;
			}
		}

		public bool IsValid(int i, int j) 
		{
			return GetFunction(i, j).ValidResult;
		}
	}
}
