using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace GarteTo.Reporting.DOM.Olap.Design
{
	/// <summary>
	/// Edits the styles of a pivot table: a click on a region of the sample table shows the
	/// region's style in the property grid. The editor works on a copy of the style sheet, to which
	/// the styles it creates for the pivot table are added.
	/// </summary>
	internal class PivotAppearanceEditorControl : UserControl
	{
		private OlapAppearanceControl preview;
		private PropertyGrid propertyGrid;

		public PivotAppearanceEditorControl()
		{
			preview = new OlapAppearanceControl();
			preview.Dock = DockStyle.Fill;
			preview.SelectedRegionChanged += new EventHandler(preview_SelectedRegionChanged);
			propertyGrid = new PropertyGrid();
			propertyGrid.Dock = DockStyle.Right;
			propertyGrid.Width = 260;
			propertyGrid.ToolbarVisible = false;
			propertyGrid.PropertyValueChanged += new PropertyValueChangedEventHandler(propertyGrid_PropertyValueChanged);
			Controls.Add(preview);
			Controls.Add(propertyGrid);
			Size = new System.Drawing.Size(784, 586);
			propertyGrid.SelectedObject = preview.WrappedStyle;
		}

		private void preview_SelectedRegionChanged(object sender, EventArgs e)
		{
			propertyGrid.SelectedObject = preview.WrappedStyle;
		}

		/// <summary>
		/// The change may have given the region a style of its own, whose name the grid shows.
		/// </summary>
		private void propertyGrid_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
		{
			propertyGrid.Refresh();
			preview.Invalidate();
		}

		/// <summary>
		/// Gets the edited copy of the style sheet, or sets the style sheet to copy.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public StyleSheet StyleSheet
		{
			get { return preview.StyleSheet; }
			set
			{
				preview.StyleSheet = Copy(value);
				propertyGrid.SelectedObject = preview.WrappedStyle;
			}
		}

		/// <summary>
		/// Gets or sets the style names of the pivot table's regions.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public PivotTableStyles Styles
		{
			get
			{
				PivotTableStyles styles = new PivotTableStyles();
				PivotStyleContainer names = preview.PivotStyles;
				styles.EvenRowFactStyle = names[PivotTableStyleRegion.EvenRow];
				styles.OddRowFactStyle = names[PivotTableStyleRegion.OddRow];
				styles.FieldCaptionStyle = names[PivotTableStyleRegion.FieldCaption];
				styles.GroupTotalStyle = names[PivotTableStyleRegion.GroupTotal];
				styles.MainTotalStyle = names[PivotTableStyleRegion.MainTotal];
				styles.TableCaptionStyle = names[PivotTableStyleRegion.TableCaption];
				styles.TotalStyle = names[PivotTableStyleRegion.Total];
				styles.XDimensionStyle = names[PivotTableStyleRegion.XDimension];
				styles.YDimensionStyle = names[PivotTableStyleRegion.YDimension];
				return styles;
			}
			set
			{
				if (value == null)
					value = new PivotTableStyles();
				PivotStyleContainer names = preview.PivotStyles;
				names[PivotTableStyleRegion.EvenRow] = value.EvenRowFactStyle;
				names[PivotTableStyleRegion.OddRow] = value.OddRowFactStyle;
				names[PivotTableStyleRegion.FieldCaption] = value.FieldCaptionStyle;
				names[PivotTableStyleRegion.GroupTotal] = value.GroupTotalStyle;
				names[PivotTableStyleRegion.MainTotal] = value.MainTotalStyle;
				names[PivotTableStyleRegion.TableCaption] = value.TableCaptionStyle;
				names[PivotTableStyleRegion.Total] = value.TotalStyle;
				names[PivotTableStyleRegion.XDimension] = value.XDimensionStyle;
				names[PivotTableStyleRegion.YDimension] = value.YDimensionStyle;
				propertyGrid.SelectedObject = preview.WrappedStyle;
				preview.Invalidate();
			}
		}

		/// <summary>
		/// Gets or sets the start of the names of the styles created for the pivot table.
		/// </summary>
		[DefaultValue("")]
		public string StyleNamePrefix
		{
			get { return preview.StyleNamePrefix; }
			set { preview.StyleNamePrefix = value; }
		}

		/// <summary>
		/// Copies the styles of a set from the library, named after the regions, into the style
		/// sheet under the pivot table's names and gives them to the regions.
		/// </summary>
		public void GetStylesFromTemplate(StyleSheet template)
		{
			StyleSheet styleSheet = preview.StyleSheet;
			foreach (PivotTableStyleRegion region in Enum.GetValues(typeof(PivotTableStyleRegion)))
			{
				Style source = template.Styles[region.ToString()];
				if (source == null)
					continue;
				string name = StyleNamePrefix + region.ToString();
				Style old = styleSheet.Styles[name];
				if (old != null)
					styleSheet.Styles.Remove(old);
				Style style = (Style)source.Clone();
				style.Name = name;
				styleSheet.Styles.Add(style);
				preview.PivotStyles[region] = name;
			}
			propertyGrid.SelectedObject = preview.WrappedStyle;
			preview.Invalidate();
		}

		/// <summary>
		/// Creates a set for the library of copies of the regions' styles, named after the regions.
		/// </summary>
		public StyleSheet CreateTemplateStyleSet()
		{
			StyleSheet template = new StyleSheet();
			foreach (PivotTableStyleRegion region in Enum.GetValues(typeof(PivotTableStyleRegion)))
			{
				Style style = preview.StyleSheet.Styles[preview.PivotStyles[region]];
				style = style != null ? (Style)style.Clone() : new Style();
				style.Name = region.ToString();
				template.Styles.Add(style);
			}
			return template;
		}

		private static StyleSheet Copy(StyleSheet styleSheet)
		{
			StyleSheet copy = new StyleSheet();
			if (styleSheet == null)
				return copy;
			copy.Title = styleSheet.Title;
			copy.Description = styleSheet.Description;
			foreach (Style style in styleSheet.Styles)
				copy.Styles.Add((Style)style.Clone());
			return copy;
		}
	}
}
