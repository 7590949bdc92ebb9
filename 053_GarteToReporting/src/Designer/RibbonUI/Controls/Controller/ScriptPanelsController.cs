using System;
using GarteTo.Reporting.Designer.RibbonUI.Controls.Commands;
using GarteTo.Reporting.Designer.RibbonUI.SyntaxEditor.UndoRedo;
using GarteTo.Reporting.VelneNo.Editor.TextSource;

namespace GarteTo.Reporting.Designer.RibbonUI.Controls.Controller
{
    /// <summary>
    /// The undo and redo of the script browser across its editors: they go back through the
    /// edits in the order they were made, whichever editor each was in. Consecutive edits in
    /// one editor are one step.
    /// </summary>
    internal class ScriptPanelsController
    {
        private ScriptPanels _scriptPanels;
        private ScriptBrowserCommandManager _commandManager = new ScriptBrowserCommandManager();

        public ScriptPanelsController(ScriptPanels scriptPanels)
        {
            _scriptPanels = scriptPanels;
            foreach (ModernExpandHeading heading in scriptPanels.StackControls)
            {
                GarteToInnerTextSource source = heading.SyntaxEditor.Source as GarteToInnerTextSource;
                if (source != null)
                    source.Edited += new EventHandler(Source_Edited);
            }
        }

        /// <summary>
        /// Occurs when undo or redo becomes possible or impossible.
        /// </summary>
        public event EventHandler<UndoRedoEventArgs> UndoRedoChanged;

        private void Source_Edited(object sender, EventArgs e)
        {
            ITextSource source = (ITextSource)sender;
            if (_commandManager.TextSourcesUndo.Count == 0 || _commandManager.TextSourcesUndo.Peek() != source)
                _commandManager.TextSourcesUndo.Push(source);
            _commandManager.TextSourcesRedo.Clear();
            OnUndoRedoChanged();
        }

        public void UndoEditing()
        {
            Step(false);
        }

        public void RedoEditing()
        {
            Step(true);
        }

        /// <summary>
        /// Undoes (or redoes) the last step and moves it to the other stack.
        /// </summary>
        private void Step(bool redo)
        {
            _commandManager.RedoFlag = redo;
            if (_commandManager.GetTextSources(redo).Count == 0)
                return;
            ITextSource source = _commandManager.GetTextSources(redo).Pop();
            if (redo ? source.Redo() : source.Undo())
                _commandManager.GetTextSources(!redo).Push(source);
            foreach (ModernExpandHeading heading in _scriptPanels.StackControls)
            {
                if (heading.SyntaxEditor.Source == source)
                {
                    heading.Expand();
                    heading.Focus();
                    _scriptPanels.RecalculatePanelPosition();
                }
            }
            OnUndoRedoChanged();
        }

        private void OnUndoRedoChanged()
        {
            if (UndoRedoChanged != null)
            {
                UndoRedoChanged(this, new UndoRedoEventArgs(false, _commandManager.TextSourcesUndo.Count > 0));
                UndoRedoChanged(this, new UndoRedoEventArgs(true, _commandManager.TextSourcesRedo.Count > 0));
            }
        }
    }
}
