using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GarteTo.Framework.Localization;
using GarteTo.Reporting.DOM;
using GarteTo.Reporting.DOM.Design;
using GarteTo.Reporting.VelneNo;
using GarteTo.Reporting.VelneNo.Editor;
using GarteTo.Reporting.Windows.Forms;

namespace GarteTo.Reporting.Designer.RibbonUI.Controls
{
	/// <summary>
	/// The panel over the ribbon designer's design area: the name of the selected object, and the
	/// expression bound to a property of the selected control, typed in a one-line script editor
	/// or edited in the script editor's window.
	/// </summary>
	[ToolboxItem(false)]
	internal class RibbonBindingPanel : UserControl, IDesignerTool, ILocalize
	{
		private const string LocalizationSection = "Reporting.Designer.RibbonUI.RibbonBindingPanel";

		private ToolStrip _toolStrip = new ToolStrip();
		private ToolStripLabel _nameLabel = new ToolStripLabel();
		private ToolStripTextBox _nameTextBox = new ToolStripTextBox();
		private ToolStripLabel _bindingLabel = new ToolStripLabel();
		private ToolStripComboBox _bindingsComboBox = new ToolStripComboBox();
		private SyntaxEdit _scriptEdit = new SyntaxEdit();
		private ToolStripButton _scriptEditorButton = new ToolStripButton();
		private ReportDesigner _designer;
		private bool _updating;

		public RibbonBindingPanel()
		{
			_toolStrip.GripStyle = ToolStripGripStyle.Hidden;
			_toolStrip.Dock = DockStyle.Fill;
			_toolStrip.CanOverflow = false;
			_nameTextBox.Width = 140;
			// Mono's tool strip sizes a text box to its text; the box keeps at least its width.
			_nameTextBox.Control.MinimumSize = new Size(140, 0);
			_nameTextBox.Leave += delegate { ApplyName(); };
			_nameTextBox.KeyDown += delegate(object sender, KeyEventArgs e) { if (e.KeyCode == Keys.Enter) ApplyName(); };
			_bindingsComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			_bindingsComboBox.SelectedIndexChanged += new EventHandler(_bindingsComboBox_SelectedIndexChanged);
			_scriptEdit.Font = new Font(FontFamily.GenericMonospace, 9);
			_scriptEdit.Size = new Size(300, 20);
			_scriptEdit.Leave += delegate { ApplyBinding(); };
			_scriptEditorButton.Text = "...";
			_scriptEditorButton.Click += new EventHandler(_scriptEditorButton_Click);
			_toolStrip.Items.AddRange(new ToolStripItem[]
			{
				_nameLabel, _nameTextBox, new ToolStripSeparator(), _bindingLabel, _bindingsComboBox,
				new ToolStripControlHost(_scriptEdit), _scriptEditorButton
			});
			Controls.Add(_toolStrip);
			Localize();
		}

		/// <summary>
		/// Gets or sets the designer whose selection the panel shows.
		/// </summary>
		[DefaultValue(null)]
		public ReportDesigner Designer
		{
			get { return _designer; }
			set
			{
				if (_designer == value)
					return;
				if (_designer != null)
					_designer.Tools.Remove(this);
				_designer = value;
				if (_designer != null)
					_designer.Tools.Add(this);
				UpdateSelection();
			}
		}

		/// <summary>
		/// Gets or sets the lexer that colours the expression.
		/// </summary>
		[DefaultValue(null)]
		public Parser Lexer
		{
			get { return _scriptEdit.Lexer; }
			set { _scriptEdit.Lexer = value; }
		}

		public void UpdateTool(DesignerToolArgs args)
		{
			if (args.Init || args.SelectionChange || args.DocumentChanged)
				UpdateSelection();
		}

		public void SetStatusText(string text)
		{
		}

