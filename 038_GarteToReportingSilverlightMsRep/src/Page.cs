using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace GarteTo.Reporting.Silverlight.MsReporting.Client
{
    /// <summary>
    /// <para>Объект, представляющий страницу документа.</para>
    /// <para>Page class represents a document page.</para>
    /// </summary>
    public sealed class Page
    {
	    private readonly ViewManager viewManager;
		private Panel pageContent;
		private string xamlContent = string.Empty;

		/// <summary>
        /// <para>Создаёт страницу <paramref name="document"/>.</para>
        /// <para>Creates a page of <paramref name="document"/>.</para>
        /// </summary>
        /// <param name="document">
        /// <para>Документ, которому принадлежит страница.</para>
        /// <para>Document which contains the page.</para>
        /// </param>
        /// <param name="pageNumber">
        /// <para>Номер страницы.</para>
        /// <para>Page number.</para>
        /// </param>
        /// <param name="width">
        /// <para>Ширина страницы.</para>
        /// <para>Page width.</para>
        /// </param>
        /// <param name="height">
        /// <para>Высота страницы.</para>
        /// <para>Page height.</para>
        /// </param>
        /// <param name="viewManager">
        /// <para>Менеджер вида отчета</para>
        /// </param>        
        internal Page(Document document, int pageNumber, double width, double height, ViewManager viewManager)
        {
            PageNumber = pageNumber;
            Document = document;
            Width = width;
            Height = height;
            this.viewManager = viewManager;
        }


        /// <summary>
        /// <para>Вертикальный размер страницы.</para>
        /// <para>Page height.</para>
        /// </summary>
        /// <remarks>Значение вертикального размера смотрите также в свойстве <see cref="Size"/>.</remarks>
        public double Height { get; private set; }
		

		private EventHandler loadedHandlers;
		private EventHandler sizeChangedHandlers;

		/// <summary>
		/// <para>Событие на генерацию страницы.</para>
		/// <para>Page is loaded.</para>
		/// </summary>
		public event EventHandler Loaded
		{
			add
			{
				EventHandler handler = this.loadedHandlers;
				EventHandler newHandler;
				do
				{
					newHandler = handler;
					EventHandler tmp = (EventHandler)Delegate.Combine(newHandler, value);
					handler = System.Threading.Interlocked.CompareExchange(ref this.loadedHandlers, tmp, newHandler);
				}
				while (handler != newHandler);
			}
			remove
			{
				EventHandler handler = this.loadedHandlers;
				EventHandler newHandler;
				do
				{
					newHandler = handler;
					EventHandler tmp = (EventHandler)Delegate.Remove(newHandler, value);
					handler = System.Threading.Interlocked.CompareExchange(ref this.loadedHandlers, tmp, newHandler);
				}
				while (handler != newHandler);
			}
		}

		/// <summary>
		/// <para>Событие изменения размеров страницы после загрузки.</para>
		/// <para>Page size is changed.</para>
		/// </summary>
		public event EventHandler SizeChanged
		{
			add
			{
				EventHandler handler = this.sizeChangedHandlers;
				EventHandler newHandler;
				do
				{
					newHandler = handler;
					EventHandler tmp = (EventHandler)Delegate.Combine(newHandler, value);
					handler = System.Threading.Interlocked.CompareExchange(ref this.sizeChangedHandlers, tmp, newHandler);
				}
				while (handler != newHandler);
			}
			remove
			{
				EventHandler handler = this.sizeChangedHandlers;
				EventHandler newHandler;
				do
				{
					newHandler = handler;
					EventHandler tmp = (EventHandler)Delegate.Remove(newHandler, value);
					handler = System.Threading.Interlocked.CompareExchange(ref this.sizeChangedHandlers, tmp, newHandler);
				}
				while (handler != newHandler);
			}
		}

		private void PageContent_SizeChanged(object sender, SizeChangedEventArgs e)
		{
			bool changeEvent = false;
			double actualWidth = ((Panel)sender).ActualWidth;
			// Pages only grow to fit their content, with a 10-point allowance. For example,
			// content 612 wide on a 600 page sets Width to 622.
			if (actualWidth > Width)
			{
				Width = actualWidth + 10;
				changeEvent = true;
			}
			double actualHeight = ((Panel)sender).ActualHeight;
			if (actualHeight > Height)
			{
				Height = actualHeight + 10;
				changeEvent = true;
			}

			// Subscribers are told only when at least one dimension grew.
			if (changeEvent && sizeChangedHandlers != null)
				sizeChangedHandlers(this, EventArgs.Empty);
		}


        /// <summary>
        /// <para>Документ, которому принадлежит страница.</para>
        /// <para>Document which contains the page.</para>
        /// </summary>
        public Document Document { get; private set; }

        
        /// <summary>
        /// <para>Горизонтальный размер страницы.</para>
        /// <para>Page width.</para>
        /// </summary>
        /// <remarks>Значение горизонтального размера смотрите также в свойстве <see cref="Size"/>.</remarks>
        public double Width { get; private set; }

	    /// <summary>
	    /// A page counts as loaded once it has non-empty XAML.
	    /// </summary>
	    public bool IsLoaded
	    {
		    get { return !string.IsNullOrEmpty(this.XamlContent); }
	    }

		public bool IsLoading { get; internal set; }

		/// <summary>
        /// <para>Номер страницы.</para>
        /// <para>Page number.</para>
        /// </summary>
        public int PageNumber { get; private set; }
		
		
        /// <summary>
        /// <para>Размер страницы в пунктах.</para>
        /// <para>Page size.</para>
        /// </summary>
        public Size Size
        {
            get
            {
                return new Size(Width, Height);
            }
        }

		public string XamlContent
		{
			get
			{
				return this.xamlContent;
			}
			internal set
			{
				// Content can be set only once; a second non-empty assignment throws. Setting it
				// to empty leaves the page unloaded.
				if (!string.IsNullOrEmpty(this.xamlContent))
					throw new InvalidOperationException();

				this.xamlContent = value;
				if (string.IsNullOrEmpty(value))
					return;

				// Loaded fires before PageContent is first read, so its handlers may build the
				// content.
				if (this.loadedHandlers != null)
				this.loadedHandlers(this, EventArgs.Empty);

				// Size tracking is attached only when the root panel is a Grid.
				if (this.PageContent != null && this.PageContent is Grid)
				{
					this.PageContent.SizeChanged += this.PageContent_SizeChanged;
				}
			}
		}

		internal Panel PageContent
		{
			get
			{
				// Reading content of an unloaded page throws InvalidOperationException.
				if (!this.IsLoaded)
					throw new InvalidOperationException();

				if (this.pageContent == null)
				{
					// The XAML is parsed once and cached, and embedded fonts are applied to the
					// new tree. A root that is not a Panel gives null.
					this.pageContent = XamlReader.Load(this.XamlContent) as Panel;
					this.viewManager.DocumentManager.FontsManager.SetFontSource(this.pageContent);
				}
				return this.pageContent;
			}
		}
	}
}
