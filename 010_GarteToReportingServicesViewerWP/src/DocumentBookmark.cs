/*
 * Shows a report's document map as a tree of bookmarks and passes on the user's choice of a
 * bookmark that points to a page. The XML map comes from DocumentManager.DocumentXMLTree or
 * xmlTree. LoadTree parses it into ItemBookmark nodes through the recursive GetNode and stores
 * them in Collection, which becomes the DataContext of the template's dataContext Grid. Loading
 * needs the template's treeView part, so it runs from OnApplyTemplate through UpdateTree, or later
 * through a direct call to LoadTree. Selecting a node raises SelectedItemChanged only when that
 * bookmark's page number is above zero.
 */
using GarteTo.ReportingServices.Viewer.WPF.Localization;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace GarteTo.ReportingServices.Viewer.WPF
{
    /// <summary>
    /// Declares the collapse button the template is expected to supply. OnApplyTemplate still works
    /// when the button is absent.
    /// </summary>
    [TemplatePart(Name = CollapseButtonName, Type = typeof(Button))]
    public class DocumentBookmark : NavigationDocumentElement
    {
        /// <summary>
        /// The four brush properties are registered without metadata, so they read null until a
        /// style or caller sets them. This class does not read them itself.
        /// </summary>
        public static readonly DependencyProperty TreeBackgroundProperty =
            DependencyProperty.Register(
                "TreeBackground",
                typeof(Brush),
                typeof(DocumentBookmark),
                null);

        public static readonly DependencyProperty TreeForegroundProperty =
            DependencyProperty.Register(
                "TreeForeground",
                typeof(Brush),
                typeof(DocumentBookmark),
                null);

        public static readonly DependencyProperty TitleForegroundProperty =
            DependencyProperty.Register(
                "TitleForeground",
                typeof(Brush),
                typeof(DocumentBookmark),
                null);

        public static readonly DependencyProperty LinesForegroundProperty =
            DependencyProperty.Register(
                "LinesForeground",
                typeof(Brush),
                typeof(DocumentBookmark),
                null);

        /// <summary>
        /// Выбрана ли метка
        /// </summary>
        public event RoutedPropertyChangedEventHandler<object> SelectedItemChanged;

        /// <summary>
        /// Gets or sets the document manager
        /// </summary>
        internal DocumentManager DocumentManager { get; set; }

        /// <summary>
        /// Структура из которой можно получить документальную схему документа.
        /// </summary>
        public string xmlTree { get; set; }

        public Brush TreeBackground
        {
            get { return (Brush)GetValue(TreeBackgroundProperty); }
            set { SetValue(TreeBackgroundProperty, value); }
        }

        public Brush TreeForeground
        {
            get { return (Brush)GetValue(TreeForegroundProperty); }
            set { SetValue(TreeForegroundProperty, value); }
        }

        public Brush TitleForeground
        {
            get { return (Brush)GetValue(TitleForegroundProperty); }
            set { SetValue(TitleForegroundProperty, value); }
        }

        public Brush LinesForeground
        {
            get { return (Brush)GetValue(LinesForegroundProperty); }
            set { SetValue(LinesForegroundProperty, value); }
        }

        System.Windows.Controls.TreeView treeView;
        System.Windows.Controls.Grid dataContext;
        /// <summary>
        /// Set to true once LoadTree has filled Collection while treeView existed. UpdateTree
        /// checks it to skip a second load.
        /// </summary>
        bool isLoadTree;
        /// <summary>
        /// This is the root list of the tree. LoadTree adds one node to it, while ClearTree and
        /// CountIsZero empty it.
        /// </summary>
        ItemBookmarkCollection Collection = new ItemBookmarkCollection();

        public DocumentBookmark()
        {
            this.DefaultStyleKey = typeof(DocumentBookmark);
        }

        public void SetLocalization(LocalizationManager localizationManager)
        {
            // Binds Title to the manager's DocumentElementTitleBookmark property rather than
            // assigning a fixed string.
            System.Windows.Data.Binding titleBinding = new System.Windows.Data.Binding("DocumentElementTitleBookmark");
            titleBinding.Source = localizationManager;
            this.SetBinding(NavigationDocumentElement.TitleProperty, titleBinding);
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // The `as` cast yields null when the template has no such Button, and in that case no
            // click handler is attached.
            CollapseButton = (GetTemplateChild(CollapseButtonName) as Button);
            if (CollapseButton != null)
            {
                CollapseButton.Click += CollapseButton_Click;
            }

            UpdateTree();
        }

        private void UpdateTree()
        {
            // Takes the map from the manager whenever one is set. Because isLoadTree stays true
            // after the first load, a changed map is only shown after LoadTree is called again.
            if (DocumentManager != null && xmlTree != DocumentManager.DocumentXMLTree)
            {
                xmlTree = DocumentManager.DocumentXMLTree;
            }

            treeView = this.GetTemplateChild("treeView") as System.Windows.Controls.TreeView;
            if (treeView != null)
            {
                // An empty or null map leaves the tree empty and isLoadTree false, so a later
                // UpdateTree can still load it.
                if (!isLoadTree && !String.IsNullOrEmpty(xmlTree))
                {
                    LoadTree();
                }
                treeView.SelectedItemChanged += treeView_SelectedItemChanged;
            }

            dataContext = this.GetTemplateChild("dataContext") as System.Windows.Controls.Grid;
            if (dataContext != null)
            {
                // Bindings inside that Grid resolve against the bookmark collection.
                dataContext.DataContext = Collection;
            } 
        }

        private void treeView_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (e.NewValue != null && e.NewValue is ItemBookmark)
            {
                // Only bookmarks that carry a page above zero are forwarded, with the tree's
                // original sender and event args.
                if ((e.NewValue as ItemBookmark).reportRegion.PageNumber > 0 && SelectedItemChanged != null)
                {
                    SelectedItemChanged(sender, e);
                }
            }
        }

        //Рекурсивный метод к считывания xml
        private ItemBookmark GetNode(System.Xml.Linq.XElement xmlnode)
        {
            ItemBookmark bookmark = new ItemBookmark();
            try
            {
                // A missing attribute or a non-integer PageNumber throws here. The catch swallows
                // it, so the remaining properties keep their defaults (empty strings and a null
                // reportRegion), and the children below are still read.
                bookmark.Name = xmlnode.Attribute("Text").Value;
                bookmark.ElementId = xmlnode.Attribute("UniqueId").Value;
                // The attribute is shifted by one. For example, PageNumber "0" becomes page 1,
                // which passes the > 0 check in treeView_SelectedItemChanged.
                var pageindex = Int32.Parse(xmlnode.Attribute("PageNumber").Value) + 1;

                try
                {
                    // The region is an empty rectangle at the origin, so it carries only the page
                    // number.
                    Rect rect = new Rect(0, 0, 0, 0);
                    bookmark.reportRegion = new ReportRegion(pageindex, rect);
                }
                catch
                { 
                }
            }
            catch
            { 
            }

            // Each child XML element becomes a child bookmark, so the bookmark tree mirrors the
            // XML nesting to any depth.
            if (xmlnode.HasElements)
            {
                foreach (var node in xmlnode.Elements())
                {
                    bookmark.Collection.Add(GetNode(node));
                }
            }

            return bookmark;
        }

        /// <summary>
        /// Очистка документальной схемы документа.
        /// </summary>
        private void ClearTree()
        {
            if(Collection != null)
            {
                Collection.Clear();
            }
        }

        public override void ClearElement()
        {
            ClearTree();
        }

        /// <summary>
        ///Считывание данных xml для построения документальной схемы документа. 
        /// </summary>
        public void LoadTree()
        {
            if (treeView != null)
            {
                ClearTree();
                // Parse throws on malformed XML, and nothing here catches it. The text is expected
                // to hold a rootelement element with a child element inside.
                System.Xml.Linq.XDocument xml = System.Xml.Linq.XDocument.Parse(xmlTree);
                var root = xml.Element("rootelement");
                var child = root.Element("child");
                var childElements = child.Elements();

                // Only the child element itself is added to the root list. Its sub-elements end up
                // in that node's nested Collection.
                Collection.Add(GetNode(child));

                isLoadTree = true;                
            }
            else
            {
                // Without the template's treeView nothing is parsed, and the flag stays false so
                // UpdateTree can load the map later.
                isLoadTree = false;
            }
            
        }

        /// <summary>
        /// Проверка количества сложных документов
        /// </summary>
        public bool CountIsZero(string xmlDocument)
        {
            // The shown tree is emptied before the check, whatever the result turns out to be.
            Collection.Clear();
            System.Xml.Linq.XDocument xml = System.Xml.Linq.XDocument.Parse(xmlDocument);
            var root = xml.Element("rootelement");
            var child = root.Element("child");
            var childElements = child.Elements();

            // Returns true when the child element under rootelement has no sub-elements. For
            // example, "<rootelement><child/></rootelement>" gives true.
            if (childElements.Count() == 0)
            {
                return true;
            }

            return false;
        }

        void CollapseButton_Click(object sender, RoutedEventArgs e)
        {
            // Hands the click to OnCollapse, with this control as the sender.
            OnCollapse(this, e);
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            this.UpdateLayout();
            return base.ArrangeOverride(finalSize);
        }

        protected override Size MeasureOverride(Size availableSize)
        {
            this.UpdateLayout();
            return base.MeasureOverride(availableSize);
        }
    }
}
