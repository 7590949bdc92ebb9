using System;
using System.Collections;
using System.Drawing.Design;
using System.Windows.Forms;
using GarteTo.Instrumentation.Model;
using GarteTo.Instrumentation.Renderers;
using GarteTo.Instrumentation.Web.Design;
using GarteTo.Framework.Drawing;
using GarteTo.Framework.ComponentModel;

namespace GarteTo.Instrumentation.Web
{
    /// <summary>
    /// Represents a collection of <see cref="WidgetParameter"/>.
    /// </summary>
    [Serializable]
    public class ParameterCollection : CollectionBase
    {
		/// <summary>
		/// Represents the method that will handle <see cref="CollectionChanged"/> event.
		/// </summary>
		public delegate void CollectionChangedEventHandler(WidgetParameter needlePoint);

        /// <summary>
        /// Adds a <see cref="WidgetParameter"/> with the specified value to the <see cref="ParameterCollection"/>.
        /// </summary>
        /// <param name="value">The <see cref="WidgetParameter"/> to add.</param>
        /// <returns>The <see cref="WidgetParameter"/> that was added.</returns>
        public GarteTo.Instrumentation.Web.WidgetParameter Add(GarteTo.Instrumentation.Web.WidgetParameter value)
        {
            // Goes through List so OnValidate and OnInsert run. Null or a non-WidgetParameter
            // throws ArgumentException, and the same instance twice throws
            // InvalidOperationException.
            this.List.Add(value);
            return value;
        }

        private WidgetParameter GetWidgetParameterByProperty(string elementName, string propertyName)
        {
            WidgetParameter result = null;

            // Linear scan with no early exit. When several entries share the same element and
            // property names, the last one in list order is returned.
            foreach (object obj in List)
            {
                WidgetParameter parameter = (WidgetParameter)obj;

                if (parameter.ElementName == elementName && parameter.PropertyName == propertyName)
                {
                    result = parameter;
                }
            }

            return result;
        }

        /// <summary>
        /// Gets or sets the value of the <see cref="WidgetParameter"/> with the specified <paramref name="elementName"/>
        /// and <paramref name="propertyName"/> from the <see cref="ParameterCollection"/>.
        /// </summary>
        /// <param name="elementName">Name of the <see cref="Element"/> or <see cref="Connection"/>.</param>
        /// <param name="propertyName">Name of the <see cref="Element"/> or <see cref="Connection"/> property.</param>
        public string this[string elementName, string propertyName]
        {
            get
            {
                WidgetParameter
                    parameter = GetWidgetParameterByProperty(elementName, propertyName);

                // An unknown name pair reads as an empty string, never null.
                if (parameter == null)
                    return string.Empty;

                return parameter.Value;
            }

            set
            {
                // Replaces by removing the old entry and appending a new one. The pair moves to
                // the end of the list, which also moves it to the end of the producer URL.
                // CollectionChanged fires twice, once for the removal and once for the insert.
                WidgetParameter
                    parameter = GetWidgetParameterByProperty(elementName, propertyName);
                if (parameter != null)
                    Remove(parameter);

                Add(new WidgetParameter(elementName, propertyName, value));
            }
        }

        /// <summary>
        /// Copies the elements of an array to the end of the <see cref="ParameterCollection"/>.
        /// </summary>
        /// <param name="values">An array of type <see cref="WidgetParameter"/> containing the objects to add to the collection.
        /// </param>
        public void AddRange(GarteTo.Instrumentation.Web.WidgetParameter[] values)
        {
            // Not optimized.
            foreach (GarteTo.Instrumentation.Web.WidgetParameter item in values)
            {
                // Each item is validated separately, so a failure partway through leaves the
                // earlier items added.
                this.Add(item);
            }
        }

        /// <summary>
        /// Removes a specific <see cref="WidgetParameter"/> from the <see cref="ParameterCollection"/>.
        /// </summary>
        /// <param name="value">The <see cref="WidgetParameter"/> to remove from the <see cref="ParameterCollection"/>.</param>
        public void Remove(GarteTo.Instrumentation.Web.WidgetParameter value)
        {
            // CollectionBase throws ArgumentException when the value is not in the list.
            this.List.Remove(value);
        }

        /// <summary>
        /// Inserts a <see cref="WidgetParameter"/> into the <see cref="ParameterCollection"/> at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index at which <paramref name="value"/> should be inserted.</param>
        /// <param name="value">The <see cref="WidgetParameter"/> to insert.</param>
        public void Insert(int index, GarteTo.Instrumentation.Web.WidgetParameter value)
        {
            this.List.Insert(index, value);
        }

        /// <summary>
        /// Returns whether or not the <see cref="ParameterCollection"/> contains a given <see cref="WidgetParameter"/>.
        /// </summary>
        /// <returns>
        /// <code>true</code> if the <see cref="ParameterCollection"/> contains the specified <paramref name="value"/> 
        /// otherwise, <code>false</code>.
        /// </returns>
        public bool Contains(GarteTo.Instrumentation.Web.WidgetParameter value)
        {
            return this.List.Contains(value);
        }

        /// <summary>
        /// Returns the index in the <see cref="ParameterCollection"/> of the specified <see cref="WidgetParameter"/>, 
        /// if the <see cref="WidgetParameter"/> exists in the collection.
        /// </summary>
        /// <returns>The index in the <see cref="ParameterCollection"/> of the specified <paramref name="value"/>, 
        /// if that <paramref name="value"/> is found, otherwise -1.
        /// </returns>
        public int IndexOf(GarteTo.Instrumentation.Web.WidgetParameter value)
        {
            return this.List.IndexOf(value);
        }

        /// <summary>
        /// Gets or sets the <see cref="WidgetParameter"/> at the specified index.
        /// </summary>
        /// <value></value>
        /// <returns>A <see cref="WidgetParameter"/>.</returns>
        public GarteTo.Instrumentation.Web.WidgetParameter this[int index] 
        {
            get { return this.List[index] as WidgetParameter; }
            // Setting by index runs OnValidate and OnSet, not OnInsert, so neither the duplicate
            // check nor CollectionChanged applies here.
            set { this.List[index] = value; }
        }
        protected override void OnInsert(int index, object value)
        {
            // Duplicates are detected by reference. WidgetParameter does not override Equals, so
            // two distinct instances with equal names and values are both accepted.
            if (Contains(value as WidgetParameter))
            {
                throw new InvalidOperationException("Can't add WidgetParameter twice");
            }
            base.OnInsert(index, value);
        }
        protected override void OnInsertComplete(int index, object value)
        {
			// Raised with the affected parameter after both inserts and removals; the handler
			// cannot tell which happened. Clear does not pass through here, so clearing raises no
			// event.
			if(CollectionChanged != null)
				CollectionChanged(value as WidgetParameter);
            base.OnInsertComplete (index, value);
        }
        protected override void OnRemoveComplete(int index, object value)
        {
			if(CollectionChanged != null)
				CollectionChanged(value as WidgetParameter);
            base.OnRemoveComplete (index, value);
        }
        protected override void OnValidate(object value)
        {
            if (!(value is WidgetParameter))
            {
                throw new ArgumentException("You can place only WidgetParameter object in ParameterCollection");
            }
            base.OnValidate (value);
        }
		/// <summary>
		/// Occurs, when collection changed.
		/// </summary>
		public event CollectionChangedEventHandler CollectionChanged;
    }
}
