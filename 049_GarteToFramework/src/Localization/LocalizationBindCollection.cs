using System;
using System.Collections;

namespace GarteTo.Framework.Localization
{
	/// <summary>
	/// The localization binds of one object of a <see cref="LocalizationProvider"/>.
	/// </summary>
	[ExcludeDocumentation]
	public class LocalizationBindCollection : CollectionBase
	{
		private LocalizationProvider provider;

		/// <summary>
		/// Initializes a new instance of the <see cref="LocalizationBindCollection"/> class.
		/// </summary>
		/// <param name="provider">The provider that owns the binds.</param>
		/// <param name="binds">The binds.</param>
		public LocalizationBindCollection(LocalizationProvider provider, IList binds)
		{
			this.provider = provider;
			if (binds != null)
				foreach (object bind in binds)
					List.Add(bind);
		}

		/// <summary>
		/// Gets the provider that owns the binds.
		/// </summary>
		public LocalizationProvider Provider
		{
			get { return provider; }
		}

		/// <summary>
		/// Gets the bind at the index.
		/// </summary>
		public LocalizationBind this[int index]
		{
			get { return (LocalizationBind)List[index]; }
		}

		/// <summary>
		/// Adds a bind.
		/// </summary>
		public int Add(LocalizationBind bind)
		{
			return List.Add(bind);
		}

		/// <exclude/>
		protected override void OnValidate(object value)
		{
			if (!(value is LocalizationBind))
				throw ExceptionBuilder.InvalidTypeObjectPlaceInCollection(typeof(LocalizationBind));
		}
	}
}
