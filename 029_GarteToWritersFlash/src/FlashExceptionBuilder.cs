namespace GarteTo.Writers.Flash
{
#region Using directives

using System;
using GarteTo.Framework.Localization;

#endregion

	/// <summary>
	/// Builds the exceptions of the Flash writer. Messages are looked up in the
	/// "Writers.Flash.Exceptions" section of the current language; the English text is used when
	/// no translation is found.
	/// </summary>
	internal static class FlashExceptionBuilder
	{
		private static string GetString(string key, string defaultValue)
		{
			return Language.CurrentLanguage.GetString("Writers.Flash.Exceptions", key, defaultValue);
		}

		/// <summary>
		/// Creates the exception for a text rectangle placed at a negative location.
		/// </summary>
		public static Exception LocationMustBePositive()
		{
			return new ArgumentOutOfRangeException("location", GetString("LocationMustBePositive", "The location must not be negative."));
		}

		/// <summary>
		/// Creates the exception for a text rectangle of negative size.
		/// </summary>
		public static Exception SizeMustBePositive()
		{
			return new ArgumentOutOfRangeException("size", GetString("SizeMustBePositive", "The size must not be negative."));
		}

		/// <summary>
		/// Creates the exception for a path point of a type the writer does not know.
		/// </summary>
		public static Exception UnknownFlashPointType()
		{
			return new InvalidOperationException(GetString("UnknownFlashPointType", "Unknown type of the path point."));
		}
	}
}
