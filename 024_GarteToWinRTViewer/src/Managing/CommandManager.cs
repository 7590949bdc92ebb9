/*
 * Holds the viewer's commands by name in one dictionary. Each public property reads its command
 * from that dictionary and, through its internal setter, stores it under the property's own name.
 * On every store, SetCommandValue decides whether the command is supported by looking the name up
 * in the list given to the constructor. UpdateCanExecute then asks every stored command to refresh
 * its state. A getter only works after its setter has run, so commands must be assigned before
 * anything reads them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Data;
using Windows.UI.Xaml.Media;
using GarteTo.WinRT.Viewer.Commands;

namespace GarteTo.WinRT.Viewer.Managing
{
    /// <summary>
    /// Derives from DependencyObject. All command properties here are plain CLR properties kept in
    /// a dictionary, not dependency properties.
    /// </summary>
    public class CommandManager : DependencyObject
    {
        /// <summary>
        /// Keys are the exact property names passed by each setter, such as "PrintCommand". Each
        /// key maps to the last command assigned through that property.
        /// </summary>
        private Dictionary<string, IUpdatableCommand> _commandCollection = new Dictionary<string, IUpdatableCommand>();
        /// <summary>
        /// Names of commands to mark as unsupported. The constructor stores the caller's list
        /// reference, not a copy. The list is only read while a command is being assigned, so later
        /// edits affect only commands assigned after the edit.
        /// </summary>
        private List<string> _notSupportedCommandsList;

        /// <summary>
        /// A null list is allowed. SetCommandValue then marks every assigned command as supported.
        /// </summary>
        public CommandManager(List<string> notSupportedCommandsList)
        {
            _notSupportedCommandsList = notSupportedCommandsList;
        }

        /// <summary>
        /// Walks only the commands assigned so far, in the dictionary's order. It refreshes their
        /// execute state but does not re-evaluate whether they are supported.
        /// </summary>
        public void UpdateCanExecute()
        {
            foreach (var command in _commandCollection.Values)
                command.UpdateCanExecute();
        }

        #region Commands

        /// <summary>
        /// Same pattern for every command property below. The getter indexes the dictionary
        /// directly, so reading a property whose setter has never run throws KeyNotFoundException.
        /// The internal setter means only code in this assembly can assign or replace a command.
        /// </summary>
        public IUpdatableCommand RenderReportCommand
        {
            get { return _commandCollection["RenderReportCommand"]; }
            internal set { this.SetCommandValue(value, "RenderReportCommand"); }
        }

        public IUpdatableCommand RenderDrillthroughCommand
        {
            get { return _commandCollection["RenderDrillthroughCommand"]; }
            internal set { this.SetCommandValue(value, "RenderDrillthroughCommand"); }
        }

        public IUpdatableCommand SwitchToFlipViewCommand
        {
            get { return _commandCollection["SwitchToFlipViewCommand"]; }
            internal set { this.SetCommandValue(value, "SwitchToFlipViewCommand"); }
        }

        public IUpdatableCommand SwitchToGridViewCommand
        {
            get { return _commandCollection["SwitchToGridViewCommand"]; }
            internal set { this.SetCommandValue(value, "SwitchToGridViewCommand"); }
        }

        public IUpdatableCommand SwitchToSemanticZoomViewCommand
        {
            get { return _commandCollection["SwitchToSemanticZoomViewCommand"]; }
            internal set { this.SetCommandValue(value, "SwitchToSemanticZoomViewCommand"); }
        }

        public IUpdatableCommand GoToPageContentCommand
        {
            get { return _commandCollection["GoToPageContentCommand"]; }
            internal set { this.SetCommandValue(value, "GoToPageContentCommand"); }
        }

        public IUpdatableCommand RefreshReportCommand
        {
            get { return _commandCollection["RefreshReportCommand"]; }
            internal set { this.SetCommandValue(value, "RefreshReportCommand"); }
        }

        public IUpdatableCommand PrintCommand
        {
            get { return _commandCollection["PrintCommand"]; }
            internal set { this.SetCommandValue(value, "PrintCommand"); }
        }

        public IUpdatableCommand SearchTextCommand
        {
            get { return _commandCollection["SearchTextCommand"]; }
            internal set { this.SetCommandValue(value, "SearchTextCommand"); }
        }

        public IUpdatableCommand FindTextCommand
        {
            get { return _commandCollection["FindTextCommand"]; }
            internal set { this.SetCommandValue(value, "FindTextCommand"); }
        }

        public IUpdatableCommand FindNextTextCommand
        {
            get { return _commandCollection["FindNextTextCommand"]; }
            internal set { this.SetCommandValue(value, "FindNextTextCommand"); }
        }

        public IUpdatableCommand FindPreviousTextCommand
        {
            get { return _commandCollection["FindPreviousTextCommand"]; }
            internal set { this.SetCommandValue(value, "FindPreviousTextCommand"); }
        }

        public IUpdatableCommand AcceptParametersCommand
        {
            get { return _commandCollection["AcceptParametersCommand"]; }
            internal set { this.SetCommandValue(value, "AcceptParametersCommand"); }
        }

        public IUpdatableCommand AcceptCredentialsCommand
        {
            get { return _commandCollection["AcceptCredentialsCommand"]; }
            internal set { this.SetCommandValue(value, "AcceptCredentialsCommand"); }
        }

        public IUpdatableCommand ApplyOpenExcelExportDialogCommand
        {
            get { return _commandCollection["ApplyOpenExcelExportDialogCommand"]; }
            internal set { this.SetCommandValue(value, "ApplyOpenExcelExportDialogCommand"); }
        }

        public IUpdatableCommand ApplyPDFExportDialogCommand
        {
            get { return _commandCollection["ApplyPDFExportDialogCommand"]; }
            internal set { this.SetCommandValue(value, "ApplyPDFExportDialogCommand"); }
        }

        public IUpdatableCommand GoToLastPageCommand
        {
            get { return _commandCollection["GoToLastPageCommand"]; }
            internal set { this.SetCommandValue(value, "GoToLastPageCommand"); }
        }

        public IUpdatableCommand GoToNextPageCommand
        {
            get { return _commandCollection["GoToNextPageCommand"]; }
            internal set { this.SetCommandValue(value, "GoToNextPageCommand"); }
        }

        public IUpdatableCommand GoToPreviousPageCommand
        {
            get { return _commandCollection["GoToPreviousPageCommand"]; }
            internal set { this.SetCommandValue(value, "GoToPreviousPageCommand"); }
        }

        public IUpdatableCommand GoToFirstPageCommand
        {
            get { return _commandCollection["GoToFirstPageCommand"]; }
            internal set { this.SetCommandValue(value, "GoToFirstPageCommand"); }
        }

        public IUpdatableCommand ForwardCommand
        {
            get { return _commandCollection["ForwardCommand"]; }
            internal set { this.SetCommandValue(value, "ForwardCommand"); }
        }

        public IUpdatableCommand BackwardCommand
        {
            get { return _commandCollection["BackwardCommand"]; }
            internal set { this.SetCommandValue(value, "BackwardCommand"); }
        }

        public IUpdatableCommand NavigateToBookmarkCommand
        {
            get { return _commandCollection["NavigateToBookmarkCommand"]; }
            internal set { this.SetCommandValue(value, "NavigateToBookmarkCommand"); }
        }

        public IUpdatableCommand ExpandSubtreeCommand
        {
            get { return _commandCollection["ExpandSubtreeCommand"]; }
            internal set { this.SetCommandValue(value, "ExpandSubtreeCommand"); }
        }

        public IUpdatableCommand CollapseSubtreeCommand
        {
            get { return _commandCollection["CollapseSubtreeCommand"]; }
            internal set { this.SetCommandValue(value, "CollapseSubtreeCommand"); }
        }

        public IUpdatableCommand ShowBookmarksTreeCommand
        {
            get { return _commandCollection["ShowBookmarksTreeCommand"]; }
            internal set { this.SetCommandValue(value, "ShowBookmarksTreeCommand"); }
        }

        public IUpdatableCommand ShowThumbnailsPanelCommand
        {
            get { return _commandCollection["ShowThumbnailsPanelCommand"]; }
            internal set { this.SetCommandValue(value, "ShowThumbnailsPanelCommand"); }
        }

        public IUpdatableCommand ContinueSearchCommand
        {
            get { return _commandCollection["ContinueSearchCommand"]; }
            internal set { this.SetCommandValue(value, "ContinueSearchCommand"); }
        }

        /// <summary>
        /// The key string matches the property name as spelled here. An entry in the not-supported
        /// list has to use this same spelling to match.
        /// </summary>
        public IUpdatableCommand ShowParamatersPanelCommand
        {
            get { return _commandCollection["ShowParamatersPanelCommand"]; }
            internal set { this.SetCommandValue(value, "ShowParamatersPanelCommand"); }
        }

        public IUpdatableCommand ShowCredentialsPanelCommand
        {
            get { return _commandCollection["ShowCredentialsPanelCommand"]; }
            internal set { this.SetCommandValue(value, "ShowCredentialsPanelCommand"); }
        }
        
        /// <summary>
        /// Last property in the group. Like the others, it is keyed by its own name and has no
        /// default value.
        /// </summary>
        public IUpdatableCommand ExportCommand
        {
            get { return _commandCollection["ExportCommand"]; }
            internal set { this.SetCommandValue(value, "ExportCommand"); }
        }

        #endregion Commands

        /// <summary>
        /// Stores the command under propertyName, then sets its supported flag from the
        /// not-supported list. Example: with a list holding "PrintCommand", assigning PrintCommand
        /// calls SetIsSupported(false), while assigning ExportCommand calls SetIsSupported(true).
        /// </summary>
        private void SetCommandValue(IUpdatableCommand value, String propertyName)
        {
            // Adds a new key on the first assignment and overwrites the existing entry on later
            // ones. A replaced command is dropped from the dictionary, so UpdateCanExecute no
            // longer reaches it.
            if (!_commandCollection.ContainsKey(propertyName))
                _commandCollection.Add(propertyName, value);
            else
                _commandCollection[propertyName] = value;

            // The flag is set on the entry just stored. The name lookup uses List.Contains, which
            // compares strings exactly and is case-sensitive.
            if (_notSupportedCommandsList == null)
                _commandCollection[propertyName].SetIsSupported(true);
            else
                _commandCollection[propertyName].SetIsSupported(!_notSupportedCommandsList.Contains(propertyName));
        }
    }
}
