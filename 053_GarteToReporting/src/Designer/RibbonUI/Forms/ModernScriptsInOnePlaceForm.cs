using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Docking;
using ComponentFactory.Krypton.Toolkit;
using GarteTo.Framework.Localization;
using GarteTo.Framework.Windows.Forms;
using GarteTo.Reporting.Designer.Actions;
using GarteTo.Reporting.Designer.Actions.ScriptsInOnePlace;
using GarteTo.Reporting.Designer.RibbonUI.Controls;
using GarteTo.Reporting.Designer.RibbonUI.Controls.Controller;
using GarteTo.Reporting.Designer.RibbonUI.Pages;
using GarteTo.Reporting.Designer.RibbonUI.SyntaxEditor.Search;
using GarteTo.Reporting.DOM;
using GarteTo.Reporting.DOM.Design;
using GarteTo.Reporting.Rendering;

namespace GarteTo.Reporting.Designer.RibbonUI.Forms
{
	/// <summary>
	/// The script browser: every script of the template in one place, the common script, the
	/// expressions bound to the controls' properties and their event scripts, each under a
	/// heading that expands to its editor. Its commands save all the scripts into the report,
	/// undo and redo across the editors, find and replace in all the scripts (in a floating
	/// page), and expand or collapse the headings. It opens at the script of the selected
	/// control.
	/// </summary>
	internal class ModernScriptsInOnePlaceForm : KryptonForm
	{
		private const string LocalizationSection = "Reporting.Designer.RibbonUI.Forms.ModernScriptsInOnePlaceForm";

		private ReportDesigner _designer;
		private ScriptsModel _model = new ScriptsModel();
		private ScriptPanels _scriptPanels;
		private ScriptPanelsController _controller;
		private KryptonDockingManager _dockingManager = new KryptonDockingManager();
		private LocalizationProvider _lp = new LocalizationProvider();
		private ToolStrip _toolStrip = new ToolStrip();
		private ReportAction[] _actions;

		public ModernScriptsInOnePlaceForm(ReportDesigner designer)
		{
			_designer = designer;
			Text = Language.CurrentLanguage.GetString("Reporting.Designer.ReportDesigner", "ScriptBrowser.ActionText", "Script Browser");
			ClientSize = new Size(720, 520);
			StartPosition = FormStartPosition.CenterParent;
			if (designer.Document != null)
				FillModel(designer.Document);
			_scriptPanels = new ScriptPanels(designer, _model);
			_scriptPanels.Dock = DockStyle.Fill;
			_controller = new ScriptPanelsController(_scriptPanels);

			// Find and replace searches all the scripts.
			CrossSearch crossSearch = new CrossSearch(_scriptPanels);
			_dockingManager.ManageFloating(KryptonUtilities.FloatingName, this);
			SearchPage searchPage = new SearchPage(_dockingManager, new KryptonPageFactory(), _lp, crossSearch);
			SearchControlLogic searchLogic = new SearchControlLogic(searchPage);
			crossSearch.SearchDialog = searchLogic;
			for (int i = 0; i < _scriptPanels.StackControls.Count; i++)
			{
				ModernExpandHeading heading = (ModernExpandHeading)_scriptPanels.StackControls[i];
				heading.SyntaxEditor.CrossSearch = crossSearch;
				heading.SyntaxEditor.SearchDialog = searchLogic;
				heading.SyntaxEditor.Lexer = new ScriptParser(designer.Document, GetParserType(_model.HeadingModels[i])).CreateParser();
			}

			CrossUndoAction undoAction = new CrossUndoAction(_controller);
			CrossRedoAction redoAction = new CrossRedoAction(_controller);
			_actions = new ReportAction[]
			{
				new SaveAllAction(_scriptPanels), undoAction, redoAction, new SearchInScriptAction(_scriptPanels, this),
				new ReplaceInScriptAction(_scriptPanels, this), new ExpandAllAction(_scriptPanels), new CollapseAllAction(_scriptPanels)
			};
			undoAction.Enabled = redoAction.Enabled = false;
			_controller.UndoRedoChanged += delegate(object sender, UndoRedoEventArgs e)
			{
				(e.Redo ? (ReportAction)redoAction : undoAction).Enabled = e.EnableButton;
			};
			foreach (ReportAction action in _actions)
			{
				ToolStripButton button = new ToolStripButton();
				action.BindControl(button);
				_toolStrip.Items.Add(button);
			}
			_toolStrip.GripStyle = ToolStripGripStyle.Hidden;
			Controls.Add(_scriptPanels);
			Controls.Add(_toolStrip);

			ReportComponent selected = designer.Selection.SelectedObject as ReportComponent;
			if (selected != null)
				_model.SetActiveScript(selected, null);
		}

		/// <summary>
		/// One heading for the document's common script, then one for every expression and event
		/// script of the controls, page by page.
		/// </summary>
		private void FillModel(Document document)
		{
			_model.AddHeadingModel(new ExpandHeadingModel(_designer, document, "CommonScript"));
			foreach (Page page in document.Pages)
			{
				foreach (ScriptInfo script in page.GetScripts())
				{
					if (script.Bindings != null)
					{
						foreach (ReportDataBinding binding in script.Bindings)
							_model.AddHeadingModel(new ExpandHeadingModel(_designer, script.Control, binding.PropertyName));
					}
					else
						_model.AddHeadingModel(new ExpandHeadingModel(_designer, script.Control, script.EventName + "Script"));
				}
			}
		}

		/// <summary>
		/// The common script is a class body, an event script the body of its handler, the rest
		/// expressions.
		/// </summary>
		private static ScriptParserType GetParserType(ExpandHeadingModel model)
		{
			if (model.ReportComponent is Document)
				return ScriptParserType.ClassBody;
			return model.PropertyName.EndsWith("Script") ? ScriptParserType.MethodBody : ScriptParserType.Expression;
		}

		/// <summary>
		/// Scripts that were edited and not saved are saved, dropped or kept open as the user
		/// chooses.
		/// </summary>
		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			base.OnFormClosing(e);
			if (e.Cancel || _scriptPanels.NoChanges())
				return;
			DialogResult answer = FrameworkFormFactory.Factory.ShowMessage(this,
				Language.CurrentLanguage.GetString(LocalizationSection, "SaveChanges", "The scripts are changed. Save them?"),
				Text, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
			if (answer == DialogResult.Cancel)
				e.Cancel = true;
			else if (answer == DialogResult.Yes)
				_scriptPanels.OnSaveAll();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				foreach (ReportAction action in _actions)
					action.Dispose();
				_dockingManager.Dispose();
				_lp.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
