/*
 * Builds and drives the "Data Settings" ribbon group, which edits the data-related properties of
 * the current designer selection. Create() decides from HasProperty which controls to build. It
 * assembles them into a line container, label containers and triples, in a fixed call order that
 * sets their final position. Update() reads each property back through GetOnlyPropertyValue into
 * cached fields and onto the controls, marking mixed selections. The event handlers open editors
 * or pop-ups seeded from those cached fields and write results back through SaveValue.
 * componentInit is raised around the programmatic control updates in Update() and the tree
 * double-click.
 */
using System;
using System.Text;
using System.Drawing.Design;
using System.ComponentModel;
using System.Windows.Forms;
using ComponentFactory.Krypton.Ribbon;
using ComponentFactory.Krypton.Toolkit;
using GarteTo.Reporting.DOM;
using GarteTo.Reporting.DOM.Design;
using GarteTo.Reporting.DOM.Olap.Design;
using GarteTo.Reporting.Windows.Forms;
using GarteTo.Reporting.Data.Olap;
using GarteTo.Reporting.Data;
using GarteTo.Framework.Serialization;
using GarteTo.Reporting.Rendering;
using GarteTo.Reporting.Data.Groupping;

namespace GarteTo.Reporting.Designer.RibbonUI.ContextTabs
{
	/// <summary>
	/// Ribbon group for the data settings of the selected report object; the controls it holds
	/// depend on which of its named properties HasProperty reports.
	/// </summary>
	internal class GroupDataSettings : GroupBase
	{
        /// <summary>
        /// Control fields are assigned only when the matching property exists, so each stays null
        /// otherwise; handlers and Update* methods touch them only behind the same HasProperty
        /// check.
        /// </summary>
        private KryptonRibbonGroupTextBox _tbdataSource;
        private KryptonRibbonGroupNumericUpDown _udInstanceCount;
        private KryptonRibbonGroupClusterButton _btSort;
        private KryptonRibbonGroupClusterButton _btTotals;
        private KryptonRibbonGroupClusterButton _btFilter;
        private KryptonRibbonGroupButton _btGroup;
        private KryptonRibbonGroupClusterButton _btLayout;
        private KryptonRibbonGroupClusterButton _btOrderAsc;
        private KryptonRibbonGroupClusterButton _btOrderDesc;
        private KryptonRibbonGroupClusterButton _btOrderMisc;
        private KryptonRibbonGroupClusterButton _btSortExpression;

        /// <summary>
        /// Cached copies of the selection's values, refreshed by Update(); the script editors and
        /// the layout editor are seeded from these rather than from the controls.
        /// </summary>
        private DataBandSortCollection _sort = new DataBandSortCollection();
        private DataBandTotalCollection _totals = new DataBandTotalCollection();
        /// <summary>
        /// _orderVarious is true when the selected objects disagree on Order; in that case _order
        /// keeps its previous value and no order button is checked.
        /// </summary>
        private GroupOrder _order;
        private bool _orderVarious;
        private DataCubeLayout _layout = new DataCubeLayout();
        private NestedFieldCollection _layoutCubeNestedFields = new NestedFieldCollection();

        /// <summary>
        /// Data source name used only by the layout editor, read in UpdateLayoutSettings from the
        /// same DataSource property the text box shows.
        /// </summary>
        private string _layoutCubeDatasource;

        /// <summary>
        /// Expression strings hold the literal "[Various]" when the selection has differing values;
        /// that text is what the script editor then opens with.
        /// </summary>
        private string _groupExpression;
        private string _filterExpression;
        private string _sortExpression;

        /// <summary>
        /// Mirrors the data source text box; GroupDataSettings_Click passes it to BuildTree and the
        /// tree double-click overwrites it.
        /// </summary>
        private string _dataSource;
        private int _instanceCount;

        /// <summary>
        /// Recreated on every drop-down click; the menu is disposed after a double-click choice.
        /// </summary>
        private DataSourceTreeView _dataSourceTreeView;
        private ContextMenuStrip _dataSourceContextMenu;

        /// <summary>
        /// Property names passed to HasProperty, GetOnlyPropertyValue, SaveValue and
        /// GetPropertyDescriptor; propertyLayoutNestedFields is only read, never used to gate a
        /// control.
        /// </summary>
        private string propertyDataSource = "DataSource";
        private string propertyInstanceCount = "InstanceCount";
        private string propertyOrder = "Order";
        private string propertySort = "Sort";
        private string propertyTotals = "Totals";
        private string propertyLayout = "Layout";
        private string propertyLayoutNestedFields = "NestedFields";
        private string propertyFilter = "FilterExpression";
        private string propertyGroupExpression = "GroupExpression";
        private string propertySortExpression = "SortExpression";

        public GroupDataSettings(
            ReportDesigner designer, 
            Type type
            ) 
            : base(designer, type)
        {
        }

