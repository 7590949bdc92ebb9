using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Collections.ObjectModel;
using System.Xml.Linq;
using System.Windows.Data;

namespace GarteTo.ReportingServices.Viewer.Client
{
	/// <summary>
	/// Класс для описания элемента управления DocumentBookmark
	/// </summary>
	public class DocumentBookmark : NavigationDocumentElement
	{
		private RoutedPropertyChangedEventHandler<object> _SelectedItemChanged = null;

		/// <summary>
		/// Возникает когда выбранный элемент изменился
		/// </summary>
		public event RoutedPropertyChangedEventHandler<object> SelectedItemChanged
		{
			// Delegate.Combine and Delegate.Remove accept null, so the field goes back to null
			// when the last handler is removed, and the raise below checks for that.
			add { _SelectedItemChanged = (RoutedPropertyChangedEventHandler<object>)Delegate.Combine(_SelectedItemChanged, value); }
			remove { _SelectedItemChanged = (RoutedPropertyChangedEventHandler<object>)Delegate.Remove(_SelectedItemChanged, value); }
		}

		/// <summary>
		/// Возвращает или задает значение фонового фона для элемента tree
		/// </summary>
		public Brush TreeBackground
		{
			get { return (Brush)GetValue(TreeBackgroundProperty); }
			set { SetValue(TreeBackgroundProperty, value); }
		}
		/// <summary>
		/// Зависимое свойство для TreeBackground
		/// </summary>
		public static readonly DependencyProperty TreeBackgroundProperty =
			DependencyProperty.Register("TreeBackground", typeof(Brush), typeof(DocumentBookmark), null);

		/// <summary>
		/// Возвращает или задает значение цвета текста ключей для элемента tree
		/// </summary>
		public Brush TreeForeground
		{
			get { return (Brush)GetValue(TreeForegroundProperty); }
			set { SetValue(TreeForegroundProperty, value); }
		}
		/// <summary>
		/// Зависимое свойство для TreeForeground
		/// </summary>
		public static readonly DependencyProperty TreeForegroundProperty =
			DependencyProperty.Register("TreeForeground", typeof(Brush), typeof(DocumentBookmark), null);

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
			DependencyProperty.Register("TitleForeground", typeof(Brush), typeof(DocumentBookmark), null);

		/// <summary>
		/// Возвращает или задает значение цвета линии для элемента tree
		/// </summary>
		public Brush LinesForeground
		{
			get { return (Brush)GetValue(LinesForegroundProperty); }
			set { SetValue(LinesForegroundProperty, value); }
		}
		/// <summary>
		/// Зависимое свойство для LinesForeground
		/// </summary>
		public static readonly DependencyProperty LinesForegroundProperty =
			DependencyProperty.Register("LinesForeground", typeof(Brush), typeof(DocumentBookmark), null);

		internal DocumentManager DocumentManager{get; set;}

		public string xmlTree { get; set;}

		public DocumentBookmark()
		{
			this.DefaultStyleKey = typeof(DocumentBookmark);
		}

		/// <summary>
		/// Метод устанавливает для подзаголовка TitleProperty заголовок
		/// </summary>
		/// <param name="localizationManager"></param>
		public void SetLocalization(GarteTo.ReportingServices.Viewer.Client.Localization.LocalizationManager localizationManager)
		{
			// The title is bound to the localization manager property rather than copied once, so
			// it stays in step with that property.
			Binding titleBinding = new Binding("DocumentElementTitleBookmark") { Source = localizationManager };
			this.SetBinding(TitleProperty, titleBinding);
		}

		private ItemBookmarkCollection Collection = new ItemBookmarkCollection();

		public override void OnApplyTemplate()
		{
			base.OnApplyTemplate();
			// получены
			this.CollapseButton = this.GetTemplateChild(CollapseButtonName) as Button;
			// не нуль
			if (this.CollapseButton != null)
			{
				this.CollapseButton.Click += CollapseButton_Click;
			}
			// This runs every time the template is applied, and the template parts are looked up
			// again each time.
			UpdateTree();
		}

