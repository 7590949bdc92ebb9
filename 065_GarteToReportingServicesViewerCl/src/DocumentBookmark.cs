/*
 * NavigationDocumentElement is a templated panel base with a bound Title, an IsCollapse flag and a
 * Collapse event. DocumentBookmark shows a report's document map as a tree. It takes XML from
 * DocumentManager.DocumentXMLTree, reads rootelement/child, and turns that element and its
 * descendants recursively into ItemBookmark nodes. Each node carries a name, a unique id and a
 * page number shifted to one-based. The nodes fill one long-lived collection that a template Grid
 * uses as its DataContext. Selecting a node whose page is above zero raises SelectedItemChanged
 * for the owner to navigate.
 */
namespace GarteTo.ReportingServices.Viewer.Client
{
    using System;
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Media;
    using GarteTo.ReportingServices.Viewer.Client.Localization;
    using System.Xml.Linq;
    using System.Linq;

    public class NavigationDocumentElement : Control
    {
        #region Свойства зависимостей

        /// <summary>
        /// Определяет свойство Title. 
        /// </summary>
        public static readonly DependencyProperty TitleProperty = DependencyProperty.Register("Title", typeof(String), typeof(NavigationDocumentElement), null);

        /// <summary>
        /// Определяет свойство IsCollapse. 
        /// </summary>
        public static readonly DependencyProperty IsCollapseProperty = DependencyProperty.Register("IsCollapse", typeof(Boolean), typeof(NavigationDocumentElement), null);

        #endregion

        /// <summary>
        /// Template part name; subclasses look it up in their OnApplyTemplate.
        /// </summary>
        protected const string CollapseButtonName = "CollapseButton";

        #region Поля

        /// <summary>
        /// Stays null in the base class; a subclass assigns it from its template and hooks Click.
        /// </summary>
        protected Button CollapseButton;

        #endregion

        #region Свойства

        public String Title
        {
            get { return (String)GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }

        public Boolean IsCollapse
        {
            get { return (Boolean)GetValue(IsCollapseProperty); }
            set { SetValue(IsCollapseProperty, value); }
        }

        #endregion

        #region Call-back методы

        /// <summary>
        /// Re-raises with the sender it is given. Without subscribers it does nothing.
        /// </summary>
        protected void OnCollapse(object sender, RoutedEventArgs e)
        {
            if (Collapse != null)
            {
                Collapse(sender, e);
            }
        }

        #endregion

        #region События

        public event EventHandler Collapse;

        #endregion

        #region Methods

        /// <summary>
        /// Hook for clearing panel content; the base does nothing and DocumentBookmark empties its
        /// tree.
        /// </summary>
        public virtual void ClearElement()
        {
        }

        #endregion
    }

    public class DocumentBookmark : NavigationDocumentElement
    {

        #region Свойства зависимостей

        /// <summary>
        /// Определяет свойство TreeBackground. 
        /// </summary>
        public static readonly DependencyProperty TreeBackgroundProperty = DependencyProperty.Register("TreeBackground", typeof(Brush), typeof(DocumentBookmark), null);

        /// <summary>
        /// Определяет свойство TreeForeground. 
        /// </summary>
        public static readonly DependencyProperty TreeForegroundProperty = DependencyProperty.Register("TreeForeground", typeof(Brush), typeof(DocumentBookmark), null);

        /// <summary>
        /// Определяет свойство TitleForeground. 
        /// </summary>
        public static readonly DependencyProperty TitleForegroundProperty = DependencyProperty.Register("TitleForeground", typeof(Brush), typeof(DocumentBookmark), null);

        /// <summary>
        /// Определяет свойство LinesForeground. 
        /// </summary>
        public static readonly DependencyProperty LinesForegroundProperty = DependencyProperty.Register("LinesForeground", typeof(Brush), typeof(DocumentBookmark), null);

        #endregion

        /// <summary>
        /// Backing delegate for the explicit event accessors. It is invoked only from
        /// treeView_SelectedItemChanged.
        /// </summary>
        private RoutedPropertyChangedEventHandler<object> eventSelectedItemChanged;


        #region События
        public event RoutedPropertyChangedEventHandler<object> SelectedItemChanged
        {
            add { eventSelectedItemChanged += value; }
            remove { eventSelectedItemChanged -= value; }
        }

        #endregion

        #region Properties

        internal DocumentManager DocumentManager
        {
            get;
            set;
        }

        #endregion
        #region Поля

        private TreeView treeView;
        private Grid dataContext;

        #endregion

        /// <summary>
        /// Raw document-map XML; UpdateTree refreshes it from DocumentManager whenever the two
        /// differ.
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

        /// <summary>
        /// Always the same instance: it is cleared and refilled, never replaced, so the Grid's
        /// DataContext keeps pointing at the current tree.
        /// </summary>
        private ItemBookmarkCollection Collection = new ItemBookmarkCollection();
        /// <summary>
        /// Set to true after LoadTree fills the tree, and UpdateTree skips reloading while it stays
        /// true.
        /// </summary>
        private bool isLoadTree = false;

        public DocumentBookmark()
        {
            DefaultStyleKey = typeof(DocumentBookmark);
        }

