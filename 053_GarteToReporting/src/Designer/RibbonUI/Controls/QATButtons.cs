using System;
using System.Collections.Generic;
using ComponentFactory.Krypton.Ribbon;
using GarteTo.Reporting.Designer.RibbonUI.ActionBinds;
using Action = GarteTo.Reporting.Windows.Forms.Action;

namespace GarteTo.Reporting.Designer.RibbonUI.Controls
{
    /// <summary>
    /// The buttons of the ribbon's quick access toolbar, bound to the designer's commands (new,
    /// open, save, undo, redo, preview); which of them are shown is kept in the designer's
    /// settings.
    /// </summary>
    internal class QATButtons
    {
        private static readonly string[] _actionNames = new string[] { "NewDocument", "Open", "Save", "Undo", "Redo", "Preview" };

        private List<KryptonRibbonQATButton> _buttons = new List<KryptonRibbonQATButton>();

        public QATButtons(ReportDesigner designer)
        {
            foreach (string name in _actionNames)
            {
                KryptonRibbonQATButton button = new KryptonRibbonQATButton();
                Action action = designer.Actions[name];
                action.Bind(new KryptonRibbonQATButtonActionBind(button));
                _buttons.Add(button);
            }
        }

        public KryptonRibbonQATButton[] Buttons
        {
            get { return _buttons.ToArray(); }
        }

        /// <summary>
        /// Gets or sets which buttons are shown, one character a button, "1" for shown, "0" for
        /// hidden; a missing character leaves its button shown.
        /// </summary>
        public string Settings
        {
            get
            {
                char[] settings = new char[_buttons.Count];
                for (int i = 0; i < _buttons.Count; i++)
                    settings[i] = _buttons[i].Visible ? '1' : '0';
                return new string(settings);
            }
            set
            {
                for (int i = 0; i < _buttons.Count; i++)
                    _buttons[i].Visible = value == null || i >= value.Length || value[i] != '0';
            }
        }
    }
}
