using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GarteTo.Framework.Localization;
using GarteTo.Reporting.Designer.RibbonUI.SyntaxEditor.Search;

namespace GarteTo.Reporting.Designer.RibbonUI.Controls
{
    /// <summary>
    /// A heading of the script browser that expands to the editor of its script: the heading
    /// names the script (marked "*" while it is edited) and offers to go back to the script as
    /// the report holds it.
    /// </summary>
    [ToolboxItem(false)]
    internal class ModernExpandHeading : UserControl
    {
        private const string LocalizationSection = "Reporting.Designer.RibbonUI.Controls.ModernExpandHeading";
        private const int HeaderHeight = 24;
        private const int EditorHeight = 160;

        private CheckBox _expandButton = new CheckBox();
        private LinkLabel _revertLink = new LinkLabel();
        private GarteToSyntaxEditCrossSearch _syntaxEditor = new GarteToSyntaxEditCrossSearch();
        private string _caption = string.Empty;
        private bool _showing;
        private bool _changed;
        private string _shownScript = string.Empty;
        private string _lastScript = string.Empty;

        public ModernExpandHeading()
        {
            Panel header = new Panel();
            header.Dock = DockStyle.Top;
            header.Height = HeaderHeight;
            header.BackColor = SystemColors.ControlLight;
            _expandButton.Appearance = Appearance.Button;
            _expandButton.FlatStyle = FlatStyle.Flat;
            _expandButton.FlatAppearance.BorderSize = 0;
            _expandButton.TextAlign = ContentAlignment.MiddleLeft;
            _expandButton.Dock = DockStyle.Fill;
            _expandButton.Font = new Font(Font, FontStyle.Bold);
            _expandButton.CheckedChanged += delegate { UpdateExpanded(); };
            _revertLink.Dock = DockStyle.Right;
            _revertLink.AutoSize = true;
            _revertLink.TextAlign = ContentAlignment.MiddleRight;
            _revertLink.LinkClicked += delegate
            {
                if (ReadSavedScript != null)
                    ReadSavedScript(this, EventArgs.Empty);
            };
            header.Controls.Add(_expandButton);
            header.Controls.Add(_revertLink);
            _syntaxEditor.Dock = DockStyle.Fill;
            _syntaxEditor.Font = new Font(FontFamily.GenericMonospace, 9);
            _syntaxEditor.TextChanged += new EventHandler(_syntaxEditor_TextChanged);
            _syntaxEditor.GotFocus += delegate { OnActivated(); };
            Controls.Add(_syntaxEditor);
            Controls.Add(header);
            Localize();
            UpdateExpanded();
        }

        /// <summary>
        /// Gets the editor of the script.
        /// </summary>
        public GarteToSyntaxEditCrossSearch SyntaxEditor
        {
            get { return _syntaxEditor; }
        }

        /// <summary>
        /// Gets or sets the name of the script.
        /// </summary>
        public string Caption
        {
            get { return _caption; }
            set
            {
                _caption = value;
                UpdateCaption();
            }
        }

        public bool IsExpanded
        {
            get { return _expandButton.Checked; }
        }

        /// <summary>
        /// Occurs when the user asks for the script as the report holds it.
        /// </summary>
        public event EventHandler<EventArgs> ReadSavedScript;

        /// <summary>
        /// Occurs when the user has changed the script in the editor.
        /// </summary>
        public event EventHandler<ScriptEventArgs> ChangeScript;

        /// <summary>
        /// Occurs when the editor gets the focus.
        /// </summary>
        public event EventHandler Activated;

        public void Localize()
        {
            _revertLink.Text = Language.CurrentLanguage.GetString(LocalizationSection, "Revert", "Revert");
        }

        /// <summary>
        /// Shows a script; it is not an edit.
        /// </summary>
        public void ShowScript(string script, bool changed)
        {
            _showing = true;
            try
            {
                _syntaxEditor.Text = script;
            }
            finally
            {
                _showing = false;
            }
            _shownScript = _lastScript = _syntaxEditor.Text;
            _changed = changed;
            UpdateCaption();
        }

        public void Expand()
        {
            _expandButton.Checked = true;
        }

        public void Collapse()
        {
            _expandButton.Checked = false;
        }

        public new void Focus()
        {
            _syntaxEditor.Focus();
            OnActivated();
        }

        private void OnActivated()
        {
            if (Activated != null)
                Activated(this, EventArgs.Empty);
        }

        /// <summary>
        /// An edit marks the heading until the text is the one shown again; a change that leaves
        /// the text as it was (new colours) is none.
        /// </summary>
        private void _syntaxEditor_TextChanged(object sender, EventArgs e)
        {
            if (_showing || _syntaxEditor.Text == _lastScript)
                return;
            _lastScript = _syntaxEditor.Text;
            _changed = _lastScript != _shownScript;
            UpdateCaption();
            if (ChangeScript != null)
                ChangeScript(this, new ScriptEventArgs(_syntaxEditor.Text));
        }

        private void UpdateCaption()
        {
            _expandButton.Text = (_expandButton.Checked ? "- " : "+ ") + _caption + (_changed ? " *" : string.Empty);
        }

        private void UpdateExpanded()
        {
            _syntaxEditor.Visible = _expandButton.Checked;
            Height = HeaderHeight + (_expandButton.Checked ? EditorHeight : 0);
            UpdateCaption();
        }
    }
}
