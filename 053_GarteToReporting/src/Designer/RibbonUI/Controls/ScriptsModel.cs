/*
 * Keeps an ordered list of script headings, each tied to a report component and a property name,
 * and tracks the active one by index, with -1 meaning none. A view subscribes to the two events
 * through AttachView. SetActiveScript finds the matching heading with FindIndex, stores its index
 * and raises one of the events. The two-argument form raises SelectionChanged only when the
 * request differs from the active heading, while the Point form always raises the position event.
 */
using System;
using System.Collections.Generic;

using System.Drawing;
using GarteTo.Reporting.DOM;

namespace GarteTo.Reporting.Designer.RibbonUI.Controls
{
    internal class ScriptsModel
    {
        #region Fields

        /// <summary>
        /// Any value other than -1 must be a valid index into _headingModels, because the
        /// two-argument SetActiveScript indexes the list with it directly.
        /// </summary>
        private int _activeHeadingIndex;
        private List<ExpandHeadingModel> _headingModels;

        #endregion

        #region Events

        public event EventHandler<EventArgs> SelectionChanged;
        public event EventHandler<SelectedScriptEventArgs> SelectionAndPositionChanged;

        #endregion
        
        #region Properties

        public List<ExpandHeadingModel> HeadingModels
        {
            get { return _headingModels; }
            set { _headingModels = value; }
        }

        public int ActiveHeadingIndex
        {
            get { return _activeHeadingIndex; }
            set { _activeHeadingIndex = value; }
        }

        #endregion
        #region .ctors

        public ScriptsModel()
        {
            _headingModels = new List<ExpandHeadingModel>();
            _activeHeadingIndex = -1;
        }

        #endregion
        #region Methods

        public void OnSelectionChanged()
        {
            if (SelectionChanged != null)
                SelectionChanged.Invoke(this, null);
        }

        public void OnSelectionAndPositionChanged(SelectedScriptEventArgs e)
        {
            if (SelectionAndPositionChanged != null)
                SelectionAndPositionChanged.Invoke(this, e);
        }

        public void AddHeadingModel(ExpandHeadingModel headingModel)
        {
            _headingModels.Add(headingModel);
        }

        public void AttachView(IScriptsView view)
        {
            // Handlers are added, not replaced, so attaching the same view twice delivers each
            // event to it twice.
            SelectionChanged += view.SelectionChanged;
            SelectionAndPositionChanged += view.SelectionAndPositionChanged;
        }

        /// <summary>
        /// Returns the first match; a null or empty property name matches any heading of that
        /// component. For headings [(A,"X"),(A,"Y")], (A,null) gives 0, (A,"Y") gives 1 and (B,"X")
        /// gives -1.
        /// </summary>
        public int FindIndex(ReportComponent reportComponent, string properyName)
        {
            for (int i = 0; i < _headingModels.Count; i++)
            {
                ExpandHeadingModel headingModel = _headingModels[i];
                if (PropertyIsNotMentionedAndComponentsAreEqual(reportComponent, properyName, headingModel)
                    ||
                    ComponentsAndPropertiesAreEqual(reportComponent, properyName, headingModel))
                {
                    return i;
                }
            }
            return -1;
        }

        public void SetActiveScript(ReportComponent reportComponent, string propertyName)
        {
            // The -1 test runs first so the indexer is never reached with -1. With (A,"X") active,
            // a request for (A,null) still differs, finds index 0 again and raises the event
            // again.
            if (_activeHeadingIndex == -1
                ||
                _headingModels[ActiveHeadingIndex].ReportComponent != reportComponent
                ||
                _headingModels[ActiveHeadingIndex].PropertyName != propertyName)
            {
                // When nothing matches, the index becomes -1 and the event is still raised.
                ActiveHeadingIndex = FindIndex(reportComponent, propertyName);
                OnSelectionChanged();
            }
        }

        public void SetActiveScript(ReportComponent reportComponent, string propertyName, Point point)
        {
            // Runs unconditionally, so the point reaches handlers even when the same heading stays
            // active.
            ActiveHeadingIndex = FindIndex(reportComponent, propertyName);
            OnSelectionAndPositionChanged(new SelectedScriptEventArgs(reportComponent, propertyName, point));
        }

        #endregion
        #region Utility


        private static bool ComponentsAndPropertiesAreEqual(ReportComponent reportComponent, string properyName, ExpandHeadingModel headingModel)
        {
            return headingModel.ReportComponent == reportComponent
                && headingModel.PropertyName == properyName;
        }

        private static bool PropertyIsNotMentionedAndComponentsAreEqual(ReportComponent reportComponent, string properyName, ExpandHeadingModel headingModel)
        {
            return String.IsNullOrEmpty(properyName)
                && headingModel.ReportComponent == reportComponent;
        }
        #endregion
    }
}