		public void Localize()
		{
			_nameLabel.Text = Language.CurrentLanguage.GetString(LocalizationSection, "Name", "Name:");
			_bindingLabel.Text = Language.CurrentLanguage.GetString(LocalizationSection, "Expression", "Expression:");
			_scriptEditorButton.ToolTipText = Language.CurrentLanguage.GetString(LocalizationSection, "EditScript", "Edit the expression");
		}

		/// <summary>
		/// Keeps what was typed into the name and the expression.
		/// </summary>
		public void ApplyChanges()
		{
			ApplyName();
			ApplyBinding();
		}

		private void UpdateSelection()
		{
			_updating = true;
			try
			{
				object selected = _designer != null ? _designer.Selection.SelectedObject : null;
				ReportControl control = _designer != null ? _designer.Selection.Single : null;
				_nameTextBox.Text = selected is ReportComponent ? ((ReportComponent)selected).Name : string.Empty;
				_nameTextBox.Enabled = selected is ReportComponent;
				_bindingsComboBox.Items.Clear();
				string[] bindings = control != null ? _designer.GetSelectionPropertyBindingNames() : null;
				if (bindings != null)
					_bindingsComboBox.Items.AddRange(bindings);
				_bindingsComboBox.Enabled = _scriptEdit.Enabled = _scriptEditorButton.Enabled = bindings != null && bindings.Length > 0;
				if (_bindingsComboBox.Enabled)
					_bindingsComboBox.SelectedItem = Array.IndexOf(bindings, "Value") >= 0 ? "Value" : bindings[0];
				_scriptEdit.Text = _bindingsComboBox.Enabled ? _designer.GetSelectionMergablePropertyBinding((string)_bindingsComboBox.SelectedItem) : string.Empty;
			}
			finally
			{
				_updating = false;
			}
		}

		/// <summary>
		/// Renames the selected object; the designer checks the name and records the change.
		/// </summary>
		private void ApplyName()
		{
			ReportComponent component = _designer != null ? _designer.Selection.SelectedObject as ReportComponent : null;
			if (_updating || component == null || component.Name == _nameTextBox.Text)
				return;
			string oldName = component.Name;
			component.Name = _nameTextBox.Text;
			((IReportDesignerService)_designer).ObjectPropertyChanged(component, "Name", oldName, _nameTextBox.Text);
			_nameTextBox.Text = component.Name;
		}

		/// <summary>
		/// Binds the chosen property of the selected control to the typed expression.
		/// </summary>
		private void ApplyBinding()
		{
			string binding = _bindingsComboBox.SelectedItem as string;
			if (_updating || binding == null || _designer == null || _designer.Selection.Single == null)
				return;
			if (_scriptEdit.Text != _designer.GetSelectionMergablePropertyBinding(binding))
				_designer.SetSelectionPropertyBinding(binding, _scriptEdit.Text);
		}

		private void _bindingsComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			string binding = _bindingsComboBox.SelectedItem as string;
			if (!_updating && binding != null)
				_scriptEdit.Text = _designer.GetSelectionMergablePropertyBinding(binding);
		}

		/// <summary>
		/// Edits the expression bound to the chosen property in the script editor.
		/// </summary>
		private void _scriptEditorButton_Click(object sender, EventArgs e)
		{
			string binding = _bindingsComboBox.SelectedItem as string;
			ReportControl control = _designer != null ? _designer.Selection.Single : null;
			if (binding == null || control == null)
				return;
			using (IScriptEditorForm form = ReportingFormFactory.Factory.CreateScriptEditorForm(_designer))
			{
				form.Title = control.Name + "." + binding;
				form.Parser = new ScriptParser(_designer.Document, ScriptParserType.Expression).CreateParser();
				form.ScriptText = _designer.GetSelectionMergablePropertyBinding(binding);
				if (form.ShowDialog(FindForm()) == DialogResult.OK)
				{
					_designer.SetSelectionPropertyBinding(binding, form.ScriptText);
					_scriptEdit.Text = form.ScriptText;
				}
			}
		}
	}
}
