/*
 * Defines the string keys for the viewer's commands, a generic command that wraps a delegate, and
 * an object that hands out the commands held by a CommandManager. ReportViewerCommand stores an
 * action and a can-execute predicate. When it is executed with a null parameter it substitutes a
 * stored default, and its owner can swap the predicate or re-announce it. ViewerCommandsCollection
 * keeps no commands itself; each property reads the matching command from the manager it was built
 * with, at the moment the property is accessed.
 */
using System;
using System.Windows.Input;
using GarteTo.WinRT.Viewer.Managing;
using Windows.UI.Xaml;

namespace GarteTo.WinRT.Viewer.Commands
{
    /// <summary>
    /// Holds one string constant per viewer command; each value is the constant's name without the
    /// trailing Key, for example RenderReportCommandKey holds RenderReportCommand.
    /// </summary>
    public class CommandKeyCollection 
    {
        public const string RenderReportCommandKey = "RenderReportCommand";
        public const string RenderDrillthroughCommandKey = "RenderDrillthroughCommand";
        public const string SwitchToFlipViewCommandKey = "SwitchToFlipViewCommand";
        public const string SwitchToGridViewCommandKey = "SwitchToGridViewCommand";
        public const string SwitchToSemanticZoomViewCommandKey = "SwitchToSemanticZoomViewCommand";
        public const string GoToPageContentCommandKey = "GoToPageContentCommand";
        public const string RefreshReportCommandKey = "RefreshReportCommand";
        public const string PrintCommandKey = "PrintCommand";
        public const string SearchTextCommandKey = "SearchTextCommand";
        public const string FindTextCommandKey = "FindTextCommand";
        public const string FindNextTextCommandKey = "FindNextTextCommand";
        public const string FindPreviousTextCommandKey = "FindPreviousTextCommand";
        public const string AcceptParametersCommandKey = "AcceptParametersCommand";
        public const string AcceptCredentialsCommandKey = "AcceptCredentialsCommand";
        public const string ApplyOpenExcelExportDialogCommandKey = "ApplyOpenExcelExportDialogCommand";
        public const string ApplyPDFExportDialogCommandKey = "ApplyPDFExportDialogCommand";
        public const string GoToLastPageCommandKey = "GoToLastPageCommand";
        public const string GoToNextPageCommandKey = "GoToNextPageCommand";
        public const string GoToPreviousPageCommandKey = "GoToPreviousPageCommand";
        public const string GoToFirstPageCommandKey = "GoToFirstPageCommand";
        public const string ForwardCommandKey = "ForwardCommand";
        public const string BackwardCommandKey = "BackwardCommand";
        public const string NavigateToBookmarkCommandKey = "NavigateToBookmarkCommand";
        public const string ExpandSubtreeCommandKey = "ExpandSubtreeCommand";
        public const string CollapseSubtreeCommandKey = "CollapseSubtreeCommand";
        public const string ShowBookmarksTreeCommandKey = "ShowBookmarksTreeCommand";
        public const string ShowThumbnailsPanelCommandKey = "ShowThumbnailsPanelCommand";
        public const string ContinueSearchCommandKey = "ContinueSearchCommand";
        public const string ShowParamatersPanelCommandKey = "ShowParamatersPanelCommand";
        public const string ShowCredentialsPanelCommandKey = "ShowCredentialsPanelCommand";
        public const string ExportCommandKey = "ExportCommand";
    }

    /// <summary>
    /// Command whose action takes a TParameterType; the _canExecute and _defaultCanExecute fields,
    /// IsSupported and RaiseCanExecuteChanged used here are inherited from CommandBase.
    /// </summary>
    public class ReportViewerCommand<TParameterType> : CommandBase, IUpdatableCommand, IExtendedCommand
    {
        private Action<TParameterType> _executeAction;
        /// <summary>
        /// Argument passed to the action when Execute receives null; constructors that take no
        /// default leave it at default(TParameterType).
        /// </summary>
        private TParameterType _defaultValue;

        public ReportViewerCommand(Action<TParameterType> executeAction, Func<bool> canExecute, TParameterType defaultValue)
        {
            _executeAction = executeAction;
            _canExecute = canExecute;
            _defaultValue = defaultValue;
        }

        public ReportViewerCommand(Action<TParameterType> executeAction, TParameterType defaultValue)
        {
            _executeAction = executeAction;
            // Without a caller predicate the command falls back to the _defaultCanExecute supplied
            // by CommandBase.
            _canExecute = _defaultCanExecute;
            _defaultValue = defaultValue;
        }

        public ReportViewerCommand(Action executeAction, Func<bool> canExecute)
        {
            // Wraps the parameterless action so Execute can treat every constructor alike;
            // whatever parameter arrives is discarded.
            _executeAction = _ => executeAction();
            _canExecute = canExecute;
        }

