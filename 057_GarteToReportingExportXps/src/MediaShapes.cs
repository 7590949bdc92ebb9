/*
 * Maps shape styles to the adapters that draw them onto a WPF canvas, following the same scheme as
 * the fill registry. A static table maps style type to adapter type, and each instance caches
 * adapter objects built on first use with its own options. The lookup climbs the style's class
 * hierarchy to find the nearest registered type.
 */
namespace GarteTo.Reporting.Export.Xps
{
	using System;
	using System.Collections.Generic;
	using System.Collections;

	using GarteTo.Reporting.DOM;
	using GarteTo.Reporting.Export.Xps.FillAdapters;
	using GarteTo.Reporting.Export.Xps.ShapeAdapters;
	using GarteTo.Framework.Drawing;
	using GarteTo.Framework;

	class MediaShapes
	{
		#region static members
		static readonly Hashtable ShapeAdapters = new Hashtable();

		static MediaShapes()
		{
			lock (ShapeAdapters)
			{
				// ShapeBase is the catch-all, so any style without a closer registered ancestor is
				// drawn by the polygon adapter.
				RegisterShapeAdapter(typeof(GarteTo.Framework.Drawing.ShapeBase), typeof(GarteTo.Reporting.Export.Xps.ShapeAdapters.PolygonAdapter));
				RegisterShapeAdapter(typeof(GarteTo.Framework.Drawing.LineShape), typeof(GarteTo.Reporting.Export.Xps.ShapeAdapters.LineAdapter));
				RegisterShapeAdapter(typeof(GarteTo.Framework.Drawing.EllipseShape), typeof(GarteTo.Reporting.Export.Xps.ShapeAdapters.EllipseAdapter));
				RegisterShapeAdapter(typeof(GarteTo.Framework.Drawing.RoundRectangleShape), typeof(GarteTo.Reporting.Export.Xps.ShapeAdapters.RoundRectangleAdapter));
			}
		}

		public static void RegisterShapeAdapter(Type shapeType, Type adapterType)
		{
			// Adding the same style type twice throws, because Hashtable.Add refuses duplicate
			// keys.
			ShapeAdapters.Add(shapeType, adapterType);
		}

		public static Type FindShapeAdapterType(Type type)
		{
			while (type != typeof(object))
			{
				if (ShapeAdapters.ContainsKey(type))
				{
					return (Type)ShapeAdapters[type];
				}
				type = type.BaseType;
			}
			return null;
		}
		#endregion

		public Options DocumentOptions
		{
			set
			{
				this.documentOptions = value;
			}
			get
			{
				return documentOptions;
			}
		}

		private Options documentOptions = new Options();

		public MediaShapes(Options documentOptions)
		{
			this.documentOptions = documentOptions;
		}

		private Dictionary<Type, ShapeAdapter> CreatedShapeAdapters = null;

		private void CreateShapeAdapters()
		{
			CreatedShapeAdapters = new Dictionary<Type, ShapeAdapter>();
			lock (CreatedShapeAdapters)
			{
				IDictionaryEnumerator cursor = ShapeAdapters.GetEnumerator();
				while (cursor.MoveNext())
				{
					// One adapter object is created per distinct adapter type, through its
					// single-Options constructor. A later change to DocumentOptions leaves these
					// objects with the options they were built with.
					CreatedShapeAdapters.Add((Type)cursor.Value, (ShapeAdapter)Activator.CreateInstance((Type)cursor.Value, documentOptions));
				}
			}
		}

		public ShapeAdapter GetShapeAdapter(Shape shape)
		{
			if (CreatedShapeAdapters == null)
			{
				CreateShapeAdapters();
			}
			// The lookup uses the type of the shape's style, not the shape itself. A style outside
			// the ShapeBase hierarchy gives a null key, and the indexer then throws.
			return CreatedShapeAdapters[FindShapeAdapterType(shape.ShapeStyle.GetType())];
		}
	}
}
