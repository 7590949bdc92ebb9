/*
 * Holds an ordered list of int coefficients with value equality: two instances are equal only when
 * they have the same count and the same value at every position. The hash is the XOR of all items,
 * so equal lists hash alike; for example, items 3 and 5 give 6. The params constructor copies the
 * given values into a new list. The indexer reads or replaces one position, and ToString writes
 * each value followed by a space.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace GarteTo.Framework.Drawing.QRBarCode
{
    internal class Polynomial
    {
        List<int> items = new List<int>();

        internal Polynomial()
        {
        }

        internal Polynomial(params int[] items)
        {
            this.items = new List<int>(items);
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            if (!(obj is Polynomial))
            {
                return false;
            }

            var otherPoly = obj as Polynomial;
            if (items.Count != otherPoly.items.Count)
            {
                return false;
            }
            for (int i = 0; i < items.Count; i++)
            {
                if (items[i] != otherPoly.items[i])
                {
                    return false;
                }
            }
            return true;
        }

        public override int GetHashCode()
        {
            int result = items[0];
            for (int i = 1; i < items.Count; i++)
            {
                result ^= items[i];
            }

            return result;
        }

        public override string ToString()
        {
            StringBuilder strBld = new StringBuilder();
            for (int i = 0; i < items.Count; i++)
            {
                strBld.Append(items[i].ToString() + " ");
            }

            return strBld.ToString();
        }

        private class PolynomailComparer : IComparer<int>
        {

            #region IComparer<int> Members

            /// <summary>
            /// This is a reversed comparison, so sorting with it puts larger values first. For
            /// example, Compare(2, 5) returns 1.
            /// </summary>
            public int Compare(int x, int y)
            {
                if (x < y) return 1;
                if (x == y) return 0;
                return -1;
            }

            #endregion
        }

        public int this[int index]
        {
            get { return items[index]; }
            set { items[index] = value; }
        }
    }
}
