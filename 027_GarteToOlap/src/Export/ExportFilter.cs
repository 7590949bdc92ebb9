using System.IO;

namespace GarteTo.Olap.Export
{
	/// <summary>
	/// Base for exporters that write a data cube to a stream; header and footer are optional and
	/// stay null unless set.
	/// </summary>
	internal abstract class ExportFilter
	{
		private DataCube		dataCube;
		private HeadlineSettings header;
		private HeadlineSettings footer;

		/// <summary>
		/// Initializes a new instance of the <see cref="ExportFilter"/> class.
		/// </summary>
		/// <param name="dataCube">The data cube.</param>
		public ExportFilter(DataCube dataCube)
		{
			this.dataCube = dataCube;
		}

		/// <summary>
		/// Gets the data cube.
		/// </summary>
		/// <value>The data cube.</value>
		public DataCube DataCube
		{
			get { return dataCube; }
		}

		/// <summary>
		/// Gets or sets the header.
		/// </summary>
		/// <value>The header.</value>
		internal HeadlineSettings Header
		{
			get { return header; }
			set { header = value; }
		}

		/// <summary>
		/// Gets or sets the footer.
		/// </summary>
		/// <value>The footer.</value>
		internal HeadlineSettings Footer
		{
			get { return footer; }
			set { footer = value; }
		}

		/// <summary>
		/// Exports to the specified file name.
		/// </summary>
		/// <param name="fileName">Name of the file.</param>
		public void Export(string fileName)
		{
			// FileMode.Create truncates an existing file, so a shorter export leaves none of the
			// old content behind; the stream is closed even if the export throws.
			using(FileStream stream = new FileStream(fileName, FileMode.Create))
			{
				Export(stream);
			}
		}

		/// <summary>
		/// Exports to the specified stream.
		/// </summary>
		/// <param name="stream">The stream.</param>
		public abstract void Export(Stream stream);
	}
}
