// Stand-in for the Krypton Ribbon (ComponentFactory.Krypton.Ribbon), which no registry serves:
// the items of a ribbon group. Each item keeps its settings and shows itself as a WinForms tool
// strip item (a button, a split or drop-down button whose menu is its KryptonContextMenu, a check
// box, a combo box, a numeric up-down, a text box or a label) that the ribbon places in its rows.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;

namespace ComponentFactory.Krypton.Ribbon
{
	/// <summary>
	/// The size an item of a group is shown at.
	/// </summary>
	public enum GroupItemSize
	{
		Small,
		Medium,
		Large
	}

	public enum GroupButtonType
	{
		Push,
		Check,
		DropDown,
		Split
	}

	/// <summary>
	/// A piece of a ribbon group: an item or a container of items.
	/// </summary>
	[ToolboxItem(false)]
	public abstract class KryptonRibbonGroupItem : Component, INotifyPropertyChanged
	{
		private bool visible = true;
		private bool enabled = true;
		private object tag;
		private string keyTip = string.Empty;
		internal KryptonRibbon ribbon;

		public bool Visible
		{
			get { return visible; }
			set
			{
				if (visible == value)
					return;
				visible = value;
				OnPropertyChanged("Visible");
				RequestLayout();
			}
		}

		public bool Enabled
		{
			get { return enabled; }
			set
			{
				if (enabled == value)
					return;
				enabled = value;
				OnPropertyChanged("Enabled");
				UpdateView();
			}
		}

		public object Tag
		{
			get { return tag; }
			set { tag = value; }
		}

		/// <summary>
		/// Gets or sets the key tip; it is kept, the stand-in shows no key tips.
		/// </summary>
		public string KeyTip
		{
			get { return keyTip; }
			set { keyTip = value; }
		}

		public event PropertyChangedEventHandler PropertyChanged;

		protected void OnPropertyChanged(string name)
		{
			if (PropertyChanged != null)
				PropertyChanged(this, new PropertyChangedEventArgs(name));
		}

		internal void RequestLayout()
		{
			if (ribbon != null)
				ribbon.RequestLayout();
		}

		/// <summary>
		/// Puts the item's view into the rows of a container shown at a size.
		/// </summary>
		internal abstract void AddView(RibbonRows rows, GroupItemSize size, KryptonRibbon owner);

		/// <summary>
		/// Passes the settings on to the view, if there is one.
		/// </summary>
		internal virtual void UpdateView()
		{
		}
	}

	/// <summary>
	/// An item shown as one tool strip item.
	/// </summary>
	public abstract class KryptonRibbonGroupToolItem : KryptonRibbonGroupItem
	{
		private ToolStripItem view;

		internal ToolStripItem View
		{
			get
			{
				if (view == null)
				{
					view = CreateView();
					UpdateView();
				}
				return view;
			}
		}

		internal bool HasView
		{
			get { return view != null; }
		}

		/// <summary>
		/// Drops the view, so that the next layout makes a new one (the kind of view changed).
		/// </summary>
		internal void ResetView()
		{
			if (view == null)
				return;
			if (view.Owner != null)
				view.Owner.Items.Remove(view);
			view.Dispose();
			view = null;
			RequestLayout();
		}

		internal abstract ToolStripItem CreateView();

		internal override void UpdateView()
		{
			if (view != null)
				view.Enabled = Enabled;
		}

		internal override void AddView(RibbonRows rows, GroupItemSize size, KryptonRibbon owner)
		{
			ribbon = owner;
			Present(size);
			rows.Add(View, size);
		}