        /// <summary>
        /// When InstanceCount also exists, the label and text box share the two-row
        /// labelLines/groupLines layout with the instance count. Otherwise they sit in their own
        /// medium triple, followed by a separator.
        /// </summary>
        private void CreateDataSourceControl(
            KryptonRibbonGroup ribbonGroup,
            KryptonRibbonGroupLines labelLines,
            KryptonRibbonGroupLines groupLines)
        {
            // Items are inserted at index 0, so whatever a later Create* method inserts at 0 ends
            // up before them.
            if (HasProperty(propertyDataSource))
            {
                KryptonRibbonGroupLabel label = new KryptonRibbonGroupLabel();
                Localizer.Add(
                    label,
                    "DataSettings.DataSource",
                    "TextLine1",
                    "Data"
                );
                Localizer.Add(
                    label,
                    "DataSettings.DataSource",
                    "TextLine2",
                    "Source"
                );
                Localizer.Add(
                    label,
                    "DataSettings.DataSource",
                    "ToolTipBody",
                    "Data Source"
                );
                KryptonRibbonGroupTriple triple = new KryptonRibbonGroupTriple();
                triple.MaximumSize = GroupItemSize.Medium;
                // Without instance count: Insert separator at 0, then the triple at 0, giving
                // [triple, separator, groupLines]. With it: [labelLines, groupLines]; only this
                // method places labelLines into the group.
                if (!HasProperty(propertyInstanceCount))
                {
                    triple.Items.Add(label);
                    ribbonGroup.Items.Insert(0, new KryptonRibbonGroupSeparator());
                    ribbonGroup.Items.Insert(0, triple);
                }
                else
                {
                    labelLines.Items.Add(label);
                    ribbonGroup.Items.Insert(0, labelLines);
                }
                // The drop-down button spec opens the data-source tree pop-up; typing in the box
                // saves directly through the TextChanged handler.
                _tbdataSource = new KryptonRibbonGroupTextBox();
                _tbdataSource.KeyTip = "DS";
                _tbdataSource.ButtonSpecs.Add(new ButtonSpecAny()
                {
                    Type = PaletteButtonSpecStyle.DropDown
                });
                // ButtonSpecs[0] is the spec added just above, since the collection starts out
                // empty here.
                _tbdataSource.ButtonSpecs[0].Click += new EventHandler(GroupDataSettings_Click);
                _tbdataSource.TextChanged += new EventHandler(_tbdataSource_TextChanged);
                if (HasProperty(propertyInstanceCount))
                    groupLines.Items.Add(_tbdataSource);
                else
                    triple.Items.Add(_tbdataSource);
            }
        }

        /// <summary>
        /// Each cluster-button creator appends its own cluster to groupLines. Their order in
        /// groupLines therefore follows the call order in Create(): data source box, sort, sort
        /// expression, instance count, totals, filter, layout, order.
        /// </summary>
        private void CreateSortControl(
            KryptonRibbonGroup ribbonGroup,
            KryptonRibbonGroupLines labelLines,
            KryptonRibbonGroupLines groupLines)
        {
            if (HasProperty(propertySort))
            {
                KryptonRibbonGroupCluster cluster = new KryptonRibbonGroupCluster();
                groupLines.Items.Add(cluster);
                _btSort = new KryptonRibbonGroupClusterButton();
                _btSort.KeyTip = "DO";
                Localizer.Add(
                    _btSort,
                    "DataSettings.Sort",
                    "ToolTipBody",
                    "Sort"
                );
                _btSort.ImageSmall = RibbonResources.DataSettingsSort16;
                _btSort.Click += new EventHandler(_btSort_Click);
                cluster.Items.Add(_btSort);
            }
        }

        /// <summary>
        /// Shares the sort icon with the Sort button; only the key tip and tooltip tell them apart.
        /// </summary>
        private void CreateSortExpressionControl(
            KryptonRibbonGroup ribbonGroup,
            KryptonRibbonGroupLines labelLines,
            KryptonRibbonGroupLines groupLines)
        {
            if (HasProperty(propertySortExpression))
            {
                KryptonRibbonGroupCluster cluster = new KryptonRibbonGroupCluster();
                groupLines.Items.Add(cluster);
                _btSortExpression = new KryptonRibbonGroupClusterButton();
                Localizer.Add(
                    _btSortExpression,
                    "DataSettings.SortExpression",
                    "ToolTipBody",
                    "Sort Expression"
                );
                _btSortExpression.KeyTip = "DR";
                _btSortExpression.ImageSmall = RibbonResources.DataSettingsSort16;
                _btSortExpression.Click += new EventHandler(_btSortExpression_Click);
                cluster.Items.Add(_btSortExpression);
            }
        }

