/*
 * Creates exceptions for the SVG writer, with messages fetched from the current language's strings
 * under the "Writers.Svg.Exceptions" section.
 */
using System;
using System.Resources;
using System.Text;

using GarteTo.Framework.Localization;

namespace GarteTo.Writers.Svg
{
	class SvgExceptionBuilder
	{
		/// <summary>
		/// The private constructor blocks instances, so the class is used only through its static
		/// factories.
		/// </summary>
		private SvgExceptionBuilder()
		{
		}

		public static Exception GroupOpenTagMustPrecedeSpecialGroup()
		{
			return new InvalidOperationException(GarteTo.Framework.Localization.Language.CurrentLanguage.GetString("Writers.Svg.Exceptions", "GroupOpenTagMustPreceedSpecialGroup", "Enclosing regular group open tag must precede special group"));
		}

	}
}
