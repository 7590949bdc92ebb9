using System;
using System.Collections;

namespace GarteTo.Reporting.MSChart.ChartModel
{
    /// <summary>
    /// Untyped view of an annotation's path points. Every change goes straight to the wrapped
    /// collection, so the property grid and the serializer edit the points the chart draws.
    /// </summary>
    public class AnnotationPathPointCollection : IList
    {
        /// <summary>
        /// Kept as the non-generic IList so every member can forward untyped values. A null points
        /// argument is not checked, and every member then throws NullReferenceException.
        /// </summary>
        private IList _points;

        /// <summary>
        /// Wraps the given path point collection.
        /// </summary>
        public AnnotationPathPointCollection(System.Windows.Forms.DataVisualization.Charting.AnnotationPathPointCollection points)
        {
            _points = points;
        }

        #region IList Members

        public int Add(object value)
        {
            // No type check here, so the wrapped collection decides which values it accepts.
            return _points.Add(value);
        }

        public void Clear()
        {
            _points.Clear();
        }

        public bool Contains(object value)
        {
            return _points.Contains(value);
        }

        public int IndexOf(object value)
        {
            return _points.IndexOf(value);
        }

        public void Insert(int index, object value)
        {
            _points.Insert(index, value);
        }

        public bool IsFixedSize
        {
            // Always false, whatever the wrapped collection reports.
            get { return false; }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        public void Remove(object value)
        {
            _points.Remove(value);
        }

        public void RemoveAt(int index)
        {
            _points.RemoveAt(index);
        }

        public object this[int index]
        {
            get { return _points[index]; }
            set { _points[index] = value; }
        }

        #endregion

        #region ICollection Members

        public void CopyTo(Array array, int index)
        {
            _points.CopyTo(array, index);
        }

        public int Count
        {
            get { return _points.Count; }
        }

        public bool IsSynchronized
        {
            // Reports false, yet SyncRoot is the wrapped collection's, so locking it coordinates
            // with other users of the same points.
            get { return false; }
        }

        public object SyncRoot
        {
            get { return _points.SyncRoot; }
        }

        #endregion

        #region IEnumerable Members

        public IEnumerator GetEnumerator()
        {
            return _points.GetEnumerator();
        }

        #endregion
    }
}
