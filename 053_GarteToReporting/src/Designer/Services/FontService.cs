/*
 * Toggles bold, italic or underline across the designer's current selection. Each method asks the
 * designer for the merged value of one font style flag over the selected items, with Off as the
 * default, and flips it. Unless the merged value is empty, it then hands SetSelectionPropertyValue
 * a callback that gives each item a new FontDescriptor carrying the flipped flag. The three
 * methods differ only in which flag they read and write.
 */
using GarteTo.Framework.Drawing;

namespace GarteTo.Reporting.Designer.Services
{
	internal class FontService
	{
		public void BoldChange(ReportDesigner designer)
		{
			ReportDesigner.MergablePropertyValue mergedValue = designer.GetSelectionMergablePropertyValue(FontStyleMode.Off, "Font", typeof(FontDescriptor), "Bold", typeof(FontStyleMode));
			var state = (FontStyleMode) mergedValue.Value;
			// Only On flips to Off; any other merged value, including the Off default, becomes On,
			// so a selection that is all bold turns bold off, and any other selection turns it on.
			state = state == FontStyleMode.On ? FontStyleMode.Off : FontStyleMode.On;
			// When the merged value is empty, nothing is written and the toggled state is
			// discarded.
			if (!mergedValue.IsEmpty)
				designer.SetSelectionPropertyValue("Font", typeof(FontDescriptor), delegate(object oldValue, object newValue)
				{
					// A new descriptor is built from the old one only when the flag differs, so an
					// item that already has the target flag keeps the same descriptor instance.
					if (((FontDescriptor)oldValue).Bold != (FontStyleMode)newValue)
					{
						return new FontDescriptor((FontDescriptor)oldValue) { Bold = (FontStyleMode)newValue };
					}

					return oldValue;
				}, state);
		}

		public void ItalicChange(ReportDesigner designer)
		{
			ReportDesigner.MergablePropertyValue mergedValue = designer.GetSelectionMergablePropertyValue(FontStyleMode.Off, "Font", typeof(FontDescriptor), "Italic", typeof(FontStyleMode));
			FontStyleMode state = (FontStyleMode)mergedValue.Value;
			state = state == FontStyleMode.On ? FontStyleMode.Off : FontStyleMode.On;
			if(!mergedValue.IsEmpty)
				designer.SetSelectionPropertyValue("Font", typeof(FontDescriptor), delegate (object oldValue, object newValue)
				{
					if (((FontDescriptor)oldValue).Italic != (FontStyleMode)newValue)
					{
						return new FontDescriptor((FontDescriptor)oldValue) { Italic = (FontStyleMode)newValue };
					}

					return oldValue;
				}, state);
		}

		public void UnderlineChange(ReportDesigner designer)
		{
			ReportDesigner.MergablePropertyValue mergedValue = designer.GetSelectionMergablePropertyValue(FontStyleMode.Off, "Font", typeof(FontDescriptor), "Underline", typeof(FontStyleMode));
			FontStyleMode state = (FontStyleMode)mergedValue.Value;
			state = state == FontStyleMode.On ? FontStyleMode.Off : FontStyleMode.On;
			if (!mergedValue.IsEmpty)
				designer.SetSelectionPropertyValue("Font", typeof(FontDescriptor), delegate (object oldValue, object newValue)
				{
					if (((FontDescriptor)oldValue).Underline != (FontStyleMode)newValue)
					{
						return new FontDescriptor((FontDescriptor)oldValue) { Underline = (FontStyleMode)newValue };
					}

					return oldValue;
				}, state);
		}
	}
}
