using System;
using System.Collections.Generic;
namespace GarteTo.Reporting.DOM
{
    public class PathComparer
    {
        private class PathItem
        {
            public static bool AreEqual(PathItem path1, PathItem path2)
            {
                // Two nulls count as equal through ReferenceEquals, so paths with no Page compare
                // as the same page.
                return (ReferenceEquals(path1, path2))
                    || path1 != null && path2 != null && path1.TypeName == path2.TypeName && path1.Name == path2.Name
                    && path1.Index == path2.Index && path1.DocumentFullName == path2.DocumentFullName;
            }

            public PathItem(string pathItem)
            {
                Parse(pathItem);
            }

            private void Parse(string pathItem)
            {
                string[] arr = pathItem.Split(new char[] { ':' });
                // Exactly one ':' is required; an item with none or with several throws, and an
                // empty path also throws because Split yields one empty item.
                if (arr.Length != 2)
                    throw new InvalidOperationException(pathItem + " is not a valid path item");
                TypeName = arr[0];
                Name = arr[1];
                Index = -1;

                int pos = Name.IndexOf("[");
                if (pos >= 0)
                {
                    // Takes the digits between '[' and the last character, so "Name[3]" gives 3; a
                    // name that does not end in ']' or holds non-digits there makes Int32.Parse
                    // throw.
                    Index = Int32.Parse(Name.Substring(pos + 1, Name.Length - pos - 2));
                    Name = Name.Substring(0, pos);
                }
            }

            public string TypeName { get; private set; }
            public string Name { get; private set; }
            public int Index { get; private set; }
            public string DocumentFullName { get; set; }
            public bool IsDataBand
            {
                get { return TypeName == typeof(DataBand).Name; }
            }
            public bool IsCrossBand
            {
                get { return TypeName == typeof(CrossBand).Name; }
            }
            public bool IsPage
            {
                get { return TypeName == typeof(Page).Name; }
            }
            public bool IsDocument
            {
                get { return TypeName == typeof(Document).Name; }
            }
        }

        private class PathDescriptor
        {
            private List<PathItem> _items = new List<PathItem>();
            private List<PathItem> _dataBandItems = new List<PathItem>();
            private List<PathItem> _crossBandItems = new List<PathItem>();

            public PathDescriptor(string path)
            {
                Parse(path);
            }

            private void Parse(string path)
            {
                string[] arr = path.Split(new char[] { '|' });
                int pos = 0;
                string documentPath = String.Empty;
                foreach (string item in arr)
                {
                    PathItem pathItem = new PathItem(item);
                    Items.Add(pathItem);
                    if (pathItem.IsCrossBand)
                        CrossBand = pathItem;
                    if (pathItem.IsDataBand)
                        DataBandItems.Add(pathItem);
                    if (pathItem.IsPage)
                        Page = pathItem;
                    if (pathItem.IsDocument)
                        documentPath = path.Substring(0, pos + item.Length);

                    // Items before the first Document item get an empty document name; each later
                    // item carries the most recent Document prefix seen.
                    pathItem.DocumentFullName = documentPath;
                    // Advances past the item and its '|' separator, so Substring above stays
                    // aligned with the original string.
                    pos += item.Length + 1;
                }
            }

            public List<PathItem> Items
            {
                get { return _items; }
            }
            public List<PathItem> DataBandItems
            {
                get { return _dataBandItems; }
            }
            public PathItem CrossBand { get; private set; }
            public PathItem Page { get; private set; }
        }

        /// <summary>
        /// Descriptors are cached by path string and never evicted, so equal path strings always
        /// yield the same instance, which is what the ReferenceEquals shortcuts rely on.
        /// </summary>
        private Dictionary<string, PathDescriptor> _cache = new Dictionary<string, PathDescriptor>();

        private PathDescriptor GetDescriptor(string path)
        {
            PathDescriptor result;
            if (!_cache.TryGetValue(path, out result))
            {
                result = new PathDescriptor(path);
                _cache.Add(path, result);
            }
            return result;
        }

        /// <summary>
        /// Returns true if two object have the same CrossBand.
        /// </summary>
        /// <param name="path1">object path</param>
        /// <param name="path2">object path</param>
        /// <returns> true if two object have the same CrossBand</returns>
        public bool SameCrossBandLine(string path1, string path2)
        {
            PathDescriptor pd1 = GetDescriptor(path1);
            PathDescriptor pd2 = GetDescriptor(path2);
            // Two paths without any CrossBand item are not on the same line unless the strings are
            // identical.
            if (ReferenceEquals(pd1, pd2))
                return true;
            if (pd1.CrossBand == null || pd2.CrossBand == null)
                return false;
            return PathItem.AreEqual(pd1.CrossBand, pd2.CrossBand);
        }

        /// <summary>
        /// Compare that two object have the same parent (...|databand:(.)|self:(.)) irrespective of the order.
        /// </summary>
        /// <param name="path1">object path</param>
        /// <param name="path2">object path</param>
        /// <returns> true if path1.LastDataBand equals path2.LastDataBand</returns>
        public bool SameDataBandLine(string path1, string path2)
        {
            return SameDataBandLine(path1, path2, 0);
        }

