/*
 * Shows a page-thumbnail list for a report and loads thumbnail images lazily as they scroll into
 * view. DocumentThumbnails binds a ThumbnailImageCollection as its DataContext. The collection
 * comes either from DocumentManager when the template is applied or from a call to
 * SetThumbnailsInfo. Every scroll, scroll-value change or resize of the myListBox template part
 * runs DetermVisualListBoxItem. That raises LoadThumbnail for each visible item that is neither
 * loaded nor loading, and for its neighbours, and the host answers through SetThumbnailImage.
 * Selection flows both ways: user picks are re-raised as SelectedItemChanged, while SetSelection
 * moves the selection without echoing it back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using GarteTo.ReportingServices.Viewer.Client.Utils;

namespace GarteTo.ReportingServices.Viewer.Client
{
	/// <summary>
	/// Класс для описания элемента управления DocumentThumbnails
	/// </summary>
	public class DocumentThumbnails : NavigationDocumentElement
	{
		/// <summary>
		/// Backing delegate for SelectedItemChanged; null until a handler is added, and invoked
		/// directly by listBox_SelectionChanged.
		/// </summary>
		private SelectionChangedEventHandler _SelectedItemChanged = null;
		
		/// <summary>
		/// Возникает когда выбранный элемент измениля
		/// </summary>
		public event SelectionChangedEventHandler SelectedItemChanged
		{
			add { _SelectedItemChanged = (SelectionChangedEventHandler)Delegate.Combine(_SelectedItemChanged, value); }
			remove { _SelectedItemChanged = (SelectionChangedEventHandler)Delegate.Remove(_SelectedItemChanged, value); }
		}

		/// <summary>
		/// Backing delegate for LoadThumbnail; raised once per thumbnail when it becomes due, with
		/// the thumbnail's _Index as PageNumber, and the Loading flag set just before keeps the
		/// same thumbnail from being requested again while it is pending.
		/// </summary>
		private EventHandler<GetThumbnailsEventArgs> _LoadThumbnail = null;
		/// <summary>
		/// Возникает когда необходимо обновить страницу в миниатюрах
		/// </summary>
		public event EventHandler<GetThumbnailsEventArgs> LoadThumbnail
		{
			add { _LoadThumbnail = (EventHandler<GetThumbnailsEventArgs>)Delegate.Combine(_LoadThumbnail, value); }
			remove { _LoadThumbnail = (EventHandler<GetThumbnailsEventArgs>)Delegate.Remove(_LoadThumbnail, value); }
		}

		/// <summary>
		/// The reference is replaced by SetThumbnailsInfo and UpdateContent, so an instance held
		/// elsewhere stops being the one shown after either call.
		/// </summary>
		public ThumbnailImageCollection ThumbnailCollection { get; set; }
		
		/// <summary>
		/// Возвращает или задает значение фонового фона для элемента ListBox
		/// </summary>
		public Brush ListBoxBackground
		{
			get { return (Brush)GetValue(ListBoxBackgroundProperty); }
			set { SetValue(ListBoxBackgroundProperty, value); }
		}
		/// <summary>
		/// Зависимое свойство для ListBoxBackground
		/// </summary>
		public static readonly DependencyProperty ListBoxBackgroundProperty =
			DependencyProperty.Register("ListBoxBackground", typeof(Brush), typeof(DocumentThumbnails), null);

		/// <summary>
		/// Возвращает или задает значение цвета текста ключей для ListBox
		/// </summary>
		public Brush ListBoxForeground
		{
			get { return (Brush)GetValue(ListBoxForegroundProperty); }
			set { SetValue(ListBoxForegroundProperty, value); }
		}
		/// <summary>
		/// Зависимое свойство для ListBoxForeground
		/// </summary>
		public static readonly DependencyProperty ListBoxForegroundProperty =
			DependencyProperty.Register("ListBoxForeground", typeof(Brush), typeof(DocumentThumbnails), null);

		/// <summary>
		/// Возвращает или задает значение цвета заголовка
		/// </summary>
		public Brush TitleForeground
		{
			get { return (Brush)GetValue(TitleForegroundProperty); }
			set { SetValue(TitleForegroundProperty, value); }
		}
		/// <summary>
		/// Зависимое свойство для TitleForeground
		/// </summary>
		public static readonly DependencyProperty TitleForegroundProperty =
			DependencyProperty.Register("TitleForeground", typeof(Brush), typeof(DocumentThumbnails), null);

		/// <summary>
		/// Source read by UpdateContent; while it is null the control keeps whatever collection it
		/// already has.
		/// </summary>
		internal DocumentManager DocumentManager{get; set;}

		public DocumentThumbnails()
		{
			this.DefaultStyleKey = typeof(DocumentThumbnails);
			// Starts with an empty collection so ClearThumbnails, DetermNextGroup and both
			// SetThumbnailImage overloads have a Count to check before any document arrives.
			ThumbnailCollection = new ThumbnailImageCollection();
		}

		public override void OnApplyTemplate()
		{
			base.OnApplyTemplate();
			this.CollapseButton = this.GetTemplateChild(CollapseButtonName) as Button;
			// не нуль
			if (this.CollapseButton != null)
			{
				this.CollapseButton.Click += CollapseButton_Click;
			}
			// The scroll events come from myListBox, which re-raises its vertical scroll bar's
			// events; if the part named itemList is missing or of another type, scrolling and
			// resizing trigger no loading.
			this.listBox = this.GetTemplateChild("itemList") as myListBox;
			if (listBox != null)
			{
				this.listBox.SelectionChanged += this.listBox_SelectionChanged;
				this.listBox.SizeChanged += this.listBox_SizeChanged;
				this.listBox.Scrolling += this.listBox_Scrolling;
				this.listBox.ScrollValueChanged += listBox_ScrollValueChanged;
			}
			// Runs after the handlers are attached, so a document DocumentManager already holds is
			// shown as soon as the template exists.
			UpdateContent();
		}

		//обновляет отображение тамбнелов, если пришло
		//новое значение документа - после обновления
		//документа, идет условие...
		private void UpdateContent()
		{
			// Compares references: the DataContext is reset only when DocumentManager holds a
			// different collection instance, so applying the template again does not rebind the
			// same list.
			if (DocumentManager != null)
			   if (this.ThumbnailCollection!= DocumentManager.ThumbnailCollection)
			  {
				  this.ThumbnailCollection = DocumentManager.ThumbnailCollection;
				  this.DataContext = this.ThumbnailCollection;
			  }
		}

		protected override Size ArrangeOverride(Size finalSize)
		{
			return base.ArrangeOverride(finalSize);
		}

		protected override Size MeasureOverride(Size availableSize)
		{
			return base.MeasureOverride(availableSize);
		}

		//очищает содержимое миниатюр
		public override void ClearElement()
		{
			ClearThumbnails();
		}

		/// <summary>
		/// This handler and the two below all rerun the visibility check, so thumbnails are
		/// requested after dragging the bar, clicking its buttons, or resizing the list.
		/// </summary>
		private void listBox_ScrollValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
		{
			DetermVisualListBoxItem();
		}

		private void listBox_Scrolling(object sender, ScrollEventArgs e)
		{
			DetermVisualListBoxItem();
		}

		private void listBox_SizeChanged(object sender, SizeChangedEventArgs e)
		{
			DetermVisualListBoxItem();
		}

		/// <summary>
		/// CanChange acts as a one-shot mute: SetSelection clears it before changing SelectedIndex,
		/// this handler swallows the resulting event and sets it back, so only user-driven changes
		/// reach SelectedItemChanged.
		/// </summary>
		private void listBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			if (CanChange)
			{
				_SelectedItemChanged(sender, e);
			}
			else
				CanChange = true;

		}

		/// <summary>
		/// Оброботчик нажатия на кнопку CollapseButton
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void CollapseButton_Click(object sender, RoutedEventArgs e)
		{
			// вызвать событие Collapse
			this.OnCollapse(this, e);
		}

		public void SetLocalization(GarteTo.ReportingServices.Viewer.Client.Localization.LocalizationManager localizationManager)
		{
			Binding titleBinding = new Binding("DocumentElementPagesTitle") { Source = localizationManager };
			this.SetBinding(TitleProperty, titleBinding);
		}

		/// <summary>
		/// Метод устанавливает значения источников для миниатюр
		/// </summary>
		/// <param name="thumbnailCollection"></param>
		public void SetThumbnailsInfo(ThumbnailImageCollection thumbnailCollection, Size desiredSize)
		{
			// Replaces the collection outright rather than merging, and gives every thumbnail the
			// same DesiredSize.
			this.ThumbnailCollection = thumbnailCollection;
			this.DataContext = this.ThumbnailCollection;
			foreach (ThumbnailImage ti in this.ThumbnailCollection)
			{
				ti.DesiredSize = desiredSize;
			}
			// Before the template supplies the list there is nothing to measure, so loading waits
			// for the list's first size change or scroll.
			if (listBox != null)
			{
				DetermVisualListBoxItem();
			}
		}

		/// <summary>
		/// Метод очищает  ThumbnailCollection
		/// </summary>
		private void ClearThumbnails()
		{
			if (ThumbnailCollection != null)
			{
				ThumbnailCollection.Clear();
			}
		}

		private myListBox listBox;

		/// <summary>
		/// Finds the thumbnails on screen and requests the missing ones. The list's bounds,
		/// expressed in main-window coordinates, go to FindElementsInHostCoordinates, and only
		/// returned ListBoxItems whose Content is a ThumbnailImage count. Needs listBox to be set;
		/// every caller guarantees that.
		/// </summary>
		private void DetermVisualListBoxItem()
		{

			Rect r = new Rect();
			r.Width = listBox.ActualWidth;
			r.Height = listBox.ActualHeight;
			// The list's origin in main-window coordinates becomes the rectangle's top-left, so
			// the search covers the list's on-screen area at its actual size.
			GeneralTransform gt = listBox.TransformToVisual(System.Windows.Application.Current.MainWindow);
			Point p = gt.Transform(new Point(0, 0));
			r.X = p.X;
			r.Y = p.Y;
			IEnumerable<UIElement> lstElem = VisualTreeHelperUtils.FindElementsInHostCoordinates(r, listBox).Where(u => u is ListBoxItem);
			IEnumerable<ListBoxItem> e = lstElem.Select(u => u as ListBoxItem);
			int myMax = 0;
			ThumbnailImage img;
			foreach (ListBoxItem item in e)
			{
				img = item.Content as ThumbnailImage;
				if (img != null)
				{
					// Setting Loading before raising the event marks the request as pending;
					// nothing here clears it, and SetThumbnailImage marks the thumbnail Loaded
					// instead.
					if (!img.Loaded && !img.Loading)
					{
						img.Loading = true;
						_LoadThumbnail(this, new GetThumbnailsEventArgs() { PageNumber = img._Index });
					}
					// Tracks the highest _Index seen; it stays 0 when no thumbnail is found, so
					// DetermNextGroup then checks position 0.
					myMax = (img._Index > myMax) ? img._Index : myMax;
				}
			}
			DetermNextGroup(myMax);
		}

		/// <summary>
		/// Requests the thumbnails around endIndex, treated as a collection position. With one
		/// before and one after, the window is [endIndex - 1, endIndex + 1) clamped to [0, Count].
		/// For endIndex 5 and Count 10 it checks positions 4 and 5; for endIndex 0 only position 0;
		/// for Count 0 nothing.
		/// </summary>
		private void DetermNextGroup(int endIndex)
		{
			int beginIndexBefore = 1, endIndexAfter = 1;

			int beginIndex = (endIndex - beginIndexBefore < 0) ? 0 : endIndex - beginIndexBefore;
			int end = (endIndex + endIndexAfter > ThumbnailCollection.Count) ? ThumbnailCollection.Count : endIndex + endIndexAfter;
			for (int i = beginIndex; i < end; i++)
			{
				if (!ThumbnailCollection[i].Loaded && !ThumbnailCollection[i].Loading)
				{
					// Negating a flag just tested false sets Loading to true, the same pending
					// mark DetermVisualListBoxItem uses.
					ThumbnailCollection[i].Loading = !ThumbnailCollection[i].Loading;
					this._LoadThumbnail(this, new GetThumbnailsEventArgs() { PageNumber = ThumbnailCollection[i]._Index });
				}
			}
		}
		
		/// <summary>
		/// Устанавливает изображение для миниатюр
		/// </summary>
		/// <param name="pageNumber"></param>
		/// <param name="source"></param>
		public void SetThumbnailImage(int pageNumber, BitmapImage source)
		{
			// pageNumber here is a zero-based position in the collection, unlike the one-based
			// number SetSelection takes; positions at or beyond Count are ignored.
			if (pageNumber < ThumbnailCollection.Count)
			{
				ThumbnailCollection[pageNumber].Loaded = true;
				ThumbnailCollection[pageNumber]._Source = source;
			}			
		}

		/// <summary>
		/// Устанавливает размер для миниатюр
		/// </summary>
		/// <param name="pageNumber"></param>
		/// <param name="desiredSize"></param>
		public void SetThumbnailImage(int pageNumber, BitmapImage source, Size desiredSize)
		{
			// Same as the two-argument overload, but also resizes this one thumbnail.
			if (pageNumber < ThumbnailCollection.Count)
			{
				ThumbnailCollection[pageNumber].DesiredSize = desiredSize;
				ThumbnailCollection[pageNumber].Loaded = true;
				ThumbnailCollection[pageNumber]._Source = source;
			}
		}

		//Установить выделение
		private bool CanChange = true;

		/// <summary>
		/// Selects the thumbnail for a one-based page number: page 3 selects index 2. A number
		/// outside 1..Count, a missing list or an index already selected leaves both the selection
		/// and CanChange unchanged.
		/// </summary>
		public void SetSelection(int pageNumber)
		{
			if (pageNumber - 1 >= 0 && pageNumber - 1 < ThumbnailCollection.Count)
			   if (listBox != null && listBox.SelectedIndex != pageNumber - 1)
			  {
				  // Cleared only when SelectedIndex will actually change, so the SelectionChanged
				  // that follows is the one swallowed.
				  CanChange = false;
				  listBox.SelectedIndex = pageNumber - 1;
			   }

		}
	}

	/// <summary>
	/// ListBox whose template supplies its own vertical ScrollBar and ScrollViewer; the bar's
	/// movement is pushed into the viewer and then re-raised as Scrolling and ScrollValueChanged
	/// for DocumentThumbnails.
	/// </summary>
	public class myListBox : ListBox
	{
		public myListBox()
		{
			this.DefaultStyleKey = typeof(myListBox);
		}
		
		private ScrollBar _VerticalScrolBar;
		private ScrollViewer _ScrollViewer;
		private string VerticalScrolBarName = "VerticalScrolBar";

		public override void OnApplyTemplate()
		{
			base.OnApplyTemplate();

			//инициализируем VerticalScrolBar в случае
			//изменения данного свойства
			this._VerticalScrolBar = this.GetTemplateChild("VerticalScrollBar") as ScrollBar;
			// Without a part named VerticalScrollBar, neither Scrolling nor ScrollValueChanged is
			// ever raised.
			if (this._VerticalScrolBar != null)
			{
				this._VerticalScrolBar.Scroll += new ScrollEventHandler(VerticalScrolBar_Scroll);
				_VerticalScrolBar.ValueChanged += new RoutedPropertyChangedEventHandler<double>(_VerticalScrolBar_ValueChanged);
			}

			//инициализируем _ScrolViewer
			_ScrollViewer = this.GetTemplateChild("ScrollViewer") as ScrollViewer;
		}

		/// <summary>
		/// Оброботчик события - изменения значения в скроллере
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void _VerticalScrolBar_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
		{
			// Both handlers scroll the viewer to the bar's value before notifying, so listeners
			// see the list already at its new offset.
			if (_ScrollViewer != null)
			{
				_ScrollViewer.ScrollToVerticalOffset(e.NewValue);
			}
			if (_ScrollValueChanged != null)
				_ScrollValueChanged(sender, e);
		}

		/// <summary>
		/// Оброботчик события - нажатие кнопок скроллера
		/// </summary>
		void VerticalScrolBar_Scroll(object sender, System.Windows.Controls.Primitives.ScrollEventArgs e)
		{
			_ScrollViewer.ScrollToVerticalOffset(e.NewValue);
			if (_Scrolling != null)
				_Scrolling(sender, e);
		}

		/// <summary>
		/// Backing delegates for the two re-raised events; each is null-checked before it is
		/// invoked.
		/// </summary>
		private EventHandler<ScrollEventArgs> _Scrolling=null;

		public event EventHandler<ScrollEventArgs> Scrolling
		{
			add { _Scrolling = (EventHandler<ScrollEventArgs>)Delegate.Combine(_Scrolling, value); }
			remove { _Scrolling = (EventHandler<ScrollEventArgs>)Delegate.Remove(_Scrolling, value); }
		}

		private EventHandler<RoutedPropertyChangedEventArgs<double>> _ScrollValueChanged=null;

		public event EventHandler<RoutedPropertyChangedEventArgs<double>> ScrollValueChanged
		{
			add { _ScrollValueChanged = (EventHandler<RoutedPropertyChangedEventArgs<double>>)Delegate.Combine(_ScrollValueChanged, value); }
			remove { _ScrollValueChanged = (EventHandler<RoutedPropertyChangedEventArgs<double>>)Delegate.Remove(_ScrollValueChanged, value); }

		}
	}
}
