/*
 * Holds the viewer's commands in a dictionary keyed by property name. Each public property reads
 * its own key, and its internal setter writes that key through SetCommandValue, so only this
 * assembly can assign commands while any code can read them. RaiseCanExecuteChanged walks the
 * stored commands so that bound controls query them again.
 */
namespace GarteTo.ReportingServices.Viewer.Client.Commands
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Input;
    using System.Windows.Media.Animation;
    using System.Windows.Controls.Primitives;
    using System.Collections.Generic;

    public class ReportViewerCommands : DependencyObject
    {
        /// <summary>
        /// Keys are string literals repeated in each getter and setter. The two must match exactly,
        /// or reading the property fails even after it has been assigned.
        /// </summary>
        private Dictionary<string, ICommand> _commandCollection = new Dictionary<string, ICommand>();

        public ICommand RenderDocumentCommand
        {
            // Reading a property before its command has been assigned throws KeyNotFoundException
            // rather than returning null.
            get { return _commandCollection["RenderDocumentCommand"]; }
            // The first assignment adds the key and later assignments replace its value. A null
            // command can be stored, and the getter then returns null.
            internal set { SetCommandValue(value, "RenderDocumentCommand"); }
        }

        /// <summary>
        /// These are plain CLR properties and the class does not implement INotifyPropertyChanged,
        /// so replacing a command after a binding has read it does not update that binding.
        /// </summary>
        public ICommand ClearViewAreaCommand
        {
            get { return _commandCollection["ClearViewAreaCommand"]; }
            internal set { SetCommandValue(value, "ClearViewAreaCommand"); }
        }

        public ICommand DecreaseZoomCommand
        {
            get { return _commandCollection["DecreaseZoomCommand"]; }
            internal set { SetCommandValue(value, "DecreaseZoomCommand"); }
        }

        public ICommand IncreaseZoomCommand
        {
            get { return _commandCollection["IncreaseZoomCommand"]; }
            internal set { SetCommandValue(value, "IncreaseZoomCommand"); }
        }

        public ICommand SetContinuedPageModeCommand
        {
            get { return _commandCollection["SetContinuedPageModeCommand"]; }
            internal set { SetCommandValue(value, "SetContinuedPageModeCommand"); }
        }

        public ICommand SetSinglePageModeCommand
        {
            get { return _commandCollection["SetSinglePageModeCommand"]; }
            internal set { SetCommandValue(value, "SetSinglePageModeCommand"); }
        }

        /// <summary>
        /// The page navigation commands each have their own key and command. Replacing one leaves
        /// the others and their cached CanExecute state untouched.
        /// </summary>
        public ICommand GoToLastPageCommand
        {
            get { return _commandCollection["GoToLastPageCommand"]; }
            internal set { SetCommandValue(value, "GoToLastPageCommand"); }
        }

        public ICommand GoToNextPageCommand
        {
            get { return _commandCollection["GoToNextPageCommand"]; }
            internal set { SetCommandValue(value, "GoToNextPageCommand"); }
        }

        public ICommand GoToPreviousPageCommand
        {
            get { return _commandCollection["GoToPreviousPageCommand"]; }
            internal set { SetCommandValue(value, "GoToPreviousPageCommand"); }
        }

        public ICommand GoToFirstPageCommand
        {
            get { return _commandCollection["GoToFirstPageCommand"]; }
            internal set { SetCommandValue(value, "GoToFirstPageCommand"); }
        }

        public ICommand SetZoomToRegionToolCommand
        {
            get { return _commandCollection["SetZoomToRegionToolCommand"]; }
            internal set { SetCommandValue(value, "SetZoomToRegionToolCommand"); }
        }

        public ICommand SetDynamicZoomToolCommand
        {
            get { return _commandCollection["SetDynamicZoomToolCommand"]; }
            internal set { SetCommandValue(value, "SetDynamicZoomToolCommand"); }
        }

        public ICommand SetZoomInToolCommand
        {
            get { return _commandCollection["SetZoomInToolCommand"]; }
            internal set { SetCommandValue(value, "SetZoomInToolCommand"); }
        }

        public ICommand SetZoomOutToolCommand
        {
            get { return _commandCollection["SetZoomOutToolCommand"]; }
            internal set { SetCommandValue(value, "SetZoomOutToolCommand"); }
        }

        public ICommand SetPanToolCommand
        {
            get { return _commandCollection["SetPanToolCommand"]; }
            internal set { SetCommandValue(value, "SetPanToolCommand"); }
        }

        public ICommand PageWidthZoomCommand
        {
            get { return _commandCollection["PageWidthZoomCommand"]; }
            internal set { SetCommandValue(value, "PageWidthZoomCommand"); }
        }

        public ICommand WholePageZoomCommand
        {
            get { return _commandCollection["WholePageZoomCommand"]; }
            internal set { SetCommandValue(value, "WholePageZoomCommand"); }
        }

        public ICommand PageZoom100Command
        {
            get { return _commandCollection["PageZoom100Command"]; }
            internal set { SetCommandValue(value, "PageZoom100Command"); }
        }
       
        /// <summary>
        /// When renaming a property, change both of its key literals together, because nothing ties
        /// them to the property name except the matching text.
        /// </summary>
        public ICommand HistoryForwardCommand
        {
            get { return _commandCollection["HistoryForwardCommand"]; }
            internal set { SetCommandValue(value, "HistoryForwardCommand"); }
        }

        public ICommand HistoryBackwardCommand
        {
            get { return _commandCollection["HistoryBackwardCommand"]; }
            internal set { SetCommandValue(value, "HistoryBackwardCommand"); }
        }
        
        public ICommand PrintCommand
        {
            get { return _commandCollection["PrintCommand"]; }
            internal set { SetCommandValue(value, "PrintCommand"); }
        }

        public ICommand RefreshDocumentCommand
        {
            get { return _commandCollection["RefreshDocumentCommand"]; }
            internal set { SetCommandValue(value, "RefreshDocumentCommand"); }
        }

        /// <summary>
        /// Each export format has a distinct key. A new format needs a new property with a unique
        /// key, because two properties that shared a key would read and overwrite the same command.
        /// </summary>
        public ICommand ExportToWordCommand
        {
            get { return _commandCollection["ExportToWordCommand"]; }
            internal set { SetCommandValue(value, "ExportToWordCommand"); }
        }
        
        public ICommand ExportToPdfCommand
        {
            get { return _commandCollection["ExportToPdfCommand"]; }
            internal set { SetCommandValue(value, "ExportToPdfCommand"); }
        }
        
        public ICommand ExportToTiffCommand
        {
            get { return _commandCollection["ExportToTiffCommand"]; }
            internal set { SetCommandValue(value, "ExportToTiffCommand"); }
        }

        
        public ICommand ExportToXMLCommand
        {
            get { return _commandCollection["ExportToXMLCommand"]; }
            internal set { SetCommandValue(value, "ExportToXMLCommand"); }
        }
        
        public ICommand ExportToExcelCommand
        {
            get { return _commandCollection["ExportToExcelCommand"]; }
            internal set { SetCommandValue(value, "ExportToExcelCommand"); }
        }
        
        public ICommand ExportToHtmlCommand
        {
            get { return _commandCollection["ExportToHtmlCommand"]; }
            internal set { SetCommandValue(value, "ExportToHtmlCommand"); }
        }

        
        public ICommand ExportToCsvCommand
        {
            get { return _commandCollection["ExportToCsvCommand"]; }
            internal set { SetCommandValue(value, "ExportToCsvCommand"); }
        }

        public ICommand ExportToMhtmlCommand
        {
            get { return _commandCollection["ExportToMhtmlCommand"]; }
            internal set { SetCommandValue(value, "ExportToMhtmlCommand"); }
        }

        public ICommand ExportToOpenXMLExcelCommand
        {
            get { return _commandCollection["ExportToOpenXMLExcelCommand"]; }
            internal set { SetCommandValue(value, "ExportToOpenXMLExcelCommand"); }
        }

        public ICommand ExportToOpenXMLWordCommand
        {
            get { return _commandCollection["ExportToOpenXMLWordCommand"]; }
            internal set { SetCommandValue(value, "ExportToOpenXMLWordCommand"); }
        }

        public ICommand ExportToRtfCommand
        {
            get { return _commandCollection["ExportToRtfCommand"]; }
            internal set { SetCommandValue(value, "ExportToRtfCommand"); }
        }

        public ICommand ExportToXpsCommand
        {
            get { return _commandCollection["ExportToXpsCommand"]; }
            internal set { SetCommandValue(value, "ExportToXpsCommand"); }
        }

        /// <summary>
        /// Any ICommand can be stored here, but only CommandBase instances respond to
        /// RaiseCanExecuteChanged below.
        /// </summary>
        public ICommand FindTextCommand
        {
            get { return _commandCollection["FindTextCommand"]; }
            internal set { SetCommandValue(value, "FindTextCommand"); }
        }

        public ICommand FindNextTextCommand
        {
            get { return _commandCollection["FindNextTextCommand"]; }
            internal set { SetCommandValue(value, "FindNextTextCommand"); }
        }

        public ICommand FindPreviousTextCommand
        {
            get { return _commandCollection["FindPreviousTextCommand"]; }
            internal set { SetCommandValue(value, "FindPreviousTextCommand"); }
        }

        /// <summary>
        /// Only commands that have been assigned are in the dictionary, so properties never set are
        /// skipped. This only raises the events. Bound controls then call CanExecute, which
        /// re-evaluates each command and updates its cache.
        /// </summary>
        internal void RaiseCanExecuteChanged()
        {
            foreach (var item in _commandCollection)
            {
                // Commands that are not CommandBase have no method to call and are passed over.
                if (item.Value is CommandBase)
                {
                    (item.Value as CommandBase).RaiseCanExecuteChanged();
                }                
            }
        }

        /// <summary>
        /// Works as add-or-replace, with the same result as assigning through the indexer.
        /// </summary>
        private void SetCommandValue(ICommand value, string propertyName)
        {
            if (!_commandCollection.ContainsKey(propertyName))
            {
                _commandCollection.Add(propertyName, value);
                return;
            }
            _commandCollection[propertyName] = value;
        }
    }
}
