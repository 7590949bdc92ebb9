using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using GarteTo.Framework.Drawing;
using GarteTo.Framework.Drawing.Design;
using GarteTo.Framework.Localization;
using GarteTo.Framework.Windows.Forms;
using GarteTo.Reporting.DOM;
using GarteTo.Reporting.DOM.Attributes;
using GarteTo.Reporting.DOM.Design;
using GarteTo.Reporting.View;
using GarteTo.Reporting.Windows.Forms;
using Action = GarteTo.Reporting.Windows.Forms.Action;

namespace GarteTo.Reporting.Designer
{
	/// <summary>
	/// The designer's window: menus and tool bars bound to the designer's commands, the palette
	/// of report controls, the property grid, data source and document tree windows, the error
	/// list and a status bar with the page, the zoom and the unit.
	/// </summary>
	public partial class DesignerForm
	{
		#region Controls

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ToolStripPanel BottomToolStripPanel;
		private System.Windows.Forms.ToolStripPanel TopToolStripPanel;
		private System.Windows.Forms.ToolStrip propertiesEditToolStrip;
		private System.Windows.Forms.ToolStripButton documentStylesToolStripButton;
		private System.Windows.Forms.ToolStripComboBox styleNameToolStripComboBox;
		private System.Windows.Forms.ToolStripButton resetSettingsToolStripButton;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator29;
		private System.Windows.Forms.ToolStripComboBox fontNameToolStripComboBox;
		private System.Windows.Forms.ToolStripComboBox fontSizeToolStripComboBox;
		private System.Windows.Forms.ToolStripButton fontBoldToolStripButton;
		private System.Windows.Forms.ToolStripButton fontItalicToolStripButton;
		private System.Windows.Forms.ToolStripButton fontUnderlineToolStripButton;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator30;
		private System.Windows.Forms.ToolStripButton horizontalLeftAlignToolStripButton;
		private System.Windows.Forms.ToolStripButton horizontalCenterAlignToolStripButton;
		private System.Windows.Forms.ToolStripButton horizontalRightAlignToolStripButton;
		private System.Windows.Forms.ToolStripButton verticalTopAlignToolStripButton;
		private System.Windows.Forms.ToolStripButton verticalMidleAlignToolStripButton;
		private System.Windows.Forms.ToolStripButton verticalBottomAlignToolStripButton;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator31;
		private System.Windows.Forms.ToolStripDropDownButton borderToolStripDropDownButton;
		private System.Windows.Forms.ToolStripDropDownButton marginsToolStripDropDownButton;
		private System.Windows.Forms.ToolStripSplitButton backFillToolStripSplitButton;
		private System.Windows.Forms.ToolStripSplitButton textFillToolStripSplitButton;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator32;
		private System.Windows.Forms.ToolStripDropDownButton textFormatToolStripDropDownButton;
		private System.Windows.Forms.ToolStripButton alignObjectsToolStripButton;
		private System.Windows.Forms.ToolStripButton moveToForwardToolStripButton;
		private System.Windows.Forms.ToolStripButton moveToBackToolStripButton;
		private System.Windows.Forms.ToolStripButton bringToFrontToolStripButton;
		private System.Windows.Forms.ToolStripButton sendToBackToolStripButton;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator13;
		private System.Windows.Forms.ToolStripButton addPageToolStripButton;
		private System.Windows.Forms.ToolStripButton deletePageToolStripButton;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator14;
		private System.Windows.Forms.ToolStripButton pagePropertiesToolStripButton;
		private System.Windows.Forms.ToolStripButton documentPropertiesToolStripButton;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator15;
		private System.Windows.Forms.ToolStripButton checkScriptToolStripButton;
		private System.Windows.Forms.ToolStripButton previewReportToolStripButton;
		private System.Windows.Forms.ToolStrip fileEditToolStrip;
		private System.Windows.Forms.ToolStripButton newToolStripButton;
		private System.Windows.Forms.ToolStripButton saveToolStripButton;
		private System.Windows.Forms.ToolStripButton openToolStripButton;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator20;
		private System.Windows.Forms.ToolStripButton cutObjectsToolStripButton;
		private System.Windows.Forms.ToolStripButton copyObjectsToolStripButton;
		private System.Windows.Forms.ToolStripButton pasteObjectsToolStripButton;
		private System.Windows.Forms.ToolStripButton deleteObjectsToolStripButton;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator21;
		private System.Windows.Forms.ToolStripButton undoToolStripButton;
		private System.Windows.Forms.ToolStripButton redoToolStripButton;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
		private System.Windows.Forms.MenuStrip mainMenuStrip;
		private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem newToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem saveToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem saveAsToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripMenuItem selectLanguageToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripMenuItem exitDesignerToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem undoToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem redoToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripMenuItem cutObjectsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem copyObjectsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem pasteObjectsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem deleteObjectsToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator16;
		private System.Windows.Forms.ToolStripMenuItem arrangeToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem moveToForwardToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem moveToBackToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem bringToFrontToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem sendToBackToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem insertToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem viewToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem selectToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem panToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
		private System.Windows.Forms.ToolStripMenuItem fitToPageWidthToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem fitWholePageToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem actualSizeToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
		private System.Windows.Forms.ToolStripMenuItem zoomInToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem zoomOutToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem zoomToRectangleToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem dynamicZoomToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem customZoomToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
		private System.Windows.Forms.ToolStripMenuItem showGridToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem snapToGridToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem showObjectsBoundsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem layoutBandsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem showRulersToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem reportToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem documentPropertiesToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem pagePropertiesToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
		private System.Windows.Forms.ToolStripMenuItem addPageToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem deletePageToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
		private System.Windows.Forms.ToolStripMenuItem checkScriptToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem previewReportToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem windowToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem errorListToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem toolWindowToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
		private System.Windows.Forms.ToolStripPanel RightToolStripPanel;
		private System.Windows.Forms.ToolStripPanel LeftToolStripPanel;
		private System.Windows.Forms.ToolStripContentPanel ContentPanel;
		private System.Windows.Forms.ToolStrip expressionsToolStrip;
		private System.Windows.Forms.ToolStripLabel nameObjectToolStripLabel;
		private System.Windows.Forms.ToolStripTextBox nameToolStripTextBox;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator28;
		private System.Windows.Forms.ToolStripLabel expressionsToolStripLabel;
		private System.Windows.Forms.ToolStripComboBox bindingsToolStripComboBox;
		private System.Windows.Forms.ToolStripLabel scriptToolStripLabel;
		private System.Windows.Forms.ToolStripButton showScriptEditorToolStripButton;
		private System.Windows.Forms.ToolStripContainer toolStripContainer;
		private System.Windows.Forms.StatusStrip statusStrip;
		private System.Windows.Forms.ToolStripDropDownButton pageNumberStatusToolStripDropDownButton;
		private System.Windows.Forms.ToolStripStatusLabel zoomStatusToolStripStatusLabel;
		private System.Windows.Forms.ToolStripStatusLabel textToolStripStatusLabel;
		private System.Windows.Forms.ToolStripDropDownButton unitStatusToolStripDropDownButton;
		private System.Windows.Forms.SplitContainer horizontalSplitContainer;
		private System.Windows.Forms.SplitContainer verticalSplitContainer;
		private ReportDesigner.UnlicensedReportDesigner reportDesigner;
		private System.Windows.Forms.TabControl toolWindowTabControl;
		private System.Windows.Forms.TabPage propertiesTabPage;
		private GarteTo.Reporting.Designer.DesignerPropertyGrid objectsPropertyGrid;
		private System.Windows.Forms.TabPage dataSourceTabPage;
		private GarteTo.Reporting.Designer.DesignerDataSourcesTree designerDataSourcesTree1;
		private System.Windows.Forms.TabPage documentTreeTabPage;
		private GarteTo.Reporting.Designer.DesignerDocumentTree designerDocumentTree1;
		private GarteTo.Reporting.Designer.DesignerErrorList designerErrorList;
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
		private System.Windows.Forms.ToolStripMenuItem smallIconsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem mediumIconsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem largeIconsToolStripMenuItem;
		private System.Windows.Forms.ToolStrip paleteToolStrip;
		private System.Windows.Forms.ToolStrip obsoleteToolStrip;
		private System.Windows.Forms.ToolStrip viewToolStrip;
		private System.Windows.Forms.ToolStripButton selectToolToolStripButton;
		private System.Windows.Forms.ToolStripButton panToolToolStripButton;
		private System.Windows.Forms.ToolStripButton dynamicZoomToolStripButton;
		private System.Windows.Forms.ToolStripButton zoomInToolStripButton;
		private System.Windows.Forms.ToolStripButton zoomOutToolStripButton;
		private System.Windows.Forms.ToolStripButton regionZoomToolStripButton;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator22;
		private System.Windows.Forms.ToolStripButton fitToPageWidthToolStripButton;
		private System.Windows.Forms.ToolStripButton fitWholePageToolStripButton;
		private System.Windows.Forms.ToolStripButton actualSizeToolStripButton;
		private System.Windows.Forms.ToolStripComboBox zoomFactorToolStripComboBox;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator23;
		private System.Windows.Forms.ToolStripButton showGridToolStripButton;
		private System.Windows.Forms.ToolStripButton snapToGridToolStripButton;
		private System.Windows.Forms.ToolStripButton showObjectBoundsToolStripButton;
		private System.Windows.Forms.ToolStripButton showRulersToolStripButton;
		private System.Windows.Forms.ToolStripButton layoutBandsToolStripButton;
		private System.Windows.Forms.ToolStrip reportToolStrip;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator24;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator25;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator26;
		private System.Windows.Forms.ToolStripButton dataSourcesToolStripButton;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator27;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator17;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator18;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator19;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator12;
		private GarteTo.Framework.Localization.LocalizationProvider lp;
		private GarteTo.Reporting.VelneNo.Editor.SyntaxEdit bindingScriptToolStripTextBox;

