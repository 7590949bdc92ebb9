using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;
using GarteTo.Reporting.WPF.Localization;
using System.Windows.Data;
using GarteTo.Reporting.WPF.Model;
using System.Globalization;

namespace GarteTo.Reporting.WPF.Controls
{
    /// <summary>
    /// The bookmark list element.
    /// </summary>
    public class DocumentBookmark : NavigationDocumentElement
    {
        private TreeView treeView;
        private Grid dataContext;
        /// <summary>
        /// True only after LoadTree has filled the tree. OnApplyTemplate retries loading while it
        /// is false.
        /// </summary>
        private bool isLoadTree;

        public event RoutedPropertyChangedEventHandler<object> SelectedItemChanged;
        
        /// <summary>
        /// Expected shape is rootelement/child/items. Each item needs Text, PageNumber, X, Y, Width
        /// and Height attributes, and nested items are its child elements.
        /// </summary>
        public string xmlTree { get; set; }

        public DocumentBookmark()
        {
            this.DefaultStyleKey = typeof(DocumentBookmark);
        }

        /// <summary>
        /// A single instance is bound as the DataContext and is cleared and refilled in place,
        /// never replaced.
        /// </summary>
        ItemBookmarkCollection Collection = new ItemBookmarkCollection();


        internal void SetLocalization(LocalizationManager localizationManager)
        {
            // The title follows the localization manager's DocumentElementTitleBookmark value
            // through a binding, not a one-time copy.
            var title = new System.Windows.Data.Binding("DocumentElementTitleBookmark");
            title.Source = localizationManager;
            SetBinding(TitleProperty, title);
        }

        /// <summary>
        /// When overridden in a derived class, is invoked whenever application code
        ///     or internal processes (such as a rebuilding layout pass) call System.Windows.Controls.Control.ApplyTemplate().
        ///     In simplest terms, this means the method is called just before a UI element
        ///     displays in an application. For more information, see Remarks.
        /// </summary>
        /// <remarks>
        /// This member overrides <see cref="M:System.Windows.Controls.Control.OnApplyTemplate"/>.
        /// </remarks>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            this.CollapseButton = this.GetTemplateChild(CollapseButtonName) as Button;
            if (this.CollapseButton != null)
            {
                this.CollapseButton.Click += new RoutedEventHandler(this.CollapseButton_Click);
            }
            treeView = this.GetTemplateChild("treeView") as TreeView;
            if (treeView != null)
            {
                // Covers a tree set before the template existed. There LoadTree found no TreeView
                // and left isLoadTree false.
                if (!isLoadTree && !string.IsNullOrEmpty(xmlTree)) LoadTree();
                treeView.SelectedItemChanged += new RoutedPropertyChangedEventHandler<object>(treeView_SelectedItemChanged);
            }
            dataContext = this.GetTemplateChild("dataContext") as Grid;
            if (dataContext != null)
            {
                dataContext.DataContext = Collection;
            }
        }

