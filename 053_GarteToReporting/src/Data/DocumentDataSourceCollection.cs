using System.Collections.ObjectModel;

namespace GarteTo.Reporting.Data
{
    /// <summary>
    /// Document data sources with lookup by name; the name indexer sits beside the inherited int
    /// indexer.
    /// </summary>
    public class DocumentDataSourceCollection : Collection<DocumentDataSource>
	{
		/// <summary>
		/// Gets source by name.
		/// </summary>
		/// <param name="name">Source name.</param>
        /// <returns>DocumentDataSource instance or null.</returns>
        public DocumentDataSource this[string name]
		{
			get
			{
				// First match wins by case-sensitive comparison, and null is returned when no
				// source has the name.
				foreach (DocumentDataSource source in this)
					if (source.Name == name)
                        return source;
				return null;
			}
		}
	}
}