		#endregion

		/// <summary>
		/// The report controls the palette and the Insert menu put on a page.
		/// </summary>
		private static readonly Type[] paletteTypes = new Type[]
		{
			typeof(DOM.TextBox), typeof(AdvancedText), typeof(RichText), typeof(Picture), typeof(Shape),
			typeof(BarCode), typeof(SubReport), typeof(PageHeader), typeof(PageFooter), typeof(PageOverlay),
			typeof(DataBand), typeof(Header), typeof(Detail), typeof(Footer), typeof(GroupBand),
			typeof(GroupHeader), typeof(GroupFooter), typeof(BandContainer), typeof(SideBySide), typeof(CrossBand)
		};

		private static readonly int[] zoomPercents = new int[] { 25, 50, 75, 100, 125, 150, 200, 300, 500 };

		/// <summary>
		/// Set while UpdateTool writes the selection's values into the boxes. The name, binding,
		/// style, font and zoom handlers return while it is set, so filling a box is never applied
		/// back to the selection as an edit.
		/// </summary>
		private bool updating;

		/// <summary>
		/// Initializes the designer window; the designer's licence is checked.
		/// </summary>
		public DesignerForm()
		{
			// The order matters. The controls must exist before anything uses them, actions are
			// bound before the lists that bind unit actions, and the first UpdateTool runs last,
			// once every list is filled.
			InitializeComponent();
			// Mono's tool strip sizes a text box to its text, which leaves the Name box next to
			// no width; it keeps at least its designed width.
			nameToolStripTextBox.Control.MinimumSize = new Size(150, 0);
			reportDesigner.Tools.Add(this);
			BindActions();
			FillPalette();
			FillLists();
			reportDesigner.DoValidateLicense();
			Localize();
			// All three flags are set so that the title, the selection boxes and the status bar
			// are all filled on the first show.
			UpdateTool(new DesignerToolArgs { Init = true, DocumentChanged = true, SelectionChange = true });
		}

