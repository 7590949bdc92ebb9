// Stand-in for the Krypton Ribbon (ComponentFactory.Krypton.Ribbon), which no registry serves:
// the ribbon, drawn with WinForms tool strips. Its top strip holds the application button (a
// drop-down of the application menu's items and button specifications), the quick access
// toolbar's buttons and the ribbon's button specifications; under it a strip of tab buttons
// (a context's tabs show while the selected context names them); under that the selected tab's
// groups, each a panel of its containers over its caption. There is no theme, key tips are kept
// but not shown, and the ribbon is not merged into the form's caption.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;

namespace ComponentFactory.Krypton.Ribbon
{
	/// <summary>
	/// Where the quick access toolbar is shown.
	/// </summary>
	public enum QATLocation
	{
		Above,
		Below,
		Hidden
	}

	/// <summary>
	/// The containers of a group.
	/// </summary>
	public class KryptonRibbonGroupContainerCollection : Collection<KryptonRibbonGroupContainer>
	{
		private KryptonRibbonGroup owner;

		internal KryptonRibbonGroupContainerCollection(KryptonRibbonGroup owner)
		{
			this.owner = owner;
		}

		public void AddRange(KryptonRibbonGroupContainer[] containers)
		{
			foreach (KryptonRibbonGroupContainer container in containers)
				Add(container);
		}

		protected override void InsertItem(int index, KryptonRibbonGroupContainer item)
		{
			base.InsertItem(index, item);
			owner.RequestLayout();
		}

		protected override void RemoveItem(int index)
		{
			base.RemoveItem(index);
			owner.RequestLayout();
		}
	}

	/// <summary>
	/// A group of a tab: its containers over its caption, with a button that raises
	/// <see cref="DialogBoxLauncherClick"/> where it has a dialog box launcher.
	/// </summary>
	[ToolboxItem(false)]
	public class KryptonRibbonGroup : Component
	{
		private KryptonRibbonGroupContainerCollection items;
		private string textLine1 = string.Empty;
		private string textLine2 = string.Empty;
		private Image image;
		private bool allowCollapsed = true;
		private bool dialogBoxLauncher = true;
		private bool visible = true;
		private string keyTipGroup = string.Empty;
		private string keyTipDialogLauncher = string.Empty;
		internal KryptonRibbon ribbon;

		public KryptonRibbonGroup()
		{
			items = new KryptonRibbonGroupContainerCollection(this);
		}

		public KryptonRibbonGroupContainerCollection Items
		{
			get { return items; }
		}

		public string TextLine1
		{
			get { return textLine1; }
			set { textLine1 = value ?? string.Empty; RequestLayout(); }
		}

		public string TextLine2
		{
			get { return textLine2; }
			set { textLine2 = value ?? string.Empty; RequestLayout(); }
		}

		/// <summary>
		/// Gets or sets the image of the group when it is collapsed.
		/// </summary>
		public Image Image
		{
			get { return image; }
			set { image = value; }
		}

		public bool AllowCollapsed
		{
			get { return allowCollapsed; }
			set { allowCollapsed = value; }
		}

		public bool DialogBoxLauncher
		{
			get { return dialogBoxLauncher; }
			set { dialogBoxLauncher = value; RequestLayout(); }
		}

		public bool Visible
		{
			get { return visible; }
			set
			{
				if (visible == value)
					return;
				visible = value;
				RequestLayout();
			}
		}

		public string KeyTipGroup
		{
			get { return keyTipGroup; }
			set { keyTipGroup = value; }
		}

		public string KeyTipDialogLauncher
		{
			get { return keyTipDialogLauncher; }
			set { keyTipDialogLauncher = value; }
		}

		public event EventHandler DialogBoxLauncherClick;

		internal void RequestLayout()
		{
			if (ribbon != null)
				ribbon.RequestLayout();
		}

