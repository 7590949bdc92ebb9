using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GarteTo.Reporting.DOM;

namespace GarteTo.Reporting.Designer.RibbonUI.Controls
{
    /// <summary>
    /// The scripts of the script browser, one heading under another, each expanding to the
    /// editor of its script. The panels show the script the model makes active, and write the
    /// edited scripts into the report with <see cref="OnSaveAll"/>.
    /// </summary>
    [ToolboxItem(false)]
    internal class ScriptPanels : Panel, IScriptsView
    {
        private ReportDesigner _designer;
        private ScriptsModel _model;
        private List<Control> _stackControls = new List<Control>();
        private ModernExpandHeading _activeHeading;

        public ScriptPanels(ReportDesigner designer, ScriptsModel model)
        {
            _designer = designer;
            _model = model;
            AutoScroll = true;
            BackColor = SystemColors.Window;
            foreach (ExpandHeadingModel headingModel in model.HeadingModels)
            {
                ExpandHeadingModel shown = headingModel;
                ModernExpandHeading heading = new ModernExpandHeading();
                heading.Caption = headingModel.Caption;
                heading.ShowScript(headingModel.Script, headingModel.IsChanged);
                new ExpandHeadingController(headingModel, heading);
                headingModel.ScriptRead += delegate { heading.ShowScript(shown.Script, shown.IsChanged); };
                heading.Activated += delegate { _activeHeading = heading; };
                heading.SizeChanged += delegate { RecalculatePanelPosition(); };
                _stackControls.Add(heading);
                Controls.Add(heading);
            }
            model.AttachView(this);
            RecalculatePanelPosition();
        }

        /// <summary>
        /// Gets the headings, top to bottom.
        /// </summary>
        public List<Control> StackControls
        {
            get { return _stackControls; }
        }

        /// <summary>
        /// Gets the heading whose editor was used last, or null.
        /// </summary>
        public ModernExpandHeading GetActiveHeading()
        {
            return _activeHeading;
        }

        public ModernExpandHeading GetFirstHeading()
        {
            return _stackControls.Count > 0 ? (ModernExpandHeading)_stackControls[0] : null;
        }

        public ModernExpandHeading GetLastHeading()
        {
            return _stackControls.Count > 0 ? (ModernExpandHeading)_stackControls[_stackControls.Count - 1] : null;
        }

        /// <summary>
        /// Stacks the headings as high as they are now and scrolls the active one into view.
        /// </summary>
        public void RecalculatePanelPosition()
        {
            int y = AutoScrollPosition.Y;
            int width = ClientSize.Width;
            foreach (Control heading in _stackControls)
            {
                heading.SetBounds(0, y, width, heading.Height);
                y += heading.Height;
            }
            if (_activeHeading != null)
                ScrollControlIntoView(_activeHeading);
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            if (_stackControls != null)
                RecalculatePanelPosition();
        }

        public void Expand()
        {
            foreach (ModernExpandHeading heading in _stackControls)
                heading.Expand();
            RecalculatePanelPosition();
        }

        public void Collapse()
        {
            foreach (ModernExpandHeading heading in _stackControls)
                heading.Collapse();
            RecalculatePanelPosition();
        }

        /// <summary>
        /// Whether no script differs from the report's.
        /// </summary>
        public bool NoChanges()
        {
            foreach (ExpandHeadingModel headingModel in _model.HeadingModels)
                if (headingModel.IsChanged)
                    return false;
            return true;
        }

        /// <summary>
        /// Writes every edited script into the report, as one change the designer undoes; the
        /// headings lose their marks.
        /// </summary>
        public void OnSaveAll()
        {
            _designer.BeginCommand();
            try
            {
                foreach (ExpandHeadingModel headingModel in _model.HeadingModels)
                    headingModel.Save();
            }
            finally
            {
                _designer.EndCommand();
            }
            for (int i = 0; i < _stackControls.Count; i++)
                ((ModernExpandHeading)_stackControls[i]).ShowScript(_model.HeadingModels[i].Script, false);
            _designer.UpdateView(new DesignerToolArgs { DocumentChanged = true });
        }

        /// <summary>
        /// Shows the script the model made active: its heading expanded, its editor focused.
        /// </summary>
        public void SelectionChanged(object sender, EventArgs e)
        {
            if (_model.ActiveHeadingIndex < 0)
                return;
            ModernExpandHeading heading = (ModernExpandHeading)_stackControls[_model.ActiveHeadingIndex];
            heading.Expand();
            heading.Focus();
            RecalculatePanelPosition();
        }

        /// <summary>
        /// Shows the script the model made active with the caret at the place given.
        /// </summary>
        public void SelectionAndPositionChanged(object sender, SelectedScriptEventArgs e)
        {
            SelectionChanged(sender, e);
            if (_model.ActiveHeadingIndex >= 0)
                ((ModernExpandHeading)_stackControls[_model.ActiveHeadingIndex]).SyntaxEditor.Position = e.Position;
        }
    }
}