        /// <summary>
        /// The label always goes into labelLines, but labelLines is added to the group only by
        /// CreateDataSourceControl.
        /// </summary>
        private void CreateInstanceCountControl(
            KryptonRibbonGroup ribbonGroup, 
            KryptonRibbonGroupLines labelLines, 
            KryptonRibbonGroupLines groupLines)
        {
            if (HasProperty(propertyInstanceCount))
            {
                KryptonRibbonGroupLabel label = new KryptonRibbonGroupLabel();
                Localizer.Add(
                    label,
                    "DataSettings.InstanceCount",
                    "TextLine1",
                    "Instance"
                );
                Localizer.Add(
                    label,
                    "DataSettings.InstanceCount",
                    "TextLine2",
                    "Count"
                );
                Localizer.Add(
                    label,
                    "DataSettings.InstanceCount",
                    "ToolTipBody",
                    "Instance Count"
                );
                labelLines.Items.Add(label);
                _udInstanceCount = new KryptonRibbonGroupNumericUpDown();
                _udInstanceCount.KeyTip = "DI";
                // Maximum is Int32.MaxValue so the decimal Value always fits the Convert.ToInt32
                // in the ValueChanged handler.
                _udInstanceCount.Maximum = Int32.MaxValue;
                _udInstanceCount.Increment = 1;
                _udInstanceCount.ValueChanged += new EventHandler(_udInstanceCount_ValueChanged);
                groupLines.Items.Add(_udInstanceCount);
            }
        }

        /// <summary>
        /// Totals is edited through the generic collection editor in _btTotals_Click.
        /// </summary>
        private void CreateTotalsControl(
            KryptonRibbonGroup ribbonGroup,
            KryptonRibbonGroupLines labelLines,
            KryptonRibbonGroupLines groupLines)
        {
            if (HasProperty(propertyTotals))
            {
                KryptonRibbonGroupCluster cluster = new KryptonRibbonGroupCluster();
                groupLines.Items.Add(cluster);
                _btTotals = new KryptonRibbonGroupClusterButton();
                _btTotals.KeyTip = "DT";
                Localizer.Add(
                    _btTotals,
                    "DataSettings.Totals",
                    "ToolTipBody",
                    "Totals"
                );
                _btTotals.ImageSmall = RibbonResources.DataSettingsTotals16;
                _btTotals.Click += new EventHandler(_btTotals_Click);
                cluster.Items.Add(_btTotals);
            }
        }

        /// <summary>
        /// Opens the script editor on _filterExpression; see _btFilter_Click.
        /// </summary>
        private void CreateFilterControl(
            KryptonRibbonGroup ribbonGroup, 
            KryptonRibbonGroupLines labelLines, 
            KryptonRibbonGroupLines groupLines)
        {
            if (HasProperty(propertyFilter))
            {
                KryptonRibbonGroupCluster cluster = new KryptonRibbonGroupCluster();
                groupLines.Items.Add(cluster);
                _btFilter = new KryptonRibbonGroupClusterButton();
                _btFilter.KeyTip = "DF";
                _btFilter.ImageSmall = RibbonResources.DataSettingsFilter16;
                Localizer.Add(
                    _btFilter,
                    "DataSettings.FilterExpression",
                    "ToolTipBody",
                    "Filter Expression"
                );
                _btFilter.Click += new EventHandler(_btFilter_Click);
                cluster.Items.Add(_btFilter);
            }
        }

        /// <summary>
        /// The triple is inserted at index 0 after CreateDataSourceControl has run, so the large
        /// Group button becomes the first item. Example without instance count: [groupTriple,
        /// dataTriple, separator, groupLines].
        /// </summary>
        private void CreateGroupControl(
            KryptonRibbonGroup ribbonGroup, 
            KryptonRibbonGroupLines labelLines, 
            KryptonRibbonGroupLines groupLines)
        {
            if (HasProperty(propertyGroupExpression))
            {
                // A separate triple lets this button use the large 32-pixel image, unlike the
                // small cluster buttons in groupLines.
                KryptonRibbonGroupTriple trtiple = new KryptonRibbonGroupTriple();
                ribbonGroup.Items.Insert(0, trtiple);
                _btGroup = new KryptonRibbonGroupButton();
                _btGroup.KeyTip = "DG";
                Localizer.Add(
                    _btGroup,
                    "DataSettings.GroupExpression",
                    "TextLine1",
                    "Group"
                );
                Localizer.Add(
                    _btGroup,
                    "DataSettings.GroupExpression",
                    "TextLine2",
                    "Expression"
                );
                Localizer.Add(
                    _btGroup,
                    "DataSettings.GroupExpression",
                    "ToolTipBody",
                    "Group Expression"
                );
                _btGroup.ImageSmall = RibbonResources.DataSettingsGroupExpression16;
                _btGroup.ImageLarge = RibbonResources.DataSettingsGroupExpression32;
                _btGroup.Click += new EventHandler(_btGroup_Click);
                trtiple.Items.Add(_btGroup);
            }
        }

