/*
 * Builds and keeps in sync a ribbon group with a single Shift spinner for Content items. Create
 * returns a group only when the type has a Shift property and TypeName is "Content", and otherwise
 * returns null. Spinner edits are converted from the document's metric unit to the internal unit
 * and stored with SaveValue. Update reads Shift back, converts it to the metric unit and refills
 * the spinner while componentInit is true.
 */
using System;
using System.Drawing;
using ComponentFactory.Krypton.Ribbon;
using ComponentFactory.Krypton.Toolkit;
using GarteTo.Framework.Drawing;

namespace GarteTo.Reporting.Designer.RibbonUI.ContextTabs
{
	internal class GroupContetSettings : GroupBase
	{
		private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupNumericUpDown _udShift;

		private double _shift;

		private string propertyShift = "Shift";

		public GroupContetSettings(ReportDesigner designer, Type type)
			: base(designer, type) { }

		protected override KryptonRibbonGroup Create()
		{
			KryptonRibbonGroup grp = null;
			if (HasProperty(propertyShift) && TypeName == "Content")
			{
				grp = new KryptonRibbonGroup();
				grp.KeyTipGroup = "S";
				grp.Image = RibbonResources.ContentSettings16;

				Localizer.Add(grp, "ContentSettings", "TextLine1", "Content");
				Localizer.Add(grp, "ContentSettings", "TextLine2", "Settings");

				grp.DialogBoxLauncher = false;


				KryptonRibbonGroupTriple tri = new KryptonRibbonGroupTriple();
				// MaximumSize Small caps how large the triple's label and spinner are drawn.
				tri.MaximumSize = GroupItemSize.Small;
				grp.Items.Add(tri);

				KryptonRibbonGroupLabel label = new KryptonRibbonGroupLabel();
				Localizer.Add(label, "ContentSettings.Shift", "TextLine1", "Shift");
				Localizer.Add(label, "ContentSettings.Shift", "TextLine2", "");
				Localizer.Add(label, "ContentSettings.Shift", "ToolTipBody", "Shift");
				tri.Items.Add(label);

				_udShift = new KryptonRibbonGroupNumericUpDown();
				_udShift.KeyTip = "SC";
				// Shift is edited in the metric unit with three decimals and a 0.1 step, up to
				// Int32.MaxValue.
				_udShift.Maximum = Int32.MaxValue;
				_udShift.Increment = 0.1M;
				_udShift.DecimalPlaces = 3;
				_udShift.ValueChanged += _udShift_ValueChanged;
				tri.Items.Add(_udShift);
			}

			return grp;
		}

		void _udShift_ValueChanged(object sender, EventArgs e)
		{
			_shift = Convert.ToDouble(_udShift.Value);
			// For example, an entry of 1.5 passes through Unit.Convert from MetricUnit to
			// InternalUnit before SaveValue.
			SaveValue(propertyShift, Unit.Convert(Convert.ToDouble(_udShift.Value), _designer.Document.MetricUnit, Unit.InternalUnit));
		}

		public override void Update()
		{
			componentInit = true;


			bool isOnlyValue = false;
			Object value = GetOnlyPropertyValue(propertyShift, out isOnlyValue);
			if (isOnlyValue)
			{
				// The stored internal-unit value is converted to the document's metric unit before
				// it is shown.
				_shift = Unit.Convert((double)value, Unit.InternalUnit, _designer.Document.MetricUnit);
			}
			else
			{
				// When GetOnlyPropertyValue reports no single value, the spinner shows 0.
				_shift = 0;
			}

			_udShift.Value = (decimal)_shift;

			componentInit = false;
		}
	}
}
