using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using GarteTo.Framework.Drawing;
using GarteTo.Framework.Export;
using GarteTo.Framework.Model;
using GarteTo.Framework.Model.Implementation;
using GarteTo.Framework.Model.Runtime;
using GarteTo.Framework.Model.Viewing;

namespace FrameworkModel.Example
{
	/// <summary>
	/// A coloured box that turns yellow while the pointer is over it.
	/// </summary>
	public class BoxElement : Element, IActiveElement
	{
		private VectorRectangle box;
		private Color color;
		private bool hot;

		public BoxElement(VectorRectangle box, Color color)
		{
			this.box = box;
			this.color = color;
		}

		public override VectorRectangle GetBoundedBox() { return box; }
		/// <summary>
		/// Null outside the box, so a pick misses it.
		/// </summary>
		public override IElement GetElementAt(Vector point) { return box.Contains(point) ? this : null; }
		public override void Paint(PaintArguments args) { args.Stream.FillRectangle(hot ? Color.Yellow : color, box); }

		/// <summary>
		/// Only the box area is invalidated. Paint reads hot to choose yellow.
		/// </summary>
		public void DoMouseEnter(MouseArguments args) { hot = true; Invalidate(box); }
		public void DoMouseLeave(MouseArguments args) { hot = false; Invalidate(box); }
		public void DoMouseDown(MouseArguments args) { Console.WriteLine("Picked " + color.Name + " box at " + args.GetPosition(this)); }
		public void DoMouseUp(MouseArguments args) { }
		public void DoMouseMove(MouseArguments args) { }
	}

	/// <summary>
	/// Shows a two-page document with zoom, scroll bars and the pick tool; exports page 2.
	/// </summary>
	public class DocumentForm : Form
	{
		private Document document = new Document();
		private Panel panel = new Panel();
		private SinglePageView view;

		public DocumentForm()
		{
			Text = "GarteTo.Framework.Model example";
			ClientSize = new Size(640, 480);

			HScrollBar hBar = new HScrollBar();
			hBar.Dock = DockStyle.Bottom;
			VScrollBar vBar = new VScrollBar();
			vBar.Dock = DockStyle.Right;
			panel.Dock = DockStyle.Fill;
			panel.BackColor = Color.DarkGray;
			ToolStrip strip = new ToolStrip();
			// Page numbers are zero-based: "Page 1" sets 0.
			strip.Items.Add("Page 1", null, delegate { view.PageNumber = 0; });
			strip.Items.Add("Page 2", null, delegate { view.PageNumber = 1; });
			// Zooms about (0,0) by 1.25 per click: 1 becomes 1.25, then 1.5625. "Zoom -" divides,
			// so one click of each returns to the same scale.
			strip.Items.Add("Zoom +", null, delegate { view.ChangeZoom(new Vector(0, 0), view.Zoom.Scale * 1.25); });
			strip.Items.Add("Zoom -", null, delegate { view.ChangeZoom(new Vector(0, 0), view.Zoom.Scale / 1.25); });
			Controls.AddRange(new Control[] { panel, hBar, vBar, strip });

			IList pages = ((IDocument)document).Pages;
			string[] names = { "Red", "Green", "Blue", "Orange" };
			for (int p = 0; p < 2; p++)
			{
				Page page = new Page(document);
				pages.Add(page);
				for (int i = 0; i < 2; i++)
					page.Elements.Add(new BoxElement(new VectorRectangle(300 + 900 * i, 300 + 600 * p, 700, 500), Color.FromName(names[p * 2 + i])));
			}

			ViewManager manager = new ViewManager(panel, hBar, vBar, null);
			view = new SinglePageView(document, manager);
			// The view takes the manager in its constructor, so it is given to the manager only
			// after it is built.
			manager.View = view;
			manager.Tool = new PickTool(manager);
		}

		public void Export(string fileName)
		{
			// Index 1 is page 2.
			IPage page = (IPage)((IDocument)document).Pages[1];
			// BMP is the default. Any extension other than .gif or .swf still gets BMP data under
			// that name.
			GarteTo.Framework.Export.Export export = new BmpExport(96);
			if (fileName.EndsWith(".gif", StringComparison.OrdinalIgnoreCase))
				export = new GifExport(96);
			else if (fileName.EndsWith(".swf", StringComparison.OrdinalIgnoreCase))
				export = new FlashExport();
			// The page paints itself into the export stream over its own bounds.
			export.Save(fileName, delegate(GraphicStream stream) { page.Paint(new PaintArguments(stream, page.GetBoundedBox())); },
				page.GetBoundedBox().Size);
			Console.WriteLine("Exported page 2 as " + export.Description + " to " + fileName);
		}

		[STAThread]
		public static void Main(string[] args)
		{
			// The form is built even for export, because it creates the document. On that path it
			// is never shown.
			DocumentForm form = new DocumentForm();
			// "--export file.bmp" (or .gif, .swf) writes page 2 to the file and exits.
			if (args.Length == 2 && args[0] == "--export")
			{
				form.Export(args[1]);
				return;
			}
			Application.Run(form);
		}
	}
}