        /// <summary>
        /// Enabled or disabled later by UpdateLayoutSettings depending on whether the selection has
        /// a single Layout value.
        /// </summary>
        private void CreateLayoutControl(
            KryptonRibbonGroup ribbonGroup, 
            KryptonRibbonGroupLines labelLines, 
            KryptonRibbonGroupLines groupLines)
        {
            if (HasProperty(propertyLayout))
            {
                KryptonRibbonGroupCluster cluster = new KryptonRibbonGroupCluster();
                groupLines.Items.Add(cluster);
                _btLayout = new KryptonRibbonGroupClusterButton();
                _btLayout.KeyTip = "DL";
                _btLayout.ImageSmall = RibbonResources.DataSettingsLayout16;
                Localizer.Add(
                    _btLayout,
                    "DataSettings.Layout",
                    "ToolTipBody",
                    "Layout"
                );
                _btLayout.Click += new EventHandler(_btLayout_Click);
                cluster.Items.Add(_btLayout);
            }
        }

        /// <summary>
        /// Three check buttons in one cluster behave as a mutually exclusive choice. Each click
        /// handler unchecks the other two, and UpdateOrderSettings re-derives the check state from
        /// _order.
        /// </summary>
        private void CreateOrderControl(
            KryptonRibbonGroup ribbonGroup, 
            KryptonRibbonGroupLines labelLines, 
            KryptonRibbonGroupLines groupLines)
        {
            if (HasProperty(propertyOrder))
            {
                KryptonRibbonGroupCluster orderCluster = new KryptonRibbonGroupCluster();
                groupLines.Items.Add(orderCluster);
                _btOrderAsc = new KryptonRibbonGroupClusterButton();
                _btOrderAsc.KeyTip = "DA";
                _btOrderAsc.ImageSmall = RibbonResources.DataSettingsOrderAsc16;
                _btOrderAsc.Click += new EventHandler(_btOrderAsc_Click);
                // Check buttons keep their visual state; the handlers set Checked explicitly
                // rather than relying on a toggle.
                _btOrderAsc.ButtonType = GroupButtonType.Check;
                Localizer.Add(
                    _btOrderAsc,
                    "DataSettings.SortOrderAsceding",
                    "ToolTipBody",
                    "Sort Order Ascending"
                );
                orderCluster.Items.Add(_btOrderAsc);
                _btOrderMisc = new KryptonRibbonGroupClusterButton();
                _btOrderMisc.KeyTip = "DM";
                _btOrderMisc.ImageSmall = RibbonResources.DataSettingsOrderMisc16;
                _btOrderMisc.Click += new EventHandler(_btOrderMisc_Click);
                Localizer.Add(
                    _btOrderMisc,
                    "DataSettings.SortOrderOriginal",
                    "ToolTipBody",
                    "Sort Order Original"
                );
                _btOrderMisc.ButtonType = GroupButtonType.Check;
                orderCluster.Items.Add(_btOrderMisc);
                _btOrderDesc = new KryptonRibbonGroupClusterButton();
                _btOrderDesc.KeyTip = "DD";
                _btOrderDesc.ImageSmall = RibbonResources.DataSettingsOrderDesc16;
                _btOrderDesc.Click += new EventHandler(_btOrderDesc_Click);
                Localizer.Add(
                    _btOrderDesc,
                    "DataSettings.SortOrderDescending",
                    "ToolTipBody",
                    "Sort Order Descending"
                );
                _btOrderDesc.ButtonType = GroupButtonType.Check;
                orderCluster.Items.Add(_btOrderDesc);
            }
        }

