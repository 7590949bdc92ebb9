/*
 * Maps fill types to the adapters that turn them into WPF brushes. A static table registers one
 * adapter type per fill type. Each instance lazily builds one adapter object per registered
 * adapter type, all sharing the options given at construction. GetFillAdapter then picks the
 * adapter for a fill by walking up the fill's class hierarchy to the nearest registered type.
 */
namespace GarteTo.Reporting.Export.Xps
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.IO.Packaging;

	using GarteTo.Framework.Drawing;
	using GarteTo.Framework;
	using GarteTo.Reporting.Export.Xps.FillAdapters;

	public class MediaFill
	{
		#region static members
		static readonly Hashtable FillAdapters = new Hashtable();

		static MediaFill()
		{
			lock (FillAdapters)
			{
				// Registering the base Fill type lets every Fill subclass without its own entry
				// fall back to the unknown-fill adapter.
				RegisterFillAdapter(typeof(GarteTo.Framework.Drawing.Fill), typeof(GarteTo.Reporting.Export.Xps.FillAdapters.UnknownFillAdapter));
				RegisterFillAdapter(typeof(GarteTo.Framework.Drawing.SolidFill), typeof(GarteTo.Reporting.Export.Xps.FillAdapters.SolidFillAdapter));
				RegisterFillAdapter(typeof(GarteTo.Framework.Drawing.LinearGradientFill), typeof(GarteTo.Reporting.Export.Xps.FillAdapters.LinearGradientFillAdapter));
				RegisterFillAdapter(typeof(GarteTo.Framework.Drawing.MultiGradientFill), typeof(GarteTo.Reporting.Export.Xps.FillAdapters.MultiGradientFillAdapter));
				RegisterFillAdapter(typeof(GarteTo.Framework.Drawing.SphericalFill), typeof(GarteTo.Reporting.Export.Xps.FillAdapters.SphericalFillAdapter));
				RegisterFillAdapter(typeof(GarteTo.Framework.Drawing.EmptyFill), typeof(GarteTo.Reporting.Export.Xps.FillAdapters.EmptyFillAdapter));
			}
		}

		public static void RegisterFillAdapter(Type fillType, Type adapterType)
		{
			// Hashtable.Add throws on a fill type that is already registered. An instance that has
			// already built its adapters does not see registrations made afterwards.
			FillAdapters.Add(fillType, adapterType);
		}

		public static Type FindFillAdapterType(Type type)
		{
			// Walking BaseType lets a subclass reuse the adapter of its nearest registered
			// ancestor. Null is returned when the chain reaches object without a match.
			while (type != typeof(object))
			{
				if (FillAdapters.ContainsKey(type))
				{
					return (Type)FillAdapters[type];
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

		public MediaFill(Options documentOptions)
		{
			this.documentOptions = documentOptions;
		}

		private Dictionary<Type, FillAdapter> CreatedFillAdapters = null;

		private void CreateFillAdapters()
		{
			CreatedFillAdapters = new Dictionary<Type, FillAdapter>();
			lock (CreatedFillAdapters)
			{
				IDictionaryEnumerator cursor = FillAdapters.GetEnumerator();
				while (cursor.MoveNext())
				{
					// Adapters are keyed by adapter type, not fill type, and each is constructed
					// with a single Options argument, so every registered adapter type needs such
					// a constructor. Changing DocumentOptions later does not reach adapters that
					// are already built.
					CreatedFillAdapters.Add((Type)cursor.Value, (FillAdapter)Activator.CreateInstance((Type)cursor.Value, documentOptions));
				}
			}
		}

		public FillAdapters.FillAdapter GetFillAdapter(Fill fill)
		{
			if (CreatedFillAdapters == null)
			{
				CreateFillAdapters();
			}
			// A fill type with no registered ancestor yields a null key, which the dictionary
			// indexer rejects with an exception.
			return CreatedFillAdapters[FindFillAdapterType(fill.GetType())];
		}
	}
}
