// Stand-in for the Krypton Navigator (ComponentFactory.Krypton.Navigator), which no registry
// serves: the navigator is a WinForms TabControl whose pages are its tab pages. The settings of
// its bar, buttons and panel are kept; a bar whose items may be no taller than one pixel hides
// the tabs, so pages are then chosen from code only.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;

namespace ComponentFactory.Krypton.Navigator
{
	public enum BarItemSizing
	{
		SameHeight,
		SameWidthAndHeight
	}

	public enum BarMultiline
	{
		Singleline,
		Shrinkline
	}

	public enum MapKryptonPageImage
	{
		None,
		Small
	}

	public enum MapKryptonPageText
	{
		None,
		Text
	}

	public enum ButtonDisplay
	{
		Logic,
		Hide
	}

	public enum CloseButtonAction
	{
		None
	}

	public enum ContextButtonAction
	{
		None
	}

	public enum DirectionButtonAction
	{
		None
	}

	/// <summary>
	/// The tab bar of a navigator.
	/// </summary>
	public class NavigatorBar
	{
		private KryptonNavigator navigator;
		private MapKryptonPageImage barMapImage = MapKryptonPageImage.Small;
		private MapKryptonPageText barMapText = MapKryptonPageText.Text;
		private int barMinimumHeight;
		private BarMultiline barMultiline = BarMultiline.Singleline;
		private Size itemMinimumSize;
		private Size itemMaximumSize = new Size(200, 200);
		private BarItemSizing itemSizing = BarItemSizing.SameHeight;
		private TabBorderStyle tabBorderStyle = TabBorderStyle.SquareEqualSmall;

		internal NavigatorBar(KryptonNavigator navigator)
		{
			this.navigator = navigator;
		}

		public MapKryptonPageImage BarMapImage
		{
			get { return barMapImage; }
			set { barMapImage = value; }
		}

		public MapKryptonPageText BarMapText
		{
			get { return barMapText; }
			set { barMapText = value; }
		}

		public int BarMinimumHeight
		{
			get { return barMinimumHeight; }
			set { barMinimumHeight = value; }
		}

		public BarMultiline BarMultiline
		{
			get { return barMultiline; }
			set
			{
				barMultiline = value;
				navigator.Multiline = value != BarMultiline.Singleline;
			}
		}

		public Size ItemMinimumSize
		{
			get { return itemMinimumSize; }
			set { itemMinimumSize = value; }
		}

		/// <summary>
		/// Gets or sets the largest size of a tab; at most one pixel high hides the tabs.
		/// </summary>
		public Size ItemMaximumSize
		{
			get { return itemMaximumSize; }
			set
			{
				itemMaximumSize = value;
				if (value.Height <= 1)
				{
					navigator.Appearance = TabAppearance.FlatButtons;
					navigator.SizeMode = TabSizeMode.Fixed;
					navigator.ItemSize = new Size(0, 1);
				}
			}
		}

		public BarItemSizing ItemSizing
		{
			get { return itemSizing; }
			set { itemSizing = value; }
		}

		public TabBorderStyle TabBorderStyle
		{
			get { return tabBorderStyle; }
			set { tabBorderStyle = value; }
		}
	}

	/// <summary>
	/// The buttons beside the tab bar of a navigator.
	/// </summary>
	public class NavigatorButton
	{
		private CloseButtonAction closeButtonAction;
		private ButtonDisplay closeButtonDisplay = ButtonDisplay.Logic;
		private ContextButtonAction contextButtonAction;
		private ButtonDisplay contextButtonDisplay = ButtonDisplay.Logic;
		private DirectionButtonAction nextButtonAction;
		private ButtonDisplay nextButtonDisplay = ButtonDisplay.Logic;
		private DirectionButtonAction previousButtonAction;
		private ButtonDisplay previousButtonDisplay = ButtonDisplay.Logic;

		public CloseButtonAction CloseButtonAction
		{
			get { return closeButtonAction; }
			set { closeButtonAction = value; }
		}

		public ButtonDisplay CloseButtonDisplay
		{
			get { return closeButtonDisplay; }
			set { closeButtonDisplay = value; }
		}

