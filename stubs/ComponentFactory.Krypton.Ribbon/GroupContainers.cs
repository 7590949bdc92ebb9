// Stand-in for the Krypton Ribbon (ComponentFactory.Krypton.Ribbon), which no registry serves:
// the containers of a ribbon group. A container lays its items out in rows of tool strips: large
// items side by side in one row (image above text), medium and small ones one a row, a cluster's
// buttons in one row; the rows of a column are at most three high, more start a new column. A
// gallery shows its images as buttons and the rest in a drop-down.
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
	/// The rows of tool strips that a container's items are shown in.
	/// </summary>
	internal class RibbonRows
	{
		/// <summary>
		/// The height of the items' area of a group.
		/// </summary>
		internal const int Height = 78;

		private List<ToolStrip> rows = new List<ToolStrip>();
		private ToolStrip largeRow;

		internal static ToolStrip NewStrip()
		{
			ToolStrip strip = new ToolStrip();
			strip.GripStyle = ToolStripGripStyle.Hidden;
			strip.Dock = DockStyle.None;
			strip.AutoSize = true;
			strip.CanOverflow = false;
			strip.Padding = Padding.Empty;
			strip.Renderer = new FlatRenderer();
			return strip;
		}

		private static void Move(ToolStripItem item, ToolStrip strip)
		{
			if (item.Owner != null)
				item.Owner.Items.Remove(item);
			strip.Items.Add(item);
		}

		internal void Add(ToolStripItem item, GroupItemSize size)
		{
			if (size == GroupItemSize.Large)
			{
				if (largeRow == null)
				{
					largeRow = NewStrip();
					rows.Add(largeRow);
				}
				Move(item, largeRow);
			}
			else
			{
				ToolStrip row = NewStrip();
				Move(item, row);
				rows.Add(row);
			}
		}

		internal void AddRow(IEnumerable<ToolStripItem> items)
		{
			ToolStrip row = NewStrip();
			foreach (ToolStripItem item in items)
				Move(item, row);
			rows.Add(row);
		}

		/// <summary>
		/// Places the rows in columns at most <see cref="Height"/> high.
		/// </summary>
		internal Control CreatePanel()
		{
			Panel panel = new Panel();
			int x = 0, y = 0, columnWidth = 0, height = 0;
			foreach (ToolStrip row in rows)
			{
				Size size = row.PreferredSize;
				if (y > 0 && y + size.Height > Height)
				{
					x += columnWidth + 2;
					y = 0;
					columnWidth = 0;
				}
				row.Location = new Point(x, y);
				row.Size = size;
				// A strip given the size it has already does not lay its items out again, and an
				// item it had no room for before would stay hidden.
				row.PerformLayout();
				panel.Controls.Add(row);
				y += size.Height;
				columnWidth = Math.Max(columnWidth, size.Width);
				height = Math.Max(height, y);
			}
			panel.Size = new Size(x + columnWidth, Math.Max(height, 1));
			return panel;
		}

		/// <summary>
		/// A tool strip drawn without a border or a background of its own.
		/// </summary>
		private class FlatRenderer : ToolStripSystemRenderer
		{
			protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
			{
			}

			protected override void OnRenderToolStripBackground(ToolStripRenderEventArgs e)
			{
			}
		}
	}

	/// <summary>
	/// The pieces of a container.
	/// </summary>
	public class KryptonRibbonGroupItemCollection : Collection<KryptonRibbonGroupItem>
	{
		private KryptonRibbonGroupItem owner;

		internal KryptonRibbonGroupItemCollection(KryptonRibbonGroupItem owner)
		{
			this.owner = owner;
		}

		public void AddRange(KryptonRibbonGroupItem[] items)
		{
			foreach (KryptonRibbonGroupItem item in items)
				Add(item);
		}

		protected override void InsertItem(int index, KryptonRibbonGroupItem item)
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
	/// A piece of a group that holds items or shows more than one.
	/// </summary>
	public abstract class KryptonRibbonGroupContainer : KryptonRibbonGroupItem
	{
		private GroupItemSize minimumSize = GroupItemSize.Small;
		private GroupItemSize maximumSize = GroupItemSize.Large;

		public GroupItemSize MinimumSize
		{
			get { return minimumSize; }
			set { minimumSize = value; RequestLayout(); }
		}

		public GroupItemSize MaximumSize
		{
			get { return maximumSize; }
			set { maximumSize = value; RequestLayout(); }
		}

		/// <summary>
		/// Makes the control that shows the container.
		/// </summary>
		internal virtual Control CreatePanel(KryptonRibbon owner)
		{
			ribbon = owner;
			RibbonRows rows = new RibbonRows();
			AddView(rows, maximumSize, owner);
			return rows.CreatePanel();
		}
	}

	/// <summary>
	/// Up to three items, side by side when large, one under another otherwise.
	/// </summary>
	public class KryptonRibbonGroupTriple : KryptonRibbonGroupContainer
	{
		private KryptonRibbonGroupItemCollection items;

		public KryptonRibbonGroupTriple()
		{
			items = new KryptonRibbonGroupItemCollection(this);
		}

		public KryptonRibbonGroupItemCollection Items
		{
			get { return items; }
		}

		internal override void AddView(RibbonRows rows, GroupItemSize size, KryptonRibbon owner)
		{
			ribbon = owner;
			foreach (KryptonRibbonGroupItem item in items)
				if (item.Visible)
					item.AddView(rows, size, owner);
		}
	}

	/// <summary>
	/// Items in lines, one under another.
	/// </summary>
	public class KryptonRibbonGroupLines : KryptonRibbonGroupContainer
	{
		private KryptonRibbonGroupItemCollection items;

		public KryptonRibbonGroupLines()
		{
			items = new KryptonRibbonGroupItemCollection(this);
		}

		public KryptonRibbonGroupItemCollection Items
		{
			get { return items; }
		}

		internal override void AddView(RibbonRows rows, GroupItemSize size, KryptonRibbon owner)
		{
			ribbon = owner;
			// Lines show their items one a line, never large.
			foreach (KryptonRibbonGroupItem item in items)
				if (item.Visible)
					item.AddView(rows, GroupItemSize.Medium, owner);
		}
	}

	/// <summary>
	/// Small buttons side by side in one line.
	/// </summary>
	public class KryptonRibbonGroupCluster : KryptonRibbonGroupContainer
	{
		private KryptonRibbonGroupItemCollection items;

		public KryptonRibbonGroupCluster()
		{
			items = new KryptonRibbonGroupItemCollection(this);
		}

		public KryptonRibbonGroupItemCollection Items
		{
			get { return items; }
		}

		internal override void AddView(RibbonRows rows, GroupItemSize size, KryptonRibbon owner)
		{
			ribbon = owner;
			List<ToolStripItem> views = new List<ToolStripItem>();
			foreach (KryptonRibbonGroupItem item in items)
			{
				KryptonRibbonGroupToolItem toolItem = item as KryptonRibbonGroupToolItem;
				if (toolItem != null && toolItem.Visible)
				{
					toolItem.ribbon = owner;
					toolItem.Present(GroupItemSize.Small);
					views.Add(toolItem.View);
				}
			}
			if (views.Count > 0)
				rows.AddRow(views);
		}
	}

	/// <summary>
	/// A line between the containers of a group.
	/// </summary>
	public class KryptonRibbonGroupSeparator : KryptonRibbonGroupContainer
	{
		internal override void AddView(RibbonRows rows, GroupItemSize size, KryptonRibbon owner)
		{
		}

		internal override Control CreatePanel(KryptonRibbon owner)
		{
			ribbon = owner;
			Label line = new Label();
			line.BorderStyle = BorderStyle.Fixed3D;
			line.Size = new Size(2, RibbonRows.Height);
			return line;
		}
	}

	/// <summary>
	/// The data of the event raised before a gallery's drop-down menu opens.
	/// </summary>
	public class GalleryDropMenuEventArgs : CancelEventArgs
	{
		private KryptonContextMenu menu;

		public GalleryDropMenuEventArgs(KryptonContextMenu menu)
		{
			this.menu = menu;
		}

		public KryptonContextMenu KryptonContextMenu
		{
			get { return menu; }
		}
	}

	/// <summary>
	/// The strip of images a gallery shows.
	/// </summary>
	[ToolboxItem(false)]
	public class KryptonGallery : ToolStrip
	{
	}

	/// <summary>
	/// Chooses one image of an image list: the first images are shown as buttons, all of them in
	/// the drop-down menu. Pointing at an image raises <see cref="TrackingImage"/>, leaving it
	/// raises it with -1.
	/// </summary>
	public class KryptonRibbonGroupGallery : KryptonRibbonGroupContainer
	{
		private ImageList imageList;
		private int selectedIndex = -1;
		private int largeItemCount = 9;
		private int mediumItemCount = 3;
		private Image imageLarge;
		private string toolTipBody = string.Empty;
		private KryptonGallery gallery;

		public ImageList ImageList
		{
			get { return imageList; }
			set { imageList = value; RequestLayout(); }
		}

		/// <summary>
		/// Gets or sets the index of the chosen image, -1 for none.
		/// </summary>
		public int SelectedIndex
		{
			get { return selectedIndex; }
			set
			{
				if (selectedIndex == value)
					return;
				selectedIndex = value;
				UpdateView();
				if (SelectedIndexChanged != null)
					SelectedIndexChanged(this, EventArgs.Empty);
			}
		}

		public int LargeItemCount
		{
			get { return largeItemCount; }
			set { largeItemCount = value; RequestLayout(); }
		}

		public int MediumItemCount
		{
			get { return mediumItemCount; }
			set { mediumItemCount = value; }
		}

		public Image ImageLarge
		{
			get { return imageLarge; }
			set { imageLarge = value; }
		}

		public string ToolTipBody
		{
			get { return toolTipBody; }
			set { toolTipBody = value ?? string.Empty; }
		}

		/// <summary>
		/// Gets the strip of images shown.
		/// </summary>
		public KryptonGallery Gallery
		{
			get
			{
				if (gallery == null)
				{
					gallery = new KryptonGallery();
					gallery.GripStyle = ToolStripGripStyle.Hidden;
					gallery.Dock = DockStyle.None;
					gallery.AutoSize = true;
					gallery.CanOverflow = false;
				}
				return gallery;
			}
		}

		public event EventHandler SelectedIndexChanged;

		public event EventHandler<ImageSelectEventArgs> TrackingImage;

		/// <summary>
		/// Occurs before the drop-down menu opens; handlers add their items to it.
		/// </summary>
		public event EventHandler<GalleryDropMenuEventArgs> GalleryDropMenu;

		private void OnTrackingImage(int index)
		{
			if (TrackingImage != null)
				TrackingImage(this, new ImageSelectEventArgs(index));
		}

		internal override void AddView(RibbonRows rows, GroupItemSize size, KryptonRibbon owner)
		{
		}

		internal override Control CreatePanel(KryptonRibbon owner)
		{
			ribbon = owner;
			KryptonGallery strip = Gallery;
			strip.Items.Clear();
			int count = imageList != null ? Math.Min(largeItemCount, imageList.Images.Count) : 0;
			for (int i = 0; i < count; i++)
			{
				int index = i;
				ToolStripButton button = new ToolStripButton(imageList.Images[i]);
				button.ImageScaling = ToolStripItemImageScaling.None;
				button.DisplayStyle = ToolStripItemDisplayStyle.Image;
				button.Tag = i;
				button.ToolTipText = toolTipBody;
				button.Click += delegate { SelectedIndex = index; };
				button.MouseEnter += delegate { OnTrackingImage(index); };
				button.MouseLeave += delegate { OnTrackingImage(-1); };
				strip.Items.Add(button);
			}
			ToolStripDropDownButton more = new ToolStripDropDownButton();
			more.DisplayStyle = ToolStripItemDisplayStyle.None;
			more.DropDownItems.Add(new ToolStripSeparator());
			more.DropDownOpening += delegate { FillDropDown(more); };
			strip.Items.Add(more);
			UpdateView();
			// The strip is as high as the images; a tool strip does not grow for them by itself.
			int imageHeight = imageList != null ? imageList.ImageSize.Height : 16;
			strip.AutoSize = false;
			strip.Size = new Size(strip.PreferredSize.Width, Math.Min(RibbonRows.Height, imageHeight + 10));
			return strip;
		}

		/// <summary>
		/// The menu lists every image; the handlers of <see cref="GalleryDropMenu"/> add to it.
		/// </summary>
		private void FillDropDown(ToolStripDropDownButton more)
		{
			more.DropDownItems.Clear();
			KryptonContextMenu menu = new KryptonContextMenu();
			KryptonContextMenuImageSelect images = new KryptonContextMenuImageSelect();
			images.ImageList = imageList;
			images.ImageIndexStart = 0;
			images.ImageIndexEnd = imageList != null ? imageList.Images.Count - 1 : -1;
			images.SelectedIndex = selectedIndex;
			images.SelectedIndexChanged += delegate { SelectedIndex = images.SelectedIndex; };
			menu.Items.Add(images);
			GalleryDropMenuEventArgs e = new GalleryDropMenuEventArgs(menu);
			if (GalleryDropMenu != null)
				GalleryDropMenu(this, e);
			if (!e.Cancel)
				menu.AddItemsTo(more.DropDownItems);
		}

		internal override void UpdateView()
		{
			if (gallery == null)
				return;
			foreach (ToolStripItem item in gallery.Items)
			{
				ToolStripButton button = item as ToolStripButton;
				if (button != null)
					button.Checked = (int)button.Tag == selectedIndex;
				item.Enabled = Enabled;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && gallery != null)
				gallery.Dispose();
			base.Dispose(disposing);
		}
	}
}
