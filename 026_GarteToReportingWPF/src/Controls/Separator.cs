/*
 * Marker control placed between commands; it adds no members, so its whole look comes from
 * styling.
 */
using System.Windows;
using System.Windows.Controls;

namespace GarteTo.Reporting.WPF.Controls
{
    /// <summary>
    /// Визуальный отделитель команд
    /// </summary>
    public class Separator : Control
    {
        #region Constructors

        public Separator()
        {
        }

        #endregion
    }
}
