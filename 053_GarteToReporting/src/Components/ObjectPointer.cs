using System;
using System.Collections.Specialized;
using System.Data;
using System.ComponentModel;
using System.ComponentModel.Design;
using GarteTo.Framework;
using GarteTo.Framework.Utilities;
using GarteTo.Reporting.Components.Design;
using GarteTo.Reporting.Data;

namespace GarteTo.Reporting.Components
{
	#region ObjectPointer

	/// <summary>
	/// Represents a pointer to object.
	/// </summary>
	[TypeConverter(typeof(GenericTypeConverter))]
	class ObjectPointer
	{
        object item;
        string name = String.Empty;

        /// <summary>
        /// Inits a new instance of the ObjectPointer class.
        /// </summary>
        public ObjectPointer()
        {
        }

        /// <summary>
        /// Inits a new instance of the ObjectPointer class with the specified <see cref="Name"/> and <see cref="Item"/>.
        /// </summary>
        /// <param name="name">Value of the <see cref="Name"/> property.</param>
        /// <param name="item">Value of the <see cref="Item"/> property.</param>
        [DesignConstructor]
        public ObjectPointer(string name, object item)
        {
            this.name = name;
            this.item = item;
        }

        /// <summary>
		/// Gets or sets the name of the object.
		/// </summary>
		public string Name
		{
			get 
            { 
                return name; 
            }
            set 
            { 
                name = value; 
            }
		}
        
		/// <summary>
		/// Gets or sets the object.
		/// </summary>
		public object Item
		{
			get 
            { 
                return item; 
            }
            set 
            { 
                item = value; 
            }
		}

        /// <summary>
        /// Outputs the <see cref="Name"/> and <see cref="Item"/> of the object as a string.
        /// </summary>
        /// <returns>A string consisting of the <see cref="Name"/> and <see cref="Item"/> of the object.</returns>
        public override string ToString()
        {
            // Without an item only the name is shown, with no separator.
            if (item != null)
            {
                string itemString = item.ToString();

                // A sited component is shown by its designer site name rather than by its own
                // ToString text.
                if (item is System.ComponentModel.IComponent &&
                    (item as System.ComponentModel.IComponent).Site != null)
                {
                    itemString = (item as System.ComponentModel.IComponent).Site.Name;
                }

                return name + " = " + itemString;
            }
            else
            {
                return name;
            }
        }
    }

    #endregion ObjectPointer

    #region ObjectPointerCollection

    /// <summary>
    /// Represents a collection of object pointers.
    /// </summary>
	[TypeConverterAttribute(typeof(ObjectPointerCollectionConverter))]
    public class ObjectPointerCollection : NameObjectCollectionBase, IDataSourceManager
	{
        /// <summary>
		/// Inits a new instance of the ObjectPointerCollection class.
		/// </summary>
		public ObjectPointerCollection()
		{
		}

        /// <summary>
        /// Inits a new instance of the ObjectPointerCollection class with the specified names and objects.
        /// </summary>
        /// <param name="names">An array of type <b>string</b>, containing the names of objects to add.</param>
        /// <param name="objects">An array containing the objects to add.</param>
        public ObjectPointerCollection(string[] names, object[] objects)
		{
			// Both arrays are paired by index; objects must be at least as long as names.
			for (int i = 0; i < names.Length; i++)
				Add(names[i], objects[i]);
		}

		/// <summary>
		/// Checks whether the name is valid for the report item.
		/// </summary>
		/// <param name="name">A name of data source to verify.</param>
		/// <returns><b>true</b> if the name is valid; otherwise, <b>false</b>.</returns>
        private bool CorrectName(string name)
        {
            // Every character must be a letter, a digit, an underscore or a space (the names of
            // the plant tables in DefaultInlineSlot hold spaces); one bad character makes the whole
            // name invalid, so dotted paths are rejected as keys.
            bool correct = true;

            foreach (char c in name)
            {
                correct = correct && (Char.IsLetterOrDigit(c) || c == '_' || c == ' ');
            }

            return correct;
        }

        /// <summary>
        /// Adds an entry with the specified name and value to the collection.
        /// </summary>
        /// <param name="name">The name of the object.</param>
        /// <param name="value">The object to add.</param>
        public void Add(string name, object value)
		{
            // Names are checked before storing so that every key can later be read back through
            // the path indexer as a single part.
            if (!CorrectName(name))
            {
                throw ExceptionBuilder.ArgumentInvalid("Name");
            }

			BaseAdd(name, value);
		}

