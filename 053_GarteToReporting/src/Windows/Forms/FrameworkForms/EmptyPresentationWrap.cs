/*
 * Wraps a non-null object so that its text is never empty, and lets callers get the wrapped object
 * back later.
 */
namespace GarteTo.Reporting.Windows.Forms.FrameworkForms
{
	internal class EmptyPresentationWrap
	{
		private object DecoratedObject { get { return _decoratedObject; } }
		private object _decoratedObject;

		public override string ToString()
		{
			string result = _decoratedObject.ToString();
			// An empty or null result becomes a single space, e.g. "" shows as " ".
			if (result == "" || result == null)
				return " ";
			return result;
		}

		public static EmptyPresentationWrap Create(object decoratedObject)
		{
			// Null input gives null, not a wrapper.
			if (decoratedObject == null)
				return null;
			return new EmptyPresentationWrap(decoratedObject);
		}

		public static object GetObject(object emptyPresentationWrap)
		{
			EmptyPresentationWrap wrap = emptyPresentationWrap as EmptyPresentationWrap;
			// Anything that is not a wrapper, including null, yields null.
			if (wrap == null)
				return null;
			return wrap._decoratedObject;
		}

		private EmptyPresentationWrap(object decoratedObject)
		{
			_decoratedObject = decoratedObject;
		}
	}
}