		public ContextButtonAction ContextButtonAction
		{
			get { return contextButtonAction; }
			set { contextButtonAction = value; }
		}

		public ButtonDisplay ContextButtonDisplay
		{
			get { return contextButtonDisplay; }
			set { contextButtonDisplay = value; }
		}

		public DirectionButtonAction NextButtonAction
		{
			get { return nextButtonAction; }
			set { nextButtonAction = value; }
		}

		public ButtonDisplay NextButtonDisplay
		{
			get { return nextButtonDisplay; }
			set { nextButtonDisplay = value; }
		}

		public DirectionButtonAction PreviousButtonAction
		{
			get { return previousButtonAction; }
			set { previousButtonAction = value; }
		}

		public ButtonDisplay PreviousButtonDisplay
		{
			get { return previousButtonDisplay; }
			set { previousButtonDisplay = value; }
		}
	}

	/// <summary>
	/// The area of a navigator behind its pages.
	/// </summary>
	public class NavigatorPanel
	{
		private PaletteBackStyle panelBackStyle = PaletteBackStyle.PanelClient;

		public PaletteBackStyle PanelBackStyle
		{
			get { return panelBackStyle; }
			set { panelBackStyle = value; }
		}
	}

	/// <summary>
	/// The pages of a navigator, in the order of its tabs.
	/// </summary>
	public class KryptonPageCollection : Collection<KryptonPage>
	{
		private KryptonNavigator navigator;

		internal KryptonPageCollection(KryptonNavigator navigator)
		{
			this.navigator = navigator;
		}

		public void AddRange(KryptonPage[] pages)
		{
			foreach (KryptonPage page in pages)
				Add(page);
		}

		protected override void InsertItem(int index, KryptonPage item)
		{
			base.InsertItem(index, item);
			navigator.TabPages.Insert(index, item);
		}

		protected override void RemoveItem(int index)
		{
			navigator.TabPages.Remove(this[index]);
			base.RemoveItem(index);
		}

		protected override void SetItem(int index, KryptonPage item)
		{
			navigator.TabPages.Remove(this[index]);
			base.SetItem(index, item);
			navigator.TabPages.Insert(index, item);
		}

		protected override void ClearItems()
		{
			navigator.TabPages.Clear();
			base.ClearItems();
		}
	}

	/// <summary>
	/// Shows one of its pages at a time.
	/// </summary>
	public class KryptonNavigator : TabControl, ISupportInitialize
	{
		private KryptonPageCollection pages;
		private NavigatorBar bar;
		private NavigatorButton button = new NavigatorButton();
		private NavigatorPanel panel = new NavigatorPanel();
		private AutoSizeMode autoSizeMode = AutoSizeMode.GrowOnly;

		public KryptonNavigator()
		{
			pages = new KryptonPageCollection(this);
			bar = new NavigatorBar(this);
		}

		public AutoSizeMode AutoSizeMode
		{
			get { return autoSizeMode; }
			set { autoSizeMode = value; }
		}

		public KryptonPageCollection Pages
		{
			get { return pages; }
		}

		public NavigatorBar Bar
		{
			get { return bar; }
		}

		public NavigatorButton Button
		{
			get { return button; }
		}

		public NavigatorPanel Panel
		{
			get { return panel; }
		}

		/// <summary>
		/// Gets or sets the page shown.
		/// </summary>
		public KryptonPage SelectedPage
		{
			get { return SelectedTab as KryptonPage; }
			set { SelectedTab = value; }
		}

		/// <summary>
		/// Occurs when another page is shown.
		/// </summary>
		public event EventHandler SelectedPageChanged;

		protected override void OnSelectedIndexChanged(EventArgs e)
		{
			base.OnSelectedIndexChanged(e);
			if (SelectedPageChanged != null)
				SelectedPageChanged(this, e);
		}

		void ISupportInitialize.BeginInit()
		{
			SuspendLayout();
		}

		void ISupportInitialize.EndInit()
		{
			ResumeLayout();
		}
	}
}