		/// <summary>
		/// Gets the designer of the window.
		/// </summary>
		public ReportDesigner Designer
		{
			get { return reportDesigner; }
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		#region Set up

		private void Bind(string actionName, params ToolStripItem[] items)
		{
			// Every name must exist in Actions or in ActionByItem; a name found in neither fails
			// on the BindControl call.
			Action action = reportDesigner.Actions[actionName] ?? reportDesigner.ActionByItem[actionName];
			foreach (ToolStripItem item in items)
				action.BindControl(item);
		}

		/// <summary>
		/// Binds the menu items and tool bar buttons to the designer's commands.
		/// </summary>
		private void BindActions()
		{
			Bind("NewDocument", newToolStripMenuItem, newToolStripButton);
			Bind("Open", openToolStripMenuItem, openToolStripButton);
			Bind("Save", saveToolStripMenuItem, saveToolStripButton);
			Bind("SaveAs", saveAsToolStripMenuItem);
			Bind("SelectLanguage", selectLanguageToolStripMenuItem);
			Bind("Undo", undoToolStripMenuItem, undoToolStripButton);
			Bind("Redo", redoToolStripMenuItem, redoToolStripButton);
			Bind("CutObjects", cutObjectsToolStripMenuItem, cutObjectsToolStripButton);
			Bind("CopyObjects", copyObjectsToolStripMenuItem, copyObjectsToolStripButton);
			Bind("PasteObjects", pasteObjectsToolStripMenuItem, pasteObjectsToolStripButton);
			Bind("DeleteObjects", deleteObjectsToolStripMenuItem, deleteObjectsToolStripButton);
			Bind("MoveForward", moveToForwardToolStripMenuItem, moveToForwardToolStripButton);
			Bind("MoveBack", moveToBackToolStripMenuItem, moveToBackToolStripButton);
			Bind("BringToFront", bringToFrontToolStripMenuItem, bringToFrontToolStripButton);
			Bind("SendToBack", sendToBackToolStripMenuItem, sendToBackToolStripButton);
			Bind("SelectMode", selectToolStripMenuItem, selectToolToolStripButton);
			Bind("PanMode", panToolStripMenuItem, panToolToolStripButton);
			Bind("PageWidth", fitToPageWidthToolStripMenuItem, fitToPageWidthToolStripButton);
			Bind("WholePage", fitWholePageToolStripMenuItem, fitWholePageToolStripButton);
			Bind("ActualSize", actualSizeToolStripMenuItem, actualSizeToolStripButton);
			Bind("ZoomInMode", zoomInToolStripMenuItem, zoomInToolStripButton);
			Bind("ZoomOutMode", zoomOutToolStripMenuItem, zoomOutToolStripButton);
			Bind("WindowZoomMode", zoomToRectangleToolStripMenuItem, regionZoomToolStripButton);
			Bind("DynamicZoomMode", dynamicZoomToolStripMenuItem, dynamicZoomToolStripButton);
			Bind("CustomZoom", customZoomToolStripMenuItem);
			Bind("ShowGrid", showGridToolStripMenuItem, showGridToolStripButton);
			Bind("SnapToGrid", snapToGridToolStripMenuItem, snapToGridToolStripButton);
			Bind("ShowObjectBounds", showObjectsBoundsToolStripMenuItem, showObjectBoundsToolStripButton);
			Bind("LayoutBands", layoutBandsToolStripMenuItem, layoutBandsToolStripButton);
			Bind("ShowRulers", showRulersToolStripMenuItem, showRulersToolStripButton);
			Bind("DocumentProperties", documentPropertiesToolStripMenuItem, documentPropertiesToolStripButton);
			Bind("PageProperties", pagePropertiesToolStripMenuItem, pagePropertiesToolStripButton);
			Bind("AddPage", addPageToolStripMenuItem, addPageToolStripButton);
			Bind("DeletePage", deletePageToolStripMenuItem, deletePageToolStripButton);
			Bind("CheckScript", checkScriptToolStripMenuItem, checkScriptToolStripButton);
			Bind("Preview", previewReportToolStripMenuItem, previewReportToolStripButton);
			Bind("ShowAlignForm", alignObjectsToolStripButton);
			Bind("DataSources", dataSourcesToolStripButton);
			Bind("About", aboutToolStripMenuItem);
			Bind("BorderDialog", borderToolStripDropDownButton);
			Bind("MarginsDialog", marginsToolStripDropDownButton);
			Bind("TextFormatDialog", textFormatToolStripDropDownButton);
		}

		/// <summary>
		/// Puts a button for every report control into the palette and an item into the Insert
		/// menu; controls marked obsolete go to their own tool bar.
		/// </summary>
		private void FillPalette()
		{
			foreach (Type type in paletteTypes)
			{
				string text = Language.CurrentLanguage.GetString("Reporting.Controls", type.Name, type.Name);
				Image image = DesignTimeLogoAttribute.GetImage(type);
				ToolStripButton button = new ToolStripButton(text, image);
				button.Tag = type;
				button.ToolTipText = text;
				// A control type without a logo gets a text button, so it is never blank.
				button.DisplayStyle = image != null ? ToolStripItemDisplayStyle.Image : ToolStripItemDisplayStyle.Text;
				button.Click += new EventHandler(InsertControl_Click);
				// Obsolete controls go to their own tool bar, but the Insert menu lists every
				// type.
				bool obsolete = Attribute.IsDefined(type, typeof(ObsoleteAttribute));
				(obsolete ? obsoleteToolStrip : paleteToolStrip).Items.Add(button);
				ToolStripMenuItem item = new ToolStripMenuItem(text, image);
				item.Tag = type;
				item.Click += new EventHandler(InsertControl_Click);
				insertToolStripMenuItem.DropDownItems.Add(item);
			}
			// The obsolete tool bar is hidden when no type on the list is marked obsolete.
			obsoleteToolStrip.Visible = obsoleteToolStrip.Items.Count > 0;
			// The palettes stand in the left panel, one button under another.
			paleteToolStrip.LayoutStyle = ToolStripLayoutStyle.VerticalStackWithOverflow;
		}

		/// <summary>
		/// Fills the font, zoom and unit lists.
		/// </summary>
		private void FillLists()
		{
			foreach (FontFamily family in FontFamily.Families)
				fontNameToolStripComboBox.Items.Add(family.Name);
			// Sizes are written with the current culture, the same culture SetFont parses with, so
			// a chosen or typed size reads back correctly.
			foreach (int size in new int[] { 8, 9, 10, 11, 12, 14, 16, 18, 20, 22, 24, 26, 28, 36, 48, 72 })
				fontSizeToolStripComboBox.Items.Add(size.ToString(CultureInfo.CurrentCulture));
			foreach (int zoom in zoomPercents)
				zoomFactorToolStripComboBox.Items.Add(zoom + "%");
			foreach (Unit unit in Unit.GetStandardUnits())
			{
				ToolStripMenuItem item = new ToolStripMenuItem();
				// For each standard unit, an action named "Unit" followed by the unit's name must
				// exist.
				reportDesigner.Actions["Unit" + unit.Name].BindControl(item);
				unitStatusToolStripDropDownButton.DropDownItems.Add(item);
			}
		}

		#endregion

		#region IDesignerTool, ILocalize

		/// <summary>
		/// Shows the state of the designer: the window title, the selected control's name, style,
		/// font and bindings, and the status bar.
		/// </summary>
		public void UpdateTool(DesignerToolArgs args)
		{
			updating = true;
			try
			{
				Document document = reportDesigner.Document;
				// A document with an empty name shows as Untitled, and a trailing * marks unsaved
				// changes, as in "Report1* - Report Designer".
				string name = document != null && document.Name.Length > 0 ? document.Name : Language.CurrentLanguage.GetString("Reporting.Designer.DesignerForm", "Untitled", "Untitled");
				Text = name + (reportDesigner.IsModified ? "*" : string.Empty) + " - " +
					Language.CurrentLanguage.GetString("Reporting.Designer.DesignerForm", "ReportSharpShooterDesigner", "Report Designer");
				// The selection boxes are refilled only on these flags; the status bar is
				// refreshed on every update.
				if (args.Init || args.DocumentChanged || args.SelectionChange)
					UpdateSelectionTools();
				UpdateStatus();
			}
			finally
			{
				updating = false;
			}
		}

		public void SetStatusText(string text)
		{
			textToolStripStatusLabel.Text = text;
		}

		public void Localize()
		{
			lp.Localize();
			reportDesigner.Localize();
		}

		private void UpdateSelectionTools()
		{
			// The name box works for any selected component, such as a page, while bindings need
			// exactly one selected control.
			ReportControl control = reportDesigner.Selection.Single;
			object selected = reportDesigner.Selection.SelectedObject;
			nameToolStripTextBox.Text = selected is ReportComponent ? ((ReportComponent)selected).Name : string.Empty;
			nameToolStripTextBox.Enabled = selected is ReportComponent;

			bindingsToolStripComboBox.Items.Clear();
			string[] bindings = control != null ? reportDesigner.GetSelectionPropertyBindingNames() : null;
			if (bindings != null)
				bindingsToolStripComboBox.Items.AddRange(bindings);
			// The binding list, the script box and the editor button are enabled together, and
			// only when a single control gives a list of bindings.
			bindingsToolStripComboBox.Enabled = bindingScriptToolStripTextBox.Enabled = showScriptEditorToolStripButton.Enabled = bindings != null;
			if (bindings != null)
				bindingsToolStripComboBox.SelectedItem = Array.IndexOf(bindings, "Value") >= 0 ? "Value" : bindings[0];
			// SelectedItem is read after it is set, so the script box shows the expression of the
			// preselected binding.
			bindingScriptToolStripTextBox.Text = bindings != null ? reportDesigner.GetSelectionMergablePropertyBinding((string)bindingsToolStripComboBox.SelectedItem) : string.Empty;

			styleNameToolStripComboBox.Items.Clear();
			if (reportDesigner.Document != null)
				foreach (Style style in reportDesigner.Document.StyleSheet.Styles)
					styleNameToolStripComboBox.Items.Add(style.Name);
			styleNameToolStripComboBox.Text = (string)reportDesigner.GetSelectionMergablePropertyValue(string.Empty, "StyleName", typeof(string)).Value;

			ReportDesigner.MergablePropertyValue font = reportDesigner.GetSelectionMergablePropertyValue(null, "Font", typeof(FontDescriptor));
			// When no font descriptor comes back, the font boxes are cleared and the style buttons
			// are unchecked.
			FontDescriptor descriptor = font.Value as FontDescriptor;
			fontNameToolStripComboBox.Text = descriptor != null ? descriptor.FamilyName : string.Empty;
			fontSizeToolStripComboBox.Text = descriptor != null ? descriptor.Size.ToString(CultureInfo.CurrentCulture) : string.Empty;
			fontBoldToolStripButton.Checked = descriptor != null && descriptor.Bold == FontStyleMode.On;
			fontItalicToolStripButton.Checked = descriptor != null && descriptor.Italic == FontStyleMode.On;
			fontUnderlineToolStripButton.Checked = descriptor != null && descriptor.Underline == FontStyleMode.On;

			object alignment = reportDesigner.GetSelectionMergablePropertyValue(null, "TextAlign", typeof(ContentAlignment)).Value;
			// ContentAlignment names join the vertical and horizontal parts. For example,
			// "MiddleRight" checks Middle and Right. A null value checks none of the buttons.
			string align = alignment != null ? alignment.ToString() : string.Empty;
			horizontalLeftAlignToolStripButton.Checked = align.EndsWith("Left");
			horizontalCenterAlignToolStripButton.Checked = align.EndsWith("Center");
			horizontalRightAlignToolStripButton.Checked = align.EndsWith("Right");
			verticalTopAlignToolStripButton.Checked = align.StartsWith("Top");
			verticalMidleAlignToolStripButton.Checked = align.StartsWith("Middle");
			verticalBottomAlignToolStripButton.Checked = align.StartsWith("Bottom");
		}

		/// <summary>
		/// Shows the page, the zoom and the unit in the status bar; the page button lists the
		/// pages to go to.
		/// </summary>
		private void UpdateStatus()
		{
			Document document = reportDesigner.Document;
			int count = document != null ? document.Pages.Count : 0;
			pageNumberStatusToolStripDropDownButton.Text = string.Format(
				Language.CurrentLanguage.GetString("Reporting.Designer.DesignerForm", "PageOf", "Page {0} of {1}"),
				count > 0 ? reportDesigner.PageNumber + 1 : 0, count);
			// The page list is rebuilt only when the page count differs from the number of items.
			if (pageNumberStatusToolStripDropDownButton.DropDownItems.Count != count)
			{
				pageNumberStatusToolStripDropDownButton.DropDownItems.Clear();
				for (int i = 0; i < count; i++)
				{
					// Each delegate must capture its own copy of the index; capturing the shared
					// loop variable i would send every item to page count.
					int page = i;
					pageNumberStatusToolStripDropDownButton.DropDownItems.Add(document.Pages[i].Name, null,
						delegate { reportDesigner.PageNumber = page; });
				}
			}
			// For example, a scale of 1.5 shows as "150%" and 0.333 shows as "33%". Math.Round
			// rounds halves to even, so 0.125 shows as "12%".
			string zoom = Math.Round(reportDesigner.Zoom.Scale * 100) + "%";
			zoomStatusToolStripStatusLabel.Text = zoom;
			// The zoom box is not overwritten while the user is typing in it.
			if (!zoomFactorToolStripComboBox.Focused)
				zoomFactorToolStripComboBox.Text = zoom;
			unitStatusToolStripDropDownButton.Text = reportDesigner.MeasureUnit.Name;
		}

		#endregion

		#region Palette and tool windows

		private void InsertControl_Click(object sender, EventArgs e)
		{
			Type type = (Type)((ToolStripItem)sender).Tag;
			// With no document there is nothing to insert into.
			if (reportDesigner.Document == null)
				return;
			// After one Yes, againShow is cleared, so later obsolete inserts go ahead without
			// asking again.
			if (Attribute.IsDefined(type, typeof(ObsoleteAttribute)) && !ignoreObsoleteWarning && againShow)
			{
				string message = Language.CurrentLanguage.GetString("Reporting.Designer.DesignerForm", "ObsoleteControl",
					"{0} is obsolete and may not be supported later. Insert it?", type.Name);
				if (FrameworkFormFactory.Factory.ShowMessage(this, message, Text, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
					return;
				againShow = false;
			}
			reportDesigner.InsertControl(type);
			// Keyboard focus goes back to the design surface after an insert.
			reportDesigner.Focus();
		}

		private void SetPaletteImageSize(int size, ToolStripMenuItem checkedItem)
		{
			// Both palettes take the same size, and the three checks behave as a single choice.
			paleteToolStrip.ImageScalingSize = new Size(size, size);
			obsoleteToolStrip.ImageScalingSize = new Size(size, size);
			smallIconsToolStripMenuItem.Checked = checkedItem == smallIconsToolStripMenuItem;
			mediumIconsToolStripMenuItem.Checked = checkedItem == mediumIconsToolStripMenuItem;
			largeIconsToolStripMenuItem.Checked = checkedItem == largeIconsToolStripMenuItem;
		}

		private void smallIconToolStripMenuItem_Click(object sender, EventArgs e)
		{
			SetPaletteImageSize(16, smallIconsToolStripMenuItem);
		}

		private void mediumIconToolStripMenuItem_Click(object sender, EventArgs e)
		{
			SetPaletteImageSize(24, mediumIconsToolStripMenuItem);
		}

		private void largeIconToolStripMenuItem_Click(object sender, EventArgs e)
		{
			SetPaletteImageSize(32, largeIconsToolStripMenuItem);
		}

		private void errorListMenuItem_Click(object sender, EventArgs e)
		{
			// A collapsed panel means the error list is hidden, so clicking shows it; otherwise
			// clicking hides it.
			bool show = horizontalSplitContainer.Panel2Collapsed;
			horizontalSplitContainer.Panel2Collapsed = !show;
			designerErrorList.Visible = show;
			errorListToolStripMenuItem.Checked = show;
		}

		private void toolWindow_Click(object sender, EventArgs e)
		{
			bool show = verticalSplitContainer.Panel2Collapsed;
			verticalSplitContainer.Panel2Collapsed = !show;
			toolWindowToolStripMenuItem.Checked = show;
		}

		private void exitMenuItem_Click(object sender, EventArgs e)
		{
			Close();
		}

		#endregion

		#region Window

		/// <summary>
		/// The window's hot keys: those of the designer meant for the whole window.
		/// </summary>
		private void DesignerForm_KeyDown(object sender, KeyEventArgs e)
		{
			if (reportDesigner.hotKeyManager.HandleKeyDown(e.KeyData, true))
			{
				// SuppressKeyPress also stops the KeyPress event, so a handled hot key does not
				// reach the focused control.
				e.Handled = true;
				e.SuppressKeyPress = true;
			}
		}

		/// <summary>
		/// Leaving the window keeps what was typed into the name and binding boxes.
		/// </summary>
		private void DesignerForm_Deactivate(object sender, EventArgs e)
		{
			ApplyName();
			ApplyBinding();
		}

		/// <summary>
		/// The window closes only when the document is saved or the user lets it go unsaved.
		/// </summary>
		private void NewDesignerForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			// If CheckSaveDocument returns false, the window stays open.
			if (!reportDesigner.CheckSaveDocument())
				e.Cancel = true;
		}

		#endregion

		#region Name and bindings

		/// <summary>
		/// Renames the selected object; the designer checks the name and records the change.
		/// </summary>
		private void ApplyName()
		{
			ReportComponent component = reportDesigner.Selection.SelectedObject as ReportComponent;
			// An unchanged name returns early, so no property change is reported for it.
			if (updating || component == null || component.Name == nameToolStripTextBox.Text)
				return;
			string oldName = component.Name;
			// The name is set first, and then the change is reported with both the old and the new
			// name.
			component.Name = nameToolStripTextBox.Text;
			((IReportDesignerService)reportDesigner).ObjectPropertyChanged(component, "Name", oldName, nameToolStripTextBox.Text);
			// The name is read back, so the box shows the name the component kept after the
			// designer's check.
			nameToolStripTextBox.Text = component.Name;
		}

		private void nameToolStripTextBox_Leave(object sender, EventArgs e)
		{
			ApplyName();
		}

		private void nameToolStripTextBox_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter)
				ApplyName();
		}