        void treeView_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // Forwards only when someone subscribes and the bookmark points to page 1 or later.
            // Other items stay selected and do nothing.
            if (e.NewValue != null 
                && e.NewValue is GarteTo.Reporting.WPF.Model.ItemBookmark 
                && (e.NewValue as GarteTo.Reporting.WPF.Model.ItemBookmark).reportRegion.PageNumber > 0
                && this.SelectedItemChanged != null) 
            { 
                SelectedItemChanged(sender, e);
                var currentContainer = this.GetTreeContainerFromItem(e.NewValue);
                // Clearing the selection lets the same bookmark be chosen again, since the event
                // fires only on change. The follow-up change to null is filtered out above.
                if (currentContainer != null) currentContainer.IsSelected = false;
            }
        }

        private TreeViewItem GetTreeContainerFromItem(object value)
        {
            // Top-level items belong to the tree's generator. Nested ones are found through their
            // parent's generator below.
            var currentContainer = (TreeViewItem)this.treeView.ItemContainerGenerator.ContainerFromItem(value);
            if (currentContainer != null)
                return currentContainer;
            return GetTreeContainerFromItem(this.treeView.ItemContainerGenerator, this.treeView.Items, value);
        }
        private TreeViewItem GetTreeContainerFromItem(
            ItemContainerGenerator itemContainerGenerator,
            ItemCollection collection,
            object value)
        {
            foreach (var item in collection)
            {
                var container = itemContainerGenerator.ContainerFromItem(item);
                // The search stops at the first item without a realised container. Later items and
                // collapsed or virtualised branches return null.
                if (container == null)
                    return null;
                var itemContainer = (TreeViewItem)container;

                var subContainer = (TreeViewItem)itemContainer.ItemContainerGenerator.ContainerFromItem(value);
                if (subContainer != null)
                    return subContainer;

                subContainer = GetTreeContainerFromItem(
                    itemContainer.ItemContainerGenerator,
                    itemContainer.Items,
                    value);
                if (subContainer != null)
                    return subContainer;
            }
            return null;
        }

        private GarteTo.Reporting.WPF.Model.ItemBookmark GetNode(XElement xmlnode)
        {
            var node = new GarteTo.Reporting.WPF.Model.ItemBookmark();

            // Text, PageNumber, X, Y, Width and Height must all be present. A missing attribute
            // throws NullReferenceException on .Value.
            node.Name = xmlnode.Attribute("Text").Value;

            int numPage;
            // PageNumber in the XML is zero-based and is stored one-based, so "0" becomes page 1.
            // A negative or unparsable value leaves reportRegion unset.
            if (Int32.TryParse(xmlnode.Attribute("PageNumber").Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out numPage) && numPage > -1)
            {
                numPage++;
                double x, y, width, height;
                // All four values must parse in invariant culture, such as "12.5". If one fails
                // there is no region, even with a valid page.
                if (Double.TryParse(xmlnode.Attribute("X").Value, NumberStyles.Float, CultureInfo.InvariantCulture, out x) &&
                    Double.TryParse(xmlnode.Attribute("Y").Value, NumberStyles.Float, CultureInfo.InvariantCulture, out y) &&
                    Double.TryParse(xmlnode.Attribute("Width").Value, NumberStyles.Float, CultureInfo.InvariantCulture, out width) &&
                    Double.TryParse(xmlnode.Attribute("Height").Value, NumberStyles.Float, CultureInfo.InvariantCulture, out height))
                {
                    node.reportRegion = new GarteTo.Reporting.WPF.Model.ReportRegion(numPage, new System.Windows.Rect(x, y, width, height));
                }
            }

            // Recursion depth equals the XML nesting depth.
            if (xmlnode.HasElements)
            {
                foreach (var child in xmlnode.Elements())
                {
                    node.Collection.Add(GetNode(child));
                }
            }

            return node;
        }

        public void LoadTree()
        {
            if (treeView != null)
            {
                // Cleared before parsing, so malformed XML or a missing rootelement or child
                // element throws and leaves the list empty.
                Collection.Clear();
                var xmlDocument = XDocument.Parse(xmlTree);
                var xRoot = xmlDocument.Element("rootelement");
                // Only the first "child" element is read. Its direct children become the top-level
                // bookmarks.
                var xNode = xRoot.Element("child");
                var foundElements = xNode.Elements();
                foreach (var xmlnode in foundElements)
                {
                    Collection.Add(GetNode(xmlnode));
                }
                isLoadTree = true;
            }
            else isLoadTree = false;
        }

        /// <summary>
        /// Clears the displayed bookmarks even when it returns false, and does not reload them. A
        /// missing rootelement or child element throws.
        /// </summary>
        public bool CountIsZero(string xmlDocument)
        {
            Collection.Clear();
               
            var xmlDoc = XDocument.Parse(xmlDocument);
            var xRoot = xmlDoc.Element("rootelement");
            var xNode = xRoot.Element("child");
            var foundElements = xNode.Elements();
            // True only when the "child" element has no child elements.
            if (foundElements.Count() == 0)
                return true;

            return false;
        }

        private void CollapseButton_Click(object sender, RoutedEventArgs e)
        {
            this.OnCollapse(this, e);
        }

        /// <summary>
        /// When implemented in a derived class, re-positions and resizes child elements.
        /// Content-specific layout classes should override this method to position child
        /// elements in accordance with that content, and return the actual size that they
        /// used. This method is called by levels above it in the layout structure to
        /// arrange the content within a window or other container. When overriding, call
        /// this base implementation method if explicitly implementing a layout system or
        /// customizing measuring.
        /// </summary>
        /// <param name="finalSize">The final area within a parent that this object should use to arrange itself.
        /// 
        /// </param>
        /// <returns>
        /// The actual size that is used after the element is arranged in layout.
        /// </returns>
        protected override Size ArrangeOverride(Size finalSize)
        {
            this.UpdateLayout();
            return base.ArrangeOverride(finalSize);
        }

        /// <summary>
        /// Updates the System.Windows.UIElement.DesiredSize of a System.Windows.UIElement.
        /// Parent elements call this method from their own System.Windows.UIElement.MeasureOverride(System.Windows.Size)
        /// implementations to form a recursive layout update. In simplest terms, this
        /// method allows a call for a layout update.
        /// </summary>
        /// <param name="availableSize">The available size that the parent element can give to the child elements.</param>
        /// <exception cref="T:System.InvalidOperationException">
        /// System.Windows.UIElement.MeasureOverride(System.Windows.Size) implementations
        ///     in derived classes may throw this exception, specifically for Windows Presentation
        ///     Foundation (WPF). Measure implementations call System.Windows.UIElement.Measure(System.Windows.Size)
        ///     on all child elements. As part of this operation they can pass their own logic
        ///     exception forward if one is encountered.
        /// </exception>
        protected override Size MeasureOverride(Size availableSize)
        {
            this.UpdateLayout();
            return base.MeasureOverride(availableSize);
        }
    }
}
