/*
 * Maps shape-style types to the adapters that write them. A static table filled by the static
 * constructor stores adapter types. Each instance lazily creates one adapter of every registered
 * type on its first GetShapeAdapter call and reuses them afterwards. Lookup walks up the style's
 * base types, so a style without a nearer entry but deriving from ShapeBase is written by
 * PolygonAdapter.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using GarteTo.Framework.Drawing;
using GarteTo.Framework;
using GarteTo.Reporting.DOM;
using GarteTo.Reporting.Export;
using System.Windows;

namespace GarteTo.Reporting.Xaml.Export
{
    public class XamlMediaShapes
    {
        /// <summary>
        /// Keys are shape-style types and values are adapter types.
        /// </summary>
        private static readonly Hashtable ShapeAdapters;

        /// <summary>
        /// The cache is keyed by adapter type, not shape type.
        /// </summary>
        private Dictionary<Type, ShapeAdapter> CreatedShapeAdapters;

        static XamlMediaShapes()
        {
            ShapeAdapters = new Hashtable();
            lock (ShapeAdapters)
            {
                RegisterShapeAdapter(typeof(ShapeBase), typeof(PolygonAdapter));
                RegisterShapeAdapter(typeof(LineShape), typeof(LineAdapter));
                RegisterShapeAdapter(typeof(EllipseShape), typeof(EllipseAdapter));
                RegisterShapeAdapter(typeof(RoundRectangleShape), typeof(RoundRectangleAdapter));
            }
        }

        public static void RegisterShapeAdapter(Type shapeType, Type adapterType)
        {
            // Hashtable.Add throws ArgumentException if the shape type is already registered.
            ShapeAdapters.Add(shapeType, adapterType);
        }

        /// <summary>
        /// This returns the first entry found from the given type upward: EllipseShape matches
        /// directly, and an unregistered subclass of ShapeBase yields PolygonAdapter. It returns
        /// null when object is reached.
        /// </summary>
        public static Type FindShapeAdapterType(Type type)
        {
            while (type != typeof(object))
            {
                if (ShapeAdapters.ContainsKey(type)) return (Type)ShapeAdapters[type];
                type = type.BaseType;
            }
            return null;
        }

        /// <summary>
        /// The cache is a snapshot taken under the lock, so adapters registered after this
        /// instance's first lookup are not included.
        /// </summary>
        private void CreateShapeAdapters()
        {
            CreatedShapeAdapters = new Dictionary<Type, ShapeAdapter>();
            lock (ShapeAdapters)
            {
                var enumerator = ShapeAdapters.GetEnumerator();
                while (enumerator.MoveNext())
                    CreatedShapeAdapters.Add((Type)enumerator.Value, (ShapeAdapter)Activator.CreateInstance((Type)enumerator.Value));
            }
        }

        public ShapeAdapter GetShapeAdapter(Shape shape)
        {
            if (CreatedShapeAdapters == null)
                CreateShapeAdapters();

            var shapeAdapterType = FindShapeAdapterType(shape.ShapeStyle.GetType());
            // A null adapter type makes the indexer throw ArgumentNullException, and one
            // registered after the snapshot throws KeyNotFoundException.
            return CreatedShapeAdapters[shapeAdapterType];
        }
    }
}
