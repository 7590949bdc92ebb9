/*
 * Holds the report viewer's commands as settable ICommand properties, each stored in one
 * dictionary under its own property name. Setters go through SetCommandValue, which adds or
 * replaces the entry. Getters index the dictionary directly, so reading a property before it was
 * ever set throws KeyNotFoundException. RaiseCanExecuteChanged walks all stored commands so bound
 * controls re-query their enabled state.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;

namespace GarteTo.Reporting.Silverlight.Client.Commands
{
    public class ReportViewerCommands : DependencyObject
    {
        #region Fields

        /// <summary>
        /// Keys are the literal property names. Each getter and setter pair must use the same
        /// string, or the getter reads a key the setter never wrote.
        /// </summary>
        private Dictionary<string, ICommand> _commandCollection = new Dictionary<string, ICommand>(); 

        #endregion

        #region Properties

        /// <summary>
        /// Setting RenderDocumentCommand twice keeps one entry, because the second value replaces
        /// the first under the same key.
        /// </summary>
        public ICommand RenderDocumentCommand
        {
            set
            {
                SetCommandValue(value, "RenderDocumentCommand");
            }

            get
            {
                return _commandCollection["RenderDocumentCommand"];
            }
        }

        /// <summary>
        /// Assigning null here stores a null entry, so the getter then returns null instead of
        /// throwing.
        /// </summary>
        public ICommand ClearViewAreaCommand
        {
            set
            {
                SetCommandValue(value, "ClearViewAreaCommand");
            }

            get
            {
                return _commandCollection["ClearViewAreaCommand"];
            }
        }

        /// <summary>
        /// The two zoom step commands are separate entries, and each one must be assigned before
        /// its own getter can be read.
        /// </summary>
        public ICommand DecreaseZoomCommand
        {
            set
            {
                SetCommandValue(value, "DecreaseZoomCommand");
            }

            get
            {
                return _commandCollection["DecreaseZoomCommand"];
            }
        }

        public ICommand IncreaseZoomCommand
        {
            set
            {
                SetCommandValue(value, "IncreaseZoomCommand");
            }

            get
            {
                return _commandCollection["IncreaseZoomCommand"];
            }
        }

        /// <summary>
        /// The two page mode commands live under separate keys, so storing one never makes the
        /// other readable.
        /// </summary>
        public ICommand SetContinuedPageModeCommand
        {
            set
            {
                SetCommandValue(value, "SetContinuedPageModeCommand");
            }

            get
            {
                return _commandCollection["SetContinuedPageModeCommand"];
            }
        }

        public ICommand SetSinglePageModeCommand
        {
            set
            {
                SetCommandValue(value, "SetSinglePageModeCommand");
            }

            get
            {
                return _commandCollection["SetSinglePageModeCommand"];
            }
        }

        /// <summary>
        /// The four page navigation commands below each need their own assignment, and none is
        /// derived from another.
        /// </summary>
        public ICommand GoToLastPageCommand
        {
            set
            {
                SetCommandValue(value, "GoToLastPageCommand");
            }

            get
            {
                return _commandCollection["GoToLastPageCommand"];
            }
        }

        public ICommand GoToNextPageCommand
        {
            set
            {
                SetCommandValue(value, "GoToNextPageCommand");
            }

            get
            {
                return _commandCollection["GoToNextPageCommand"];
            }
        }

        public ICommand GoToPreviousPageCommand
        {
            set
            {
                SetCommandValue(value, "GoToPreviousPageCommand");
            }

            get
            {
                return _commandCollection["GoToPreviousPageCommand"];
            }
        }
        
        public ICommand GoToFirstPageCommand
        {
            set
            {
                SetCommandValue(value, "GoToFirstPageCommand");
            }

            get
            {
                return _commandCollection["GoToFirstPageCommand"];
            }
        }

        /// <summary>
        /// Tool selection commands follow the same pattern. Any ICommand can be stored, but only
        /// CommandBase instances respond to RaiseCanExecuteChanged.
        /// </summary>
        public ICommand SetZoomToRegionToolCommand
        {
            set
            {
                SetCommandValue(value, "SetZoomToRegionToolCommand");
            }

            get
            {
                return _commandCollection["SetZoomToRegionToolCommand"];
            }
        }

        public ICommand SetDynamicZoomToolCommand
        {
            set
            {
                SetCommandValue(value, "SetDynamicZoomToolCommand");
            }

            get
            {
                return _commandCollection["SetDynamicZoomToolCommand"];
            }
        }

        public ICommand SetZoomInToolCommand
        {
            set
            {
                SetCommandValue(value, "SetZoomInToolCommand");
            }

            get
            {
                return _commandCollection["SetZoomInToolCommand"];
            }
        }

        public ICommand SetZoomOutToolCommand
        {
            set
            {
                SetCommandValue(value, "SetZoomOutToolCommand");
            }

            get
            {
                return _commandCollection["SetZoomOutToolCommand"];
            }
        }

        public ICommand SetPanToolCommand
        {
            set
            {
                SetCommandValue(value, "SetPanToolCommand");
            }

            get
            {
                return _commandCollection["SetPanToolCommand"];
            }
        }

        /// <summary>
        /// The fixed zoom commands are stored exactly as assigned, with no wrapping or validation
        /// of the value.
        /// </summary>
        public ICommand PageWidthZoomCommand
        {
            set
            {
                SetCommandValue(value, "PageWidthZoomCommand");
            }

            get
            {
                return _commandCollection["PageWidthZoomCommand"];
            }
        }

        public ICommand WholePageZoomCommand
        {
            set
            {
                SetCommandValue(value, "WholePageZoomCommand");
            }

            get
            {
                return _commandCollection["WholePageZoomCommand"];
            }
        }
        public ICommand PageZoom100Command
        {
            set
            {
                SetCommandValue(value, "PageZoom100Command");
            }

            get
            {
                return _commandCollection["PageZoom100Command"];
            }
        }

        /// <summary>
        /// The history pair is independent: assigning HistoryForwardCommand leaves
        /// HistoryBackwardCommand unset.
        /// </summary>
        public ICommand HistoryForwardCommand
        {
            set
            {
                SetCommandValue(value, "HistoryForwardCommand");
            }

            get
            {
                return _commandCollection["HistoryForwardCommand"];
            }
        }

        public ICommand HistoryBackwardCommand
        {
            set
            {
                SetCommandValue(value, "HistoryBackwardCommand"); 
            }

            get
            {
                return _commandCollection["HistoryBackwardCommand"]; 
            }  
        }

        /// <summary>
        /// The print commands are two distinct keys, and either may hold the same ICommand instance
        /// as the other.
        /// </summary>
        public ICommand PrintCommand
        {
            set
            {
                SetCommandValue(value, "PrintCommand");
            }

            get
            {
                return _commandCollection["PrintCommand"];
            }
        }

        public ICommand PrintSilentlyCommand
        {
            set
            {
                SetCommandValue(value, "PrintSilentlyCommand");
            }

            get
            {
                return _commandCollection["PrintSilentlyCommand"];
            }
        }

        public ICommand RefreshDocumentCommand
        {
            set
            {
                SetCommandValue(value, "RefreshDocumentCommand");
            }

            get
            {
                return _commandCollection["RefreshDocumentCommand"];
            }
        }

        /// <summary>
        /// Each export command is stored under a separate key, so assigning one format's command
        /// never makes another format's getter readable.
        /// </summary>
        public ICommand ExportToPdfCommand
        {
            set
            {
                SetCommandValue(value, "ExportToPdfCommand");
            }

            get
            {
                return _commandCollection["ExportToPdfCommand"];
            }
        }

        public ICommand ExportToRtfCommand
        {
            set
            {
                SetCommandValue(value, "ExportToRtfCommand");
            }

            get
            {
                return _commandCollection["ExportToRtfCommand"];
            }
        }

        public ICommand ExportToXpsCommand
        {
            set
            {
                SetCommandValue(value, "ExportToXpsCommand");
            }

            get
            {
                return _commandCollection["ExportToXpsCommand"];
            }
        }

        public ICommand ExportToExcelCommand
        {
            set
            {
                SetCommandValue(value, "ExportToExcelCommand");
            }

            get
            {
                return _commandCollection["ExportToExcelCommand"];
            }
        }

        public ICommand ExportToXlsxCommand
        {
            set
            {
                SetCommandValue(value, "ExportToXlsxCommand");
            }

            get
            {
                return _commandCollection["ExportToXlsxCommand"];
            }
        }

        public ICommand ExportToHtmlCommand
        {
            set
            {
                SetCommandValue(value, "ExportToHtmlCommand");
            }

            get
            {
                return _commandCollection["ExportToHtmlCommand"];
            }
        }

        public ICommand ExportToCsvCommand
        {
            set
            {
                SetCommandValue(value, "ExportToCsvCommand");
            }

            get
            {
                return _commandCollection["ExportToCsvCommand"];
            }
        }

        /// <summary>
        /// The three find commands likewise return only what their own setters stored.
        /// </summary>
        public ICommand FindTextCommand
        {
            set
            {
                SetCommandValue(value, "FindTextCommand");
            }

            get
            {
                return _commandCollection["FindTextCommand"];
            }
        }
        public ICommand FindNextTextCommand
        {
            set
            {
                SetCommandValue(value, "FindNextTextCommand");
            }

            get
            {
                return _commandCollection["FindNextTextCommand"];
            }
        }
        public ICommand FindPreviousTextCommand
        {
            set
            {
                SetCommandValue(value, "FindPreviousTextCommand");
            }

            get
            {
                return _commandCollection["FindPreviousTextCommand"];
            }
        }

        #endregion

        #region Methods

        #region Commands raising 

        /// <summary>
        /// Raises CanExecuteChanged on every stored command that derives from CommandBase, which
        /// lets bound controls call CanExecute again. Other ICommand implementations and null
        /// entries fail the type test and are skipped.
        /// </summary>
        internal void RaiseCanExecuteChanged()
        {
            foreach(var command in _commandCollection)
            {
                if (command.Value is CommandBase)
                    (command.Value as CommandBase).RaiseCanExecuteChanged();
            }
        }

        #endregion

        #region Services methods

        /// <summary>
        /// Adds the entry on the first assignment and overwrites it after that, so each property
        /// name maps to at most one command.
        /// </summary>
        private void SetCommandValue(ICommand value, string propertyName)
        {
            if (!(_commandCollection.ContainsKey(propertyName)))
                _commandCollection.Add(propertyName, value);
            else
                _commandCollection[propertyName] = value;
        }

        #endregion

        #endregion
    }
}
