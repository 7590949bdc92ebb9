/*
 * Generic event arguments that carry a property's old and new value for the controls' change
 * events.
 */
using System;

namespace GarteTo.Controls
{
	public class PropertyChangedEventArgs<T> : EventArgs
	{
		public PropertyChangedEventArgs()
			: base()
		{
		}

		public PropertyChangedEventArgs(T oldValue, T newValue)
		{
			this.OldValue = oldValue;
			this.NewValue = newValue;
		}

		/// <summary>
		/// Unboxes object values; casting null to a value type such as Color throws.
		/// </summary>
		public PropertyChangedEventArgs(object oldValue, object newValue)
		{
			this.OldValue = (T)oldValue;
			this.NewValue = (T)newValue;
		}

		public T OldValue
		{
			get;
			set;
		}

		public T NewValue
		{
			get;
			set;
		}
	}
}
