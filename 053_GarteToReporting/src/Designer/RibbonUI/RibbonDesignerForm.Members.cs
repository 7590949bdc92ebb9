namespace GarteTo.Reporting.Designer.RibbonUI
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Drawing;
	using System.Globalization;
	using System.IO;
	using System.Reflection;
	using System.Windows.Forms;
	using ComponentFactory.Krypton.Docking;
	using ComponentFactory.Krypton.Navigator;
	using ComponentFactory.Krypton.Ribbon;
	using ComponentFactory.Krypton.Toolkit;
	using GarteTo.Framework.Drawing;
	using GarteTo.Framework.Localization;
	using GarteTo.Framework.Model.CommandsModel;
	using GarteTo.Framework.Serialization;
	using GarteTo.Framework.Windows.Forms;
	using GarteTo.Reporting.Designer.RibbonUI.ActionBinds;
	using GarteTo.Reporting.Designer.RibbonUI.Controls;
	using GarteTo.Reporting.Designer.RibbonUI.ContextTabs;
	using GarteTo.Reporting.Designer.RibbonUI.Forms;
	using GarteTo.Reporting.Designer.RibbonUI.Localization;
	using GarteTo.Reporting.Designer.Settings;
	using GarteTo.Reporting.Components;
	using GarteTo.Framework.Windows.Forms.Design;
	using GarteTo.Reporting.Windows.Forms;
	using GarteTo.Reporting.DOM;
	using GarteTo.Reporting.DOM.Attributes;
	using GarteTo.Reporting.DOM.Design;
	using GarteTo.Reporting.View;
	using GarteTo.Reporting.Wizards;
	using Action = GarteTo.Reporting.Windows.Forms.Action;

	/// <summary>
	/// The ribbon designer's window: the ribbon's tabs (Home, Insert, Layout, View, Document and
	/// the context tab of the selected controls' type) bound to the designer's commands, the
	/// quick access toolbar, the binding panel over the design area, the docked property grid,
	/// document tree, data sources and error list, and a status bar with the page, the unit and
	/// the zoom slider.
	/// </summary>
	public partial class RibbonDesignerForm
	{
		/// <summary>
		/// The section of the window's strings.
		/// </summary>
		private const string LocalizationSection = "Reporting.Designer.RibbonUI.RibbonDesignerForm";

		/// <summary>
		/// The name under which the docking manager knows the design area.
		/// </summary>
		private const string DockingControlName = "Control";

		/// <summary>
		/// True while UpdateTool or the style set list writes values into the ribbon, so that the
		/// change handlers don't write those values back to the selection.
		/// </summary>
		private bool _updating;

		/// <summary>
		/// Creates the window without checking the designer's licence; the caller (a Visual
		/// Studio editor, a wizard's preview) runs where its own licence was checked.
		/// </summary>
		public static RibbonDesignerForm CreateUnlicenseDesignerForm()
		{
			return new RibbonDesignerForm(typeof(RibbonDesignerForm));
		}

		/// <summary>
		/// Gets the designer of the window.
		/// </summary>
		public ReportDesigner Designer
		{
			get { return _reportDesigner; }
		}

		#region Set up

		/// <summary>
		/// Binds a command of the designer to ribbon buttons, check boxes and menu items, and
		/// gives the buttons its images.
		/// </summary>
		private void BindAction(string name, Image image16, Image image32, object[] items)
		{
			// Actions is tried first, then ActionByItem; a name found in neither leaves the items
			// unbound without an error.
			Action action = _reportDesigner.Actions[name];
			if (action == null && _reportDesigner.ActionByItem.ContainsKey(name))
				action = _reportDesigner.ActionByItem[name];
			if (action == null)
				return;
			foreach (object item in items)
			{
				KryptonRibbonGroupButton button = item as KryptonRibbonGroupButton;
				if (button != null)
				{
					// Images are replaced only when given, so null keeps the images the button
					// already has.
					if (image16 != null)
						button.ImageSmall = image16;
					if (image32 != null)
						button.ImageLarge = image32;
					action.Bind(new KryptonRibbonGroupButtonActionBind(button));
				}
				else if (item is KryptonRibbonGroupCheckBox)
					action.Bind(new KryptonRibbonGroupCheckBoxActionBind((KryptonRibbonGroupCheckBox)item));
				else if (item is KryptonContextMenuItem)
					action.Bind(new KryptonContextMenuItemActionBind((KryptonContextMenuItem)item));
				else if (item is ButtonSpecAny)
					action.Bind(new ButtonSpecAnyActionBind((ButtonSpecAny)item));
				else
					action.BindControl(item);
			}
		}

		/// <summary>
		/// Binds the ribbon's buttons, check boxes and menu items to the designer's commands.
		/// </summary>
		private void InitializeActions()
		{
			BindAction("NewDocument", null, null, new object[] { _contextMenuMainNew });
			BindAction("Open", null, null, new object[] { _contextMenuMainOpen });
			BindAction("Save", null, null, new object[] { _contextMenuMainSave });
			BindAction("SaveAs", null, null, new object[] { _contextMenuMainSaveAs });
			BindAction("SelectLanguage", null, null, new object[] { _contextMenuMainSelectLanguage });
			BindAction("About", null, null, new object[] { _btnHelp });

			BindAction("PasteObjects", null, null, new object[] { _rgBtnPaste });
			BindAction("CutObjects", null, null, new object[] { _rgBtnCut });
			BindAction("CopyObjects", null, null, new object[] { _rgBtnCopy });
			BindAction("DeleteObjects", null, null, new object[] { _rgBtnDelete });
			BindAction("ResetStyleToDefaults", null, null, new object[] { _rgBtnClearFormat });
			BindAction("CounterClockwise", null, null, new object[] { _rgBtnRotate });
			// Both select buttons follow the one action.
			BindAction("SelectMode", null, null, new object[] { _rgBtnSelectOld, _rgBtnSelect });
			BindAction("SelectAll", null, null, new object[] { _rgBtnSelectAll });
			BindAction("SelectBrothersSelectParent", null, null, new object[] { _rgBtnExpanSelection });
			BindAction("ScriptBrowser", RibbonResources.ScriptBrowser16, RibbonResources.ScriptBrowser32, new object[] { _bScriptBrowser });
			BindAction("CheckScript", RibbonResources.CheckScript16, RibbonResources.CheckScript32, new object[] { _bCheckScript });

			BindAction("AddPage", null, null, new object[] { _rgBtnNewPage });

			BindAction("ShowAlignForm", null, null, new object[] { _rgBtnAlignObjects });
			BindAction("MoveForward", null, null, new object[] { _moveForwardContextMenuItem });
			BindAction("BringToFront", null, null, new object[] { _bringToFrontContextMenuItem });
			BindAction("MoveBack", null, null, new object[] { _moveBackContextMenuItem });
			BindAction("SendToBack", null, null, new object[] { _sendToBackContextMenuItem });
			BindAction("FitToContainerBounds", null, null, new object[] { _fitToContainerBoundsButton });

			BindAction("ShowGrid", null, null, new object[] { _showGridRibbonGroupCheckBox });
			BindAction("SnapToGrid", null, null, new object[] { _snapToGridRibbonGroupCheckBox });
			BindAction("ShowRulers", null, null, new object[] { _showRulersRibbonGroupCheckBox });
			BindAction("ShowObjectBounds", null, null, new object[] { _showObjectBoundsRibbonGroupCheckBox });
			BindAction("ShowControlImages", null, null, new object[] { _showControlImagesCheckBox });
			BindAction("LayoutBands", null, null, new object[] { _autoLayoutBandsRibbonGroupCheckBox });
			BindAction("ZoomInMode", null, null, new object[] { _rgBtnZoomIn });
			BindAction("ZoomOutMode", null, null, new object[] { _rgBtnZoomOut });
			BindAction("DynamicZoomMode", null, null, new object[] { _rgBtnZoomDynamic });
			BindAction("WindowZoomMode", null, null, new object[] { _rgBtnZoomRegion });
			BindAction("PanMode", null, null, new object[] { _rgBtnPan });
			BindAction("ActualSize", null, null, new object[] { _rgBtnZoomActual });
			BindAction("PageWidth", null, null, new object[] { _rgBtnFitToPageWidth });
			BindAction("WholePage", null, null, new object[] { _rgBtnFitToWholePage });
			BindAction("CustomZoom", null, null, new object[] { _rgBtnZoom });
		}

		/// <summary>
		/// Puts the tool windows beside the design area, the border and fill buttons, the zoom
		/// slider and the buttons of the report controls into place.
		/// </summary>
		private void Initialize()
		{
			DesignerUtils.LoadPrerequiered();
			_lwNoStyles = new LocalizationWrap();
			_localizer.Add(_lwNoStyles, "NoStyle", "Text", "No Style");

			// The tool windows.
			KryptonPageFactory factory = new KryptonPageFactory();
			_pagePropertyGrid = CreatePage(factory, new ModernDesignerPropertyGrid(), "Properties", "_pagePropertyGrid");
			_pageDocumentTree = CreatePage(factory, new DesignerDocumentTree(), "Document Tree", "_pageDocumentTree");
			_pageDataSources = CreatePage(factory, new DesignerDataSourcesTree(), "Data Sources", "_pageDataSources");
			_pageErrorList = CreatePage(factory, new ModernScriptBrowserErrorList(), "Error List", "_pageErrorList");
			// The workspace is managed before the control, since ManageControl takes it as its
			// workspace.
			_dockingWorkspace = _dockingManager.ManageWorkspace("Workspace", _dockableWorkspace);
			_dockingManager.ManageControl(DockingControlName, _splitContainerMain.Panel2, _dockingWorkspace);
			_dockingManager.ManageFloating(KryptonUtilities.FloatingName, this);
			// Properties, document tree and data sources share the right dockspace and the error
			// list takes the bottom; ShowPage then brings the property grid to the front.
			_dockingManager.AddDockspace(DockingControlName, DockingEdge.Right, new KryptonPage[] { _pagePropertyGrid, _pageDocumentTree, _pageDataSources });
			_dockingManager.AddDockspace(DockingControlName, DockingEdge.Bottom, new KryptonPage[] { _pageErrorList });
			_dockingManager.ShowPage(_pagePropertyGrid);

			// The border and fill buttons of the Home tab.
			_borderRibbonGroupButton = new BorderKryptonRibbonGroupButton(_reportDesigner, _bordersContextMenu, _localizer);
			// Inserting at 0 and then at 1 puts the border button first and the fill button second
			// in the triple.
			kryptonRibbonGroupTriple32.Items.Insert(0, _borderRibbonGroupButton);
			_fillRibbonGroupButton = new FillKryptonRibbonGroupButton(_reportDesigner, _localizer);
			kryptonRibbonGroupTriple32.Items.Insert(1, _fillRibbonGroupButton);
			_textFillRibbonGroupClasterTextButton = new FillKryptonRibbonGroupClusterButton(_reportDesigner, _localizer);
			kryptonRibbonGroupCluster3.Items.Add(_textFillRibbonGroupClasterTextButton);

			// The zoom slider in the status bar.
			_zoomSlider = new ZoomSlider(_reportDesigner);
			ToolStripControlHost zoomHost = new ToolStripControlHost(_zoomSlider);
			zoomHost.Alignment = ToolStripItemAlignment.Right;
			_statusStrip.Items.Add(zoomHost);
			// Each standard unit must have an action named "Unit" plus the unit's name.
			foreach (Unit unit in Unit.GetStandardUnits())
			{
				ToolStripMenuItem item = new ToolStripMenuItem();
				_reportDesigner.Actions["Unit" + unit.Name].BindControl(item);
				unitStatusToolStripDropDownButton.DropDownItems.Add(item);
			}

			// The fonts and sizes of the Font group.
			foreach (FontFamily family in FontFamily.Families)
				_rgCbFontName.Items.Add(family.Name);
			// Sizes are written in the current culture, the same culture SetFont parses them with.
			foreach (int size in new int[] { 8, 9, 10, 11, 12, 14, 16, 18, 20, 22, 24, 26, 28, 36, 48, 72 })
				_rgCbFontSize.Items.Add(size.ToString(CultureInfo.CurrentCulture));
			_rgCbFontName.TrackingIndex += new EventHandler<TrackingIndexEventArgs>(_rgCbFontName_TrackingIndex);
			_contextMenuRotate.Opening += new CancelEventHandler(delegate { UpdateRotateMenu(); });
			_rgBtnPageOrientation.Click += new EventHandler(_rgBtnPageOrientation_Click);

			InitializeInsertButtons();

			// The report model keeps no script imports and renders in one pass, so the Document
			// tab offers neither.
			_documentImports.Visible = false;
			_rgDocumentRendering.Visible = false;

			// The window is registered among the designer's tools; FormClosed removes it.
			_reportDesigner.Tools.Add(this);
		}

		/// <summary>
		/// Makes the page of a tool window showing a control of the designer.
		/// </summary>
		private KryptonPage CreatePage(KryptonPageFactory factory, DesignerToolControl control, string text, string uniqueName)
		{
			KryptonPage page = new KryptonPage();
			factory.InitPage(page, text, text, text, uniqueName, null);
			// The key is the page's unique name plus ".Text", in the window's section, with the
			// English text as the default.
			lp.SetLocalization(page, new LocalizationBindCollection(lp, new LocalizationBind[]
			{
				new LocalizationBind(LocalizationSection, uniqueName + ".Text", "Text", text)
			}));
			control.Dock = DockStyle.Fill;
			control.Designer = _reportDesigner;
			page.Controls.Add(control);
			return page;
		}

		/// <summary>
		/// Gives every button of the Insert tab the report control it inserts. The controls
		/// of other assemblies marked with <see cref="RibbonInsertGroupAttribute"/> get a button
		/// of their own in the group that the attribute names.
		/// </summary>
		private void InitializeInsertButtons()
		{
			_controlToButton[typeof(PageHeader)] = _rgBtnPageHeader;
			_controlToButton[typeof(PageOverlay)] = _rgBtnPageOverlay;
			_controlToButton[typeof(PageFooter)] = _rgBtnPageFooter;
			_controlToButton[typeof(DOM.TextBox)] = _rgBtnTextBox;
			_controlToButton[typeof(AdvancedText)] = _rgBtnAdvancedText;
			_controlToButton[typeof(RichText)] = _rgBtnRichText;
			_controlToButton[typeof(Picture)] = _rgBtnPicture;
			_controlToButton[typeof(Shape)] = _rgBtnShape;
			_controlToButton[typeof(ZipCode)] = _rgBtnZipCode;
			_controlToButton[typeof(BarCode)] = _rgBtnBarCode;
			_controlToButton[typeof(ChartControl)] = _rgBtnChart;
			_controlToButton[typeof(Widget)] = _rgBtnWidget;
			_controlToButton[typeof(WinFormsControl)] = _rgBtnWinFormControl;
			_controlToButton[typeof(DataBand)] = _rgBtnDataBand;
			_controlToButton[typeof(GroupBand)] = _rgBtnGroupBand;
			_controlToButton[typeof(BandContainer)] = _rgBtnBandContainer;
			_controlToButton[typeof(SideBySide)] = _rgBtnSideBySide;
			_controlToButton[typeof(CrossBand)] = _rgBtnCrossBand;
			_controlToButton[typeof(Header)] = _rgBtnHeader;
			_controlToButton[typeof(Detail)] = _rgBtnDetail;
			_controlToButton[typeof(Footer)] = _rgBtnFooter;
			_controlToButton[typeof(SubReport)] = _rgBtnSubReport;
			_controlToButton[typeof(DOM.Olap.PivotTable)] = _rgBtnPivotTable;
			_controlToButton[typeof(GroupHeader)] = _rgBtnGroupHeader;
			_controlToButton[typeof(GroupFooter)] = _rgBtnGroupFooter;
			// One handler serves every insert button; it finds the control type by the sender.
			foreach (KryptonRibbonGroupButton button in _controlToButton.Values)
				button.Click += new EventHandler(InsertControlButton_Click);
			// No part holds the Content control.
			_rgBtnContent.Visible = false;

			Dictionary<InsertTabGroups, KryptonRibbonGroup> groups = new Dictionary<InsertTabGroups, KryptonRibbonGroup>();
			groups[InsertTabGroups.Page] = _rgPage;
			groups[InsertTabGroups.Text] = _rgText;
			groups[InsertTabGroups.Illustration] = _rgIllustration;
			groups[InsertTabGroups.Container] = _rgContainer;
			groups[InsertTabGroups.Custom] = _customReportControls;
			groups[InsertTabGroups.Report] = _customReportControls;
			// Only assemblies loaded at this moment are scanned; controls in assemblies loaded
			// later get no button.
			foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type[] types;
				try
				{
					types = assembly.GetTypes();
				}
				catch (ReflectionTypeLoadException)
				{
					// An assembly whose types cannot all be loaded is skipped as a whole.
					continue;
				}
				foreach (Type type in types)
				{
					// IsSubclassOf leaves out ReportControl itself. Abstract types cannot be
					// inserted, and the built-in types already have a button.
					if (!type.IsSubclassOf(typeof(ReportControl)) || type.IsAbstract || _controlToButton.ContainsKey(type))
						continue;
					// Passing false means the attribute must sit on the type itself; one inherited
					// from a base class is not seen.
					object[] attributes = type.GetCustomAttributes(typeof(RibbonInsertGroupAttribute), false);
					if (attributes.Length == 0)
						continue;
					KryptonRibbonGroupTriple triple = new KryptonRibbonGroupTriple();
					triple.MaximumSize = GroupItemSize.Medium;
					KryptonRibbonGroupButton button = new KryptonRibbonGroupButton();
					// The text is looked up in the "Reporting.Controls" section by the type's
					// name, with the name itself as the default.
					button.TextLine1 = Language.CurrentLanguage.GetString("Reporting.Controls", type.Name, type.Name);
					button.ImageSmall = DesignTimeLogoAttribute.GetImage(type);
					button.Click += new EventHandler(InsertControlButton_Click);
					triple.Items.Add(button);
					// Custom and Report both map to the custom group; the attribute's group must
					// be one of the six keys above.
					groups[((RibbonInsertGroupAttribute)attributes[0]).Group].Items.Add(triple);
					_customControlToButton[type] = button;
				}
			}
			// The custom group is added to the Insert tab only when it received at least one
			// button.
			if (_customReportControls.Items.Count > 0)
			{
				_customReportControls.DialogBoxLauncher = false;
				_localizer.Add(_customReportControls, "Group.Custom.TextLine1", "TextLine1", "Custom");
				_rtInsert.Groups.Add(_customReportControls);
			}
		}

		/// <summary>
		/// Sets the ribbon's quick access toolbar.
		/// </summary>
		private void InitializeQAT()
		{
			foreach (KryptonRibbonQATButton button in _QATButtons.Buttons)
				_ribbon.QATButtons.Add(button);
		}

		/// <summary>
		/// Gives every text of the ribbon (tabs, groups, buttons, menu items) a localization
		/// bind: the window's section, the field's name and the property as key, the text
		/// written in the window as default.
		/// </summary>
		private void BindLocalization()
		{
			string[] properties = new string[] { "Text", "TextLine1", "TextLine2", "ToolTipBody", "ExtraText" };
			// Only instance fields declared in this class are read. A field's name is part of its
			// localization key, so renaming a field changes the key.
			foreach (FieldInfo field in typeof(RibbonDesignerForm).GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
			{
				object target = field.GetValue(this);
				if (!(target is KryptonRibbonTab || target is KryptonRibbonGroup || target is KryptonRibbonGroupItem ||
					target is KryptonContextMenuItemBase || target is ButtonSpec))
					continue;
				List<LocalizationBind> binds = new List<LocalizationBind>();
				PropertyDescriptorCollection descriptors = TypeDescriptor.GetProperties(target);
				foreach (string property in properties)
				{
					PropertyDescriptor descriptor = descriptors[property];
					string value = descriptor != null ? descriptor.GetValue(target) as string : null;
					// Empty or missing texts get no bind.
					if (!string.IsNullOrEmpty(value))
						binds.Add(new LocalizationBind(LocalizationSection, field.Name + "." + property, property, value));
				}
				if (binds.Count > 0)
					lp.SetLocalization(target, new LocalizationBindCollection(lp, binds.ToArray()));
			}
		}

		/// <summary>
		/// The shapes of the Shape button's menu, by the index of their image.
		/// </summary>
		private void CreateShapeMenu()
		{
			// The keys are the indexes of the shapes' images in their image select menus.
			_geometricShapes[0] = new EllipseShape();
			_geometricShapes[1] = new ParallelogramShape();
			_geometricShapes[2] = new RectangleShape();
			_geometricShapes[3] = new TriangleShape();
			_geometricShapes[4] = new DiamondShape();
			LineShape slash = new LineShape();
			slash.LineKind = LineDirection.Slash;
			_linesShapes[0] = slash;
			LineShape backSlash = new LineShape();
			backSlash.LineKind = LineDirection.BackSlash;
			_linesShapes[1] = backSlash;
			_otherShapes[0] = new RoundRectangleShape();
			ShapeDirection[] directions = new ShapeDirection[] { ShapeDirection.Up, ShapeDirection.Right, ShapeDirection.Left, ShapeDirection.Down };
			for (int i = 0; i < directions.Length; i++)
			{
				ArrowShape arrow = new ArrowShape();
				arrow.Direction = directions[i];
				// The arrows take indexes 1 to 4 in the order Up, Right, Left, Down.
				_otherShapes[i + 1] = arrow;
			}
			// A five-pointed star whose inner points lie on the outline is a pentagon.
			_otherShapes[5] = new StarShape(5, Math.Cos(Math.PI / 5), 0);
			_otherShapes[6] = new CrossShape();
			_otherShapes[7] = new StarShape();
			// The plain Shape button inserts a rectangle.
			_rgBtnShape.Click += new EventHandler(delegate { _reportDesigner.InsertShape(typeof(Shape), new RectangleShape()); });
		}

		private void CreateSelectedGeometricShape(object sender, EventArgs e)
		{
			InsertShape(_geometricShapes, ((KryptonContextMenuImageSelect)sender).SelectedIndex);
		}

		private void CreateSelectedLinesShape(object sender, EventArgs e)
		{
			InsertShape(_linesShapes, ((KryptonContextMenuImageSelect)sender).SelectedIndex);
		}

		private void CreateSelectedOtherShape(object sender, EventArgs e)
		{
			InsertShape(_otherShapes, ((KryptonContextMenuImageSelect)sender).SelectedIndex);
		}

		/// <summary>
		/// Adds a shape of the chosen kind with the next click on the page; each shape added
		/// gets its own copy of the kind.
		/// </summary>
		private void InsertShape(System.Collections.Hashtable shapes, int index)
		{
			// The Hashtable gives null for an index it lacks, such as -1 when nothing is selected;
			// then nothing is inserted.
			ShapeBase shape = shapes[index] as ShapeBase;
			if (shape != null && _reportDesigner.Document != null)
				_reportDesigner.InsertShape(typeof(Shape), (ShapeBase)shape.Clone());
		}

		#endregion

		#region Settings

		/// <summary>
		/// Applies the saved settings: the theme, the quick access toolbar, the minimized ribbon,
		/// the rulers, the control images and the fit to the design area. They come from the XML
		/// file in <see cref="SettingsFolderPath"/> where the program set one, else from the
		/// user's settings.
		/// </summary>
		private void LoadSettings()
		{
			string theme;
			string qatButtons;
			int qatLayout;
			bool minimizeRibbon;
			// With a settings folder the XML file is used; without one, the user's settings are.
			if (SettingsFolderPath != null)
			{
				_customXMLFileSettings.Load();
				// With nothing saved, the method returns and the defaults stay, including the
				// rulers, control images and fit.
				if (_customXMLFileSettings.NoSettingsFound)
					return;
				theme = _customXMLFileSettings.DesignerTheme;
				qatButtons = _customXMLFileSettings.QATButtonsSettings;
				qatLayout = _customXMLFileSettings.QATLayout;
				minimizeRibbon = _customXMLFileSettings.MinimizeRibbon;
				// These actions are run only when the current state differs from the saved one, so
				// running each action once turns it to the saved state.
				if (_reportDesigner.ShowRulers != _customXMLFileSettings.ShowRulers)
					_reportDesigner.Actions["ShowRulers"].ExecuteAction();
				if (_reportDesigner.FitToContainerBounds != _customXMLFileSettings.FitToContainerBounds)
					_reportDesigner.Actions["FitToContainerBounds"].ExecuteAction();
				if (_reportDesigner.Actions["ShowControlImages"].Checked != _customXMLFileSettings.ShowControlImages)
					_reportDesigner.Actions["ShowControlImages"].ExecuteAction();
			}
			else
			{
				// _settings is made only here, so SaveSettings writes the user's settings only
				// after a load has run.
				_settings = new DesignerSettings();
				if (_settings.ConfigFileIsEmpty)
					return;
				theme = _settings.DesignerTheme;
				qatButtons = _settings.QATButtonsSettings;
				qatLayout = _settings.QATLayout;
				minimizeRibbon = _settings.MinimizeRibbon;
			}
			// An empty or unknown theme name keeps the current palette. IsDefined is
			// case-sensitive, so Parse gets only exact names.
			if (!string.IsNullOrEmpty(theme) && Enum.IsDefined(typeof(PaletteModeManager), theme))
				_kryptonManager.GlobalPaletteMode = (PaletteModeManager)Enum.Parse(typeof(PaletteModeManager), theme);
			_QATButtons.Settings = qatButtons;
			// A number outside QATLocation keeps the current location.
			if (Enum.IsDefined(typeof(QATLocation), qatLayout))
				_ribbon.QATLocation = (QATLocation)qatLayout;
			_ribbon.MinimizedMode = minimizeRibbon;
		}

		/// <summary>
		/// Saves the settings where <see cref="LoadSettings"/> reads them.
		/// </summary>
		private void SaveSettings()
		{
			if (SettingsFolderPath != null)
			{
				// Clearing ConfigFileIsEmpty lets the next load read these values.
				_customXMLFileSettings.ConfigFileIsEmpty = false;
				_customXMLFileSettings.DesignerTheme = _kryptonManager.GlobalPaletteMode.ToString();
				_customXMLFileSettings.QATButtonsSettings = _QATButtons.Settings;
				_customXMLFileSettings.QATLayout = (int)_ribbon.QATLocation;
				_customXMLFileSettings.MinimizeRibbon = _ribbon.MinimizedMode;
				_customXMLFileSettings.ShowRulers = _reportDesigner.ShowRulers;
				_customXMLFileSettings.ShowControlImages = _reportDesigner.Actions["ShowControlImages"].Checked;
				_customXMLFileSettings.FitToContainerBounds = _reportDesigner.FitToContainerBounds;
				_customXMLFileSettings.Save();
			}
			else if (_settings != null)
			{
				_settings.ConfigFileIsEmpty = false;
				_settings.DesignerTheme = _kryptonManager.GlobalPaletteMode.ToString();
				_settings.QATButtonsSettings = _QATButtons.Settings;
				_settings.QATLayout = (int)_ribbon.QATLocation;
				_settings.MinimizeRibbon = _ribbon.MinimizedMode;
				_settings.Save();
			}
		}

		#endregion

		#region IDesignerTool, ILocalize, IMessageFilter

		/// <summary>
		/// Shows the state of the designer: the title, the values of the selected controls in the
		/// Home tab, the Document tab's settings and the status bar.
		/// </summary>
		public void UpdateTool(DesignerToolArgs args)
		{
			// The finally block clears the flag even when an update throws, so the handlers are
			// not left muted.
			_updating = true;
			try
			{
				Document document = _reportDesigner.Document;
				// A document with an empty name, or no document, shows the localized "Untitled". A
				// changed document named Invoice shows "Invoice* - Report Designer".
				string name = document != null && document.Name.Length > 0 ? document.Name :
					Language.CurrentLanguage.GetString(LocalizationSection, "Untitled", "Untitled");
				Text = name + (_reportDesigner.IsModified ? "*" : string.Empty) + " - " +
					Language.CurrentLanguage.GetString(LocalizationSection, "Title", "Report Designer");
				// The font group, the gallery and the Document tab are refreshed only on init, a
				// document change or a selection change; the status bar is refreshed on every
				// call.
				if (args.Init || args.DocumentChanged || args.SelectionChange)
				{
					UpdateFontGroup();
					UpdateStyleGallery();
					UpdateDocumentTab();
				}
				UpdateStatus();
			}
			finally
			{
				_updating = false;
			}
		}

		public void SetStatusText(string text)
		{
			textToolStripStatusLabel.Text = text;
		}

		/// <summary>
		/// Lets every message pass: the window's hot keys reach the designer through its KeyDown.
		/// </summary>
		public bool PreFilterMessage(ref Message m)
		{
			// Returning false never consumes a message.
			return false;
		}

		public void Localize()
		{
			lp.Localize();
			_localizer.Localize();
			_reportDesigner.Localize();
		}

		private void UpdateFontGroup()
		{
			// The merged value is null when nothing is selected or the selected fonts differ,
			// which clears the boxes and unchecks the buttons.
			ReportDesigner.MergablePropertyValue font = _reportDesigner.GetSelectionMergablePropertyValue(null, "Font", typeof(FontDescriptor));
			FontDescriptor descriptor = font.Value as FontDescriptor;
			_rgCbFontName.Text = descriptor != null ? descriptor.FamilyName : string.Empty;
			_rgCbFontSize.Text = descriptor != null ? descriptor.Size.ToString(CultureInfo.CurrentCulture) : string.Empty;
			_rgBtnFontBold.Checked = descriptor != null && descriptor.Bold == FontStyleMode.On;
			_rgBtnFontItalic.Checked = descriptor != null && descriptor.Italic == FontStyleMode.On;
			_rgBtnFontUnderline.Checked = descriptor != null && descriptor.Underline == FontStyleMode.On;

			object alignment = _reportDesigner.GetSelectionMergablePropertyValue(null, "TextAlign", typeof(ContentAlignment)).Value;
			foreach (KeyValuePair<KryptonRibbonGroupButton, ContentAlignment> pair in AlignmentButtons())
				pair.Key.Checked = alignment != null && (ContentAlignment)alignment == pair.Value;
		}

		/// <summary>
		/// A new map is built on each call; _rgBtnAlign_Click uses it to find a button's alignment.
		/// </summary>
		private Dictionary<KryptonRibbonGroupButton, ContentAlignment> AlignmentButtons()
		{
			Dictionary<KryptonRibbonGroupButton, ContentAlignment> buttons = new Dictionary<KryptonRibbonGroupButton, ContentAlignment>();
			buttons[_rgBtnAlignTL] = ContentAlignment.TopLeft;
			buttons[_rgBtnAlignTC] = ContentAlignment.TopCenter;
			buttons[_rgBtnAlignTR] = ContentAlignment.TopRight;
			buttons[_rgBtnAlignML] = ContentAlignment.MiddleLeft;
			buttons[_rgBtnAlignMC] = ContentAlignment.MiddleCenter;
			buttons[_rgBtnAlignMR] = ContentAlignment.MiddleRight;
			buttons[_rgBtnAlignBL] = ContentAlignment.BottomLeft;
			buttons[_rgBtnAlignBC] = ContentAlignment.BottomCenter;
			buttons[_rgBtnAlignBR] = ContentAlignment.BottomRight;
			return buttons;
		}

		private void UpdateDocumentTab()
		{
			Document document = _reportDesigner.Document;
			// With no document, C# is shown.
			_displayedScriptLanguage = document != null ? document.ScriptLanguage : ScriptLanguage.CSharp;
			_csScriptMenuItem.Checked = _displayedScriptLanguage == ScriptLanguage.CSharp;
			_visualBasicMenuItem.Checked = _displayedScriptLanguage == ScriptLanguage.VisualBasicNET;
			_customScriptMenuItem.Checked = _displayedScriptLanguage == ScriptLanguage.Custom;
			_documentMasterReport.Text = document != null ? document.MasterReport : string.Empty;
		}

		/// <summary>
		/// Shows the page and the unit in the status bar; the page button lists the pages to go
		/// to.
		/// </summary>
		private void UpdateStatus()
		{
			Document document = _reportDesigner.Document;
			int count = document != null ? document.Pages.Count : 0;
			pageNumberStatusToolStripDropDownButton.Text = Language.CurrentLanguage.GetString(LocalizationSection, "PageOf",
				"Page {0} of {1}", count > 0 ? _reportDesigner.PageNumber + 1 : 0, count);
			// The list is rebuilt only when the number of pages changes, so it shows the names as
			// they were at the last rebuild.
			if (pageNumberStatusToolStripDropDownButton.DropDownItems.Count != count)
			{
				pageNumberStatusToolStripDropDownButton.DropDownItems.Clear();
				for (int i = 0; i < count; i++)
				{
					// A copy of i gives each item's delegate its own page; capturing i itself
					// would give every item the value the loop ends with.
					int page = i;
					pageNumberStatusToolStripDropDownButton.DropDownItems.Add(document.Pages[i].Name, null,
						delegate { _reportDesigner.PageNumber = page; });
				}
			}
			unitStatusToolStripDropDownButton.Text = _reportDesigner.MeasureUnit.Name;
		}

		#endregion

		#region Window

		private void RibbonDesignerForm_Load(object sender, EventArgs e)
		{
			LoadSettings();
			UpdateTool(new DesignerToolArgs { Init = true, DocumentChanged = true, SelectionChange = true });
		}

		/// <summary>
		/// The window closes only when the document is saved or the user lets it go unsaved.
		/// </summary>
		private void RibbonDesignerForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Edits typed into the binding panel are applied first, so the save check counts them.
			_ribbonBindingPanel.ApplyChanges();
			if (!_reportDesigner.CheckSaveDocument())
				e.Cancel = true;
		}

		private void RibbonDesignerForm_FormClosed(object sender, FormClosedEventArgs e)
		{
			// Settings are saved only once the window is really closed, after FormClosing let it
			// go.
			Application.RemoveMessageFilter(this);
			SaveSettings();
			_reportDesigner.Tools.Remove(this);
			_contextTab.Dispose();
		}

		/// <summary>
		/// Leaving the window keeps what was typed into the binding panel.
		/// </summary>
		private void RibbonDesignerForm_Deactivate(object sender, EventArgs e)
		{
			_ribbonBindingPanel.ApplyChanges();
		}

		/// <summary>
		/// The window's hot keys: those of the designer meant for the whole window.
		/// </summary>
		private void RibbonDesignerForm_KeyDown(object sender, KeyEventArgs e)
		{
			if (_reportDesigner.hotKeyManager.HandleKeyDown(e.KeyData, true))
			{
				e.Handled = true;
				// SuppressKeyPress also keeps the KeyPress from reaching the focused control.
				e.SuppressKeyPress = true;
			}
		}

		private void _reportDesigner_SizeChanged(object sender, EventArgs e)
		{
			if (_reportDesigner.FitToContainerBounds)
				_reportDesigner.UpdateView();
		}

		private void _settingsButtonSpecAppMenu_Click(object sender, EventArgs e)
		{
			using (PaletteSettings form = new PaletteSettings())
			{
				form.DesignerPaletteMode = _kryptonManager.GlobalPaletteMode;
				if (form.ShowDialog(this) == DialogResult.OK)
					_kryptonManager.GlobalPaletteMode = form.DesignerPaletteMode;
			}
		}

		private void _exitButtonSpecAppMenu_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void ShowToolWindow(KryptonPage page)
		{
			_kryptonUtilities.ShowDockWindow(_dockingManager, page);
		}

		private void _rgBtnWindowProperties_Click(object sender, EventArgs e)
		{
			ShowToolWindow(_pagePropertyGrid);
		}

		private void _rgBtnWindowDocumentTree_Click(object sender, EventArgs e)
		{
			ShowToolWindow(_pageDocumentTree);
		}

		private void _rgBtnWindowDataSource_Click(object sender, EventArgs e)
		{
			ShowToolWindow(_pageDataSources);
		}

		private void _rgBtnWindowErrorList_Click(object sender, EventArgs e)
		{
			ShowToolWindow(_pageErrorList);
		}

		/// <summary>
		/// The select button stays down while the designer is in its select mode.
		/// </summary>
		private void _rgBtnSelect_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// A click that unchecks the select button while the designer stays in select mode
			// checks it again.
			if (e.PropertyName == "Checked" && !_rgBtnSelect.Checked && _reportDesigner.MouseMode == DesignerMouseMode.Select)
				_rgBtnSelect.Checked = true;
		}

		#endregion

		#region Home tab

		private void ExecuteAction(string name)
		{
			// ActionByItem is tried first here, the reverse of BindAction; a name found in neither
			// does nothing.
			if (_reportDesigner.ActionByItem.ContainsKey(name))
				_reportDesigner.ActionByItem[name].ExecuteAction();
			else if (_reportDesigner.Actions[name] != null)
				_reportDesigner.Actions[name].ExecuteAction();
		}

		/// <summary>
		/// Sets the font of the selected controls, keeping what is not given.
		/// </summary>
		private void SetFont(string familyName, string size)
		{
			// Changes that UpdateFontGroup makes to the boxes are ignored.
			if (_updating)
				return;
			// The preview is undone first, so the old value the change records is the real font,
			// not the previewed one.
			ResetFontPreview();
			float fontSize = 0;
			// A null size keeps the size. Text that does not parse in the current culture drops
			// the whole change, and a size of 0 or less keeps the old size. "10,5" gives 10.5 in a
			// culture whose decimal mark is a comma.
			if (size != null && !float.TryParse(size, NumberStyles.Float, CultureInfo.CurrentCulture, out fontSize))
				return;
			_reportDesigner.SetSelectionPropertyValue("Font", typeof(FontDescriptor), delegate(object oldValue, object newValue)
			{
				FontDescriptor font = new FontDescriptor((FontDescriptor)oldValue);
				if (!string.IsNullOrEmpty(familyName))
					font.FamilyName = familyName;
				if (size != null && fontSize > 0)
					font.Size = fontSize;
				return font;
			}, null);
		}

		private void _rgCbFontName_SelectedIndexChanged(object sender, EventArgs e)
		{
			SetFont(_rgCbFontName.SelectedItem as string, null);
		}

		private void _rgCbFontName_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter)
				SetFont(_rgCbFontName.Text, null);
		}

		private void _rgCbFontSize_SelectedIndexChanged(object sender, EventArgs e)
		{
			SetFont(null, _rgCbFontSize.SelectedItem as string);
		}

		private void _rgCbFontSize_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter)
				SetFont(null, _rgCbFontSize.Text);
		}

		/// <summary>
		/// While the list of fonts is open, the font under the pointer is previewed on the
		/// selected controls; closing the list drops the preview.
		/// </summary>
		private void _rgCbFontName_TrackingIndex(object sender, TrackingIndexEventArgs e)
		{
			ResetFontPreview();
			// An index outside the list, as when the list closes, only removes the preview and
			// redraws.
			if (e.Index < 0 || e.Index >= _rgCbFontName.Items.Count)
			{
				_reportDesigner.UpdateView();
				return;
			}
			string familyName = (string)_rgCbFontName.Items[e.Index];
			_previewCommand = new CompositeCommand();
			foreach (ReportControl control in _reportDesigner.Selection.Selection)
			{
				PropertyDescriptor descriptor = TypeDescriptor.GetProperties(control)["Font"];
				if (descriptor == null || descriptor.PropertyType != typeof(FontDescriptor))
					continue;
				FontDescriptor oldFont = (FontDescriptor)descriptor.GetValue(control);
				FontDescriptor newFont = new FontDescriptor(oldFont);
				newFont.FamilyName = familyName;
				// The preview sets the values directly, outside the designer's history;
				// _previewCommand keeps them so ResetFontPreview can put the old fonts back.
				descriptor.SetValue(control, newFont);
				_previewCommand.Commands.Add(new ChangePropertyCommand(control, descriptor, newFont, oldFont));
			}
			_reportDesigner.UpdateView();
		}

		private void ResetFontPreview()
		{
			if (_previewCommand != null)
			{
				// Undo restores the old values; the preview command is never added to the
				// designer's history.
				_previewCommand.Undo();
				_previewCommand = null;
			}
		}

		private void _rgBtnFontBold_Click(object sender, EventArgs e)
		{
			ExecuteAction("BoldFontStyleChange");
		}

		private void _rgBtnFontItalic_Click(object sender, EventArgs e)
		{
			ExecuteAction("ItalicFontStyleChange");
		}

		private void _rgBtnFontUnderline_Click(object sender, EventArgs e)
		{
			ExecuteAction("UnderlineFontStyleChange");
		}

		private void _rgBtnFontIncSize_Click(object sender, EventArgs e)
		{
			ExecuteAction("size++");
		}

		private void _rgBtnFontDecSize_Click(object sender, EventArgs e)
		{
			ExecuteAction("size--");
		}

		private void _rgFont_DialogBoxLauncherClick(object sender, EventArgs e)
		{
			ExecuteAction("FontDialog");
		}

		/// <summary>
		/// Aligns the text of the selected controls as the pressed button shows.
		/// </summary>
		private void _rgBtnAlign_Click(object sender, EventArgs e)
		{
			// The sender must be one of the nine alignment buttons, or the lookup throws.
			ContentAlignment alignment = AlignmentButtons()[(KryptonRibbonGroupButton)sender];
			_reportDesigner.SetSelectionPropertyValue("TextAlign", typeof(ContentAlignment), alignment);
			// The refresh leaves only the pressed alignment button checked.
			UpdateTool(new DesignerToolArgs { SelectionChange = true });
		}

		/// <summary>
		/// Turns the text of the selected controls to the chosen angle.
		/// </summary>
		private void _contextMenuItemRotate_Click(object sender, EventArgs e)
		{
			// Any other sender, _contextMenuItem0 among them, sets 0 degrees.
			int angle = sender == _contextMenuItem90 ? 90 : sender == _contextMenuItem180 ? 180 : sender == _contextMenuItem270 ? 270 : 0;
			_reportDesigner.SetSelectionPropertyValue("Angle", typeof(int), angle);
			UpdateRotateMenu();
		}

		/// <summary>
		/// Checks the angle of the selected controls in the rotate menu.
		/// </summary>
		private void UpdateRotateMenu()
		{
			object angle = _reportDesigner.GetSelectionMergablePropertyValue(null, "Angle", typeof(int)).Value;
			// A null angle, as when the selected controls differ, leaves every item unchecked.
			_contextMenuItem0.Checked = angle != null && (int)angle == 0;
			_contextMenuItem90.Checked = angle != null && (int)angle == 90;
			_contextMenuItem180.Checked = angle != null && (int)angle == 180;
			_contextMenuItem270.Checked = angle != null && (int)angle == 270;
		}

		private void kryptonRibbonGroupButton3_Click(object sender, EventArgs e)
		{
			ExecuteAction("MarginsDialog");
		}

		/// <summary>
		/// Edits the styles of the document's style sheet; the change is undone as one.
		/// </summary>
		private void _rgBtnStyleEditor_Click(object sender, EventArgs e)
		{
			Document document = _reportDesigner.Document;
			if (document == null)
				return;
			using (IStyleSheetEditorForm form = ReportingFormFactory.Factory.CreateStyleSheetEditorForm(document.StyleSheet, _reportDesigner))
			{
				if (form.ShowDialog() == DialogResult.OK)
					SetStyleSheet(form.StyleSheet);
			}
		}

		private void _rgStyles_DialogBoxLauncherClick(object sender, EventArgs e)
		{
			_rgBtnStyleEditor_Click(sender, e);
		}

		private void SetStyleSheet(StyleSheet styleSheet)
		{
			Document document = _reportDesigner.Document;
			// The command takes the current style sheet as its old value, so it must be made
			// before the assignment.
			_reportDesigner.AddCommand(new ChangePropertyCommand(document, "StyleSheet", styleSheet, document.StyleSheet));
			document.StyleSheet = styleSheet;
			_reportDesigner.UpdateView(new DesignerToolArgs { DocumentChanged = true });
		}

		/// <summary>
		/// Shows the document's styles in the gallery, the selected controls' style chosen.
		/// </summary>
		private void UpdateStyleGallery()
		{
			Document document = _reportDesigner.Document;
			List<string> styles = new List<string>();
			if (document != null)
				foreach (Style style in document.StyleSheet.Styles)
					styles.Add(style.Name);
			// The images are rebuilt only when the set of style names changes or the list holds no
			// image.
			if (styles.Count != _styles.Count || !styles.TrueForAll(delegate(string name) { return _styles.Contains(name); }) || _imageListStyles.Images.Count == 0)
			{
				_styles = styles;
				// The gallery is detached while its images are cleared and refilled.
				_rgGalleryStyle.ImageList = null;
				_imageListStyles.Images.Clear();
				if (document != null)
					foreach (Style style in document.StyleSheet.Styles)
						_imageListStyles.Images.Add(CreateStyleImage(style));
				if (_imageListStyles.Images.Count == 0)
					_imageListStyles.Images.Add(CreateStyleImage(null));
				_rgGalleryStyle.ImageList = _imageListStyles;
			}
			string styleName = (string)_reportDesigner.GetSelectionMergablePropertyValue(null, "StyleName", typeof(string)).Value;
			// IndexOf gives -1 for a name not in the list, and a null merged name also selects
			// nothing.
			_rgGalleryStyle.SelectedIndex = styleName != null ? _styles.IndexOf(styleName) : -1;
		}

		/// <summary>
		/// Draws the tile of a style: its fill, a sample of its font and text fill, its border
		/// and its name; no style draws the "No Style" tile.
		/// </summary>
		private Bitmap CreateStyleImage(Style style)
		{
			// A 64 by 48 tile: the sample fills 58 by 26 from (3, 3), and the caption strip is 16
			// high from y 32.
			Bitmap bitmap = new Bitmap(64, 48);
			RectangleF sample = new RectangleF(3, 3, 58, 26);
			RectangleF caption = new RectangleF(0, 32, 64, 16);
			using (Graphics g = Graphics.FromImage(bitmap))
			using (System.Drawing.Font captionFont = new System.Drawing.Font("Tahoma", 8))
			using (StringFormat format = new StringFormat())
			{
				format.Alignment = StringAlignment.Center;
				format.Trimming = StringTrimming.EllipsisCharacter;
				g.Clear(Color.White);
				if (style == null)
				{
					g.DrawString(_lwNoStyles.Text ?? string.Empty, captionFont, Brushes.Black, caption, format);
					return bitmap;
				}
				if (!Fill.IsNullOrEmpty(style.Fill))
					using (Brush brush = style.Fill.CreateBrush(sample))
						g.FillRectangle(brush, sample);
				if (style.Font != null)
				{
					Brush textBrush = !Fill.IsNullOrEmpty(style.TextFill) ? style.TextFill.CreateBrush(sample) : Brushes.Black;
					g.DrawString("AaBbCc", style.Font.GetFont(), textBrush, sample);
				}
				g.DrawString(style.Name, captionFont, Brushes.Black, caption, format);
				// The border is drawn last, over the fill and the sample text.
				if (style.Border != null)
					style.Border.DrawBorder(g, sample, Unit.Pixel);
			}
			return bitmap;
		}

		/// <summary>
		/// The chosen style is given to the selected controls.
		/// </summary>
		private void _rgGalleryStyle_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The bounds check also skips the "No Style" tile.
			if (_updating || _rgGalleryStyle.SelectedIndex < 0 || _rgGalleryStyle.SelectedIndex >= _styles.Count)
				return;
			ResetFontPreview();
			_reportDesigner.SetSelectionPropertyValue("StyleName", typeof(string), _styles[_rgGalleryStyle.SelectedIndex]);
		}

		/// <summary>
		/// The style under the pointer is previewed on the selected controls; leaving the
		/// gallery drops the preview.
		/// </summary>
		private void _rgGalleryStyle_TrackingImage(object sender, ImageSelectEventArgs e)
		{
			ResetFontPreview();
			// An index outside the styles, as when the pointer leaves the gallery, only removes
			// the preview and redraws.
			if (e.ImageIndex >= 0 && e.ImageIndex < _styles.Count)
			{
				_previewCommand = new CompositeCommand();
				foreach (ReportControl control in _reportDesigner.Selection.Selection)
				{
					PropertyDescriptor descriptor = TypeDescriptor.GetProperties(control)["StyleName"];
					if (descriptor == null)
						continue;
					object oldValue = descriptor.GetValue(control);
					descriptor.SetValue(control, _styles[e.ImageIndex]);
					_previewCommand.Commands.Add(new ChangePropertyCommand(control, descriptor, _styles[e.ImageIndex], oldValue));
				}
			}
			_reportDesigner.UpdateView();
		}

		private void _rgGalleryStyle_GalleryDropMenu(object sender, GalleryDropMenuEventArgs e)
		{
			BindAction("SaveSelectionStyle", null, null, new object[] { _saveStyle });
			BindAction("SelectControlsWithSameStyle", null, null, new object[] { _selectSameStyleStyle });
			BindAction("ResetStyleToDefaults", null, null, new object[] { _useStyleOnlyStyle });
			e.KryptonContextMenu.Items.Add(new KryptonContextMenuSeparator());
			e.KryptonContextMenu.Items.Add(new KryptonContextMenuItems(new KryptonContextMenuItemBase[] { _saveStyle, _selectSameStyleStyle, _useStyleOnlyStyle }));
		}

		/// <summary>
		/// Lists the style sets: the wizards' built-in style sheets and the style sheet files of
		/// <see cref="StyleSetFolder"/>.
		/// </summary>
		private void _styleSetSwitcherComboBox_DropDown(object sender, EventArgs e)
		{
			_styleCache.Clear();
			// Built-in names are added first. A file with the same name shares the key, and
			// SelectedIndexChanged then loads the built-in sheet.
			foreach (string name in CommonWizard.BuildInStyleSheet)
				_styleCache[name] = null;
			if (StyleSetFolder != null && Directory.Exists(StyleSetFolder))
				foreach (string file in Directory.GetFiles(StyleSetFolder, "*." + StyleSheet.StyleSheetExt))
					_styleCache[Path.GetFileNameWithoutExtension(file)] = null;
			// The selection is kept across the refill; _updating keeps the refill from applying a
			// style set.
			object selected = _styleSetSwitcherComboBox.SelectedItem;
			_updating = true;
			_styleSetSwitcherComboBox.Items.Clear();
			// The "not set" entry comes first and choosing it changes nothing.
			_styleSetSwitcherComboBox.Items.Add(NotSetStyleCollectionName);
			foreach (string name in _styleCache.Keys)
				_styleSetSwitcherComboBox.Items.Add(name);
			_styleSetSwitcherComboBox.SelectedItem = selected;
			_updating = false;
		}

		/// <summary>
		/// The chosen style set becomes the document's style sheet.
		/// </summary>
		private void _styleSetSwitcherComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			string name = _styleSetSwitcherComboBox.SelectedItem as string;
			if (_updating || _reportDesigner.Document == null || name == null || name == NotSetStyleCollectionName || !_styleCache.ContainsKey(name))
				return;
			StyleSheet styleSheet;
			string file = Path.Combine(StyleSetFolder ?? string.Empty, name + "." + StyleSheet.StyleSheetExt);
			// Built-in names take precedence over files of the same name.
			if (Array.IndexOf(CommonWizard.BuildInStyleSheet, name) >= 0)
				styleSheet = CommonWizard.LoadBuiltInStyleSheet(name);
			else
				styleSheet = (StyleSheet)XSerializationManager.Read(file);
			SetStyleSheet(styleSheet);
		}

		#endregion

		#region Insert and Layout tabs

		/// <summary>
		/// The next click on the page adds a control of the button's type.
		/// </summary>
		private void InsertControlButton_Click(object sender, EventArgs e)
		{
			if (_reportDesigner.Document == null)
				return;
			// Built-in types are left out of the custom map, so at most one control is inserted.
			foreach (KeyValuePair<Type, KryptonRibbonGroupButton> pair in _controlToButton)
				if (pair.Value == sender)
					_reportDesigner.InsertControl(pair.Key);
			foreach (KeyValuePair<Type, KryptonRibbonGroupButton> pair in _customControlToButton)
				if (pair.Value == sender)
					_reportDesigner.InsertControl(pair.Key);
			// Focus moves to the designer, so the next click lands on the page.
			_reportDesigner.Focus();
		}

		private void SetPageLayout(PaperKind paperKind, PageOrientation orientation)
		{
			Page page = _reportDesigner.CurrentPage;
			if (page == null)
				return;
			// Custom paper keeps the page's own size and swaps it only when the orientation
			// changes. A standard size is taken as portrait and swapped for landscape, so W by H
			// becomes H by W.
			Vector size = paperKind == PaperKind.Custom ? page.TemplateSize : CommonWizard.GetPaperSize(paperKind);
			if (paperKind == PaperKind.Custom && orientation != page.Orientation)
				size = new Vector(size.Y, size.X);
			else if (paperKind != PaperKind.Custom && orientation == PageOrientation.Landscape)
				size = new Vector(size.Y, size.X);
			List<Command> commands = new List<Command>();
			commands.Add(new ChangePropertyCommand(page, "PaperKind", paperKind, page.PaperKind));
			commands.Add(new ChangePropertyCommand(page, "Orientation", orientation, page.Orientation));
			commands.Add(new ChangePropertyCommand(page, "TemplateSize", size, page.TemplateSize));
			// The three changes are applied first and then recorded as one composite, so a single
			// undo reverts them all.
			foreach (Command command in commands)
				command.Redo();
			_reportDesigner.AddCompositeCommand(commands);
			_reportDesigner.UpdateView(new DesignerToolArgs { DocumentChanged = true });
		}

		private void _rgBtnPageOrientation_Click(object sender, EventArgs e)
		{
			Page page = _reportDesigner.CurrentPage;
			if (page != null)
				SetPageLayout(page.PaperKind, page.Orientation == PageOrientation.Portrait ? PageOrientation.Landscape : PageOrientation.Portrait);
		}

		private void _orientationPortraitContextMenuItem_Click(object sender, EventArgs e)
		{
			Page page = _reportDesigner.CurrentPage;
			if (page != null)
				SetPageLayout(page.PaperKind, PageOrientation.Portrait);
		}

		private void _orientationLandscapeContextMenuItem_Click(object sender, EventArgs e)
		{
			Page page = _reportDesigner.CurrentPage;
			if (page != null)
				SetPageLayout(page.PaperKind, PageOrientation.Landscape);
		}

		/// <summary>
		/// Lists the papers with their sizes in the designer's unit, the current one checked.
		/// </summary>
		private void _rgBtnPageSize_DropDown(object sender, ContextMenuArgs e)
		{
			Page page = _reportDesigner.CurrentPage;
			_pageSizeContextMenuItems.Items.Clear();
			if (page == null)
				return;
			Unit unit = _reportDesigner.MeasureUnit;
			foreach (PaperKind kind in Enum.GetValues(typeof(PaperKind)))
			{
				// Custom has no fixed size, so it is not listed.
				if (kind == PaperKind.Custom)
					continue;
				Vector size = CommonWizard.GetPaperSize(kind);
				KryptonContextMenuItem item = new KryptonContextMenuItem();
				item.Text = kind.ToString();
				// Sizes are shown with up to two decimals, so 8.2677 becomes "8.27".
				item.ExtraText = string.Format(CultureInfo.CurrentCulture, "{0:0.##} x {1:0.##} {2}",
					Unit.Convert(size.X, Unit.InternalUnit, unit), Unit.Convert(size.Y, Unit.InternalUnit, unit), unit.Name);
				item.Image = RibbonResources.BlankImage32;
				item.Checked = page.PaperKind == kind;
				// Each item keeps its own paper. The page is the one current when the list dropped
				// down, and its orientation is read at the click.
				PaperKind chosen = kind;
				item.Click += delegate { SetPageLayout(chosen, page.Orientation); };
				_pageSizeContextMenuItems.Items.Add(item);
			}
		}

		private void _rgBtnSizeToGrid_Click(object sender, EventArgs e)
		{
			ExecuteAction("SizeToGrid");
		}

		private void ResizeControls(ResizeMode mode)
		{
			// The ResizeMode names are the action names: SameWidth, SameHeight, SameSize.
			ExecuteAction(mode.ToString());
		}

		private void _controlsSameWidthContextMenuItem_Click(object sender, EventArgs e)
		{
			ResizeControls(ResizeMode.SameWidth);
		}

		private void _controlsSameHeightContextMenuItem_Click(object sender, EventArgs e)
		{
			ResizeControls(ResizeMode.SameHeight);
		}

		private void _controlsSameSizeContextMenuItem_Click(object sender, EventArgs e)
		{
			ResizeControls(ResizeMode.SameSize);
		}

		#endregion

		#region Document tab

		private void SetScriptLanguage(ScriptLanguage language)
		{
			Document document = _reportDesigner.Document;
			// Setting the same language records no command.
			if (document == null || document.ScriptLanguage == language)
				return;
			_reportDesigner.AddCommand(new ChangePropertyCommand(document, "ScriptLanguage", language, document.ScriptLanguage));
			document.ScriptLanguage = language;
			_reportDesigner.UpdateView(new DesignerToolArgs { DocumentChanged = true });
		}

		private void _csScriptMenuItem_Click(object sender, EventArgs e)
		{
			SetScriptLanguage(ScriptLanguage.CSharp);
		}

		private void _visualBasicMenuItem_Click(object sender, EventArgs e)
		{
			SetScriptLanguage(ScriptLanguage.VisualBasicNET);
		}

		private void _customScriptMenuItem_Click(object sender, EventArgs e)
		{
			SetScriptLanguage(ScriptLanguage.Custom);
		}

		/// <summary>
		/// Hidden: the report model keeps no imports of the scripts.
		/// </summary>
		private void _documentImports_Click(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Hidden: the report engine renders in one pass.
		/// </summary>
		private void _documentSinglePass_Click(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Hidden: the report engine renders in one pass.
		/// </summary>
		private void _documentDoublePass_Click(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Edits the document's parameters.
		/// </summary>
		private void _documentParameters_Click(object sender, EventArgs e)
		{
			Document document = _reportDesigner.Document;
			if (document == null)
				return;
			using (ICollectionEditorForm form = FrameworkFormFactory.Factory.CreateCollectionEditorForm(_reportDesigner, null))
			{
				form.TypeList.Add(typeof(Parameter));
				form.SetList(document.Parameters);
				if (form.ShowDialog(this) == DialogResult.OK)
				{
					// The list is replaced as a whole; this change is not recorded as a command.
					document.Parameters.Clear();
					foreach (Parameter parameter in form.GetList())
						document.Parameters.Add(parameter);
					_reportDesigner.UpdateView(new DesignerToolArgs { DocumentChanged = true, SelectionChange = true });
				}
			}
		}

		private void _documentDataSources_Click(object sender, EventArgs e)
		{
			ExecuteAction("DataSources");
		}

		/// <summary>
		/// Sets the master report, the template whose pages the document's pages are laid over.
		/// </summary>
		private void SetMasterReport(string name)
		{
			Document document = _reportDesigner.Document;
			// _updating stops the Text that UpdateDocumentTab writes from being applied; an
			// unchanged name records no command.
			if (_updating || document == null || name == null || document.MasterReport == name)
				return;
			_reportDesigner.AddCommand(new ChangePropertyCommand(document, "MasterReport", name, document.MasterReport));
			document.MasterReport = name;
			// The master report is resolved again after the name changes.
			_reportDesigner.ResolveMasterReport();
			_reportDesigner.UpdateView(new DesignerToolArgs { DocumentChanged = true });
		}

		/// <summary>
		/// Lists the templates the report source offers, but the document's own.
		/// </summary>
		private void _documentMasterReport_DropDown(object sender, EventArgs e)
		{
			_documentMasterReport.Items.Clear();
			// The empty first entry lets the user clear the master report.
			_documentMasterReport.Items.Add(string.Empty);
			IEditableTemplateSource source = ((IReportDesignerService)_reportDesigner).ReportSource;
			if (source != null)
				foreach (string name in source.GetAvailableTemplateNames())
					if (name.Length > 0 && name != source.ReportName)
						_documentMasterReport.Items.Add(name);
		}

		private void _documentMasterReport_SelectedIndexChanged(object sender, EventArgs e)
		{
			SetMasterReport(_documentMasterReport.SelectedItem as string);
		}

		private void _documentMasterReport_LostFocus(object sender, EventArgs e)
		{
			// A typed name is applied when the box loses focus or on Enter.
			SetMasterReport(_documentMasterReport.Text);
		}

		private void _documentMasterReport_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter)
				SetMasterReport(_documentMasterReport.Text);
		}

		#endregion
	}
}