        /// <summary>
        /// Removes the entry with the specified name from the collection.
        /// </summary>
        /// <param name="name">The name of the object.</param>
        public void Remove(string name)
        {
            BaseRemove(name);
        }

		/// <summary>
		/// Removes all entries from the collection.
		/// </summary>
		public void Clear()
		{
			BaseClear();
        }

		/// <overloads>
		/// Gets an object from the collection.
		/// </overloads>
		/// <summary>
		/// Gets an object from the collection at the specified index.
		/// </summary>
		/// <param name="index">The zero-based index of the entry to get.</param>
		/// <value>An object from the collection.</value>
		public object this[int index]
		{
			get 
            { 
                return BaseGet(index); 
            }
		}

        /// <summary>
        /// Gets an object from the collection with the specified name.
        /// </summary>
        /// <param name="name">The name of the entry to get.</param>
        /// <value>An object from the collection.</value>
		public object this[string name]
		{
			get
            {
                // The name is split into path parts by DataNavigationManager; only the first part
                // is looked up as a collection key, and the rest walk into the object found there.
                string[] arr = DataNavigationManager.StringToPath(name);

                if (arr.Length == 0)
                    return null;

                object res = BaseGet(arr[0]);
                int ind = 1;

                // A single-part path returns the stored object as is, whatever its type.
                if (arr.Length > 1)
                {
                    // For a data set, the second part names a table, so a path with parts A, B
                    // selects table B of data set A and moves ind to 2.
                    if (res is DataSet)
                    {
                        DataSet ds = res as DataSet;
                        res = ds.Tables[arr[ind++]];
                    }

                    // A data view is replaced by its underlying table, so relation steps below
                    // work the same for views and tables.
                    if (res is DataView)
                    {
                        res = (res as DataView).Table;
                    }

                    // Each remaining part names a child relation: the first is looked up on the
                    // table, each later one on the child table of the relation found before it.
                    // For parts A, B, C, D on a data set, C is a relation of table B and D is a
                    // relation of the child table of C.
                    if (res != null && res is DataTable && arr.Length > ind)
                    {
                        DataTable topTable = null;

                        for (int i = ind; i < arr.Length; i++)
                        {
                            if (res is DataTable)
                            {
                                topTable = res as DataTable;
                            }
                            else if (res is DataRelation)
                            {
                                topTable = (res as DataRelation).ChildTable;
                            }

                            res = topTable.ChildRelations[arr[i]];
                            // Setting ind to the path length marks every part as consumed, so the
                            // check below keeps the result.
                            ind = arr.Length;
                        }
                    }

                    // Parts left unconsumed mean the path reached an object that cannot be
                    // navigated further, such as a plain object or a table with nothing after it,
                    // and the lookup yields null instead of a partial match.
                    if (ind < arr.Length)
                    {
                        res = null;
                    }
                }

                return res;
            }
            set 
            { 
                // The setter stores the whole string as a key without path parsing or name
                // validation, unlike Add.
                BaseSet(name, value); 
            }
        }

		#region IDataSourceManager Members

        object IDataSourceManager.GetDataSource(string name)
        {
            return this[name];
        }

        string[] IDataSourceManager.GetKnownDataSourceNames()
        {
            // Keys are copied in collection order, matching the order of GetDataSources.
            string[] res = new string[Keys.Count];

            for (int i = 0; i < Keys.Count; i++)
                res[i] = Keys[i];

            return res;
        }

        object[] IDataSourceManager.GetDataSources()
        {
            object[] res = new object[Count];

            for (int i = 0; i < Count; i++)
                res[i] = this[i];

            return res;
        }

        #endregion IDataSourceManager Members

        /// <summary>
        /// Creates a new instance of ObjectPointerCollection and copies its value.
        /// </summary>
        /// <returns>A copy of the set of objects.</returns>
        public ObjectPointerCollection Clone()
        {
            ObjectPointerCollection res = new ObjectPointerCollection();

            // Values are read and stored by their raw keys, so each key is copied as is without
            // path resolution or name validation.
            foreach (string key in Keys)
            {
                res[key] = BaseGet(key);
            }

            return res;
        }
    }

    #endregion ObjectPointerCollection
}
