using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Markup;

namespace GarteTo.Reporting.Silverlight.Client
{
	/// <summary>
	/// Представляет одну страницу из текущего подготовленного документа.
	/// </summary>
	public sealed class Page
    {
		#region fields
		private string xamlContent = string.Empty;
		private ViewManager viewManager;
        private Canvas pageContent;
		#endregion

        internal Page(Document document, int pageNumber, double width, double height, ViewManager viewManager)
        {
            this.PageNumber = pageNumber;
            this.Document = document;
            this.Width = width;
            this.Height = height;
			this.viewManager = viewManager;
        }

		#region public
		/// <summary>
		/// Индекс страницы в документе.
		/// </summary>
		public int PageNumber { get; private set; }
		/// <summary>
		/// Документ, к которому относится страница.
		/// </summary>
		public Document Document { get; private set; }
        public double Width { get; private set; }
	    public double Height { get; private set; }
        public Size Size { get { return new Size(Width, Height); } }
	    /// <summary>
		/// XAML представление страницы.
		/// </summary>
		public string XamlContent
		{
			get { return xamlContent; }
			internal set
			{
				// The content may be set only once; a second non-empty assignment throws, so a
				// page's XAML cannot be swapped after loading.
				if (!string.IsNullOrEmpty(xamlContent)) throw new InvalidOperationException();
				xamlContent = value;
				// Loaded is raised only for non-empty content; an empty value leaves the page unloaded.
				if (Loaded != null && IsLoaded)
					Loaded(this, EventArgs.Empty);
			}
		}

		internal Canvas PageContent
		{
			get
			{
				// Asking for content before the XAML arrives throws rather than returning null.
				if (!IsLoaded)
					throw new InvalidOperationException();
				if (pageContent == null)
				{
                    // Parsed once and cached; if the root is not a Canvas, the cast yields null
                    // and parsing repeats on each access.
                    pageContent = XamlReader.Parse(XamlContent) as Canvas;
					viewManager.DocumentManager.FontsManager.SetFontSource(pageContent);
				}
				return pageContent;
			}
		}

		/// <summary>
		/// Проверяет, страница уже загружена с сервера или еще нет.
		/// </summary>
		public bool IsLoaded
		{
			// A page counts as loaded only once its XAML is non-empty.
			get { return !string.IsNullOrEmpty(XamlContent); }
		}

		/// <summary>
		/// Проверяет, происходит ли загрузка этой страницы в данный момент.
		/// </summary>
		public bool IsLoading { get; internal set; }

		public event EventHandler Loaded;
		#endregion
	}
}
