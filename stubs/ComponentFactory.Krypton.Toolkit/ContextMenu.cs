// Stand-in for the Krypton Toolkit (ComponentFactory.Krypton.Toolkit), which no registry serves:
// its context menu. The menu's items are a description; Show builds a WinForms ContextMenuStrip
// from them (headings as bold labels, image and colour selections as items with their images) and
// routes the clicks back to the items' events.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

[assembly: InternalsVisibleTo("ComponentFactory.Krypton.Ribbon")]

namespace ComponentFactory.Krypton.Toolkit
{
	/// <summary>
	/// A piece of a context menu.
	/// </summary>
	public abstract class KryptonContextMenuItemBase : Component
	{
		private bool visible = true;
		private object tag;

		public bool Visible
		{
			get { return visible; }
			set { visible = value; }
		}

		public object Tag
		{
			get { return tag; }
			set { tag = value; }
		}

		/// <summary>
		/// Adds the menu items that show this piece.
		/// </summary>
		internal abstract void AddTo(ToolStripItemCollection target);
	}

	/// <summary>
	/// The pieces of a menu.
	/// </summary>
	public class KryptonContextMenuCollection : Collection<KryptonContextMenuItemBase>
	{
		public void AddRange(KryptonContextMenuItemBase[] items)
		{
			foreach (KryptonContextMenuItemBase item in items)
				Add(item);
		}

		internal void AddTo(ToolStripItemCollection target)
		{
			foreach (KryptonContextMenuItemBase item in this)
				if (item.Visible)
					item.AddTo(target);
		}
	}

	/// <summary>
	/// The popups of the program.
	/// </summary>
	public class VisualPopup
	{
		private static Form popupParentForm;

		/// <summary>
		/// Gets or sets the form that the popups open over.
		/// </summary>
		public static Form PopupParentForm
		{
			get { return popupParentForm; }
			set { popupParentForm = value; }
		}
	}

	/// <summary>
	/// A context menu: <see cref="Show"/> opens it.
	/// </summary>
	public class KryptonContextMenu : Component
	{
		private KryptonContextMenuCollection items = new KryptonContextMenuCollection();

		public KryptonContextMenuCollection Items
		{
			get { return items; }
		}

		/// <summary>
		/// Occurs before the menu opens; a handler may change the items or cancel.
		/// </summary>
		public event CancelEventHandler Opening;

		/// <summary>
		/// Opens the menu at a point of the control.
		/// </summary>
		public void Show(Control control, Point location)
		{
			ContextMenuStrip strip = new ContextMenuStrip();
			if (!AddItemsTo(strip.Items))
				return;
			strip.Closed += delegate(object sender, ToolStripDropDownClosedEventArgs e)
			{
				OnClosed(e);
				control.BeginInvoke(new MethodInvoker(strip.Dispose));
			};
			strip.Show(control, location);
		}

		/// <summary>
		/// Occurs when the menu has closed.
		/// </summary>
		public event ToolStripDropDownClosedEventHandler Closed;

		internal void OnClosed(ToolStripDropDownClosedEventArgs e)
		{
			if (Closed != null)
				Closed(this, e);
		}

		/// <summary>
		/// Raises <see cref="Opening"/> and, unless a handler cancels, adds the menu items that
		/// show the menu (a ribbon button's drop-down shows them too).
		/// </summary>
		internal bool AddItemsTo(ToolStripItemCollection target)
		{
			CancelEventArgs e = new CancelEventArgs();
			if (Opening != null)
				Opening(this, e);
			if (e.Cancel)
				return false;
			items.AddTo(target);
			return true;
		}
	}

	/// <summary>
	/// A group of items.
	/// </summary>
	public class KryptonContextMenuItems : KryptonContextMenuItemBase
	{
		private KryptonContextMenuCollection items = new KryptonContextMenuCollection();
		private bool standardStyle = true;

		public KryptonContextMenuItems()
		{
		}

		public KryptonContextMenuItems(KryptonContextMenuItemBase[] children)
		{
			items.AddRange(children);
		}

		public KryptonContextMenuCollection Items
		{
			get { return items; }
		}

		/// <summary>
		/// Gets or sets whether the items are drawn as standard menu items.
		/// </summary>
		public bool StandardStyle
		{
			get { return standardStyle; }
			set { standardStyle = value; }
		}

		internal override void AddTo(ToolStripItemCollection target)
		{
			items.AddTo(target);
		}
	}

