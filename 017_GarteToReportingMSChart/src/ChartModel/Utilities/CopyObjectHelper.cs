/*
 * A reflection-based deep copy used by the model's Clone methods. CopyObject returns a new string
 * for a string and returns value types as they are. For other objects it first creates an
 * instance, then copies every public, non-indexed property onto it. List properties are filled
 * into the list that already exists on the copy. Other non-null values are copied through
 * ICloneable or by recursing, with the copy passed as parent to list items so factories can attach
 * them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms.DataVisualization.Charting;
using GarteTo.Framework.Windows.Forms.Design;

namespace GarteTo.Reporting.MSChart.ChartModel.Utilities
{
    internal class CopyObjectHelper
    {
        /// <summary>
        /// Cached because MemberwiseClone is protected and can only be called through reflection.
        /// </summary>
        private static readonly MethodInfo memberwise_clone =
            typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

        public static object CopyObject(object obj)
        {
            return CopyObject(obj, null);
        }

        public static object CopyObject(object source, object parent)
        {
            // string.Copy returns a distinct instance with the same text.
            if (source is string)
                return string.Copy((string) source);
            if (source.GetType().IsValueType)
                return source;

            object obj = CreateObject(source, parent);
            CopyProperties(source, obj);
            return obj;
        }

        public static void CopyProperties(object source, object copy)
        {
            Type type = source.GetType();
            PropertyInfo[] properties = type.GetProperties(BindingFlags.Public | BindingFlags.Instance);
            foreach (PropertyInfo fieldInfo in properties)
            {
                // Indexers are skipped because reading them needs arguments.
                if (fieldInfo.GetIndexParameters().Length > 0)
                    continue;

                object obj = fieldInfo.GetValue(source, null);
                // Lists are handled even when the property is read-only, because the items go into
                // the copy's own collection.
                if (obj is IList)
                    CopyList(copy, fieldInfo, obj);
                else if (fieldInfo.CanWrite && !ReferenceEquals(obj, null))
                {
                    // Null values and read-only properties that are not lists are left as the new
                    // instance has them.
                    if (obj is ICloneable)
                        fieldInfo.SetValue(copy, (obj as ICloneable).Clone(), null);
                    else
                        fieldInfo.SetValue(copy, CopyObject(obj), null);
                }
            }
        }

        private static void CopyList(object copy, PropertyInfo fieldInfo, object original)
        {
            object obj = fieldInfo.GetValue(copy, null);
            if (obj is Array)
            { // Array
                // Array elements are assigned as they are, not deep-copied, and the length of the
                // copy's array bounds the loop.
                for (int i = 0; i < (obj as Array).Length; i++)
                    (obj as IList)[i] = (original as IList)[i];
                return;
            }
            if (obj != null)
            {
                // Each item is copied with the new owner as parent. For example, copying a series
                // passes the new series to DataPointFactory for each point. If the copy's list is
                // null, nothing is copied.
                for (int i = 0; i < (original as IList).Count; i++)
                    (obj as IList).Add(CopyObject((original as IList)[i], copy));
            }
        }

        private static object CreateObject(object source, object parent)
        {
            object copy = null;
            // A factory found through the UseFactory attribute builds the object first.
            IObjectFactory factory = UseFactoryAttribute.GetFactory(source.GetType());
            if (!ReferenceEquals(factory, null))
                copy = factory.Create(parent);
            // A public parameterless constructor, when one exists, replaces the factory's result.
            // MemberwiseClone is used only when neither step produced an object, and
            // CopyProperties then overwrites the writable properties of that shallow copy.
            if (source.GetType().GetConstructor(Type.EmptyTypes) != null)
                copy = Activator.CreateInstance(source.GetType());
            else if (ReferenceEquals(copy, null))
                copy = memberwise_clone.Invoke(source, null);
            return copy;
        }
    }
}
