using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using GarteTo.Framework.Drawing;
using GarteTo.Framework.Serialization;
using GarteTo.Instrumentation.Model;
using GarteTo.Instrumentation.Windows.Forms.Design;
using GarteTo.Instrumentation.Windows.Forms.Design.Ribbon;
using Xunit;

namespace GarteTo.Instrumentation.Tests
{
	/// <summary>
	/// The designer windows driven as a user drives them: toolbox buttons, the mouse on the design
	/// surface (raised through the surface's own event methods) and the ribbon's context tabs.
	/// </summary>
	public class DesignerTests
	{
		private static void Mouse(Control surface, string method, Point point)
		{
			typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance)
				.Invoke(surface, new object[] { new MouseEventArgs(MouseButtons.Left, 1, point.X, point.Y, 0) });
		}

		private static void Drag(Control surface, Point from, Point to)
		{
			Mouse(surface, "OnMouseDown", from);
			Mouse(surface, "OnMouseMove", new Point((from.X + to.X) / 2, (from.Y + to.Y) / 2));
			Mouse(surface, "OnMouseMove", to);
			Mouse(surface, "OnMouseUp", to);
		}

		private static void UseTool(Form form, string name)
		{
			ToolStripItem[] found = new ToolStripItem[0];
			foreach (Control control in form.Controls)
				if (control is TabControl)
					found = ((ToolStrip)((TabControl)control).TabPages[0].Controls[0]).Items.Find(name, false);
				else if (control is ToolStrip && !(control is MenuStrip))
					found = ((ToolStrip)control).Items.Find(name, false);
			found[0].PerformClick();
		}

		private static void AssertNear(Vector expected, Vector actual)
		{
			Assert.Equal(expected.X, actual.X, 6);
			Assert.Equal(expected.Y, actual.Y, 6);
		}

		/// <summary>
		/// A point of the surface relative to its centre, where the instrument is shown.
		/// </summary>
		private static Point At(Control surface, int x, int y)
		{
			return new Point(surface.ClientSize.Width / 2 + x, surface.ClientSize.Height / 2 + y);
		}

		[Fact]
		public void ToolsPlaceAnEllipseAndARectangleThatTheFileKeeps()
		{
			using (DesignerForm form = Instrument.CreateInstrumentDesignerForm())
			{
				form.Instrument = Instrument.CreateEmptyInstrument();
				form.Show();
				Application.DoEvents();
				Control surface = form.Controls["Surface"];

				UseTool(form, "Ellipse");
				Drag(surface, At(surface, -100, -80), At(surface, 0, -20));
				UseTool(form, "Rectangle");
				Drag(surface, At(surface, -120, 20), At(surface, -20, 70));
				// The pointer is back: dragging the ellipse moves it 30 pixels to the right.
				Drag(surface, At(surface, -50, -50), At(surface, -20, -50));

				string file = Path.Combine(Path.GetTempPath(), "designed_" + Guid.NewGuid().ToString("N") + ".xml");
				XSerializationManager.Write(form.Instrument, file);
				form.Instrument = Instrument.Read(file);
				File.Delete(file);

				Ellipse ellipse = (Ellipse)form.Instrument.GetByName("Ellipse1");
				GarteTo.Instrumentation.Model.Rectangle rectangle = (GarteTo.Instrumentation.Model.Rectangle)form.Instrument.GetByName("Rectangle1");
				Assert.Equal(2, form.Instrument.Elements.Count);
				Assert.Equal(typeof(Ellipse), ellipse.GetType());
				// 100 by 60 and 100 by 50 pixels, at 300 / 96 units a pixel; the ellipse's centre
				// (moved to -20, -50) is 50 pixels right of and 95 above the rectangle's (-70, 45).
				AssertNear(new Vector(312.5, 187.5), ellipse.Size);
				AssertNear(new Vector(312.5, 156.25), rectangle.Size);
				AssertNear(new Vector(50 * 3.125, -95 * 3.125), ellipse.Center - rectangle.Center);
				form.Close();
			}
		}