	/// <summary>
	/// A menu item that can be clicked and checked.
	/// </summary>
	public class KryptonContextMenuItem : KryptonContextMenuItemBase
	{
		private string text = string.Empty;
		private string extraText = string.Empty;
		private Image image;
		private bool checkOnClick;
		private bool enabled = true;
		private CheckState checkState = CheckState.Unchecked;

		public string Text
		{
			get { return text; }
			set { text = value; }
		}

		/// <summary>
		/// Gets or sets the text shown after the item's text.
		/// </summary>
		public string ExtraText
		{
			get { return extraText; }
			set { extraText = value; }
		}

		public Image Image
		{
			get { return image; }
			set { image = value; }
		}

		public bool Enabled
		{
			get { return enabled; }
			set { enabled = value; }
		}

		public bool CheckOnClick
		{
			get { return checkOnClick; }
			set { checkOnClick = value; }
		}

		public bool Checked
		{
			get { return checkState != CheckState.Unchecked; }
			set { checkState = value ? CheckState.Checked : CheckState.Unchecked; }
		}

		public CheckState CheckState
		{
			get { return checkState; }
			set { checkState = value; }
		}

		public event EventHandler Click;

		/// <summary>
		/// Clicks the item: a check-on-click item changes its state, then Click is raised.
		/// </summary>
		public void PerformClick()
		{
			if (!enabled)
				return;
			if (checkOnClick)
				Checked = !Checked;
			if (Click != null)
				Click(this, EventArgs.Empty);
		}

		internal override void AddTo(ToolStripItemCollection target)
		{
			ToolStripMenuItem item = new ToolStripMenuItem(string.IsNullOrEmpty(extraText) ? text : text + " " + extraText, image);
			item.CheckState = checkState;
			item.Enabled = enabled;
			item.Click += delegate { PerformClick(); };
			target.Add(item);
		}
	}

	/// <summary>
	/// A heading above a group of items.
	/// </summary>
	public class KryptonContextMenuHeading : KryptonContextMenuItemBase
	{
		private string text = string.Empty;
		private string extraText = string.Empty;

		public string Text
		{
			get { return text; }
			set { text = value; }
		}

		public string ExtraText
		{
			get { return extraText; }
			set { extraText = value; }
		}

		internal override void AddTo(ToolStripItemCollection target)
		{
			ToolStripLabel label = new ToolStripLabel(string.IsNullOrEmpty(extraText) ? text : text + " " + extraText);
			label.Font = new Font(label.Font, FontStyle.Bold);
			target.Add(label);
		}
	}

	public class KryptonContextMenuSeparator : KryptonContextMenuItemBase
	{
		internal override void AddTo(ToolStripItemCollection target)
		{
			target.Add(new ToolStripSeparator());
		}
	}

	/// <summary>
	/// The data of an event about an image of an image selection.
	/// </summary>
	public class ImageSelectEventArgs : EventArgs
	{
		private int imageIndex;

		public ImageSelectEventArgs(int imageIndex)
		{
			this.imageIndex = imageIndex;
		}

		public int ImageIndex
		{
			get { return imageIndex; }
		}
	}

	/// <summary>
	/// Chooses one of a range of the images of an image list.
	/// </summary>
	public class KryptonContextMenuImageSelect : KryptonContextMenuItemBase
	{
		private ImageList imageList;
		private int imageIndexStart;
		private int imageIndexEnd;
		private int selectedIndex = -1;

		public ImageList ImageList
		{
			get { return imageList; }
			set { imageList = value; }
		}

		public int ImageIndexStart
		{
			get { return imageIndexStart; }
			set { imageIndexStart = value; }
		}

		public int ImageIndexEnd
		{
			get { return imageIndexEnd; }
			set { imageIndexEnd = value; }
		}

		/// <summary>
		/// Gets or sets the index in the image list of the chosen image, -1 for none.
		/// </summary>
		public int SelectedIndex
		{
			get { return selectedIndex; }
			set
			{
				if (selectedIndex == value)
					return;
				selectedIndex = value;
				if (SelectedIndexChanged != null)
					SelectedIndexChanged(this, EventArgs.Empty);
			}
		}

		public event EventHandler SelectedIndexChanged;

		internal override void AddTo(ToolStripItemCollection target)
		{
			if (imageList == null)
				return;
			for (int i = imageIndexStart; i <= imageIndexEnd && i < imageList.Images.Count; i++)
			{
				int index = i;
				ToolStripMenuItem item = new ToolStripMenuItem(string.Empty, imageList.Images[i]);
				item.Checked = i == selectedIndex;
				item.Click += delegate
				{
					// Choosing the chosen image again is a choice too.
					selectedIndex = -1;
					SelectedIndex = index;
				};
				target.Add(item);
			}
		}
	}