        /// <summary>
        /// Compare that two object have the same parent (...|databand:(.)|self:(.)) irrespective
        /// of the order level nesting dataBands.
        /// </summary>
        /// <param name="path1">The first object path.</param>
        /// <param name="path2">The second object path.</param>
        /// <param name="level">Nesting level.</param>
        public bool SameDataBandLine(string path1, string path2, int level)
        {
            PathDescriptor pd1 = GetDescriptor(path1);
            PathDescriptor pd2 = GetDescriptor(path2);
            if (ReferenceEquals(pd1, pd2))
                return true;
            // Paths with no DataBand items at all count as the same line.
            if (pd1.DataBandItems.Count == 0 && pd2.DataBandItems.Count == 0)
                return true;
            if (pd1.DataBandItems.Count != pd2.DataBandItems.Count || level > pd1.DataBandItems.Count - 1)
                return false;

            // Level counts outward from the innermost band: with three bands, level 0 compares
            // index 2 and level 2 compares index 0.
            int l = pd1.DataBandItems.Count - 1 - level;
            return PathItem.AreEqual(pd1.DataBandItems[l], pd2.DataBandItems[l]);
        }

        /// <summary>
        /// Return the result of compare that two objects are the same irrespective of the order.
        /// </summary>
        /// <param name="path1">object path</param>
        /// <param name="path2">object path</param>
        public bool SameElement(string path1, string path2)
        {
            PathDescriptor pd1 = GetDescriptor(path1);
            PathDescriptor pd2 = GetDescriptor(path2);
            if (ReferenceEquals(pd1, pd2))
                return true;
            // Compares only the last item of each path, so the same element under different
            // parents still matches.
            return PathItem.AreEqual(pd1.Items[pd1.Items.Count - 1], pd2.Items[pd2.Items.Count - 1]);
        }

        /// <summary>
        /// Compare that two object have the same parent (...|databand:(.)|self:(.)).
        /// Paths passed should have the same contains.
        /// </summary>
        /// <param name="path1">object path</param>
        /// <param name="path2">object path</param>
        /// <returns> true if path1.LastDataBand equals path2.LastDataBand</returns>
        public bool SameDataBandLineHierarchy(string path1, string path2)
        {
            PathDescriptor pd1 = GetDescriptor(path1);
            PathDescriptor pd2 = GetDescriptor(path2);
            if (ReferenceEquals(pd1, pd2))
                return true;
            if (pd1.DataBandItems.Count == 0 && pd2.DataBandItems.Count == 0)
                return true;
            if (pd1.DataBandItems.Count != pd2.DataBandItems.Count)
                return false;
            // Bands are compared position by position from the outermost, so every enclosing band
            // must match.
            for (int i = 0; i < pd1.DataBandItems.Count; i++)
                if (!PathItem.AreEqual(pd1.DataBandItems[i], pd2.DataBandItems[i]))
                    return false;
            return true;
        }

        /// <summary>
        /// Compare the parent of the two objects.
        /// </summary>
        /// <param name="path1">object path</param>
        /// <param name="path2">object path</param>
        /// <returns>Resulting compare the parent of the two objects.</returns>
        public bool SameParent(string path1, string path2)
        {
            return SameParent(path1, path2, 0);
        }


        /// <summary>
        /// Compare the parent of the two objects with a specified nesting level.
        /// </summary>
        /// <param name="path1">The first object path.</param>
        /// <param name="path2">The second object path.</param>
        /// <param name="level">Nesting level.</param>
        /// <returns>This function returns true if the parents of the two objects are identical up to the level indicated by the indent.</returns>
        public bool SameParent(string path1, string path2, int level)
        {
            PathDescriptor pd1 = GetDescriptor(path1);
            PathDescriptor pd2 = GetDescriptor(path2);
            if (ReferenceEquals(pd1, pd2))
                return true;
            // Parsing always yields at least one item, so this branch is never reached.
            if (pd1.Items.Count == 0 && pd2.Items.Count == 0)
                return true;
            // Level counts outward from the direct parent at Items.Count - 2; a single-item path
            // has no parent and always fails unless both strings are identical.
            if (pd1.Items.Count != pd2.Items.Count || level > pd1.Items.Count - 2)
                return false;

            int l = pd1.Items.Count - 2 - level;
            return PathItem.AreEqual(pd1.Items[l], pd2.Items[l]);
        }

        /// <summary>
        /// Returns true if objects are placed on the same page.
        /// </summary>
        /// <param name="path1">object path</param>
        /// <param name="path2">object path</param>
        /// <returns>Returns true if objects are placed on the same page</returns>
        public bool SamePage(string path1, string path2)
        {
            PathDescriptor pd1 = GetDescriptor(path1);
            PathDescriptor pd2 = GetDescriptor(path2);
            if (ReferenceEquals(pd1, pd2))
                return true;
            return PathItem.AreEqual(pd1.Page, pd2.Page);
        }

        /// <summary>
        /// Returns true if objects have the same structural
        /// Function compares all elements of the path excluding the last element.
        /// </summary>
        /// <param name="path1">object path</param>
        /// <param name="path2">object path</param>
        /// <returns>true if objects have the same structural</returns>
        public bool SameParents(string path1, string path2)
        {
            PathDescriptor pd1 = GetDescriptor(path1);
            PathDescriptor pd2 = GetDescriptor(path2);
            if (ReferenceEquals(pd1, pd2))
                return true;
            if (pd1.Items.Count == 0 && pd2.Items.Count == 0)
                return true;
            if (pd1.Items.Count != pd2.Items.Count)
                return false;
            // The last item is left out, so siblings with equal ancestry compare true.
            for (int i = 0; i < pd1.Items.Count - 1; i++)
                if (!PathItem.AreEqual(pd1.Items[i], pd2.Items[i]))
                    return false;
            return true;
        }



    }
}
