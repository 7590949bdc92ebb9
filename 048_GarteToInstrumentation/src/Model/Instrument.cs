using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Xml;
using GarteTo.Framework.Drawing;
using GarteTo.Framework.Export;
using GarteTo.Framework.Localization;
using GarteTo.Framework.Model;
using GarteTo.Framework.Model.Implementation;
using GarteTo.Framework.Serialization;
using GarteTo.Instrumentation.Renderers.Gdi;
using GarteTo.Instrumentation.Styles;
using GarteTo.Instrumentation.Windows.Forms.Design;
using GarteTo.Instrumentation.Windows.Forms.Design.Ribbon;
using GarteTo.Writers.Svg;

namespace GarteTo.Instrumentation.Model
{
	/// <summary>
	/// A widget: its elements, painted in order on an area of <see cref="Size"/> (in the internal
	/// unit, 1/300 inch), its styles and the data context its bound elements read. It is saved and
	/// read with <see cref="XSerializationManager"/>.
	/// </summary>
	public class Instrument : CompositeElement
	{
		private string name = string.Empty;
		private Vector size = new Vector(1000, 1000);
		private StyleCollection styles = new StyleCollection();
		private IDataContext dataContext;

		/// <summary>
		/// Gets or sets the name of the instrument.
		/// </summary>
		[XSerializable]
		[DefaultValue("")]
		public string Name
		{
			get { return name; }
			set { name = value == null ? string.Empty : value; }
		}

		/// <summary>
		/// Gets or sets the size of the instrument's area.
		/// </summary>
		[XSerializable]
		public Vector Size
		{
			get { return size; }
			set { size = value; }
		}

		/// <summary>
		/// Gets the elements, painted first to last.
		/// </summary>
		[XSerializable]
		public new IElementCollection Elements
		{
			get { return base.Elements; }
		}

		/// <summary>
		/// Gets the styles the designer offers for the elements.
		/// </summary>
		[XSerializable]
		public StyleCollection Styles
		{
			get { return styles; }
		}

		/// <summary>
		/// Gets or sets the lists that bound elements read; <see cref="Recalculate"/> hands it on.
		/// </summary>
		[Browsable(false)]
		public IDataContext DataContext
		{
			get { return dataContext; }
			set { dataContext = value; }
		}

		/// <summary>
		/// Reads an instrument from a file written by <see cref="XSerializationManager"/>.
		/// </summary>
		public static Instrument Read(string fileName)
		{
			return (Instrument)XSerializationManager.Read(fileName);
		}

		/// <summary>
		/// Creates an instrument with no elements, named "Instrument".
		/// </summary>
		public static Instrument CreateEmptyInstrument()
		{
			Instrument instrument = new Instrument();
			instrument.Name = "Instrument";
			return instrument;
		}

		/// <summary>
		/// Puts back the default style set: the style "Default", a white fill with a black line.
		/// </summary>
		public void ResetDefaultStyle()
		{
			styles.Clear();
			styles.Add(new Style("Default", new SolidFill(Color.White), new SimpleStroke(LineStyle.Solid, Color.Black, 1)));
		}

		/// <summary>
		/// Returns the element of that name, or null.
		/// </summary>
		public Element GetByName(string name)
		{
			foreach (IElement element in Elements)
			{
				Element named = element as Element;
				if (named != null && named.Name == name)
					return named;
			}
			return null;
		}

		/// <summary>
		/// Returns the topmost element under the point (in instrument coordinates), or null.
		/// </summary>
		public override IElement GetElementAt(Vector point)
		{
			for (int i = Elements.Count - 1; i >= 0; i--)
			{
				IElement found = Elements[i].GetElementAt(point);
				if (found != null)
					return found;
			}
			return null;
		}

		public override VectorRectangle GetBoundedBox()
		{
			return new VectorRectangle(Vector.Empty, size);
		}

		/// <summary>
		/// Paints the elements in order.
		/// </summary>
		public override void Paint(PaintArguments args)
		{
			foreach (IElement element in Elements)
				element.Paint(args);
		}

		/// <summary>
		/// Tells each element that receives data that its data context may have changed; the
		/// viewers call it after setting <see cref="DataContext"/> or <see cref="Size"/>.
		/// </summary>
		public void Recalculate()
		{
			foreach (IElement element in Elements)
			{
				IDataReceiver receiver = element as IDataReceiver;
				if (receiver != null)
					receiver.DataSourceChanged();
			}
		}

		/// <summary>
		/// Draws the instrument on a new bitmap of its size at the resolution (dots per inch).
		/// </summary>
		public Image CreateImage(float dpi)
		{
			return GdiRenderer.CreateImage(this, dpi);
		}

		/// <summary>
		/// Writes the instrument as a picture: SVG and Flash as vector drawings, the others as a
		/// 96 dpi bitmap.
		/// </summary>
		public void SaveAsImage(Stream stream, PictureFormat format)
		{
			switch (format)
			{
				case PictureFormat.Svg:
					XmlWriterSettings settings = new XmlWriterSettings();
					settings.Encoding = new UTF8Encoding(false);
					settings.CloseOutput = false;
					using (XmlWriter writer = XmlWriter.Create(stream, settings))
					{
						// The SVG is as large as the 96 dpi bitmap; its view box is in instrument units.
						SvgStream svg = new SvgStream(writer, size / Unit.Pixel.K);
						Paint(new PaintArguments(svg, GetBoundedBox()));
						svg.Flush();
					}
					break;
				case PictureFormat.Flash:
					new FlashExport().Save(stream, delegate(GraphicStream graphics)
					{
						Paint(new PaintArguments(graphics, GetBoundedBox()));
					}, size);
					break;
				default:
					using (Image image = CreateImage(96))
						image.Save(stream, GdiRenderer.GetImageFormat(format));
					break;
			}
		}

		/// <summary>
		/// Creates the designer window for an instrument.
		/// </summary>
		public static DesignerForm CreateInstrumentDesignerForm()
		{
			DesignerForm form = new DesignerForm();
			form.Text = Language.CurrentLanguage.GetString("Instrumentation.Designer", "InstrumentDesigner", "Instrument Designer");
			return form;
		}

		/// <summary>
		/// Creates the ribbon designer window for an instrument.
		/// </summary>
		public static RibbonDesignerForm CreateInstrumentRibbonDesignerForm()
		{
			RibbonDesignerForm form = new RibbonDesignerForm();
			form.Text = Language.CurrentLanguage.GetString("Instrumentation.Designer", "InstrumentDesigner", "Instrument Designer");
			return form;
		}
	}
}
