using System.Windows.Media;
using GarteTo.Framework.Drawing;
using GarteTo.Reporting.Export.Xps;
using Point = System.Windows.Point;
using Size = System.Windows.Size;
using Rectangle = System.Windows.Shapes.Rectangle;
using Image = System.Windows.Controls.Image;
using Canvas = System.Windows.Controls.Canvas;
using Win = System.Windows;
namespace GarteTo.Reporting.Export.Xps.FillAdapters
{
	/// <summary>
	/// Transorms framework drawing fill type(such as LinearGradientFill, SolidFill) to Media classes(such as Brush, Color)
	/// </summary>
	public abstract class FillAdapter
	{
		/// <summary>
		/// Replaced by the constructor argument, so this default holds only until the constructor
		/// body runs.
		/// </summary>
		private Options documentOptions = new Options();

		/// <summary>
		/// The options may be null; nothing here checks.
		/// </summary>
		public FillAdapter(Options documentOptions)
		{
			this.documentOptions = documentOptions;
		}

		/// <summary>
		/// Create Media.Brush with concrete type(such as VisualBrush, SolidColorBrush)
		/// </summary>
		public abstract Brush CreateBrush(Fill fill, VectorRectangle contentRectangle);

		/// <summary>
		/// Current document render options, set by host adapter
		/// </summary>
		public Options DocumentOptions
		{
			get { return documentOptions; }
			set { documentOptions = value; }
		}
	}

	/// <summary>
	/// Class represents empty fill not supporting in XPS format(for example, PictureFill)
	/// </summary>
	public class EmptyFillAdapter : FillAdapter
	{
		/// <summary>
		/// Used for fills XPS cannot express; it yields no brush.
		/// </summary>
		public EmptyFillAdapter(Options documentOptions) : base(documentOptions)
		{
		}

		public override Brush CreateBrush(Fill fill, VectorRectangle contentRectangle)
		{
			// A null brush leaves the target unfilled; for text the foreground becomes null.
			return null;
		}
	}
}