	/// <summary>
	/// The colours that a colour selection starts with.
	/// </summary>
	public enum ColorScheme
	{
		None,
		Basic16,
		OfficeThemes
	}

	/// <summary>
	/// The data of an event about a colour.
	/// </summary>
	public class ColorEventArgs : EventArgs
	{
		private Color color;

		public ColorEventArgs(Color color)
		{
			this.color = color;
		}

		public Color Color
		{
			get { return color; }
		}
	}

	/// <summary>
	/// Chooses a colour from columns of colours.
	/// </summary>
	public class KryptonContextMenuColorColumns : KryptonContextMenuItemBase
	{
		private Color[][] colors;
		private Color selectedColor = Color.Empty;

		public KryptonContextMenuColorColumns()
			: this(ColorScheme.OfficeThemes)
		{
		}

		public KryptonContextMenuColorColumns(ColorScheme scheme)
		{
			colors = SchemeColors(scheme);
		}

		private static Color[][] SchemeColors(ColorScheme scheme)
		{
			switch (scheme)
			{
				case ColorScheme.Basic16:
					return new Color[][]
					{
						new Color[] { Color.Black, Color.Gray }, new Color[] { Color.Maroon, Color.Red },
						new Color[] { Color.Olive, Color.Yellow }, new Color[] { Color.Green, Color.Lime },
						new Color[] { Color.Teal, Color.Aqua }, new Color[] { Color.Navy, Color.Blue },
						new Color[] { Color.Purple, Color.Fuchsia }, new Color[] { Color.Silver, Color.White }
					};
				case ColorScheme.OfficeThemes:
					// Each theme colour with a lighter and a darker shade.
					Color[] bases = { Color.White, Color.Black, Color.FromArgb(238, 236, 225), Color.FromArgb(31, 73, 125),
						Color.FromArgb(79, 129, 189), Color.FromArgb(192, 80, 77), Color.FromArgb(155, 187, 89),
						Color.FromArgb(128, 100, 162), Color.FromArgb(75, 172, 198), Color.FromArgb(247, 150, 70) };
					Color[][] columns = new Color[bases.Length][];
					for (int i = 0; i < bases.Length; i++)
					{
						Color c = bases[i];
						columns[i] = new Color[]
						{
							Color.FromArgb((c.R + 255) / 2, (c.G + 255) / 2, (c.B + 255) / 2), c,
							Color.FromArgb(c.R / 2, c.G / 2, c.B / 2)
						};
					}
					return columns;
				default:
					return new Color[0][];
			}
		}

		/// <summary>
		/// Replaces the columns; null leaves none.
		/// </summary>
		public void SetCustomColors(Color[][] colors)
		{
			this.colors = colors ?? new Color[0][];
		}

		public bool ContainsColor(Color color)
		{
			foreach (Color[] column in colors)
				foreach (Color c in column)
					if (c.ToArgb() == color.ToArgb())
						return true;
			return false;
		}

		public Color SelectedColor
		{
			get { return selectedColor; }
			set
			{
				if (selectedColor == value)
					return;
				selectedColor = value;
				if (SelectedColorChanged != null)
					SelectedColorChanged(this, new ColorEventArgs(value));
			}
		}

		public event EventHandler<ColorEventArgs> SelectedColorChanged;

		/// <summary>
		/// Occurs when the pointer is over a colour.
		/// </summary>
		public event EventHandler<ColorEventArgs> TrackingColor;

		internal override void AddTo(ToolStripItemCollection target)
		{
			foreach (Color[] column in colors)
			{
				foreach (Color c in column)
				{
					Color color = c;
					Bitmap swatch = new Bitmap(16, 16);
					using (Graphics g = Graphics.FromImage(swatch))
					using (Brush brush = new SolidBrush(color))
					{
						g.FillRectangle(brush, 0, 0, 16, 16);
						g.DrawRectangle(Pens.Gray, 0, 0, 15, 15);
					}
					ToolStripMenuItem item = new ToolStripMenuItem(ColorTranslator.ToHtml(color), swatch);
					item.Checked = color.ToArgb() == selectedColor.ToArgb();
					item.MouseEnter += delegate
					{
						if (TrackingColor != null)
							TrackingColor(this, new ColorEventArgs(color));
					};
					item.Click += delegate
					{
						selectedColor = Color.Empty;
						SelectedColor = color;
					};
					target.Add(item);
				}
			}
		}
	}
}