		/// <summary>
		/// Binds the chosen property of the selected control to the typed expression.
		/// </summary>
		private void ApplyBinding()
		{
			string binding = bindingsToolStripComboBox.SelectedItem as string;
			// A binding is written only for a single selected control with a chosen property.
			if (updating || binding == null || reportDesigner.Selection.Single == null)
				return;
			reportDesigner.SetSelectionPropertyBinding(binding, bindingScriptToolStripTextBox.Text);
		}

		private void bindingsToolStripComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			string binding = bindingsToolStripComboBox.SelectedItem as string;
			if (binding != null)
				bindingScriptToolStripTextBox.Text = reportDesigner.GetSelectionMergablePropertyBinding(binding);
		}

		private void bindingScriptToolStripTextBox_Leave(object sender, EventArgs e)
		{
			ApplyBinding();
		}

		/// <summary>
		/// Edits the expression bound to the chosen property in the script editor.
		/// </summary>
		private void showScriptEditorToolStripButton_Click(object sender, EventArgs e)
		{
			string binding = bindingsToolStripComboBox.SelectedItem as string;
			ReportControl control = reportDesigner.Selection.Single;
			if (binding == null || control == null)
				return;
			using (IScriptEditorForm form = ReportingFormFactory.Factory.CreateScriptEditorForm(reportDesigner))
			{
				// The title looks like "TextBox1.Value".
				form.Title = control.Name + "." + binding;
				form.Parser = new ScriptParser(reportDesigner.Document, ScriptParserType.Expression).CreateParser();
				form.ScriptText = reportDesigner.GetSelectionMergablePropertyBinding(binding);
				if (form.ShowDialog(this) == DialogResult.OK)
				{
					// Only an OK writes the binding; the box is then updated to match the new
					// expression.
					reportDesigner.SetSelectionPropertyBinding(binding, form.ScriptText);
					bindingScriptToolStripTextBox.Text = form.ScriptText;
				}
			}
		}

