/*
 * Contract for a settings dialog that edits the designer's Krypton palette mode manager.
 */
using System;
using ComponentFactory.Krypton.Toolkit;
using GarteTo.Framework.Windows.Forms;

namespace GarteTo.Reporting.Designer.RibbonUI.Forms
{
	internal interface IPaletteSettings : IFormBase, IDisposable
	{
		PaletteModeManager DesignerPaletteMode { get; set; }
	}
}
