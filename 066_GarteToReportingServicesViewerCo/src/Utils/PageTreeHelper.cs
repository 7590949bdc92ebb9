/*
 * Walks a WPF element tree to collect every Image or TileCanvas in it, and splits a URL-like
 * string into its id and resourceId query values. Each public collector creates an empty list and
 * hands it to a private recursive overload that fills it depth-first in child order. The walk
 * descends only through Panel children: a matching element is added without looking inside it, and
 * any other element type ends that branch. A null root yields an empty list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using GarteTo.ReportingServices.Viewer.Core.Extenders;

namespace GarteTo.ReportingServices.Viewer.Core.Utils
{
    public static class PageTreeHelper
    {
        private static void CollectImages(UIElement root, List<Image> imageList)
        {
            if (root == null)
                return;

            // Because an Image is added without recursing further, nothing nested below a match is
            // ever reached.
            if (root is Image)
            {
                imageList.Add(root as Image);
            }
            else if (root is Panel) //collecting children
            {
                var panel = root as Panel;
                // An empty panel adds nothing and ends this branch.
                if (panel.Children != null && panel.Children.Count > 0)
                {
                    foreach (UIElement child in panel.Children)
                    {
                        CollectImages(child, imageList);
                    }
                }
            }
        }

        /// <summary>
        /// Collects all images from the uiElement
        /// </summary>
        public static List<Image> CollectImages(UIElement root)
        {
            var imageList = new List<Image>();
            CollectImages(root, imageList);
            return imageList;
        }

        /// <summary>
        /// Collects all tile canvases from the uiElement
        /// </summary>
        public static List<TileCanvas> CollectTileCanvases(UIElement root)
        {
            var canvasList = new List<TileCanvas>();
            CollectCanvas(root, canvasList);
            return canvasList;
        }

        private static void CollectCanvas(UIElement root, List<TileCanvas> canvasList)
        {
            if (root == null)
                return;

            // Same walk as for images, but matching TileCanvas; if TileCanvas derives from Panel,
            // this check runs first, so its own children are never searched.
            if (root is TileCanvas)
            {
                canvasList.Add(root as TileCanvas);
            }
            else if (root is Panel) //collecting children
            {
                var panel = root as Panel;
                if (panel.Children != null && panel.Children.Count > 0)
                {
                    foreach (UIElement child in panel.Children)
                    {
                        CollectCanvas(child, canvasList);
                    }
                }
            }
        }

        public static IDSet ExtractIDs(string str)
        {
            // Only the literal "?id=" is searched, so the id must be the first query parameter; an
            // id written as "&id=" is not matched here.
            var idStart = str.IndexOf("?id=") + "?id=".Length;
            var resourceIdStart = str.IndexOf("resourceId=") + "resourceId=".Length;
            // The id value must be followed by "&"; otherwise idEnd is -1 and Substring throws.
            var idEnd = str.IndexOf("&", idStart);
            var resourceIdEnd = str.IndexOf("&", resourceIdStart);

            // Trace for "page?id=5&resourceId=7": idStart points at "5" and idEnd at the following
            // "&", so id is "5".
            var id = str.Substring(idStart, idEnd - idStart);
            var resourceId = string.Empty;
            // When resourceId is the last parameter, no "&" follows it and the value runs to the
            // end of the string, giving "7" in the trace above.
            if (resourceIdEnd != -1)
                resourceId = str.Substring(resourceIdStart, resourceIdEnd - resourceIdStart);
            else
                resourceId = str.Substring(resourceIdStart, str.Length - resourceIdStart);

            return new IDSet(id, resourceId);
        }

        /// <summary>
        /// Plain pair of the two parsed values, document id first and resource id second.
        /// </summary>
        public class IDSet
        {
            public string DocumentID { get; set; }
            public string ResourceID { get; set; }

            public IDSet(string documentID, string resourceID)
            {
                DocumentID = documentID;
                ResourceID = resourceID;
            }
        }
    }
}
