/*
 * Supplies the style and the border and chrome brushes used to draw the printing dialog.
 */
using System.Windows;
using System.Windows.Media;

namespace GarteTo.Reporting.WPF.Printing
{
    internal interface IPrintDialogStyleHolder
    {
        Style PrintingDialogStyle { get; }
        Brush PrintingDialogBorderBrush { get; }
        Brush PrintingDialogChromeBrush { get; }
    }
}