        /// <summary>
        /// Returns null when none of the nine properties exist, so callers get no group at all for
        /// such selections.
        /// </summary>
        protected override KryptonRibbonGroup Create()
        {
            KryptonRibbonGroup ribbonGroup = null;

            // This condition must list every property that a Create* method tests. If one is
            // missing, a selection with only that property gets no group.
            if (HasProperty(propertyDataSource) ||
                HasProperty(propertyInstanceCount) ||
                HasProperty(propertySort) ||
                HasProperty(propertyTotals) ||
                HasProperty(propertyFilter) ||
                HasProperty(propertyGroupExpression) ||
                HasProperty(propertyOrder) ||
                HasProperty(propertyLayout) ||
                HasProperty(propertySortExpression))
            {
                // Key tips of the child controls ("DS", "DO", ...) are reached through this group
                // key tip "D".
                ribbonGroup = new KryptonRibbonGroup();
                ribbonGroup.KeyTipGroup = "D";
                ribbonGroup.Image = RibbonResources.DataSettings16;
                Localizer.Add(
                    ribbonGroup,
                    "DataSettings",
                    "TextLine1",
                    "Data"
                );
                Localizer.Add(
                    ribbonGroup,
                    "DataSettings",
                    "TextLine2",
                    "Settings"
                );
                ribbonGroup.DialogBoxLauncher = false;

                // groupLines is added first, at index 0. Every later Insert(0, ...) pushes it
                // right, so it always ends up last.
                KryptonRibbonGroupLines groupLines = new KryptonRibbonGroupLines();
                ribbonGroup.Items.Add(groupLines);
                // Not added here; CreateDataSourceControl inserts it only when DataSource and
                // InstanceCount both exist.
                KryptonRibbonGroupLines labelLines = new KryptonRibbonGroupLines();

                // Call order fixes layout. Appends to groupLines land in call order, while the
                // Insert(0) calls in the data-source and group creators put the group button
                // leftmost.
                CreateDataSourceControl(ribbonGroup, labelLines, groupLines);
                CreateSortControl(ribbonGroup, labelLines, groupLines);
                CreateSortExpressionControl(ribbonGroup, labelLines, groupLines);
                CreateInstanceCountControl(ribbonGroup, labelLines, groupLines);
                CreateTotalsControl(ribbonGroup, labelLines, groupLines);
                CreateFilterControl(ribbonGroup, labelLines, groupLines);
                CreateGroupControl(ribbonGroup, labelLines, groupLines);
                CreateLayoutControl(ribbonGroup, labelLines, groupLines);
                CreateOrderControl(ribbonGroup, labelLines, groupLines);
            }

            // Null when no data property exists.
            return ribbonGroup;
        }

        #region event handlers
        /// <summary>
        /// Every text change, typed or programmatic, writes the text straight back to the
        /// DataSource property.
        /// </summary>
        private void _tbdataSource_TextChanged(object sender, EventArgs e)
        {
            _dataSource = _tbdataSource.Text;
            SaveValue(propertyDataSource, _dataSource);
        }

        /// <summary>
        /// Builds a fresh drop-down each time, hosting a data source tree sized 400x300, and shows
        /// it just under the text box. It is opened with the current _dataSource passed to
        /// BuildTree.
        /// </summary>
        private void GroupDataSettings_Click(object sender, EventArgs e)
        {
            _dataSourceContextMenu = new ContextMenuStrip();
            _dataSourceContextMenu.ShowCheckMargin = false;
            _dataSourceContextMenu.ShowImageMargin = false;
            _dataSourceContextMenu.Margin = Padding.Empty;
            _dataSourceContextMenu.Padding = Padding.Empty;
            _dataSourceContextMenu.AutoSize = true;
            _dataSourceContextMenu.Size = new System.Drawing.Size(400, 300);

            _dataSourceTreeView = new DataSourceTreeView();
            // The tree lists sources from the designer's DataSourceManager combined with the
            // current Document.
            _dataSourceTreeView.Manager = new CompositeDataSourceManager(
                _designer.DataSourceManager,
                _designer.Document);
            _dataSourceTreeView.BuildTree(_dataSource, true, false);
            _dataSourceTreeView.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(
                treeView_MouseDoubleClick
            );
            // ToolStripControlHost lets the tree view sit inside the ContextMenuStrip as a menu
            // item.
            ToolStripControlHost control = new ToolStripControlHost(_dataSourceTreeView);
            _dataSourceTreeView.Size = new System.Drawing.Size(400, 300);
            _dataSourceTreeView.Margin = Padding.Empty;
            _dataSourceTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
            _dataSourceTreeView.BorderStyle = System.Windows.Forms.BorderStyle.None;

            control.Margin = Padding.Empty;
            control.Padding = Padding.Empty;
            control.Alignment = System.Windows.Forms.ToolStripItemAlignment.Left;
            control.AutoSize = true;
            _dataSourceContextMenu.Items.Add(control);
            // The point (0, TextBox.Height) is relative to the inner TextBox, so the menu opens
            // flush under its bottom edge, extending right.
            _dataSourceContextMenu.Show(
                _tbdataSource.TextBox,
                new System.Drawing.Point(0, _tbdataSource.TextBox.Height),
                System.Windows.Forms.ToolStripDropDownDirection.BelowRight);
        }

        /// <summary>
        /// Picks the double-clicked node as the new data source, closes the pop-up and saves.
        /// </summary>
        private void treeView_MouseDoubleClick(
            object sender,
            System.Windows.Forms.MouseEventArgs e)
        {
            // A double-click on empty space leaves the current value and the menu untouched.
            if (_dataSourceTreeView.SelectedNode == null)
                return;
            // The flag is raised only while the text box is set programmatically.
            componentInit = true;
            // A node without a Tag clears the data source to ""; otherwise the tree's CurrentPath
            // becomes the value.
            if (_dataSourceTreeView.SelectedNode.Tag == null)
                _dataSource = "";
            else
                _dataSource =
                    _dataSourceTreeView.CurrentPath;

            _tbdataSource.Text = _dataSource;
            // The menu is disposed rather than hidden; the next drop-down click builds a new one.
            _dataSourceContextMenu.Dispose();
            componentInit = false;
            // Called explicitly after componentInit is cleared, so the SaveValue inside runs with
            // the flag off.
            _tbdataSource_TextChanged(sender, e);
        }