		/// <summary>
		/// Makes the panel of the group.
		/// </summary>
		internal Control CreatePanel(KryptonRibbon owner)
		{
			ribbon = owner;
			Panel panel = new Panel();
			int x = 3;
			foreach (KryptonRibbonGroupContainer container in items)
			{
				if (!container.Visible)
					continue;
				Control view = container.CreatePanel(owner);
				view.Location = new Point(x, 3);
				panel.Controls.Add(view);
				x += view.Width + 4;
			}
			Label caption = new Label();
			caption.AutoSize = false;
			caption.Text = textLine2.Length > 0 ? textLine1 + " " + textLine2 : textLine1;
			caption.TextAlign = ContentAlignment.MiddleCenter;
			caption.ForeColor = SystemColors.GrayText;
			caption.Size = new Size(Math.Max(x, TextRenderer.MeasureText(caption.Text, caption.Font).Width + 24), 16);
			caption.Location = new Point(0, RibbonRows.Height + 6);
			panel.Controls.Add(caption);
			if (dialogBoxLauncher)
			{
				Button launcher = new Button();
				launcher.FlatStyle = FlatStyle.Flat;
				launcher.FlatAppearance.BorderSize = 0;
				launcher.Text = "\u2198";
				launcher.Size = new Size(16, 16);
				launcher.Location = new Point(caption.Width - 16, caption.Top);
				launcher.Click += delegate
				{
					if (DialogBoxLauncherClick != null)
						DialogBoxLauncherClick(this, EventArgs.Empty);
				};
				panel.Controls.Add(launcher);
				launcher.BringToFront();
			}
			panel.Size = new Size(caption.Width + 1, caption.Bottom + 2);
			panel.Paint += delegate(object sender, PaintEventArgs e)
			{
				e.Graphics.DrawLine(SystemPens.ControlDark, panel.Width - 1, 2, panel.Width - 1, panel.Height - 3);
			};
			return panel;
		}
	}

	/// <summary>
	/// The groups of a tab.
	/// </summary>
	public class KryptonRibbonGroupCollection : Collection<KryptonRibbonGroup>
	{
		private KryptonRibbonTab owner;

		internal KryptonRibbonGroupCollection(KryptonRibbonTab owner)
		{
			this.owner = owner;
		}

		public void AddRange(KryptonRibbonGroup[] groups)
		{
			foreach (KryptonRibbonGroup group in groups)
				Add(group);
		}

		protected override void InsertItem(int index, KryptonRibbonGroup item)
		{
			base.InsertItem(index, item);
			item.ribbon = owner.Ribbon;
			owner.RequestLayout();
		}

		protected override void RemoveItem(int index)
		{
			base.RemoveItem(index);
			owner.RequestLayout();
		}
	}

	/// <summary>
	/// A tab of the ribbon; a tab with a context name belongs to that context.
	/// </summary>
	[ToolboxItem(false)]
	public class KryptonRibbonTab : Component
	{
		private KryptonRibbonGroupCollection groups;
		private string text = string.Empty;
		private string keyTip = string.Empty;
		private string contextName = string.Empty;
		private bool visible = true;
		private KryptonRibbon ribbon;

		public KryptonRibbonTab()
		{
			groups = new KryptonRibbonGroupCollection(this);
		}

		public KryptonRibbonGroupCollection Groups
		{
			get { return groups; }
		}

		public string Text
		{
			get { return text; }
			set { text = value ?? string.Empty; RequestLayout(); }
		}

		public string KeyTip
		{
			get { return keyTip; }
			set { keyTip = value; }
		}

		/// <summary>
		/// Gets or sets the context the tab belongs to; empty for an ordinary tab.
		/// </summary>
		public string ContextName
		{
			get { return contextName; }
			set { contextName = value ?? string.Empty; RequestLayout(); }
		}

		public bool Visible
		{
			get { return visible; }
			set { visible = value; RequestLayout(); }
		}

		public KryptonRibbon Ribbon
		{
			get { return ribbon; }
		}

		internal void SetRibbon(KryptonRibbon ribbon)
		{
			this.ribbon = ribbon;
			foreach (KryptonRibbonGroup group in groups)
				group.ribbon = ribbon;
		}

		internal void RequestLayout()
		{
			if (ribbon != null)
				ribbon.RequestLayout();
		}
	}

