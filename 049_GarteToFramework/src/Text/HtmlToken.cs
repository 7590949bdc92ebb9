/*
 * Declares tag callbacks: opening-tag handlers receive an attribute table, and closing-tag
 * handlers receive nothing.
 */
using System.Collections;
using GarteTo.Framework.Utilities;

namespace GarteTo.Framework.Text
{
	internal delegate void OpenTagHandler(Hashtable attributes);

	internal delegate void CloseTagHandler();
}