        /// <summary>
        /// Convert.ToInt32 of the control's decimal value; with Increment 1, typed fractions are
        /// rounded by Convert's banker's rounding.
        /// </summary>
        private void _udInstanceCount_ValueChanged(object sender, EventArgs e)
        {
            _instanceCount = Convert.ToInt32(_udInstanceCount.Value);
            SaveValue(propertyInstanceCount, _instanceCount);
        }

        /// <summary>
        /// Script editor in Expression mode, seeded with the cached expression; the property is
        /// saved only when the dialog returns OK.
        /// </summary>
        private void _btSortExpression_Click(object sender, EventArgs e)
        {
            using (IScriptEditorForm editor = ReportingFormFactory.Factory.CreateScriptEditorForm(_designer))
            {
                ScriptParserType type = ScriptParserType.Expression;
                ScriptParser parser = new ScriptParser(_designer.Document, type);
                editor.Parser = parser.CreateParser();
                // Can be "[Various]" for a mixed selection; accepting the dialog then saves
                // whatever text remains to every selected object.
                editor.ScriptText = _sortExpression;
                if (editor.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    _sortExpression = editor.ScriptText;
                    SaveValue(propertySortExpression, _sortExpression);
                }
            }
        }

        /// <summary>
        /// Descending, original and ascending handlers share one pattern: check only their own
        /// button, clear _orderVarious and save the chosen GroupOrder.
        /// </summary>
        private void _btOrderDesc_Click(object sender, EventArgs e)
        {
            _btOrderAsc.Checked = false;
            _btOrderDesc.Checked = true;
            _btOrderMisc.Checked = false;

            _order = GroupOrder.Descending;
            _orderVarious = false;
            SaveValue(propertyOrder, _order);
        }

        private void _btOrderMisc_Click(object sender, EventArgs e)
        {
            _btOrderAsc.Checked = false;
            _btOrderDesc.Checked = false;
            _btOrderMisc.Checked = true;

            _order = GroupOrder.KeepOriginal;
            _orderVarious = false;
            SaveValue(propertyOrder, _order);
        }

        private void _btOrderAsc_Click(object sender, EventArgs e)
        {
            _btOrderAsc.Checked = true;
            _btOrderDesc.Checked = false;
            _btOrderMisc.Checked = false;

            _order = GroupOrder.Ascending;
            _orderVarious = false;
            SaveValue(propertyOrder, _order);
        }

        /// <summary>
        /// Round-trips the layout as serialized text. Cancelling leaves _layout untouched; OK
        /// replaces it with a newly deserialized object and saves it.
        /// </summary>
        private void _btLayout_Click(object sender, EventArgs e)
        {
            IServiceProvider provider = _designer;
            IReportDesignerService service = _designer;
            // When the selection's Layout value was null, the click does nothing.
            if (_layout != null)
            {
                using (ILayoutEditorForm editor = ReportingFormFactory.Factory.CreateLayoutEditorForm(service, provider))
                {
                    StringBuilder layoutString = new StringBuilder();
                    // The editor works on the serialized string in DataCubeSettings, not on the
                    // live _layout object.
                    XSerializationManager.Write(_layout, new System.IO.StringWriter(layoutString));
                    editor.NestedFields = _layoutCubeNestedFields;
                    if (service != null)
                    {
                        // A navigator over a null source is the fallback. When a DataSourceManager
                        // exists, it is replaced by one over the source named in
                        // _layoutCubeDatasource.
                        DataNavigator nav = DataNavigator.CreateNavigator(null);
                        if (service.DataSourceManager != null)
                            nav = DataNavigator.CreateNavigator(
                                service.DataSourceManager.GetDataSource(_layoutCubeDatasource));
                        editor.DataNavigator = nav;
                        editor.DataSource = _layoutCubeDatasource;
                    }
                    editor.DataCubeSettings = layoutString.ToString();
                    if (editor.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        // Read returns object; the cast assumes the editor produced a serialized
                        // DataCubeLayout.
                        _layout =
                            (DataCubeLayout)XSerializationManager.Read(
                            new System.IO.StringReader(editor.DataCubeSettings));
                        SaveValue(propertyLayout, _layout);
                    }
                }
            }
        }

