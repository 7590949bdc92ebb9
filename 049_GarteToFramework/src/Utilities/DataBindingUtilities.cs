/*
 * Works out which properties the items of a data-binding source expose, and gets the enumerable
 * behind a source. GetListItemProperties unwraps IListSource, then asks ITypedList, then hands
 * plain enumerables to GetListItemPropertiesByEnumerable. That method tries the array element
 * type, then a typed indexer, and finally the first item. GetListItemType follows a similar order
 * for a Type or an instance, and both paths rely on GetTypedIndexer and GetFirstItemByEnumerable.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Reflection;

namespace GarteTo.Framework.Utilities
{
    /// <summary>
    /// Provides utilities for databinding.
    /// </summary>
    [ExcludeDocumentation]
    public sealed class DataBindingUtilities
    {
        #region methods
        /// <summary>
        /// Gets the PropertyDescriptor collection that represents properties on each item used by the IEnumerable to bind data.
        /// </summary>
        /// <param name="dataSource">The data source.</param>
        /// <returns>The properties of the data source items.</returns>
        public static PropertyDescriptorCollection GetListItemProperties(object dataSource)
        {
            // A null source yields an empty collection rather than null.
            if (dataSource == null)
            {
                return new PropertyDescriptorCollection(null);
            }
            
            // A Type has no items to inspect, so its item type is inferred statically. For
            // example, typeof(List<Customer>) resolves through its typed Item indexer to Customer.
            if (dataSource is Type)
            {
                return TypeDescriptor.GetProperties(GetListItemType(dataSource as Type));
            }

            object enumerable = dataSource;
            // IListSource is unwrapped first so that the list it returns goes through the
            // ITypedList and IEnumerable checks below.
            if (dataSource is IListSource)
                enumerable = (dataSource as IListSource).GetList();

            if (enumerable is ITypedList)
            {
                return (enumerable as ITypedList).GetItemProperties(null);
            }

            if (enumerable is IEnumerable)
            {
                return GetListItemPropertiesByEnumerable(enumerable as IEnumerable);
            }

            // When the source is neither typed nor enumerable, it is treated as a single item and
            // its own properties are returned.
            return TypeDescriptor.GetProperties(enumerable);
        }

        /// <summary>
        /// Gets the IEnumerable from dataSource.
        /// </summary>
        /// <param name="dataSource">The data source.</param>
        /// <returns>The enumerable of the data source, or null.</returns>
        public static IEnumerable GetEnumerable(object dataSource)
        {
            if (dataSource == null)
                return null;

            // Uses the same unwrapping as GetListItemProperties; any other source that is not
            // IEnumerable gives null.
            if (dataSource is IListSource)
            {
                return (dataSource as IListSource).GetList();
            }

            return dataSource as IEnumerable;
        }

        static private Type GetListItemType(object dataSource)
        {
            if (dataSource == null)
                return null;

            Type type = dataSource is Type ? (Type)dataSource : dataSource.GetType();

            if (typeof(Array).IsAssignableFrom(type))
            {
                return type.GetElementType();
            }
            else
            {
                PropertyInfo typedIndexer = GetTypedIndexer(type);
                if (typedIndexer != null)
                {
                    return typedIndexer.PropertyType;
                }
                else
                {
                    // A Type argument has no instance, so the first-item probe is skipped and the
                    // type itself is returned when it has no element type or typed indexer. For
                    // example, typeof(ArrayList), whose indexer returns object, comes back as
                    // ArrayList.
                    object sourceObject = dataSource is Type ? null : dataSource;
                    if (sourceObject is IEnumerable)
                    {
                        object firstItem = GetFirstItemByEnumerable(sourceObject as IEnumerable);
                        // An empty sequence or a null first item gives typeof(object).
                        if (firstItem == null)
                            return typeof(object);
                        else
                            return firstItem.GetType();
                    }
                    else
                    {
                        return type;
                    }
                }
            }
        }
        
        /// <summary>
        /// Gets the first element in IEnumerable.
        /// </summary>
        /// <param name="enumerable">The enumerable to read.</param>
        /// <returns>The first element, or null.</returns>
        public static object GetFirstItemByEnumerable(IEnumerable enumerable)
        {
            object result = null;
            if (enumerable is IList)
            {
                IList list = enumerable as IList;
                // An IList is read by index, so no enumerator is created or reset.
                if (list.Count <= 0)
                    return null;
                return list[0];
            }
            try
            {
                IEnumerator enumerator = enumerable.GetEnumerator();
                // Reset is called before and after reading the first item. An enumerator whose
                // Reset throws NotSupportedException makes the method return null even when the
                // sequence has items.
                enumerator.Reset();
                if (enumerator.MoveNext())
                {
                    result = enumerator.Current;
                }
                enumerator.Reset();
            }
            catch (NotSupportedException)
            {
                return null;
            }
            return result;
        }

        static private PropertyInfo GetTypedIndexer(Type type)
        {
            // Only list-like types are searched, so a type with an indexer but none of these
            // interfaces gets null.
            if (!typeof(IList).IsAssignableFrom(type) &&
                !typeof(ITypedList).IsAssignableFrom(type) &&
                !typeof(IListSource).IsAssignableFrom(type))
                return null;

            PropertyInfo piIndexer = null;
            PropertyInfo[] props = type.GetProperties(BindingFlags.Instance | BindingFlags.Public);
            for (int i = 0; i < props.Length; i++)
            {
                // Indexers returning object are skipped because they reveal no item type. Among
                // the rest, one named Item wins; otherwise the last match found is kept.
                if (props[i].GetIndexParameters().Length > 0 && props[i].PropertyType != typeof(object))
                {
                    piIndexer = props[i];
                    if (piIndexer.Name == "Item")
                    {
                        break;
                    }
                }
            }
            return piIndexer;
        }

        static private PropertyDescriptorCollection GetListItemPropertiesByEnumerable(IEnumerable enumerable)
        {
            PropertyDescriptorCollection pdc = null;
            Type type = enumerable.GetType();
            if (typeof(System.Array).IsAssignableFrom(type))
            {
                pdc = TypeDescriptor.GetProperties(type.GetElementType());
            }
            else
            {
                ITypedList typedList = enumerable as ITypedList;
                if (typedList != null)
                {
                    pdc = typedList.GetItemProperties(null);
                }
                else
                {
                    PropertyInfo piIndexer = GetTypedIndexer(type);

                    // An item type implementing ICustomTypeDescriptor may describe itself per
                    // instance, so its static properties are not used and the first-item probe
                    // below takes over.
                    if (piIndexer != null && !typeof(ICustomTypeDescriptor).IsAssignableFrom(piIndexer.PropertyType))
                    {
                        pdc = TypeDescriptor.GetProperties(piIndexer.PropertyType);
                    }
                }
            }

            if (pdc != null)
                return pdc;

            object firstItem = GetFirstItemByEnumerable(enumerable);
            // A string enumerates its chars, so it is not probed by item and falls through to its
            // own properties.
            if (!(enumerable is string))
            {
                if (firstItem == null)
                    return new PropertyDescriptorCollection(null);
                pdc = TypeDescriptor.GetProperties(firstItem);

                // For a non-list enumerable, an item with no properties is not used, and the
                // enumerable's own properties are returned instead.
                if ((enumerable is IList) || (pdc != null && pdc.Count != 0))
                    return pdc;
            }

            return TypeDescriptor.GetProperties(enumerable);
        }
        #endregion
    }
}
