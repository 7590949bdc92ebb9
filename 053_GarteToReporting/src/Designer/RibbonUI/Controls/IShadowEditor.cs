/*
 * Contract for a dialog that edits a shadow, shows a unit name, and localizes itself.
 */
using System;
using GarteTo.Framework.Drawing;
using GarteTo.Framework.Windows.Forms;

namespace GarteTo.Reporting.Designer.RibbonUI.Controls
{
	internal interface IShadowEditor : IFormBase, IDisposable
	{
		void Localize();

		Shadow Shadow { get; set; }
		string UnitName { get; set; }
	}
}
