/*
 * Pairs a URL with the rectangle it covers, both held in read-only fields.
 */
using GarteTo.Framework.Drawing;

namespace GarteTo.Writers.Pdf.IndirectObjects
{
	internal struct HLink
	{
		public readonly string Url;
		public readonly VectorRectangle Rect;

		public HLink(string url, VectorRectangle rect)
		{
			Url = url;
			Rect = rect;
		}
	}
}
