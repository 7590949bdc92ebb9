/*
 * Sorts an array stably. Each element is wrapped together with its original index, the wrappers
 * are ordered with Array.Sort (which is not stable on its own), and the elements are written back
 * in the new order. IndexComparer defers to the caller's comparer and breaks ties by the original
 * index, so equal elements keep their relative order.
 */
using System;
using System.Collections;

namespace GarteTo.Framework.Utilities
{
    /// <summary>
    /// This is a utility class
    /// </summary>
    [ExcludeDocumentation]
    public sealed class SortUtilities
    {
        private SortUtilities()
        {
        }

        public static void StableSort(Array array, IComparer comparer)
        {
            int len = array.Length;
            IndexedObject[] tmpArray;
            tmpArray = new IndexedObject[len];
            for (int i = 0; i < len; i++)
            {
                tmpArray[i] = new IndexedObject(i, array.GetValue(i));
            }
            Array.Sort(tmpArray, new IndexComparer(comparer));
            for (int i = 0; i < len; i++)
            {
                array.SetValue(tmpArray[i].obj, i);
            }
        }
    }

    internal class IndexedObject
    {
        internal int idx;
        internal object obj;
        internal IndexedObject(int idx, object obj)
        {
            this.idx = idx;
            this.obj = obj;
        }
    }

    internal class IndexComparer : IComparer
    {
        private IComparer originalComparer;
        internal IndexComparer(IComparer originalComparer)
        {
            this.originalComparer = originalComparer;
        }
        public int Compare(object x, object y)
        {
            IndexedObject ix = (IndexedObject)x;
            IndexedObject iy = (IndexedObject)y;
            int res = originalComparer.Compare(ix.obj, iy.obj);
            if (res != 0)
            {
                return res;
            }
            else
            {
                // Ties fall back to the sign of ix.idx minus iy.idx. For example, indices 2 and 5
                // give -1, so the element that came first stays first.
                return Math.Sign(-iy.idx + ix.idx);
            }
        }
    }
}
