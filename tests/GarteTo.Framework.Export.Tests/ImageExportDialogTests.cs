using System.Windows.Forms;
using GarteTo.Framework.Drawing;
using GarteTo.Framework.Export;
using Xunit;

namespace GarteTo.Framework.Export.Tests
{
	public class ImageExportDialogTests
	{
		[Fact]
		public void OptionsPanelShowsSettingsAndWritesChosenSizeBack()
		{
			// The resolution is 120 and the scale is 2.
			BmpExport export = new BmpExport(120, 2.0);
			UserControl dialog = export.CreateOptionsDialog();

			NumericUpDown resolution = (NumericUpDown)dialog.Controls.Find("resolutionFiled", true)[0];
			Assert.Equal(120m, resolution.Value);

			((NumericUpDown)dialog.Controls.Find("widthFiled", true)[0]).Value = 320;
			((RadioButton)dialog.Controls.Find("sizeRadioButton", true)[0]).Checked = true;

			Assert.Equal(ImageExport.SizeMode.Size, export.Mode);
			// Only the width was edited, so the height keeps its earlier 100.
			Assert.Equal(new Vector(320, 100), export.Size);
			// In size mode the resolution field is disabled.
			Assert.False(resolution.Enabled);
		}

		[Fact]
		public void OptionsPanelKeepsTheSizeModeOfTheExport()
		{
			BmpExport export = new BmpExport(new Vector(320, 200));
			UserControl dialog = export.CreateOptionsDialog();

			((NumericUpDown)dialog.Controls.Find("heightFiled", true)[0]).Value = 240;

			// Editing a field keeps the size mode the export was built with.
			Assert.Equal(ImageExport.SizeMode.Size, export.Mode);
			Assert.Equal(new Vector(320, 240), export.Size);
		}
	}
}
