using System.Drawing;
using System.Windows.Forms;
using GarteTo.Framework.Drawing;
using GarteTo.Framework.Localization;
using GarteTo.Framework.Windows.Forms.Design;
using GarteTo.Reporting.Designer.RibbonUI.Forms;

namespace GarteTo.Reporting.Windows.Forms
{
	/// <summary>
	/// Enters the width and height of a custom paper size, in the document's unit.
	/// </summary>
	internal class CustomPaperSizeForm : StandardDialog, ICustomPaperSizeForm
	{
		private NumericUpDown widthUpDown = new NumericUpDown();
		private NumericUpDown heightUpDown = new NumericUpDown();
		/// <summary>
		/// The up-downs show values in this unit, while customSize stays in internal units.
		/// </summary>
		private Unit unit = Unit.Centimeter;
		private Vector customSize;

		public CustomPaperSizeForm()
		{
			Text = Language.CurrentLanguage.GetString("Reporting.Designer", "CustomPaperSize", "Custom paper size");
			ClientSize = new Size(260, 110);
			TableLayoutPanel table = new TableLayoutPanel();
			table.ColumnCount = 2;
			table.Controls.Add(new Label { Text = Language.CurrentLanguage.GetString("Reporting.Designer", "Width", "Width"), AutoSize = true }, 0, 0);
			table.Controls.Add(widthUpDown, 1, 0);
			table.Controls.Add(new Label { Text = Language.CurrentLanguage.GetString("Reporting.Designer", "Height", "Height"), AutoSize = true }, 0, 1);
			table.Controls.Add(heightUpDown, 1, 1);
			foreach (NumericUpDown upDown in new NumericUpDown[] { widthUpDown, heightUpDown })
			{
				upDown.DecimalPlaces = 2;
				// ShowSize caps values at this same maximum because NumericUpDown throws when
				// Value exceeds Maximum.
				upDown.Maximum = 100000;
			}
			SetContent(table);
			// The entered values are stored only on OK, so Cancel leaves CustomSize as it was.
			FormClosing += delegate
			{
				if (DialogResult == DialogResult.OK)
					customSize = new Vector((double)widthUpDown.Value, (double)heightUpDown.Value).ConvertUnits(unit, Unit.InternalUnit);
			};
		}

		/// <summary>
		/// Gets or sets the size, in internal units.
		/// </summary>
		public Vector CustomSize
		{
			get { return customSize; }
			set
			{
				customSize = value;
				ShowSize();
			}
		}

		/// <summary>
		/// Gets or sets the unit the size is entered in.
		/// </summary>
		public Unit Unit
		{
			get { return unit; }
			set
			{
				// Changing the unit redisplays the same stored size converted, not the typed
				// numbers.
				unit = value;
				ShowSize();
			}
		}

		private void ShowSize()
		{
			Vector size = customSize.ConvertUnits(Unit.InternalUnit, unit);
			widthUpDown.Value = (decimal)System.Math.Min(size.X, 100000);
			heightUpDown.Value = (decimal)System.Math.Min(size.Y, 100000);
		}
	}
}