	/// <summary>
	/// The tabs of the ribbon.
	/// </summary>
	public class KryptonRibbonTabCollection : Collection<KryptonRibbonTab>
	{
		private KryptonRibbon owner;

		internal KryptonRibbonTabCollection(KryptonRibbon owner)
		{
			this.owner = owner;
		}

		public void AddRange(KryptonRibbonTab[] tabs)
		{
			foreach (KryptonRibbonTab tab in tabs)
				Add(tab);
		}

		protected override void InsertItem(int index, KryptonRibbonTab item)
		{
			base.InsertItem(index, item);
			item.SetRibbon(owner);
			owner.RequestLayout();
		}

		protected override void RemoveItem(int index)
		{
			KryptonRibbonTab tab = this[index];
			base.RemoveItem(index);
			tab.SetRibbon(null);
			if (owner.SelectedTab == tab)
				owner.SelectedTab = null;
			owner.RequestLayout();
		}
	}

	/// <summary>
	/// A context: a set of tabs shown together, with a title and a colour.
	/// </summary>
	[ToolboxItem(false)]
	public class KryptonRibbonContext : Component
	{
		private string contextName = string.Empty;
		private string contextTitle = string.Empty;
		private Color contextColor = Color.Orange;

		public string ContextName
		{
			get { return contextName; }
			set { contextName = value ?? string.Empty; }
		}

		public string ContextTitle
		{
			get { return contextTitle; }
			set { contextTitle = value ?? string.Empty; }
		}

		public Color ContextColor
		{
			get { return contextColor; }
			set { contextColor = value; }
		}
	}

	public class KryptonRibbonContextCollection : Collection<KryptonRibbonContext>
	{
	}

	/// <summary>
	/// A button of the quick access toolbar.
	/// </summary>
	[ToolboxItem(false)]
	public class KryptonRibbonQATButton : Component
	{
		private Image image;
		private string text = string.Empty;
		private string toolTipBody = string.Empty;
		private bool enabled = true;
		private bool visible = true;
		private Keys shortcutKeys;
		private object tag;
		internal KryptonRibbon ribbon;
		internal ToolStripButton view;

		public Image Image
		{
			get { return image; }
			set { image = value; UpdateView(); }
		}

		public string Text
		{
			get { return text; }
			set { text = value ?? string.Empty; UpdateView(); }
		}

		public string ToolTipBody
		{
			get { return toolTipBody; }
			set { toolTipBody = value ?? string.Empty; UpdateView(); }
		}

		public bool Enabled
		{
			get { return enabled; }
			set { enabled = value; UpdateView(); }
		}

		public bool Visible
		{
			get { return visible; }
			set
			{
				visible = value;
				if (ribbon != null)
					ribbon.RequestLayout();
			}
		}

		public Keys ShortcutKeys
		{
			get { return shortcutKeys; }
			set { shortcutKeys = value; }
		}

		public object Tag
		{
			get { return tag; }
			set { tag = value; }
		}

		public event EventHandler Click;

		public void PerformClick()
		{
			if (enabled && Click != null)
				Click(this, EventArgs.Empty);
		}

		internal ToolStripButton View
		{
			get
			{
				if (view == null)
				{
					view = new ToolStripButton();
					view.DisplayStyle = ToolStripItemDisplayStyle.Image;
					view.Click += delegate { PerformClick(); };
					UpdateView();
				}
				return view;
			}
		}

		private void UpdateView()
		{
			if (view == null)
				return;
			view.Image = image;
			view.DisplayStyle = image != null ? ToolStripItemDisplayStyle.Image : ToolStripItemDisplayStyle.Text;
			view.Text = text;
			view.ToolTipText = toolTipBody.Length > 0 ? toolTipBody : text;
			view.Enabled = enabled;
		}
	}

	public class KryptonRibbonQATButtonCollection : Collection<KryptonRibbonQATButton>
	{
		private KryptonRibbon owner;

		internal KryptonRibbonQATButtonCollection(KryptonRibbon owner)
		{
			this.owner = owner;
		}

