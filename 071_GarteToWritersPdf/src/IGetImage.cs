namespace GarteTo.Writers.Pdf
{
	/// <summary>
	/// Hands an image to a PDF image object when the object is written.
	/// </summary>
	internal interface IGetImage
	{
		/// <summary>
		/// Returns the image to write.
		/// </summary>
		System.Drawing.Image GetImage();

		/// <summary>
		/// True when the image returned by GetImage is a copy the PDF image object disposes
		/// after writing it.
		/// </summary>
		bool NeedDispose { get; }
	}
}
