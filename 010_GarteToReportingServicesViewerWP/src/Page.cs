using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace GarteTo.ReportingServices.Viewer.WPF
{
	/// <summary>
	/// Represents report page.
	/// </summary>
	public sealed class Page
	{
		/// <summary>
		/// Wraps the page XAML in a Grid with the WPF namespaces and the extenders namespace, so
		/// the fragment can use those prefixes without declaring them.
		/// </summary>
		private const string HeaderGrid = "<Grid xmlns='http://schemas.microsoft.com/winfx/2006/xaml/presentation' xmlns:x='http://schemas.microsoft.com/winfx/2006/xaml' xmlns:sys='clr-namespace:System;assembly=mscorlib' xmlns:local='clr-namespace:GarteTo.ReportingServices.Viewer.WPF.Extenders;assembly=GarteTo.ReportingServices.Viewer.WPF'>";

		private const string CloseGrid = "</Grid>";

		/// <summary>
		/// Page content.
		/// </summary>
		private Panel pageContent;

		private readonly ViewManager viewManager;

		private string xamlContent = String.Empty;

		/// <summary>
		/// Initializes new instance of the <see cref="Page"/> class.
		/// </summary>
		/// <param name="document">Report document.</param>
		/// <param name="pageNumber">Page number.</param>
		/// <param name="width">Page width.</param>
		/// <param name="height">Page height.</param>
		/// <param name="viewManager">Manages views of the page.</param>
		internal Page(Document document, int pageNumber, double width, double height, ViewManager viewManager)
		{
			PageNumber = pageNumber;
			Document = document;
			Width = width;
			Height = height;
			this.viewManager = viewManager;
		}

		/// <summary>
		/// Returns page number.
		/// </summary>
		public int PageNumber
		{
			get;
			private set;
		}

		/// <summary>
		/// Returns document object that contains this page.
		/// </summary>
		public Document Document
		{
			get;
			private set;
		}

		/// <summary>
		/// Gets page width.
		/// </summary>
		public double Width
		{
			get;
			private set;
		}

		/// <summary>
		/// Gets page height.
		/// </summary>
		public double Height
		{
			get;
			private set;
		}

		/// <summary>
		/// Gets page size.
		/// </summary>
		public Size Size
		{
			get
			{
				return new Size(Width, Height);
			}
		}

		private object locker = new object();

		/// <summary>
		/// Gets xaml content of the page.
		/// </summary>
		public string XamlContent
		{
			get
			{
				return xamlContent;
			}
			internal set
			{
				// The content can be set only once while non-empty; ClearContent must be called
				// before a reload.
				if (!String.IsNullOrEmpty(xamlContent))
					throw new InvalidOperationException();

				xamlContent = value;
				// Loaded fires on every accepted set, including a set to empty.
				if (Loaded != null)
					Loaded(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Gets content of the page.
		/// </summary>
		internal Panel PageContent
		{
			get
			{
				// Reading PageContent before the XAML arrives throws, so check IsLoaded first.
				if (!IsLoaded)
					throw new InvalidOperationException();

				LoadContent();
				return pageContent;
			}
		}

		internal void LoadContent()
		{
			if (pageContent == null)
			{
				// Parsed once and cached, so later XAML changes are not reflected until
				// pageContent is recreated.
				pageContent = XamlReader.Parse(String.Format("{0}{1}{2}", HeaderGrid, XamlContent, CloseGrid)) as Panel;
				pageContent.SizeChanged += new SizeChangedEventHandler(PageContent_SizeChanged);
			}
		}

		/// <summary>
		/// Gets value indicating this fragment is loaded.
		/// </summary>
		public bool IsLoaded
		{
			get
			{
				return !String.IsNullOrEmpty(XamlContent);
			}
		}

		/// <summary>
		/// Gets value indicating this fragment is loading.
		/// </summary>
		public bool IsLoading
		{
			get;
			internal set;
		}

		/// <summary>
		/// Raise when content of this page is loaded.
		/// </summary>
		public event EventHandler Loaded;

		/// <summary>
		/// Occurs when page size changed.
		/// </summary>
		public event EventHandler SizeChanged;

		internal event EventHandler ExtendedSizeChanged;

		private void PageContent_SizeChanged(object sender, SizeChangedEventArgs e)
		{
			bool isSizeChanged = false;

			// The page only ever grows to fit its rendered content, with a 2-unit allowance, e.g.
			// content 601 wide on a 600 page gives 603.
			if (((Panel)sender).ActualWidth > Width)
			{
				Width = ((Panel)sender).ActualWidth + 2;
				isSizeChanged = true;
			}

			if (((Panel)sender).ActualHeight > Height)
			{
				Height = ((Panel)sender).ActualHeight + 2;
				isSizeChanged = true;
			}

			if (isSizeChanged && SizeChanged != null)
			{
				SizeChanged(this, EventArgs.Empty);
			}

			// ExtendedSizeChanged fires on every layout size change, even when the page size
			// stayed the same.
			if (ExtendedSizeChanged != null)
			{
				ExtendedSizeChanged(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Clears the XAML under a lock so the page can be loaded again; pageContent is reset so
		/// it is parsed again from the new XAML.
		/// </summary>
		internal void ClearContent()
		{
			lock (locker)
			{
				IsLoading = false;
				xamlContent = null;
				pageContent = null;
			}
		}
	}
}