		#endregion

		#region Style, font, alignment and fill

		private void SetStyleName(string styleName)
		{
			if (!updating)
				reportDesigner.SetSelectionPropertyValue("StyleName", typeof(string), styleName ?? string.Empty);
		}

		private void styleToolStripComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			SetStyleName(styleNameToolStripComboBox.SelectedItem as string);
		}

		private void styleNameToolStripComboBox_Leave(object sender, EventArgs e)
		{
			SetStyleName(styleNameToolStripComboBox.Text);
		}

		private void styleNameToolStripComboBox_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter)
				SetStyleName(styleNameToolStripComboBox.Text);
		}

		/// <summary>
		/// Edits the styles of the document's style sheet.
		/// </summary>
		private void documentStylesToolStripButton_Click(object sender, EventArgs e)
		{
			if (reportDesigner.Document == null)
				return;
			StyleCollection styles = reportDesigner.Document.StyleSheet.Styles;
			using (Framework.Windows.Forms.Design.ICollectionEditorForm form = FrameworkFormFactory.Factory.CreateCollectionEditorForm(reportDesigner, null))
			{
				form.TypeList.Add(typeof(Style));
				form.SetList(styles);
				if (form.ShowDialog(this) == DialogResult.OK)
				{
					// The style list is replaced in the order the editor returns it.
					styles.Clear();
					foreach (Style style in form.GetList())
						styles.Add(style);
					// These flags make UpdateSelectionTools refill the style box with the edited
					// names.
					reportDesigner.UpdateView(new DesignerToolArgs { DocumentChanged = true, SelectionChange = true });
				}
			}
		}

		private void resetSettingsToolStripButton_Click(object sender, EventArgs e)
		{
			reportDesigner.ActionByItem["ResetStyleToDefaults"].ExecuteAction();
		}

		private void SetFont(string familyName, string size)
		{
			if (updating)
				return;
			// A null size keeps the current size. Size text that does not parse changes nothing,
			// so "12,5" works only in a culture that uses a comma decimal.
			float fontSize = 0;
			if (size != null && !float.TryParse(size, NumberStyles.Float, CultureInfo.CurrentCulture, out fontSize))
				return;
			reportDesigner.SetSelectionPropertyValue("Font", typeof(FontDescriptor), delegate(object oldValue, object newValue)
			{
				// The new font is built from a copy of the old value, changing only the part
				// given. For example, Arial 10 bold with size "14" becomes Arial 14 bold.
				FontDescriptor font = new FontDescriptor((FontDescriptor)oldValue);
				// An empty family name or a size of zero or less keeps the old value.
				if (familyName != null && familyName.Length > 0)
					font.FamilyName = familyName;
				if (size != null && fontSize > 0)
					font.Size = fontSize;
				return font;
			}, null);
		}

		private void fontNameToolStripComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			SetFont(fontNameToolStripComboBox.SelectedItem as string, null);
		}

		private void fontNameToolStripComboBox_Leave(object sender, EventArgs e)
		{
			SetFont(fontNameToolStripComboBox.Text, null);
		}

		private void fontNameToolStripComboBox_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter)
				SetFont(fontNameToolStripComboBox.Text, null);
		}

		private void fontSizeToolStripComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			SetFont(null, fontSizeToolStripComboBox.SelectedItem as string);
		}

		private void fontSizeToolStripComboBox_Leave(object sender, EventArgs e)
		{
			SetFont(null, fontSizeToolStripComboBox.Text);
		}

		private void fontSizeToolStripComboBox_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter)
				SetFont(null, fontSizeToolStripComboBox.Text);
		}

		private void fontBoldToolStripButton_Click(object sender, EventArgs e)
		{
			reportDesigner.ActionByItem["BoldFontStyleChange"].ExecuteAction();
		}

		private void fontItalicToolStripButton_Click(object sender, EventArgs e)
		{
			reportDesigner.ActionByItem["ItalicFontStyleChange"].ExecuteAction();
		}

		private void fontUnderlineToolStripButton_Click(object sender, EventArgs e)
		{
			reportDesigner.ActionByItem["UnderlineFontStyleChange"].ExecuteAction();
		}

		private void horizontalAlignToolStripButton_Click(object sender, EventArgs e)
		{
			string direction = sender == horizontalLeftAlignToolStripButton ? "left" :
				sender == horizontalCenterAlignToolStripButton ? "center" : "right";
			// This builds action names such as "TextAlignleft" and "TextAligncenter", with the
			// direction in lower case.
			reportDesigner.ActionByItem["TextAlign" + direction].ExecuteAction();
		}

		/// <summary>
		/// Moves the text of the selected controls to the top, middle or bottom, keeping its
		/// horizontal alignment.
		/// </summary>
		private void verticalAlignToolStripButton_Click(object sender, EventArgs e)
		{
			string vertical = sender == verticalTopAlignToolStripButton ? "Top" :
				sender == verticalMidleAlignToolStripButton ? "Middle" : "Bottom";
			reportDesigner.SetSelectionPropertyValue("TextAlign", typeof(ContentAlignment), delegate(object oldValue, object newValue)
			{
				// The horizontal part of the old alignment is kept. For example, "TopRight" with
				// Middle becomes "MiddleRight"; when the old value ends in neither Left nor Right,
				// it becomes Center.
				string old = oldValue.ToString();
				string horizontal = old.EndsWith("Left") ? "Left" : old.EndsWith("Right") ? "Right" : "Center";
				return Enum.Parse(typeof(ContentAlignment), vertical + horizontal);
			}, null);
		}

		private void backFillToolStripSplitButton_ButtonClick(object sender, EventArgs e)
		{
			reportDesigner.ActionByItem["FillDialog"].ExecuteAction();
		}

		/// <summary>
		/// Edits the fill of the text of the selected controls.
		/// </summary>
		private void textFillToolStripSplitButton_ButtonClick(object sender, EventArgs e)
		{
			ReportDesigner.MergablePropertyValue fill = reportDesigner.GetSelectionMergablePropertyValue(null, "TextFill", typeof(Fill));
			// When the value IsEmpty, no editor is opened.
			if (fill.IsEmpty)
				return;
			using (IFillEditorForm form = FrameworkFormFactory.Factory.CreateFillForm((Fill)fill.Value))
			{
				if (form.ShowDialog(this) == DialogResult.OK)
					reportDesigner.SetSelectionPropertyValue("TextFill", typeof(Fill), form.Fill);
			}
		}

		#endregion

		#region Zoom

		/// <summary>
		/// Zooms to the percent typed or chosen, such as "150%".
		/// </summary>
		private void ApplyZoom()
		{
			if (updating)
				return;
			double percent;
			// The "%" is removed and the text trimmed before parsing, so "150%" and " 150 " both
			// give a scale of 1.5. Zero, negative or non-numeric text is ignored.
			if (double.TryParse(zoomFactorToolStripComboBox.Text.Replace("%", string.Empty).Trim(), NumberStyles.Float, CultureInfo.CurrentCulture, out percent) && percent > 0)
				reportDesigner.Zoom = new Zoom(percent / 100);
		}

		private void zoomFactorToolStripComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			ApplyZoom();
		}

		private void zoomFactorToolStripComboBox_Leave(object sender, EventArgs e)
		{
			ApplyZoom();
		}

		private void zoomFactorToolStripComboBox_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter)
				ApplyZoom();
		}

		#endregion
	}
}