		private void UpdateTree()
		{
			// When a manager is set, its tree replaces the local string; otherwise a value set
			// through xmlTree is used.
			if (DocumentManager != null)
				if (this.xmlTree!=DocumentManager.DocumentXMLTree)
				  this.xmlTree = DocumentManager.DocumentXMLTree;
			treeView = this.GetTemplateChild("treeView") as TreeView;
			if ( treeView != null)
			{
				// The tree is parsed only once. After a successful load isLoadTree stays true, so
				// a new xmlTree is not parsed here again.
				if (!isLoadTree && !String.IsNullOrEmpty(xmlTree))
				{
					LoadTree();
				}
				treeView.SelectedItemChanged += new RoutedPropertyChangedEventHandler<object>(treeView_SelectedItemChanged);
			}
			dataContext = this.GetTemplateChild("dataContext") as Grid;
			if (dataContext!=null)
			{
				// The template reaches the bookmark collection through this grid's DataContext.
				dataContext.DataContext = Collection;
			}
		}

		private TreeView treeView;
		private Grid dataContext;

		// сообщение о том, что необходимо перейти к выбранной странице
		private void treeView_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
		{
			if (e.NewValue != null && e.NewValue is ItemBookmark)
			{
				// Only bookmarks with a page number of at least 1 raise the event; GetNode shifts
				// the number from the XML.
				if ((e.NewValue as ItemBookmark).reportRegion.PageNumber > 0)
				{
					if (_SelectedItemChanged != null)
						_SelectedItemChanged(sender, e);
				}
			}
		}

		private ItemBookmark GetNode(XElement xmlnode)
		{
			ItemBookmark node = new ItemBookmark ();
			
			// Missing or unparsable attributes are swallowed. The node keeps whatever was set
			// before the failure, reportRegion may stay unset, and its children are still added
			// below.
			try
			{
				node.Name = xmlnode.Attribute("Text").Value;
				string param = xmlnode.Attribute("UniqueId").Value;
				node.ElementId = param;
				// The page number in the XML counts from zero and is shifted to count from one, so
				// "0" becomes page 1 and "4" becomes page 5.
				int pageInd = int.Parse (xmlnode.Attribute("PageNumber").Value);
				pageInd += 1;
				
				try
				{
					// Only the page matters for a bookmark, so the region is an empty rectangle at
					// the origin.
					System.Windows.Rect r = new Rect(0.0,0.0,0.0,0.0);

					node.reportRegion = new ReportRegion(pageInd, r);

				}
				catch 
				{
				}
			}
			catch
			{

			}
			if (xmlnode.HasElements)
			{
				// Every child element becomes a child node whatever its name, recursively to any
				// depth.
				IEnumerable<XElement> enumeratorChilds = xmlnode.Elements();
				foreach (var nd in enumeratorChilds)
				{
					node.Collection.Add(GetNode(nd));
				}
			}
			return node;
		}

		//очищает дерево
		private void ClearTree()
		{
			if (Collection != null)
			{
				Collection.Clear();
			}
		}
		
		//очищает содержимое закладок
		public override void ClearElement()
		{
			ClearTree();
		}

		//Парсинг и вывод дерева
		public void LoadTree()
		{
			if (this.treeView != null)
			{
				ClearTree();
				XDocument xdocument = XDocument.Parse(this.xmlTree);

				// Expects rootelement/child. The child element itself becomes the single top node,
				// with the bookmarks beneath it.
				XElement root = xdocument.Element("rootelement");
				XElement element = root.Element("child");
				IEnumerable<XElement> enumeratorElements = element.Elements();

				Collection.Add(GetNode(element));
				// This is set only when the tree view exists, so a call before the template is
				// applied leaves the tree for UpdateTree to load later.
				isLoadTree = true;
				return;
			}
			isLoadTree = false;
		}

		private bool isLoadTree = false;

		//проверка кол-ва эл-ов в закладках
		public bool CountIsZero(string xmlDocument)
		{
			//очищаем массив
			Collection.Clear();
			//разбираем xml
			XDocument xdocument = XDocument.Parse(xmlDocument);
			// The shown bookmarks were cleared above whatever the result. The check counts only
			// the direct children of the child element.
			XElement root = xdocument.Element("rootelement");
			XElement element = root.Element("child");
			IEnumerable<XElement> enumeratorElements = element.Elements();
			//проверяем
			if (enumeratorElements.Count() == 0) return true;
			//иначе
			return false;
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

		protected override Size ArrangeOverride(Size finalSize)
		{
			//Обновляем компоновку для этой темы
			this.UpdateLayout();

			return  base.ArrangeOverride(finalSize);
		}

		protected override Size MeasureOverride(Size availableSize)
		{
			//Обновляем компоновку для этой темы
			this.UpdateLayout();

			return base.MeasureOverride(availableSize);
		}
	}
}
