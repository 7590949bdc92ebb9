/*
 * Value holding a parameter's name and type text, plus a point for the type's position.
 */
using System.Drawing;

namespace GarteTo.Reporting.DOM.Design
{
	internal struct ParamNode
	{
		public string Name;
		public string Type;
		public Point TypePos;
	}
}