		[Fact]
		public void SelectedElementsContextTabEditsIt()
		{
			using (RibbonDesignerForm form = Instrument.CreateInstrumentRibbonDesignerForm())
			{
				form.Instrument = Instrument.CreateEmptyInstrument();
				form.Instrument.ResetDefaultStyle();
				form.Show();
				Application.DoEvents();
				Control surface = form.Controls["Surface"];
				TabControl ribbon = null;
				foreach (Control control in form.Controls)
					if (control is TabControl)
						ribbon = (TabControl)control;

				UseTool(form, "TruncatedEllipse");
				Drag(surface, At(surface, -100, -50), At(surface, 0, 50));
				TruncatedEllipse sector = (TruncatedEllipse)form.Instrument.GetByName("TruncatedEllipse1");
				sector.Fill = new SolidFill(Color.Red);
				UseTool(form, "Rectangle");
				Drag(surface, At(surface, 20, -50), At(surface, 120, 50));
				Assert.Equal(2, ribbon.TabPages.Count);
				Assert.Null(FindAfterLabel(ribbon.SelectedTab, "Sweep angle"));

				// Inside the sector (it leaves out the upper right quarter).
				Mouse(surface, "OnMouseDown", At(surface, -60, 10));
				Mouse(surface, "OnMouseUp", At(surface, -60, 10));
				Assert.Equal(2, ribbon.TabPages.Count);
				FindAfterLabel(ribbon.SelectedTab, "Sweep angle").Text = "90";
				Assert.Equal(90, sector.SweepAngle);
				((ToolStripComboBox)FindAfterLabel(ribbon.SelectedTab, "Style")).SelectedIndex = 0;
				Assert.Equal(Color.White, ((SolidFill)sector.Fill).Color);

				// Outside every element the instrument is selected, and only the Home tab stays.
				Mouse(surface, "OnMouseDown", At(surface, 150, 150));
				Assert.Equal(1, ribbon.TabPages.Count);
				form.Close();
			}
		}

		/// <summary>
		/// Returns the item that follows the label of that text in the tab's groups, or null.
		/// </summary>
		private static ToolStripItem FindAfterLabel(TabPage tab, string label)
		{
			foreach (Control group in tab.Controls[0].Controls)
			{
				ToolStripItemCollection items = ((ToolStrip)group).Items;
				for (int i = 0; i < items.Count - 1; i++)
					if (items[i] is ToolStripLabel && items[i].Text == label)
						return items[i + 1];
			}
			return null;
		}

		private static T Find<T>(Control parent, Predicate<T> match) where T : Control
		{
			foreach (Control control in parent.Controls)
			{
				T found = control is T && match((T)control) ? (T)control : Find(control, match);
				if (found != null)
					return found;
			}
			return null;
		}

		[Fact]
		public void OpenShowsWhyAFileIsNoInstrumentAndKeepsTheDesignedOne()
		{
			string file = Path.Combine(Path.GetTempPath(), "report_" + Guid.NewGuid().ToString("N") + ".xml");
			File.WriteAllText(file, "<report>not an instrument</report>");
			bool refused = false;
			int step = 0;
			using (DesignerForm form = Instrument.CreateInstrumentDesignerForm())
			using (Timer timer = new Timer())
			{
				Instrument designed = Instrument.CreateEmptyInstrument();
				form.Instrument = designed;
				form.Show();
				// The file dialog goes to the temporary folder (the folder it remembers), then gets
				// the file's name; the message that follows is closed.
				timer.Interval = 100;
				timer.Tick += delegate
				{
					foreach (Form open in Application.OpenForms)
					{
						if (open.GetType().Name == "DialogForm" && open.Visible)
						{
							Find<ComboBox>(open, box => box.DropDownStyle == ComboBoxStyle.DropDown).Text =
								step++ == 0 ? Path.GetTempPath() : Path.GetFileName(file);
							((IButtonControl)open.AcceptButton).PerformClick();
							return;
						}
						if (open.GetType().Name == "MessageBoxForm" && open.Visible)
						{
							timer.Stop();
							refused = true;
							open.Close();
							return;
						}
					}
				};
				timer.Start();
				((ToolStripMenuItem)form.MainMenuStrip.Items[0]).DropDownItems["Open"].PerformClick();
				File.Delete(file);

				Assert.True(refused);
				Assert.Same(designed, form.Instrument);
				Assert.True(form.Visible);
				form.Close();
			}
		}
	}
}