		public void AddRange(KryptonRibbonQATButton[] buttons)
		{
			foreach (KryptonRibbonQATButton button in buttons)
				Add(button);
		}

		protected override void InsertItem(int index, KryptonRibbonQATButton item)
		{
			base.InsertItem(index, item);
			item.ribbon = owner;
			owner.RequestLayout();
		}

		protected override void RemoveItem(int index)
		{
			base.RemoveItem(index);
			owner.RequestLayout();
		}
	}

	/// <summary>
	/// A button at the foot of the application menu.
	/// </summary>
	public class ButtonSpecAppMenu : ButtonSpec
	{
	}

	public class ButtonSpecAppMenuCollection : Collection<ButtonSpecAppMenu>
	{
		public void AddRange(ButtonSpecAppMenu[] specs)
		{
			foreach (ButtonSpecAppMenu spec in specs)
				Add(spec);
		}
	}

	public class ButtonSpecAnyRibbonCollection : Collection<ButtonSpecAny>
	{
		public void AddRange(ButtonSpecAny[] specs)
		{
			foreach (ButtonSpecAny spec in specs)
				Add(spec);
		}
	}

	/// <summary>
	/// The application button and its menu.
	/// </summary>
	public class RibbonAppButton
	{
		private Image appButtonImage;
		private KryptonContextMenuCollection appButtonMenuItems = new KryptonContextMenuCollection();
		private ButtonSpecAppMenuCollection appButtonSpecs = new ButtonSpecAppMenuCollection();
		private bool appButtonShowRecentDocs = true;

		public Image AppButtonImage
		{
			get { return appButtonImage; }
			set { appButtonImage = value; }
		}

		public KryptonContextMenuCollection AppButtonMenuItems
		{
			get { return appButtonMenuItems; }
		}

		public ButtonSpecAppMenuCollection AppButtonSpecs
		{
			get { return appButtonSpecs; }
		}

		public bool AppButtonShowRecentDocs
		{
			get { return appButtonShowRecentDocs; }
			set { appButtonShowRecentDocs = value; }
		}
	}

	/// <summary>
	/// The ribbon.
	/// </summary>
	public class KryptonRibbon : Control, ISupportInitialize
	{
		private ToolStrip topStrip = RibbonRows.NewStrip();
		private ToolStrip tabStrip = RibbonRows.NewStrip();
		private Panel body = new Panel();
		private ToolStripDropDownButton appButton = new ToolStripDropDownButton();
		private KryptonRibbonTabCollection ribbonTabs;
		private KryptonRibbonContextCollection ribbonContexts = new KryptonRibbonContextCollection();
		private KryptonRibbonQATButtonCollection qatButtons;
		private ButtonSpecAnyRibbonCollection buttonSpecs = new ButtonSpecAnyRibbonCollection();
		private RibbonAppButton ribbonAppButton = new RibbonAppButton();
		private KryptonRibbonTab selectedTab;
		private string selectedContext = string.Empty;
		private QATLocation qatLocation = QATLocation.Above;
		private bool minimizedMode;
		private bool inDesignHelperMode;
		private bool layoutPending;
		private int initializing;

		public KryptonRibbon()
		{
			ribbonTabs = new KryptonRibbonTabCollection(this);
			qatButtons = new KryptonRibbonQATButtonCollection(this);
			Dock = DockStyle.Top;
			appButton.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
			appButton.DropDownItems.Add(new ToolStripSeparator());
			appButton.DropDownOpening += delegate { FillAppMenu(); };
			tabStrip.Dock = DockStyle.Top;
			topStrip.Dock = DockStyle.Top;
			body.Dock = DockStyle.Fill;
			body.AutoScroll = true;
			Controls.Add(body);
			Controls.Add(tabStrip);
			Controls.Add(topStrip);
			UpdateHeight();
		}

		public ButtonSpecAnyRibbonCollection ButtonSpecs
		{
			get { return buttonSpecs; }
		}

		public RibbonAppButton RibbonAppButton
		{
			get { return ribbonAppButton; }
		}