        /// <summary>
        /// Same script-editor pattern as the sort expression, for GroupExpression.
        /// </summary>
        private void _btGroup_Click(object sender, EventArgs e)
        {
            using (IScriptEditorForm editor = ReportingFormFactory.Factory.CreateScriptEditorForm(_designer))
            {
                ScriptParserType type = ScriptParserType.Expression;
                ScriptParser parser = new ScriptParser(_designer.Document, type);
                editor.Parser = parser.CreateParser();
                editor.ScriptText = _groupExpression;
                if (editor.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    _groupExpression = editor.ScriptText;
                    SaveValue(propertyGroupExpression, _groupExpression);
                }
            }
        }

        /// <summary>
        /// Same script-editor pattern, for FilterExpression.
        /// </summary>
        private void _btFilter_Click(object sender, EventArgs e)
        {
            using (IScriptEditorForm editor = ReportingFormFactory.Factory.CreateScriptEditorForm(_designer))
            {
                ScriptParserType type = ScriptParserType.Expression;
                ScriptParser parser = new ScriptParser(_designer.Document, type);
                editor.Parser = parser.CreateParser();
                editor.ScriptText = _filterExpression;
                if (editor.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    _filterExpression = editor.ScriptText;
                    SaveValue(propertyFilter, _filterExpression);
                }
            }
        }

        /// <summary>
        /// Opens the collection editor on the Totals value. The descriptor, the selected object as
        /// owner and the designer are supplied through EditorContextServiceProvider.
        /// </summary>
        private void _btTotals_Click(object sender, EventArgs e)
        {
            PropertyDescriptor prop = GetPropertyDescriptor(propertyTotals);
            object owner = _designer.Selection.SelectedObject;
            EditorContextServiceProvider provider = new EditorContextServiceProvider(prop, null, _designer, owner);
            DesignerCollectionEditor editor = new DesignerCollectionEditor();
            // The out result is not checked here; UpdateTotalsSettings already disables the button
            // when the selection has more than one value.
            bool metOnlyValue = true;
            editor.EditValue(provider, provider, GetOnlyPropertyValue(propertyTotals, out metOnlyValue));
        }

        /// <summary>
        /// Same collection-editor pattern as totals, for the Sort collection; UpdateSortSettings
        /// disables the button for mixed values.
        /// </summary>
        private void _btSort_Click(object sender, EventArgs e)
        {
            PropertyDescriptor prop = GetPropertyDescriptor(propertySort);
            object owner = _designer.Selection.SelectedObject;
            EditorContextServiceProvider provider = new EditorContextServiceProvider(prop, null, _designer, owner);
            DesignerCollectionEditor editor = new DesignerCollectionEditor();
            bool metOnlyValue = true;
            editor.EditValue(provider, provider, GetOnlyPropertyValue(propertySort, out metOnlyValue));
        }
        #endregion

        /// <summary>
        /// The metOnlyValue argument is overwritten by the out parameter before it is read, so what
        /// the caller passes has no effect. This holds for every Update* method.
        /// </summary>
        private void UpdateFilterSettings(bool metOnlyValue)
        {
            if (HasProperty(propertyFilter))
            {
                // metOnlyValue true means every selected object has the same filter; false leads
                // to the "[Various]" marker below.
                object val = GetOnlyPropertyValue(propertyFilter, out metOnlyValue);
                if (metOnlyValue)
                {
                    _filterExpression = (string)val;
                }
                else
                {
                    // Only the cached field changes; the filter button stays enabled and the
                    // editor opens on this marker.
                    _filterExpression = "[Various]";
                }
            }
        }

        private void UpdateGroupExpressionSettings(bool metOnlyValue)
        {
            if (HasProperty(propertyGroupExpression))
            {
                object val = GetOnlyPropertyValue(propertyGroupExpression, out metOnlyValue);
                if (metOnlyValue)
                {
                    _groupExpression = (string)val;
                }
                else
                {
                    _groupExpression = "[Various]";
                }
            }
        }

        private void UpdateSortExpressionSettings(bool metOnlyValue)
        {
            if (HasProperty(propertySortExpression))
            {
                object val = GetOnlyPropertyValue(propertySortExpression, out metOnlyValue);
                if (metOnlyValue)
                {
                    _sortExpression = (string)val;
                }
                else
                {
                    _sortExpression = "[Various]";
                }
            }
        }

        /// <summary>
        /// Unlike the expression fields, this pushes the value into the text box. That raises
        /// TextChanged while componentInit is set by Update().
        /// </summary>
        private void UpdateDataSourceSettings(bool metOnlyValue)
        {
            if (HasProperty(propertyDataSource))
            {
                object val = GetOnlyPropertyValue(propertyDataSource, out metOnlyValue);
                if (metOnlyValue)
                {
                    _dataSource = (string)val;
                }
                else
                {
                    _dataSource = "[Various]";
                }
                // A mixed selection shows "[Various]" in the box.
                _tbdataSource.Text = _dataSource;
            }
        }

