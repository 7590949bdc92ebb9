using System;

namespace GarteTo.Framework
{
	/// <summary>
	/// The base of small value objects (fills, strokes, borders, shapes, formats) that can be
	/// copied, compared by value and frozen.
	/// </summary>
	public abstract class Atom : ICloneable
	{
		/// <summary>
		/// Set once the object is shared as an immutable value; setters then refuse changes.
		/// </summary>
		private bool immutable;

		/// <summary>
		/// Creates a new object that is a copy of the current instance. The copy is mutable.
		/// </summary>
		/// <returns>A new object that is a copy of this instance.</returns>
		public abstract object Clone();

		/// <summary>
		/// Throws when the object has been made immutable. Setters call it before they assign.
		/// </summary>
		protected void CheckMutable()
		{
			if (immutable)
				throw FrameworkExceptionBuilder.CanNotModifyImmutableObject();
		}

		/// <summary>
		/// Returns an immutable object equal to the given one: the object itself when it is
		/// already immutable, otherwise a frozen copy, so the caller's instance stays editable.
		/// </summary>
		/// <param name="atom">The object, or null.</param>
		/// <returns>An immutable object, or null when <paramref name="atom"/> is null.</returns>
		public static Atom GetImmutableOrNull(Atom atom)
		{
			if (atom == null)
				return null;
			if (atom.immutable)
				return atom;
			Atom result = (Atom)atom.Clone();
			result.immutable = true;
			return result;
		}
	}
}