		/// <summary>
		/// Sets how the view looks at a size.
		/// </summary>
		internal virtual void Present(GroupItemSize size)
		{
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && view != null)
			{
				if (view.Owner != null)
					view.Owner.Items.Remove(view);
				view.Dispose();
				view = null;
			}
			base.Dispose(disposing);
		}
	}

	/// <summary>
	/// The data of an event of a button that drops its context menu down.
	/// </summary>
	public class ContextMenuArgs : CancelEventArgs
	{
		private KryptonContextMenu menu;

		public ContextMenuArgs(KryptonContextMenu menu)
		{
			this.menu = menu;
		}

		public KryptonContextMenu KryptonContextMenu
		{
			get { return menu; }
		}
	}

	/// <summary>
	/// A button of a group: push, check, drop-down (its context menu) or split (a button and
	/// its context menu).
	/// </summary>
	public class KryptonRibbonGroupButton : KryptonRibbonGroupToolItem
	{
		private GroupButtonType buttonType = GroupButtonType.Push;
		private bool isChecked;
		// A button has images of its own until it is given others.
		private Image imageSmall = new Bitmap(16, 16);
		private Image imageLarge = new Bitmap(32, 32);
		private string textLine1 = string.Empty;
		private string textLine2 = string.Empty;
		private string toolTipBody = string.Empty;
		private KryptonContextMenu contextMenu;
		private GroupItemSize size = GroupItemSize.Medium;

		public GroupButtonType ButtonType
		{
			get { return buttonType; }
			set
			{
				if (buttonType == value)
					return;
				bool menu = IsMenuType(buttonType);
				buttonType = value;
				if (menu != IsMenuType(value))
					ResetView();
				else
					UpdateView();
			}
		}

		private static bool IsMenuType(GroupButtonType type)
		{
			return type == GroupButtonType.DropDown || type == GroupButtonType.Split;
		}

		public bool Checked
		{
			get { return isChecked; }
			set
			{
				if (isChecked == value)
					return;
				isChecked = value;
				OnPropertyChanged("Checked");
				UpdateView();
			}
		}

		public Image ImageSmall
		{
			get { return imageSmall; }
			set { imageSmall = value; UpdateView(); }
		}

		public Image ImageLarge
		{
			get { return imageLarge; }
			set { imageLarge = value; UpdateView(); }
		}

		public string TextLine1
		{
			get { return textLine1; }
			set { textLine1 = value ?? string.Empty; UpdateView(); RequestLayout(); }
		}

		public string TextLine2
		{
			get { return textLine2; }
			set { textLine2 = value ?? string.Empty; UpdateView(); RequestLayout(); }
		}

		public string ToolTipBody
		{
			get { return toolTipBody; }
			set { toolTipBody = value ?? string.Empty; UpdateView(); }
		}

		/// <summary>
		/// Gets or sets the menu that a drop-down or split button drops down.
		/// </summary>
		public KryptonContextMenu KryptonContextMenu
		{
			get { return contextMenu; }
			set { contextMenu = value; }
		}

		/// <summary>
		/// Occurs when the button (or the button part of a split button) is pressed; a check
		/// button has changed its state by then.
		/// </summary>
		public event EventHandler Click;

		/// <summary>
		/// Occurs before the context menu drops down; a handler may fill or cancel it.
		/// </summary>
		public event EventHandler<ContextMenuArgs> DropDown;

		/// <summary>
		/// Presses the button.
		/// </summary>
		public void PerformClick()
		{
			if (!Enabled)
				return;
			if (buttonType == GroupButtonType.Check)
				Checked = !Checked;
			if (Click != null)
				Click(this, EventArgs.Empty);
		}

		internal override ToolStripItem CreateView()
		{
			ToolStripItem item;
			if (IsMenuType(buttonType))
			{
				ToolStripDropDownItem dropDownItem;
				if (buttonType == GroupButtonType.Split)
				{
					ToolStripSplitButton split = new ToolStripSplitButton();
					split.ButtonClick += delegate { PerformClick(); };
					dropDownItem = split;
				}
				else
					dropDownItem = new ToolStripDropDownButton();
				// An empty drop-down is not shown, so it holds a place until the menu is built.
				dropDownItem.DropDownItems.Add(new ToolStripSeparator());
				dropDownItem.DropDownOpening += delegate { FillDropDown(dropDownItem); };
				dropDownItem.DropDown.Closed += delegate(object sender, ToolStripDropDownClosedEventArgs e)
				{
					if (contextMenu != null)
						contextMenu.OnClosed(e);
				};
				item = dropDownItem;
			}
			else
			{
				ToolStripButton button = new ToolStripButton();
				button.Click += delegate { PerformClick(); };
				item = button;
			}
			return item;
		}

		/// <summary>
		/// Builds the drop-down from the context menu; a handler of <see cref="DropDown"/> may
		/// change the menu first.
		/// </summary>
		private void FillDropDown(ToolStripDropDownItem item)
		{
			item.DropDownItems.Clear();
			KryptonContextMenu menu = contextMenu;
			if (menu == null)
				return;
			ContextMenuArgs e = new ContextMenuArgs(menu);
			if (DropDown != null)
				DropDown(this, e);
			if (!e.Cancel)
				menu.AddItemsTo(item.DropDownItems);
		}

		internal override void Present(GroupItemSize size)
		{
			this.size = size;
			UpdateView();
		}

		internal override void UpdateView()
		{
			base.UpdateView();
			if (!HasView)
				return;
			ToolStripItem item = View;
			string text = textLine2.Length > 0 ? textLine1 + " " + textLine2 : textLine1;
			item.Text = text;
			item.ToolTipText = toolTipBody.Length > 0 ? toolTipBody : text;
			item.Image = size == GroupItemSize.Large ? (imageLarge ?? imageSmall) : (imageSmall ?? imageLarge);
			item.ImageScaling = ToolStripItemImageScaling.None;
			if (size == GroupItemSize.Large)
			{
				item.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
				item.TextImageRelation = TextImageRelation.ImageAboveText;
			}
			else
			{
				// There is no theme to draw a small button's image with, and an image may be a
				// blank placeholder, so a small button shows its text too, or its tool tip when it
				// has no text.
				if (size == GroupItemSize.Small && text.Length == 0)
					item.Text = toolTipBody;
				item.DisplayStyle = item.Text.Length == 0 ? ToolStripItemDisplayStyle.Image : ToolStripItemDisplayStyle.ImageAndText;
				item.TextImageRelation = TextImageRelation.ImageBeforeText;
			}
			ToolStripButton button = item as ToolStripButton;
			if (button != null)
				button.Checked = isChecked;
		}
	}

	/// <summary>
	/// A small image button of a cluster.
	/// </summary>
	public class KryptonRibbonGroupClusterButton : KryptonRibbonGroupButton
	{
		internal override void Present(GroupItemSize size)
		{
			base.Present(GroupItemSize.Small);
		}
	}

	/// <summary>
	/// A check box of a group: a click changes its state and raises Click.
	/// </summary>
	public class KryptonRibbonGroupCheckBox : KryptonRibbonGroupToolItem
	{
		private CheckState checkState = CheckState.Unchecked;
		private string textLine1 = string.Empty;
		private string textLine2 = string.Empty;
		private string toolTipBody = string.Empty;
		private bool updating;

		public bool Checked
		{
			get { return checkState != CheckState.Unchecked; }
			set { CheckState = value ? CheckState.Checked : CheckState.Unchecked; }
		}

		public CheckState CheckState
		{
			get { return checkState; }
			set
			{
				if (checkState == value)
					return;
				checkState = value;
				UpdateView();
				if (CheckedChanged != null)
					CheckedChanged(this, EventArgs.Empty);
			}
		}

		public string TextLine1
		{
			get { return textLine1; }
			set { textLine1 = value ?? string.Empty; UpdateView(); RequestLayout(); }
		}

		public string TextLine2
		{
			get { return textLine2; }
			set { textLine2 = value ?? string.Empty; UpdateView(); RequestLayout(); }
		}

		public string ToolTipBody
		{
			get { return toolTipBody; }
			set { toolTipBody = value ?? string.Empty; UpdateView(); }
		}

		public event EventHandler Click;

		public event EventHandler CheckedChanged;

		/// <summary>
		/// Clicks the check box: it changes its state, then raises Click.
		/// </summary>
		public void PerformClick()
		{
			if (!Enabled)
				return;
			Checked = !Checked;
			if (Click != null)
				Click(this, EventArgs.Empty);
		}

		internal override ToolStripItem CreateView()
		{
			CheckBox box = new CheckBox();
			box.AutoCheck = false;
			box.BackColor = Color.Transparent;
			box.Click += delegate
			{
				if (!updating)
					PerformClick();
			};
			return new ToolStripControlHost(box);
		}

		internal override void UpdateView()
		{
			base.UpdateView();
			if (!HasView)
				return;
			CheckBox box = (CheckBox)((ToolStripControlHost)View).Control;
			updating = true;
			box.Text = textLine2.Length > 0 ? textLine1 + " " + textLine2 : textLine1;
			// The box takes the tool strip's font when it is shown.
			box.Font = View.Font;
			box.Size = new Size(TextRenderer.MeasureText(box.Text, View.Font).Width + 24, box.PreferredSize.Height);
			View.AutoSize = false;
			View.Size = box.Size;
			box.CheckState = checkState;
			updating = false;
			View.ToolTipText = toolTipBody;
		}
	}

	/// <summary>
	/// A text of a group.
	/// </summary>
	public class KryptonRibbonGroupLabel : KryptonRibbonGroupToolItem
	{
		private string textLine1 = string.Empty;
		private string textLine2 = string.Empty;
		private string toolTipBody = string.Empty;

		public string TextLine1
		{
			get { return textLine1; }
			set { textLine1 = value ?? string.Empty; UpdateView(); RequestLayout(); }
		}

		public string TextLine2
		{
			get { return textLine2; }
			set { textLine2 = value ?? string.Empty; UpdateView(); RequestLayout(); }
		}

		public string ToolTipBody
		{
			get { return toolTipBody; }
			set { toolTipBody = value ?? string.Empty; UpdateView(); }
		}

		internal override ToolStripItem CreateView()
		{
			return new ToolStripLabel();
		}

		internal override void UpdateView()
		{
			base.UpdateView();
			if (!HasView)
				return;
			View.Text = textLine2.Length > 0 ? textLine1 + " " + textLine2 : textLine1;
			View.ToolTipText = toolTipBody;
		}
	}

	/// <summary>
	/// An item of a group that hosts a WinForms control.
	/// </summary>
	public abstract class KryptonRibbonGroupHostItem : KryptonRibbonGroupToolItem
	{
		private Size minimumSize;
		private Size maximumSize;

		/// <summary>
		/// Gets or sets the smallest size of the control; a width of 0 leaves it as it is.
		/// </summary>
		public Size MinimumSize
		{
			get { return minimumSize; }
			set { minimumSize = value; UpdateView(); }
		}

		public Size MaximumSize
		{
			get { return maximumSize; }
			set { maximumSize = value; UpdateView(); }
		}

		internal abstract Control HostedControl { get; }

		public event EventHandler LostFocus;

		public event KeyEventHandler KeyDown;

		public event KeyEventHandler KeyUp;

		/// <summary>
		/// Hosts the control shown; the focus and key events of the control typed into are the
		/// item's.
		/// </summary>
		internal ToolStripItem Host(Control control)
		{
			control.LostFocus += delegate(object sender, EventArgs e) { if (LostFocus != null) LostFocus(this, e); };
			control.KeyDown += delegate(object sender, KeyEventArgs e) { if (KeyDown != null) KeyDown(this, e); };
			control.KeyUp += delegate(object sender, KeyEventArgs e) { if (KeyUp != null) KeyUp(this, e); };
			return new FixedSizeHost(HostedControl);
		}

		/// <summary>
		/// A host that keeps the size it is given; a tool strip would size it to the control's
		/// preferred size, which is next to nothing for a text box.
		/// </summary>
		private class FixedSizeHost : ToolStripControlHost
		{
			public FixedSizeHost(Control control)
				: base(control)
			{
			}

			public override Size GetPreferredSize(Size constrainingSize)
			{
				return AutoSize ? base.GetPreferredSize(constrainingSize) : Size;
			}
		}

		internal override ToolStripItem CreateView()
		{
			return Host(HostedControl);
		}

		internal override void UpdateView()
		{
			base.UpdateView();
			if (!HasView)
				return;
			int width = minimumSize.Width > 0 ? minimumSize.Width : HostedControl.Width;
			if (maximumSize.Width > 0 && width > maximumSize.Width)
				width = maximumSize.Width;
			// The strip would size the control to its own liking otherwise.
			View.AutoSize = false;
			View.Size = new Size(width, HostedControl.Height);
			HostedControl.Width = width;
		}
	}

	/// <summary>
	/// A combo box of a group.
	/// </summary>
	public class KryptonRibbonGroupComboBox : KryptonRibbonGroupHostItem
	{
		private KryptonComboBox comboBox = new KryptonComboBox();

		public KryptonRibbonGroupComboBox()
		{
			comboBox.Width = 120;
			comboBox.SelectedIndexChanged += delegate(object sender, EventArgs e) { if (SelectedIndexChanged != null) SelectedIndexChanged(this, e); };
			comboBox.DropDown += delegate(object sender, EventArgs e) { if (DropDown != null) DropDown(this, e); };
			comboBox.DropDownClosed += delegate(object sender, EventArgs e) { if (DropDownClosed != null) DropDownClosed(this, e); };
			comboBox.TextUpdate += delegate(object sender, EventArgs e) { if (TextUpdate != null) TextUpdate(this, e); };
			comboBox.TextChanged += delegate(object sender, EventArgs e) { if (TextChanged != null) TextChanged(this, e); };
		}

		/// <summary>
		/// Gets the combo box shown.
		/// </summary>
		public KryptonComboBox ComboBox
		{
			get { return comboBox; }
		}

		internal override Control HostedControl
		{
			get { return comboBox; }
		}

		public ComboBox.ObjectCollection Items
		{
			get { return comboBox.Items; }
		}

		public string Text
		{
			get { return comboBox.Text; }
			set { comboBox.Text = value; }
		}

		public int SelectedIndex
		{
			get { return comboBox.SelectedIndex; }
			set { comboBox.SelectedIndex = value; }
		}

		public object SelectedItem
		{
			get { return comboBox.SelectedItem; }
			set { comboBox.SelectedItem = value; }
		}

		public ComboBoxStyle DropDownStyle
		{
			get { return comboBox.DropDownStyle; }
			set { comboBox.DropDownStyle = value; }
		}

		public int DropDownWidth
		{
			get { return comboBox.DropDownWidth; }
			set { comboBox.DropDownWidth = value; }
		}

		public bool FormattingEnabled
		{
			get { return comboBox.FormattingEnabled; }
			set { comboBox.FormattingEnabled = value; }
		}

		public int ItemHeight
		{
			get { return comboBox.ItemHeight; }
			set { comboBox.ItemHeight = value; }
		}

		public AutoCompleteMode AutoCompleteMode
		{
			get { return comboBox.AutoCompleteMode; }
			set { comboBox.AutoCompleteMode = value; }
		}

		public AutoCompleteSource AutoCompleteSource
		{
			get { return comboBox.AutoCompleteSource; }
			set { comboBox.AutoCompleteSource = value; }
		}

		public event EventHandler SelectedIndexChanged;

		public event EventHandler DropDown;

		public event EventHandler DropDownClosed;

		public event EventHandler TextUpdate;

		public event EventHandler TextChanged;

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				comboBox.Dispose();
			base.Dispose(disposing);
		}
	}

	/// <summary>
	/// A numeric up-down of a group.
	/// </summary>
	public class KryptonRibbonGroupNumericUpDown : KryptonRibbonGroupHostItem
	{
		private NumericUpDown numericUpDown = new NumericUpDown();

		public KryptonRibbonGroupNumericUpDown()
		{
			numericUpDown.Width = 80;
			numericUpDown.ValueChanged += delegate(object sender, EventArgs e) { if (ValueChanged != null) ValueChanged(this, e); };
		}

		/// <summary>
		/// Gets the up-down shown.
		/// </summary>
		public NumericUpDown NumericUpDown
		{
			get { return numericUpDown; }
		}

		internal override Control HostedControl
		{
			get { return numericUpDown; }
		}

		public decimal Value
		{
			get { return numericUpDown.Value; }
			set { numericUpDown.Value = Math.Max(numericUpDown.Minimum, Math.Min(numericUpDown.Maximum, value)); }
		}

		public decimal Minimum
		{
			get { return numericUpDown.Minimum; }
			set { numericUpDown.Minimum = value; }
		}

		public decimal Maximum
		{
			get { return numericUpDown.Maximum; }
			set { numericUpDown.Maximum = value; }
		}

		public decimal Increment
		{
			get { return numericUpDown.Increment; }
			set { numericUpDown.Increment = value; }
		}

		public int DecimalPlaces
		{
			get { return numericUpDown.DecimalPlaces; }
			set { numericUpDown.DecimalPlaces = value; }
		}

		public event EventHandler ValueChanged;

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				numericUpDown.Dispose();
			base.Dispose(disposing);
		}
	}

	/// <summary>
	/// The button specifications of a text box of a group, shown as buttons after it.
	/// </summary>
	public class ButtonSpecAnyCollection : Collection<ButtonSpecAny>
	{
	}

	/// <summary>
	/// A text box of a group with buttons after it.
	/// </summary>
	public class KryptonRibbonGroupTextBox : KryptonRibbonGroupHostItem
	{
		private TextBox textBox = new TextBox();
		private Panel panel = new Panel();
		private ButtonSpecAnyCollection buttonSpecs = new ButtonSpecAnyCollection();

		public KryptonRibbonGroupTextBox()
		{
			textBox.Dock = DockStyle.Fill;
			panel.Size = new Size(140, textBox.PreferredHeight);
			panel.Controls.Add(textBox);
			textBox.TextChanged += delegate(object sender, EventArgs e) { if (TextChanged != null) TextChanged(this, e); };
		}

		/// <summary>
		/// Gets the text box shown.
		/// </summary>
		public TextBox TextBox
		{
			get { return textBox; }
		}

		public ButtonSpecAnyCollection ButtonSpecs
		{
			get { return buttonSpecs; }
		}

		internal override Control HostedControl
		{
			get { return panel; }
		}

		public string Text
		{
			get { return textBox.Text; }
			set { textBox.Text = value; }
		}

		public event EventHandler TextChanged;

		internal override ToolStripItem CreateView()
		{
			foreach (ButtonSpecAny spec in buttonSpecs)
			{
				ButtonSpec buttonSpec = spec;
				Button button = new Button();
				button.Text = spec.Text.Length > 0 ? spec.Text : "...";
				button.Image = spec.Image;
				button.Width = textBox.PreferredHeight;
				button.Dock = DockStyle.Right;
				button.Click += delegate { buttonSpec.PerformClick(); };
				panel.Controls.Add(button);
			}
			return Host(textBox);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				panel.Dispose();
			base.Dispose(disposing);
		}
	}
}
