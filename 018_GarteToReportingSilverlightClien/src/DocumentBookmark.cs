/*
 * Side panel that shows a report's bookmark tree. The XML string in xmlTree is parsed into nested
 * ItemBookmark nodes held in Collection, and the template's "dataContext" grid uses that
 * collection as its data context. LoadTree builds the tree, either when called directly or from
 * OnApplyTemplate once the "treeView" part exists, and isLoadTree records whether it succeeded.
 * Selecting a bookmark that carries a page region is forwarded through SelectedItemChanged.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Xml.Linq;

namespace GarteTo.Reporting.Silverlight.Client
{
    public class DocumentBookmark : NavigationDocumentElement
    {
        #region fields

        private TreeView treeView;
        private Grid dataContext;
        /// <summary>
        /// True only when LoadTree ran while the template's tree view was present. A call made
        /// before the template was applied leaves it false, so OnApplyTemplate loads the tree
        /// later.
        /// </summary>
        private bool isLoadTree;

        public string xmlTree { get; set; }

        private ItemBookmarkCollection Collection = new ItemBookmarkCollection();

        #endregion

        #region Events

        public event RoutedPropertyChangedEventHandler<object> SelectedItemChanged;

        #endregion

        #region Constructors

        public DocumentBookmark()
        {
            DefaultStyleKey = typeof(DocumentBookmark);
        }

        public void SetLocalization(Localization.LocalizationManager localizationManager)
        {
            var title = new System.Windows.Data.Binding("DocumentElementTitleBookmark") { Source = localizationManager };
            SetBinding(TitleProperty, title);
        }
        #endregion

        #region override methods

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();  

            CollapseButton = GetTemplateChild(CollapseButtonName) as Button;
            if (CollapseButton != null)
                CollapseButton.Click +=new RoutedEventHandler(CollapseButton_Click);

            treeView = GetTemplateChild("treeView") as TreeView;
            if (treeView != null)
            {
                // Covers an xmlTree assigned before the template was applied. A tree that is
                // already loaded is not parsed again.
                if (!isLoadTree && !string.IsNullOrEmpty(xmlTree))
                    LoadTree();

                treeView.SelectedItemChanged += new RoutedPropertyChangedEventHandler<object>(treeView_SelectedItemChanged);
            }

            dataContext = GetTemplateChild("dataContext") as Grid;
            if (dataContext != null)
                dataContext.DataContext = Collection;
        }

        private void treeView_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // Only ItemBookmark selections whose region page number is above 0 are forwarded, with
            // the tree view as sender.
            if ((e.NewValue != null) && (e.NewValue is ItemBookmark) && ((e.NewValue as ItemBookmark).reportRegion.PageNumber > 0))
            {
                if (SelectedItemChanged != null)
                    SelectedItemChanged(sender, e);
            }
        }

        /// <summary>
        /// Builds one bookmark from an element and, recursively, from each of its child elements.
        /// The page attribute is zero-based and becomes one-based. For example, PageNumber "0", X
        /// "10", Y "20", Width "100" and Height "15" give ReportRegion(1, Rect(10, 20, 100, 15)). A
        /// negative page, or any value that fails to parse under the invariant culture, leaves
        /// reportRegion as ItemBookmark sets it, but the children are still read.
        /// </summary>
        private ItemBookmark GetNode(XElement xmlnode)
        {
            ItemBookmark node = new ItemBookmark();
            node.Name = xmlnode.Attribute("Text").Value;
            var svalue = xmlnode.Attribute("PageNumber").Value;
            int pageValue;
            double XValue, YValue, WidthValue, HeightValue;
            if (int.TryParse(svalue, NumberStyles.Integer, CultureInfo.InvariantCulture, out pageValue) && pageValue > -1)
            {
                pageValue = pageValue + 1;
                svalue = xmlnode.Attribute("X").Value;
                if (double.TryParse(svalue, NumberStyles.Float, CultureInfo.InvariantCulture, out XValue))
                {
                    svalue = xmlnode.Attribute("Y").Value;
                    if (double.TryParse(svalue, NumberStyles.Float, CultureInfo.InvariantCulture, out YValue))
                    {
                        svalue = xmlnode.Attribute("Width").Value;
                        if (double.TryParse(svalue, NumberStyles.Float, CultureInfo.InvariantCulture, out WidthValue))
                        {
                            svalue = xmlnode.Attribute("Height").Value;
                            if (double.TryParse(svalue, NumberStyles.Float, CultureInfo.InvariantCulture, out HeightValue))
                            {
                                node.reportRegion = new ReportRegion(pageValue, new System.Windows.Rect(XValue, YValue, WidthValue, HeightValue));
                            }
                        }
                    }
                }

            }
            if (xmlnode.HasElements)
            {
                foreach (XElement childnode in xmlnode.Elements())
                {
                    node.Collection.Add(GetNode(childnode));
                }
            }
            return node;
        }

        /// <summary>
        /// Replaces the root bookmarks with the elements under rootelement/child. Without a tree
        /// view it parses nothing and leaves isLoadTree false.
        /// </summary>
        public void LoadTree()
        {
            if (treeView != null)
            {
                Collection.Clear();

                XDocument xdoc = XDocument.Parse(xmlTree);
                XElement xelemRoot = xdoc.Element("rootelement");
                XElement xelemChild = xelemRoot.Element("child");
                IEnumerable<XElement> xelements = xelemChild.Elements();
                foreach (XElement xelem in xelements)
                {
                    Collection.Add(GetNode(xelem));
                }
                isLoadTree = true;
            }
            else
                isLoadTree = false;
        }

        /// <summary>
        /// Reports whether the given XML has no bookmark elements under rootelement/child. It also
        /// empties Collection without reloading it and leaves isLoadTree unchanged.
        /// </summary>
        public bool CountIsZero(string xmlDocument)
        {
            Collection.Clear();

            XDocument xdoc = XDocument.Parse(xmlDocument);
            XElement xelemRoot = xdoc.Element("rootelement");
            XElement xelemChild = xelemRoot.Element("child");
            IEnumerable<XElement> xelements = xelemChild.Elements();
            if (xelements.Count() == 0)
                return true;
            return false;
        }

        private void CollapseButton_Click(object sender, RoutedEventArgs e)
        {
            OnCollapse(this, e);
        }
        protected override Size ArrangeOverride(Size finalSize)
        {
            // Runs a full layout update before the base arrange, as MeasureOverride does before
            // the base measure.
            UpdateLayout();
            return base.ArrangeOverride(finalSize);
        }
        protected override Size MeasureOverride(Size availableSize)
        {
            UpdateLayout();
            return base.MeasureOverride(availableSize);
        }
        #endregion
    }
}