		public KryptonRibbonTabCollection RibbonTabs
		{
			get { return ribbonTabs; }
		}

		public KryptonRibbonContextCollection RibbonContexts
		{
			get { return ribbonContexts; }
		}

		public KryptonRibbonQATButtonCollection QATButtons
		{
			get { return qatButtons; }
		}

		/// <summary>
		/// Gets or sets whether the ribbon helps a designer; kept as a setting.
		/// </summary>
		public bool InDesignHelperMode
		{
			get { return inDesignHelperMode; }
			set { inDesignHelperMode = value; }
		}

		public QATLocation QATLocation
		{
			get { return qatLocation; }
			set { qatLocation = value; RequestLayout(); }
		}

		/// <summary>
		/// Gets or sets whether only the tabs are shown, not the groups.
		/// </summary>
		public bool MinimizedMode
		{
			get { return minimizedMode; }
			set
			{
				minimizedMode = value;
				UpdateHeight();
			}
		}

		/// <summary>
		/// Gets or sets the contexts whose tabs are shown, names separated by commas.
		/// </summary>
		public string SelectedContext
		{
			get { return selectedContext; }
			set
			{
				selectedContext = value ?? string.Empty;
				RequestLayout();
			}
		}

		public KryptonRibbonTab SelectedTab
		{
			get { return selectedTab; }
			set
			{
				if (selectedTab == value)
					return;
				selectedTab = value;
				RequestLayout();
				if (SelectedTabChanged != null)
					SelectedTabChanged(this, EventArgs.Empty);
			}
		}

		public event EventHandler SelectedTabChanged;

		/// <summary>
		/// Whether a tab is shown: it is visible and is no context's or its context is selected.
		/// </summary>
		internal bool IsTabShown(KryptonRibbonTab tab)
		{
			if (!tab.Visible)
				return false;
			if (tab.ContextName.Length == 0)
				return true;
			foreach (string name in selectedContext.Split(','))
				if (name.Trim() == tab.ContextName)
					return true;
			return false;
		}

		/// <summary>
		/// The ribbon is as high as its strips and its groups, and the scroll bar under the
		/// groups when they are wider than the ribbon.
		/// </summary>
		private void UpdateHeight()
		{
			int groupsWidth = 0;
			foreach (Control group in body.Controls)
				groupsWidth = Math.Max(groupsWidth, group.Right);
			int scrollBar = groupsWidth > Width ? SystemInformation.HorizontalScrollBarHeight : 0;
			Height = topStrip.PreferredSize.Height + tabStrip.PreferredSize.Height + (minimizedMode ? 0 : RibbonRows.Height + 30 + scrollBar);
			body.Visible = !minimizedMode;
		}

		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged(e);
			if (body != null)
				UpdateHeight();
		}

