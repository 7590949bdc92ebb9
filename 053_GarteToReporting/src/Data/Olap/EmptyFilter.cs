namespace GarteTo.Reporting.Data.Olap
{
	/// <summary>
	/// Represents a class which determines filtration for all data in DataCube.
	/// </summary>
	/// <remarks>This is singleton class.</remarks>
	public class EmptyFilter : IFilter
	{
		#region Private/Internal Fields

		/// <summary>
		/// The single shared instance; the private constructor stops others being made.
		/// </summary>
		private static EmptyFilter filter = new EmptyFilter() ;

		#endregion
		
		#region Constructors
		private EmptyFilter()
		{
		}

		#endregion
		
		#region Properties

		/// <summary>
		/// Returns EmptyFilter instance.
		/// </summary>
		public static EmptyFilter Filter
		{
			get	{ return filter ; }
		}

		#endregion
		
		#region IFilter Members

		/// <summary>
		/// Provides filtration fo data in DataCube.
		/// </summary>
		/// <param name="value">Value to be tested.</param>
		/// <returns>Allways returns false.</returns>
		public bool IsFiltered(object value)
		{
			return false ;
		}
		#endregion		
	}
}
