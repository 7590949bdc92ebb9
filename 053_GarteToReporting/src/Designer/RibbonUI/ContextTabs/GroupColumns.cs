/*
 * Builds and keeps in sync a ribbon group for editing the column count and column gap of designer
 * items. Create builds the group only when the type has both ColumnsCount and ColumnsGap
 * properties. It lays out a line of two labels beside a line of two numeric spinners. Editing a
 * spinner stores its value through SaveValue, with the gap converted from the document's metric
 * unit to the internal unit. Update reads both properties back, converting the gap the other way,
 * and refills the spinners, so it needs a prior Create that returned a group.
 */
using System;
using System.Drawing;
using ComponentFactory.Krypton.Ribbon;
using ComponentFactory.Krypton.Toolkit;
using GarteTo.Framework.Drawing;

namespace GarteTo.Reporting.Designer.RibbonUI.ContextTabs
{
	internal class GroupColumns : GroupBase
	{
		private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupNumericUpDown _udColumnsCount;
		private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupNumericUpDown _udColumnsGap;

		private int _columnsCount;
		private double _columnsGap;

		private string propertyColumnsCount = "ColumnsCount";
		private string propertyColumnsGap = "ColumnsGap";

		public GroupColumns(ReportDesigner designer, Type type) 
			: base(designer, type) { }

		protected override KryptonRibbonGroup Create()
		{
			// Returns null when either property is missing, and the spinner fields are then never
			// assigned.
			KryptonRibbonGroup grp = null;
			if (HasProperty(propertyColumnsCount) &&
				HasProperty(propertyColumnsGap))
			{
				grp = new KryptonRibbonGroup();
				grp.KeyTipGroup = "С";
				grp.Image = RibbonResources.Columns16;

				Localizer.Add(grp, "Columns", "TextLine1", "Columns");
				Localizer.Add(grp, "Columns", "TextLine2", "");

				grp.DialogBoxLauncher = false;


				KryptonRibbonGroupLines line = new KryptonRibbonGroupLines();
				grp.Items.Add(line);

				KryptonRibbonGroupLabel label = new KryptonRibbonGroupLabel();
				Localizer.Add(label, "Columns.ColumnsCount", "TextLine1", "Columns");
				Localizer.Add(label, "Columns.ColumnsCount", "TextLine2", "Count");
				Localizer.Add(label, "Columns.ColumnsCount", "ToolTipBody", "Columns Count");
				line.Items.Add(label);
				label = new KryptonRibbonGroupLabel();
				Localizer.Add(label, "Columns.ColumnsGap", "TextLine1", "Columns");
				Localizer.Add(label, "Columns.ColumnsGap", "TextLine2", "Gap");
				Localizer.Add(label, "Columns.ColumnsGap", "ToolTipBody", "Columns Gap");
				line.Items.Add(label);

				// A second Lines column holds the spinners in the same order as the labels, count
				// first and gap second.
				line = new KryptonRibbonGroupLines();
				grp.Items.Add(line);

				_udColumnsCount = new KryptonRibbonGroupNumericUpDown();
				_udColumnsCount.KeyTip = "CC";
				// Count steps by 1 with no decimal places, matching the Convert.ToInt32 in its
				// handler.
				_udColumnsCount.Maximum = Int32.MaxValue;
				_udColumnsCount.Increment = 1;
				_udColumnsCount.ValueChanged += _udColumnsCount_ValueChanged;
				line.Items.Add(_udColumnsCount);

				_udColumnsGap = new KryptonRibbonGroupNumericUpDown();
				_udColumnsGap.KeyTip = "CG";
				// Gap is edited in the document's metric unit with three decimals and a 0.1 step,
				// capped at 100000.
				_udColumnsGap.Maximum = 100000;
				_udColumnsGap.DecimalPlaces = 3;
				_udColumnsGap.Increment = 0.1M;
				_udColumnsGap.ValueChanged += _udColumnsGap_ValueChanged;
				line.Items.Add(_udColumnsGap);
			}

			return grp;
		}

		void _udColumnsGap_ValueChanged(object sender, EventArgs e)
		{
			_columnsGap = Convert.ToDouble(_udColumnsGap.Value);
			// For example, a spinner value of 2.5 goes through Unit.Convert from MetricUnit to
			// InternalUnit, and only that converted value is saved.
			SaveValue(propertyColumnsGap, Unit.Convert(Convert.ToDouble(_udColumnsGap.Value), _designer.Document.MetricUnit, Unit.InternalUnit));
		}

		void _udColumnsCount_ValueChanged(object sender, EventArgs e)
		{
			_columnsCount = Convert.ToInt32(_udColumnsCount.Value);
			SaveValue(propertyColumnsCount, _columnsCount);
		}

		public override void Update()
		{
			// componentInit is true only while the spinners are refilled below, and those writes
			// can raise the ValueChanged handlers.
			componentInit = true;
			bool isOnlyValue = false;
			Object value = GetOnlyPropertyValue(propertyColumnsCount, out isOnlyValue);
			if (isOnlyValue)
			{
				_columnsCount = (int)value;
			}
			else
			{
				// When GetOnlyPropertyValue reports no single value, count falls back to 0.
				_columnsCount = 0;
			}
			isOnlyValue = false;
			value = GetOnlyPropertyValue(propertyColumnsGap, out isOnlyValue);
			if (isOnlyValue)
			{
				// Gap is kept in the internal unit and turned back into the document's metric unit
				// for display.
				_columnsGap = Unit.Convert((double)value, Unit.InternalUnit, _designer.Document.MetricUnit);
			}
			else
			{
				_columnsGap = 0;
			}

			_udColumnsCount.Value = _columnsCount;
			_udColumnsGap.Value = (decimal)_columnsGap;

			componentInit = false;
		}
	}
}