		/// <summary>
		/// Lays the ribbon out again once the current message is handled.
		/// </summary>
		internal void RequestLayout()
		{
			if (layoutPending || initializing > 0)
				return;
			layoutPending = true;
			if (IsHandleCreated)
				BeginInvoke(new MethodInvoker(PerformRibbonLayout));
		}

		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			PerformRibbonLayout();
		}

		void ISupportInitialize.BeginInit()
		{
			initializing++;
		}

		void ISupportInitialize.EndInit()
		{
			initializing--;
			RequestLayout();
		}

		/// <summary>
		/// Builds the top strip, the tab strip and the selected tab's groups.
		/// </summary>
		private void PerformRibbonLayout()
		{
			layoutPending = false;
			if (IsDisposed)
				return;
			SuspendLayout();
			BuildTopStrip();
			BuildTabStrip();
			BuildBody();
			UpdateHeight();
			ResumeLayout(true);
		}

		private void BuildTopStrip()
		{
			topStrip.Items.Clear();
			appButton.Image = ribbonAppButton.AppButtonImage;
			appButton.ImageScaling = ToolStripItemImageScaling.None;
			appButton.Text = string.Empty;
			topStrip.Items.Add(appButton);
			if (qatLocation == QATLocation.Above)
				foreach (KryptonRibbonQATButton button in qatButtons)
					if (button.Visible)
						topStrip.Items.Add(button.View);
			foreach (ButtonSpecAny spec in buttonSpecs)
			{
				if (!spec.Visible)
					continue;
				ButtonSpec buttonSpec = spec;
				ToolStripButton button = new ToolStripButton(spec.Text.Length > 0 ? spec.Text : "?", spec.Image);
				button.Alignment = ToolStripItemAlignment.Right;
				button.ToolTipText = spec.ToolTipBody;
				button.Click += delegate { buttonSpec.PerformClick(); };
				topStrip.Items.Add(button);
			}
		}

		/// <summary>
		/// The application menu: its items, then its button specifications.
		/// </summary>
		private void FillAppMenu()
		{
			appButton.DropDownItems.Clear();
			ribbonAppButton.AppButtonMenuItems.AddTo(appButton.DropDownItems);
			if (ribbonAppButton.AppButtonSpecs.Count > 0)
				appButton.DropDownItems.Add(new ToolStripSeparator());
			foreach (ButtonSpecAppMenu spec in ribbonAppButton.AppButtonSpecs)
			{
				if (!spec.Visible)
					continue;
				ButtonSpec buttonSpec = spec;
				ToolStripMenuItem item = new ToolStripMenuItem(spec.Text, spec.Image);
				item.Enabled = spec.Enabled != ButtonEnabled.False;
				item.Click += delegate { buttonSpec.PerformClick(); };
				appButton.DropDownItems.Add(item);
			}
		}

		private void BuildTabStrip()
		{
			tabStrip.Items.Clear();
			if (selectedTab != null && (!ribbonTabs.Contains(selectedTab) || !IsTabShown(selectedTab)))
				selectedTab = null;
			foreach (KryptonRibbonTab tab in ribbonTabs)
			{
				if (!IsTabShown(tab))
					continue;
				if (selectedTab == null)
					selectedTab = tab;
				KryptonRibbonTab shown = tab;
				ToolStripButton button = new ToolStripButton(tab.Text);
				button.Checked = tab == selectedTab;
				if (tab.ContextName.Length > 0)
					foreach (KryptonRibbonContext context in ribbonContexts)
						if (context.ContextName == tab.ContextName)
						{
							button.BackColor = context.ContextColor;
							button.ToolTipText = context.ContextTitle;
						}
				button.Click += delegate { SelectedTab = shown; };
				tabStrip.Items.Add(button);
			}
			if (qatLocation == QATLocation.Below)
				foreach (KryptonRibbonQATButton button in qatButtons)
					if (button.Visible)
					{
						button.View.Alignment = ToolStripItemAlignment.Right;
						tabStrip.Items.Add(button.View);
					}
		}

		private void BuildBody()
		{
			List<Control> old = new List<Control>();
			foreach (Control control in body.Controls)
				old.Add(control);
			body.Controls.Clear();
			foreach (Control control in old)
			{
				Release(control);
				control.Dispose();
			}
			if (selectedTab == null)
				return;
			int x = 0;
			foreach (KryptonRibbonGroup group in selectedTab.Groups)
			{
				if (!group.Visible)
					continue;
				Control panel = group.CreatePanel(this);
				panel.Location = new Point(x, 0);
				body.Controls.Add(panel);
				x += panel.Width;
			}
		}

		/// <summary>
		/// Takes the items' views and the galleries out of a panel about to be disposed; they
		/// belong to their items and are shown again.
		/// </summary>
		private static void Release(Control control)
		{
			List<Control> children = new List<Control>();
			foreach (Control child in control.Controls)
				children.Add(child);
			foreach (Control child in children)
			{
				if (child is KryptonGallery)
					control.Controls.Remove(child);
				else
					Release(child);
			}
			ToolStrip strip = control as ToolStrip;
			if (strip != null && !(strip is KryptonGallery))
				strip.Items.Clear();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				Release(body);
				topStrip.Items.Clear();
				tabStrip.Items.Clear();
			}
			base.Dispose(disposing);
		}
	}
}
