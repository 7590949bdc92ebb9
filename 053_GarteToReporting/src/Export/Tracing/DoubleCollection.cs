/*
 * A sorted set of doubles kept in a SortedList under the key value*1000 truncated to long, read
 * back in ascending key order by index. IndexOf does a binary search with a tolerance.
 * GreaterIndexOf and LessIndexOf build on it to find neighbouring positions when there is no
 * match, and Snap scans linearly for the nearest stored value.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using GarteTo.Framework;

#pragma warning disable 1591

namespace GarteTo.Reporting.Export.Tracing
{   
    [ExcludeDocumentation]
    public class DoubleCollection
    {
        public int Count
        {
            get { return this.values.Count; }
        }

        public bool Contains(double value, double delta)
        {
            return (this.IndexOf(value, delta) != -1);
        }

        public int GetClosestIndex(double value)
        {
            int index;
            this.Snap(value, out index);
            return index;
        }

        public double Snap(double value)
        {
            int index;
            return this.Snap(value, out index);
        }

        /// <summary>
        /// Ties keep the earlier, lower item because the comparison is strict. On an empty
        /// collection this returns the input value unchanged and sets index to -1.
        /// </summary>
        public double Snap(double value, out int index)
        {            
            double result = value;
            index = -1;

            double minDelta = double.MaxValue;
            for (int i = 0; i < this.Count; i++)
	        {
                double item = this[i];
                double delta = Math.Abs(item - value);
                if (delta < minDelta)
                {
                    result = item;
                    minDelta = delta;
                    index = i;
                }
	        }
            return result;
        }

        public void Clear()
        {
            this.values.Clear();
        }

        public int IndexOf(double value, double delta)
        {
            // Бинарный поиск
            int left = 0;
            // On an empty collection right is -1, so the loop is skipped and the guard below
            // yields -1.
            int right = this.values.Count - 1;
            int middle = (left + right) / 2;
            // Narrows until left and right are adjacent or equal. Values checked in the loop match
            // within delta inclusive, while the two end checks below require a strict match.
            while(Math.Abs(right - left) > 1)
            {
                if (this[middle] < value - delta)
                {
                    left = middle;
                }
                else if (this[middle] > value + delta)
                {
                    right = middle;
                }
                else
                {
                    return middle;
                }
                middle = (left + right) / 2;
            }
            if(left >= 0 && right >= 0)
            {
                if(Math.Abs(this[left] - value) < delta)
                {
                    return left;
                }
                if (Math.Abs(this[right] - value) < delta)
                {
                    return right;
                }
            }
            return -1;
        }

        /// <summary>
        /// With no match within delta, this returns the index of the first stored value above the
        /// input. For 1,2,3,4,5 and input 2.5 the search ends at left 1 and right 2, so it returns
        /// 2. An input above the last value gives Count, and an input below the first value, or an
        /// empty collection, gives 0.
        /// </summary>
        internal int GreaterIndexOf(double value, double delta)
        {
            int index = IndexOf(value, delta);
            if (index == -1)
            {
                // Бинарный поиск
                int left = 0;
                int right = this.values.Count - 1;
                int middle = (left + right) / 2;
                while (Math.Abs(right - left) > 1)
                {
                    if (this[middle] < value)
                    {
                        left = middle;
                    }
                    else if (this[middle] > value)
                    {
                        right = middle;
                    }
                    middle = (left + right) / 2;
                }
                if (left >= 0 && right >= 0)
                {
                    if (value > this[Count - 1])
                    {
                        return this.values.Count;
                    }
                    else if (this[left] < value && this[right] > value)
                    {
                        return right;
                    }
                }
                return 0;
            }
            else
            {
                return index;
            }
        }

        /// <summary>
        /// The mirror of GreaterIndexOf: for 1,2,3,4,5 and input 2.5 it returns 1. An input above
        /// the last value gives Count-1, and an input below the first value, or an empty
        /// collection, gives -1.
        /// </summary>
        internal int LessIndexOf(double value, double delta)
        {
            int index = IndexOf(value, delta);
            if (index == -1)
            {
                // Бинарный поиск
                int left = 0;
                int right = this.values.Count - 1;
                int middle = (left + right) / 2;
                while (Math.Abs(right - left) > 1)
                {
                    if (this[middle] < value)
                    {
                        left = middle;
                    }
                    else if (this[middle] > value)
                    {
                        right = middle;
                    }
                    middle = (left + right) / 2;
                }
                if (left >= 0 && right >= 0)
                {
                    if (value > this[Count - 1])
                    {
                        return this.values.Count - 1;
                    }
                    else if (this[left] < value && this[right] > value)
                    {
                        return left;
                    }
                }
                return -1;
            }
            else
            {
                return index;
            }
        }

        /// <summary>
        /// Values whose scaled, truncated keys collide are treated as duplicates, and the first
        /// value stored is kept. For example, 1.0004 and 1.0001 share key 1000, and -0.0004 and
        /// 0.0004 share key 0. The input is returned even when it is not stored.
        /// </summary>
        public double Add(double value)
        {
            if (!this.values.ContainsKey((long)(value * 1000)))
            {
                this.values.Add((long)(value * 1000), value);
            }
            return value;
        }

        public double this[int index]
        {
            get
            {
                // Indexes follow ascending key order, which is what the binary searches depend on.
                return (double)this.values.GetByIndex(index);
            }
        }

        private SortedList values = new SortedList();
    }
}

#pragma warning restore 1591
