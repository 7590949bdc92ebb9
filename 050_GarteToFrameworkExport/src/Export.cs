using System;
using System.IO;

using GarteTo.Framework.Drawing;

namespace GarteTo.Framework.Export
{
	/// <summary>
	/// Specifies a class for exporting external data
	/// </summary>
	public abstract class Export
	{
		/// <summary>
		/// Default constructor
		/// </summary>
		protected Export()
		{
		}
		#region Properties

		/// <summary>
		/// Defines file export filter
		/// </summary>
		public abstract string Filter{get;}

		/// <summary>
		/// Defines description of supported file format
		/// </summary>
		public abstract string Description{get;}
		#endregion

		/// <summary>
		/// Saves the data to the specified stream
		/// </summary>
		/// <param name="stream">Storing stream</param>
		/// <param name="paintMethod">Callback to draw into of exported data</param>
		/// <param name="size">Sets the size of the exporting object</param>
		public abstract void Save(Stream stream,PaintCallBack paintMethod,Vector size);

		/// <summary>
		/// Creates a UserControl-dialog IExport settings
		/// </summary>
		/// <returns>UserControl-dialog</returns>
		public virtual System.Windows.Forms.UserControl CreateOptionsDialog()
		{
			// Null means the format has no settings panel, so callers must check for null before
			// showing one.
			return null;
		}

		#region Delegates

		/// <summary>
		/// Procedure-type that emphasizes the the items 
		/// </summary>
		public delegate void PaintCallBack(GraphicStream graphicsStream);
		#endregion

		// returns the filter to select all files
		protected string GetAllFilesFilter()
		{
			// The English text is the fallback when the current language has no entry. A filter is
			// label and pattern joined by '|', so it can be appended after another filter.
			return Localization.Language.CurrentLanguage.GetString("Common.Strings", "AllFilesFilter", "All files (*.*)|*.*");
		}

		/// <summary>
		/// Storing data in the specified file
		/// </summary>
		/// <param name="fileName">file name</param>
		/// <param name="paintMethod">Procedure to draw into the exported data</param>
		/// <param name="size">Sets the size of the exporting object</param>
		public void Save(string fileName,PaintCallBack paintMethod,Vector size)
		{
			// FileMode.Create overwrites an existing file. The using block closes the file even
			// when Save throws, which can leave a partly written file behind.
			using(FileStream stream = new FileStream(fileName,FileMode.Create))
				Save(stream,paintMethod,size);
		}
		
		/// <summary>
		/// Converts object to text
		/// </summary>
		/// <returns>Object description</returns>
		public override string ToString()
		{
			// Returning Description lets list and combo controls show the format name directly.
			return Description;
		}

	}
}