        public ReportViewerCommand(Action executeAction)
        {
            _executeAction = _ => executeAction();
            _canExecute = _defaultCanExecute;
        }


        /// <summary>
        /// Replaces the predicate before calling RaiseCanExecuteChanged, so any listener that
        /// re-queries on the notification reads the new predicate rather than the old one.
        /// </summary>
        internal void UpdateCanExecute(Func<bool> canExecute) 
        {
            _canExecute = canExecute; 
            RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Keeps the current predicate and only raises the change notification, for when the state
        /// the predicate reads has changed.
        /// </summary>
        public void UpdateCanExecute()
        { 
            RaiseCanExecuteChanged();
        }

        /// <summary>
        /// A null parameter runs the action with the stored default; any other value is cast
        /// directly to TParameterType, so a value of another type throws InvalidCastException
        /// rather than being converted. For a command of int, passing null runs the action with the
        /// default, while passing the string "3" throws.
        /// </summary>
        public override void Execute(object parameter)
        {
            var defaultParameter = (TParameterType)_defaultValue;
            if (parameter == null)
            {
                _executeAction(defaultParameter);
                return;
            }
            var converted = (TParameterType)parameter;
            _executeAction(converted);
        }

        /// <summary>
        /// This method and GetIsSupported read and write the inherited IsSupported value through
        /// methods rather than through the property.
        /// </summary>
        public void SetIsSupported(bool value)
        {
            IsSupported = value;
        }

        public bool GetIsSupported()
        {
            return IsSupported;
        }
    }

    /// <summary>
    /// Exposes the manager's commands as read-only properties; it can only be created inside this
    /// assembly, and ExportCommand is internal while the rest are public.
    /// </summary>
    public class ViewerCommandsCollection : DependencyObject
    {
        /// <summary>
        /// Source for every property below; because the getters read it on each access, a command
        /// replaced in the manager is seen here without rebuilding this object.
        /// </summary>
        private Managing.CommandManager _commandManager;

        internal ViewerCommandsCollection(Managing.CommandManager commandManager)
        {
            _commandManager = commandManager;
        }

        internal IExtendedCommand ExportCommand
        {
            get { return _commandManager.ExportCommand; }
        }

        public IExtendedCommand RenderReportCommand
        {
            get { return _commandManager.RenderReportCommand; }
        }

        public IExtendedCommand PrintCommand
        {
            get { return _commandManager.PrintCommand; }
        }

        public IExtendedCommand RenderDrillthroughCommand
        {
            get { return _commandManager.RenderDrillthroughCommand; }
        }

        public IExtendedCommand ShowParamatersPanelCommand
        {
            get { return _commandManager.ShowParamatersPanelCommand; }
        }

        public IExtendedCommand ShowCredentialsPanelCommand
        {
            get { return _commandManager.ShowCredentialsPanelCommand; }
        }

        public IExtendedCommand RefreshReportCommand
        {
            get { return _commandManager.RefreshReportCommand; }
        }

        public IExtendedCommand ShowThumbnailsPanelCommand
        {
            get { return _commandManager.ShowThumbnailsPanelCommand; }
        }

        public IExtendedCommand GoToLastPageCommand
        {
            get { return _commandManager.GoToLastPageCommand; }
        }

        public IExtendedCommand GoToFirstPageCommand
        {
            get { return _commandManager.GoToFirstPageCommand; }
        }

        public IExtendedCommand GoToNextPageCommand
        {
            get { return _commandManager.GoToNextPageCommand; }
        }

        public IExtendedCommand GoToPreviousPageCommand
        {
            get { return _commandManager.GoToPreviousPageCommand; }
        }

        public IExtendedCommand ForwardCommand
        {
            get { return _commandManager.ForwardCommand; }
        }

        public IExtendedCommand BackwardCommand
        {
            get { return _commandManager.BackwardCommand; }
        }


        public IExtendedCommand ShowBookmarksTreeCommand
        {
            get { return _commandManager.ShowBookmarksTreeCommand; }
        }


        public IExtendedCommand SwitchToGridViewCommand
        {
            get { return _commandManager.SwitchToGridViewCommand; }
        }

        public IExtendedCommand SwitchToFlipViewCommand
        {
            get { return _commandManager.SwitchToFlipViewCommand; }
        }

        public IExtendedCommand SwitchToSemanticZoomViewCommand
        {
            get { return _commandManager.SwitchToSemanticZoomViewCommand; }
        }

        public IExtendedCommand FindTextCommand
        {
            get { return _commandManager.FindTextCommand; }
        }

        public IExtendedCommand FindNextTextCommand
        {
            get { return _commandManager.FindNextTextCommand; }
        }

        public IExtendedCommand FindPreviousTextCommand
        {
            get { return _commandManager.FindPreviousTextCommand; }
        }

        public IExtendedCommand GoToPageContentCommand
        {
            get { return _commandManager.GoToPageContentCommand; }
        }
    }
}