        /// <summary>
        /// Mixed values show 0, because the numeric control cannot display a text marker.
        /// </summary>
        private void UpdateInstanceCountSettings(bool metOnlyValue)
        {
            if (HasProperty(propertyInstanceCount))
            {
                object val = GetOnlyPropertyValue(propertyInstanceCount, out metOnlyValue);
                if (metOnlyValue)
                {
                    _instanceCount = (int)val;
                }
                else
                {
                    _instanceCount = 0;
                }
                // Setting Value raises ValueChanged, which calls SaveValue while componentInit is
                // still set by Update().
                _udInstanceCount.Value = _instanceCount;
            }
        }

        /// <summary>
        /// All three buttons are cleared first. Then at most one is checked, and only when the
        /// selection agrees on one of the three known GroupOrder values.
        /// </summary>
        private void UpdateOrderSettings(bool metOnlyValue)
        {
            if (HasProperty(propertyOrder))
            {
                object val = GetOnlyPropertyValue(propertyOrder, out metOnlyValue);
                if (metOnlyValue)
                {
                    _order = (GroupOrder)val;
                    _orderVarious = false;
                }
                else
                {
                    // _order keeps the previous value, but _orderVarious stops it from being
                    // shown.
                    _orderVarious = true;
                }
                _btOrderAsc.Checked = false;
                _btOrderDesc.Checked = false;
                _btOrderMisc.Checked = false;

                if (!_orderVarious)
                {
                    if (_order == GroupOrder.Ascending)
                    {
                        _btOrderAsc.Checked = true;
                    }
                    else if (_order == GroupOrder.Descending)
                    {
                        _btOrderDesc.Checked = true;
                    }
                    else if (_order == GroupOrder.KeepOriginal)
                    {
                        _btOrderMisc.Checked = true;
                    }
                }
            }
        }

        /// <summary>
        /// Besides the layout itself, this caches NestedFields and DataSource for the layout
        /// editor. Those two values are read even though only Layout was checked with HasProperty.
        /// </summary>
        private void UpdateLayoutSettings(bool metOnlyValue)
        {
            if (HasProperty(propertyLayout))
            {
                object val = GetOnlyPropertyValue(propertyLayout, out metOnlyValue);
                if (metOnlyValue)
                {
                    _layout = (DataCubeLayout)val;
                    // The button is enabled only for a single shared layout, so the editor always
                    // has one _layout to round-trip.
                    _btLayout.Enabled = true;
                }
                else
                {
                    _btLayout.Enabled = false;
                }
                // If the selection disagrees on NestedFields or DataSource, the previous cached
                // value is kept.
                val = GetOnlyPropertyValue(propertyLayoutNestedFields, out metOnlyValue);
                if (metOnlyValue)
                {
                    _layoutCubeNestedFields = (NestedFieldCollection)val;
                }
                val = GetOnlyPropertyValue(propertyDataSource, out metOnlyValue);
                if (metOnlyValue)
                {
                    _layoutCubeDatasource = (string)val;
                }
            }
        }

        /// <summary>
        /// The Sort button is disabled for mixed selections; _sort is refreshed only for a single
        /// shared collection.
        /// </summary>
        private void UpdateSortSettings(bool metOnlyValue)
        {
            if (HasProperty(propertySort))
            {
                object val = GetOnlyPropertyValue(propertySort, out metOnlyValue);
                if (metOnlyValue)
                {
                    _sort = (DataBandSortCollection)val;
                    _btSort.Enabled = true;
                }
                else
                {
                    _btSort.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Same pattern as UpdateSortSettings, for Totals.
        /// </summary>
        private void UpdateTotalsSettings(bool metOnlyValue)
        {
            if (HasProperty(propertyTotals))
            {
                object val = GetOnlyPropertyValue(propertyTotals, out metOnlyValue);
                if (metOnlyValue)
                {
                    _totals = (DataBandTotalCollection)val;
                    _btTotals.Enabled = true;
                }
                else
                {
                    _btTotals.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Refreshes every cached field and control from the current selection. The sequence is
        /// wrapped in componentInit so the control changes it makes happen with the flag set.
        /// </summary>
        public override void Update()
        {
            componentInit = true;
            // Passed to each Update* method, but each one overwrites it through its own
            // GetOnlyPropertyValue call.
            bool metOnlyValue = false;

            UpdateFilterSettings(metOnlyValue);
            UpdateGroupExpressionSettings(metOnlyValue);
            UpdateSortExpressionSettings(metOnlyValue);
            UpdateDataSourceSettings(metOnlyValue);
            UpdateInstanceCountSettings(metOnlyValue);
            UpdateOrderSettings(metOnlyValue);
            UpdateLayoutSettings(metOnlyValue);
            UpdateSortSettings(metOnlyValue);
            UpdateTotalsSettings(metOnlyValue);
            componentInit = false;
        }
	}
}
