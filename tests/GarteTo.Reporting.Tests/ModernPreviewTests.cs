using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using GarteTo.Reporting.Components;
using GarteTo.Reporting.Designer.RibbonUI.Controls;
using GarteTo.Reporting.DOM;
using GarteTo.Reporting.Export;
using GarteTo.Reporting.Export.Graph;
using GarteTo.Reporting.View;
using GarteTo.Reporting.View.V6;
using GarteTo.Reporting.Windows.Forms.FrameworkForms;
using Xunit;

namespace GarteTo.Reporting.Tests
{
	/// <summary>
	/// The modern preview: its zoom slider drives the viewer, and with the modern framework
	/// factory registered, export asks for its options in the modern dialog.
	/// </summary>
	public class ModernPreviewTests
	{
		/// <summary>
		/// Registers the modern factory as a program would, for its main form type.
		/// </summary>
		private class ModernForms : ModernFrameworkFormFactory
		{
			public static void Register(Type mainFormType)
			{
				RegisterFormFactory(mainFormType, new ModernFrameworkFormFactory());
			}
		}

		private static T Find<T>(Control parent) where T : Control
		{
			foreach (Control child in parent.Controls)
			{
				T found = child as T ?? Find<T>(child);
				if (found != null)
					return found;
			}
			return null;
		}

		[Fact]
		public void TheZoomSliderFollowsTheViewerAndZoomsItInTenPercentSteps()
		{
			InlineReportSlot slot;
			ViewExportTests.RenderRows(out slot);
			using (ModernPreviewForm form = new ModernPreviewForm(slot))
			{
				form.Show();
				ReportViewer viewer = form.ReportViewer;
				ZoomSliderBase slider = Find<ZoomSliderBase>(viewer);
				Assert.NotNull(slider);

				viewer.Zoom = new Zoom(0.9f);
				Assert.Equal(90, slider.Zoom);
				((Button)slider.Controls.Find("_zoomInButton", true)[0]).PerformClick();
				Assert.Equal(100, slider.Zoom);
				Assert.Equal(1.0, viewer.Zoom.Scale, 3);
			}
		}

		[Fact]
		public void ExportTakesThePagesChosenInTheModernOptionDialog()
		{
			InlineReportSlot slot;
			Document document = ViewExportTests.RenderRows(out slot);
			ModernForms.Register(typeof(ModernPreviewForm));
			string dir = Path.Combine(Path.GetTempPath(), "modern_export_" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			using (ModernPreviewForm form = new ModernPreviewForm(slot))
			using (Timer timer = new Timer())
			{
				form.Show();
				string dialogType = null;
				timer.Interval = 100;
				timer.Tick += delegate
				{
					foreach (Form open in Application.OpenForms)
					{
						if (open.GetType().Name.EndsWith("OptionDialog"))
						{
							timer.Stop();
							dialogType = open.GetType().Name;
							Find<PageRangeControl>(open).Controls.Find("pageRangeTextBox", true)[0].Text = "2";
							((IButtonControl)open.AcceptButton).PerformClick();
							return;
						}
					}
				};
				timer.Start();
				PngExportFilter png = new PngExportFilter();
				Assert.Equal(DialogResult.OK, png.ShowDialog());
				Assert.Equal("ModernDefaultOptionDialog", dialogType);
				Assert.Equal("2", png.PagesRange);

				string file = Path.Combine(dir, "orders.png");
				png.Export(document, file);
				Assert.Single(Directory.GetFiles(dir));
				using (Bitmap exported = new Bitmap(file))
				using (Bitmap second = png.RenderPage(document.Pages[1]))
				{
					Assert.Equal(second.Size, exported.Size);
					for (int x = 0; x < second.Width; x += 7)
						for (int y = 0; y < second.Height; y += 7)
							Assert.Equal(second.GetPixel(x, y).ToArgb(), exported.GetPixel(x, y).ToArgb());
				}
				form.Close();
			}
			Directory.Delete(dir, true);
		}
	}
}