        public void SetLocalization(LocalizationManager localizationManager)
        {
            // Title is bound to, not copied from, the localization manager's
            // DocumentElementTitleBookmark property.
            Binding bind = new Binding("DocumentElementTitleBookmark");
            bind.Source = localizationManager;
            SetBinding(NavigationDocumentElement.TitleProperty, bind);
        }

        #region Methods

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            CollapseButton = GetTemplateChild(CollapseButtonName) as Button;
            if (CollapseButton != null)
            {
                CollapseButton.Click += new RoutedEventHandler(CollapseButton_Click);
            }

            // Each template application refreshes the XML, the tree view reference and the data
            // context.
            UpdateTree();
        }

        private void UpdateTree()
        {
            if ((this.DocumentManager != null) && (this.xmlTree != this.DocumentManager.DocumentXMLTree))
            {
                this.xmlTree = this.DocumentManager.DocumentXMLTree;                
            }

            treeView = GetTemplateChild("treeView") as TreeView;
            if (treeView != null)
            {
                // The tree is built at most once here, and only when XML is available.
                if (!isLoadTree)
                {
                    if (!String.IsNullOrEmpty(this.xmlTree))
                    {
                        LoadTree();   
                    }
                }

                treeView.SelectedItemChanged += new RoutedPropertyChangedEventHandler<object>(treeView_SelectedItemChanged);
            }

            dataContext = GetTemplateChild("dataContext") as Grid;
            if (dataContext != null)
            {
                // The Grid in the template shows Collection through its DataContext.
                dataContext.DataContext = Collection;
            }
        }

        private void treeView_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if ((e.NewValue != null) && (e.NewValue is ItemBookmark))
            {
                // Nodes with a page of zero or less are not passed on. Because GetNode adds one to
                // the parsed PageNumber, an XML value of 0 becomes page 1 and is reported.
                if (((ItemBookmark)e.NewValue).reportRegion.PageNumber > 0)
                {
                    if (eventSelectedItemChanged != null)
                    {
                        eventSelectedItemChanged(sender, e);      
                    }
                }
            }
            return;
        }

        /// <summary>
        /// Any attribute that is missing or unparsable aborts the rest of that node's fields, and
        /// the error is swallowed. Child elements are still converted, so the tree shape always
        /// follows the XML.
        /// </summary>
        private ItemBookmark GetNode(XElement xmlnode)
        {
            ItemBookmark node = new ItemBookmark();
            try
            {
                node.Name = xmlnode.Attribute("Text").Value;
                node.ElementId = xmlnode.Attribute("UniqueId").Value;

                // For example, PageNumber="4" yields page 5.
                int numberPage = int.Parse(xmlnode.Attribute("PageNumber").Value) + 1;
                try
                {
                    // The region carries only the page; its rectangle is empty.
                    Rect rectBinded = new Rect(0, 0, 0, 0);
                    node.reportRegion = new ReportRegion(numberPage , rectBinded);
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
                // Recursion depth equals the nesting depth of the XML.
                foreach (XElement xn in xmlnode.Elements())
	            {
                    node.Collection.Add(GetNode(xn));
	            }
            }

            return node;
        }

        private void ClearTree()
        {
            if (Collection != null)
            {
                Collection.Clear();
            }
        }

        public override void ClearElement()
        {
            ClearTree();
        }

        /// <summary>
        /// Needs the template's tree view. The XML must contain a rootelement with a child element,
        /// and that child becomes the single top-level node. Everything nested under it becomes the
        /// subtree.
        /// </summary>
        public void LoadTree()
        {
            if (treeView != null)
            {
                Collection.Clear();

                XDocument doc = XDocument.Parse(this.xmlTree);
                XElement root = doc.Element("rootelement");
                XElement child = root.Element("child");
                    IEnumerable<XElement> collection = child.Elements();

                    Collection.Add(GetNode(child));

                isLoadTree = true;
            }
            else
            {
                // Clearing the flag lets a later UpdateTree try again once the tree view exists.
                isLoadTree = false;
            }
        }

        /// <summary>
        /// Clears the displayed tree as a side effect, then parses the given XML. It returns true
        /// when rootelement/child has no sub-elements. For example, an empty child element gives
        /// true, and one with a single nested element gives false.
        /// </summary>
        public Boolean CountIsZero(String xmlDocument)
        {
            Collection.Clear();

            XDocument doc = XDocument.Parse(xmlDocument);
            XElement root = doc.Element("rootelement");
            XElement child = root.Element("child");
            IEnumerable<XElement> collection = child.Elements();

            if (collection.Count() == 0)
            {
                return true;
            }
            return false;
        }

        private void CollapseButton_Click(object sender, RoutedEventArgs e)
        {
            // Sends the panel itself, not the button, as the sender of Collapse.
            OnCollapse(this, e);
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            base.UpdateLayout();

            return base.ArrangeOverride(finalSize);
        }

        protected override Size MeasureOverride(Size availableSize)
        {
            base.UpdateLayout();

            return base.MeasureOverride(availableSize);
        }

        #endregion Methods 

    }
}
