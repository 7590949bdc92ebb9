using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;

namespace GarteTo.Reporting.WPF.Commands
{
    /// <summary>
    /// Command container whose properties are plain CLR properties, not dependency properties.
    /// Assigning one raises no property-change notification.
    /// </summary>
    public class ReportViewerCommands : Freezable
    {
        #region Private Fields
        /// <summary>
        /// One entry per property name. The keys are the literal strings in each getter and setter,
        /// so renaming a property means changing both strings to the same text.
        /// </summary>
        private Dictionary<string, ICommand> _commandCollection = new Dictionary<string, ICommand>();
        #endregion

        #region  Public Properties

        /// <summary>
        /// for render document
        /// </summary>
        public ICommand RenderDocumentCommand
        {
            // Reading a command that was never assigned throws KeyNotFoundException rather than
            // returning null. Every command a view binds to must be set first. The same rule holds
            // for every getter below.
            get { return this._commandCollection["RenderDocumentCommand"]; }
            // Assigning null stores null under the key. Reading then returns null instead of
            // throwing.
            set { SetCommandValue(value, "RenderDocumentCommand"); }
        }

        /// <summary>
        /// for clear view area
        /// </summary>
        public ICommand ClearViewAreaCommand
        {
            get { return this._commandCollection["ClearViewAreaCommand"]; }
            set { SetCommandValue(value, "ClearViewAreaCommand"); }
        }

        /// <summary>
        /// for decrease page zoom by step
        /// </summary>
        public ICommand DecreaseZoomCommand
        {
            get { return this._commandCollection["DecreaseZoomCommand"]; }
            set { SetCommandValue(value, "DecreaseZoomCommand"); }
        }

        /// <summary>
        /// for increase page zoom by step
        /// </summary>
        public ICommand IncreaseZoomCommand
        {
            get { return this._commandCollection["IncreaseZoomCommand"]; }
            set { SetCommandValue(value, "IncreaseZoomCommand"); }
        }

        /// <summary>
        /// for set continued page mode
        /// </summary>
        public ICommand SetContinuedPageModeCommand
        {
            get { return this._commandCollection["SetContinuedPageModeCommand"]; }
            set { SetCommandValue(value, "SetContinuedPageModeCommand"); }
        }

        /// <summary>
        /// for set single page mode
        /// </summary>
        public ICommand SetSinglePageModeCommand
        {
            get { return this._commandCollection["SetSinglePageModeCommand"]; }
            set { SetCommandValue(value, "SetSinglePageModeCommand"); }
        }

        /// <summary>
        /// for go to last page
        /// </summary>
        public ICommand GoToLastPageCommand
        {
            get { return this._commandCollection["GoToLastPageCommand"]; }
            set { SetCommandValue(value, "GoToLastPageCommand"); }
        }

        /// <summary>
        /// for go to next page
        /// </summary>
        public ICommand GoToNextPageCommand
        {
            get { return this._commandCollection["GoToNextPageCommand"]; }
            set { SetCommandValue(value, "GoToNextPageCommand"); }
        }

        /// <summary>
        /// for go to previous page
        /// </summary>
        public ICommand GoToPreviousPageCommand
        {
            get { return this._commandCollection["GoToPreviousPageCommand"]; }
            set { SetCommandValue(value, "GoToPreviousPageCommand"); }
        }

        /// <summary>
        /// for go to first page
        /// </summary>
        public ICommand GoToFirstPageCommand
        {
            get { return this._commandCollection["GoToFirstPageCommand"]; }
            set { SetCommandValue(value, "GoToFirstPageCommand"); }
        }

        /// <summary>
        /// for set Zoom tool
        /// </summary>
        public ICommand SetZoomToRegionToolCommand
        {
            get { return this._commandCollection["SetZoomToRegionToolCommand"]; }
            set { SetCommandValue(value, "SetZoomToRegionToolCommand"); }
        }

        /// <summary>
        /// for set dynamic zoom tool
        /// </summary>
        public ICommand SetDynamicZoomToolCommand
        {
            get { return this._commandCollection["SetDynamicZoomToolCommand"]; }
            set { SetCommandValue(value, "SetDynamicZoomToolCommand"); }
        }

        /// <summary>
        /// for set zoom in tool
        /// </summary>
        public ICommand SetZoomInToolCommand
        {
            get { return this._commandCollection["SetZoomInToolCommand"]; }
            set { SetCommandValue(value, "SetZoomInToolCommand"); }
        }

        /// <summary>
        /// for set zoom out tool
        /// </summary>
        public ICommand SetZoomOutToolCommand
        {
            get { return this._commandCollection["SetZoomOutToolCommand"]; }
            set { SetCommandValue(value, "SetZoomOutToolCommand"); }
        }

        /// <summary>
        /// for set pan tool
        /// </summary>
        public ICommand SetPanToolCommand
        {
            get { return this._commandCollection["SetPanToolCommand"]; }
            set { SetCommandValue(value, "SetPanToolCommand"); }
        }

        /// <summary>
        /// for set page width zoom
        /// </summary>
        public ICommand PageWidthZoomCommand
        {
            get { return this._commandCollection["PageWidthZoomCommand"]; }
            set { SetCommandValue(value, "PageWidthZoomCommand"); }
        }

        /// <summary>
        /// for set whole page zoom
        /// </summary>
        public ICommand WholePageZoomCommand
        {
            get { return this._commandCollection["WholePageZoomCommand"]; }
            set { SetCommandValue(value, "WholePageZoomCommand"); }
        }

        /// <summary>
        /// for set 100% page zoom
        /// </summary>
        public ICommand PageZoom100Command
        {
            get { return this._commandCollection["PageZoom100Command"]; }
            set { SetCommandValue(value, "PageZoom100Command"); }
        }

        /// <summary>
        /// for go next through history
        /// </summary>
        public ICommand HistoryForwardCommand
        {
            get { return this._commandCollection["HistoryForwardCommand"]; }
            set { SetCommandValue(value, "HistoryForwardCommand"); }
        }

        /// <summary>
        /// for go back through history
        /// </summary>
        public ICommand HistoryBackwardCommand
        {
            get { return this._commandCollection["HistoryBackwardCommand"]; }
            set { SetCommandValue(value, "HistoryBackwardCommand"); }
        }

        /// <summary>
        /// for print document
        /// </summary>
        public ICommand PrintCommand
        {
            get { return this._commandCollection["PrintCommand"]; }
            set { SetCommandValue(value, "PrintCommand"); }
        }

        /// <summary>
        /// for refresh document
        /// </summary>
        public ICommand RefreshDocumentCommand
        {
            get { return this._commandCollection["RefreshDocumentCommand"]; }
            set { SetCommandValue(value, "RefreshDocumentCommand"); }
        }


        /// <summary>
        /// for export document to Pdf
        /// </summary>
        public ICommand ExportToPdfCommand
        {
            // The export commands are stored like the others. No file format or file handling
            // happens in this class.
            get { return this._commandCollection["ExportToPdfCommand"]; }
            set { SetCommandValue(value, "ExportToPdfCommand"); }
        }

        /// <summary>
        /// for export document to Rtf
        /// </summary>
        public ICommand ExportToRtfCommand
        {
            get { return this._commandCollection["ExportToRtfCommand"]; }
            set { SetCommandValue(value, "ExportToRtfCommand"); }
        }

        /// <summary>
        /// for export document to Xps
        /// </summary>
        public ICommand ExportToXpsCommand
        {
            get { return this._commandCollection["ExportToXpsCommand"]; }
            set { SetCommandValue(value, "ExportToXpsCommand"); }
        }

        /// <summary>
        /// for export document to Excel
        /// </summary>
        public ICommand ExportToExcelCommand
        {
            get { return this._commandCollection["ExportToExcelCommand"]; }
            set { SetCommandValue(value, "ExportToExcelCommand"); }
        }

        /// <summary>
        /// for export document to Xlsx
        /// </summary>
        public ICommand ExportToXlsxCommand
        {
            get { return this._commandCollection["ExportToXlsxCommand"]; }
            set { SetCommandValue(value, "ExportToXlsxCommand"); }
        }

        /// <summary>
        /// for export document to Html
        /// </summary>
        public ICommand ExportToHtmlCommand
        {
            get { return this._commandCollection["ExportToHtmlCommand"]; }
            set { SetCommandValue(value, "ExportToHtmlCommand"); }
        }

        /// <summary>
        /// for find string substring
        /// </summary>
        public ICommand FindTextCommand
        {
            // FindText, FindNextText and FindPreviousText are three separate entries. Any search
            // state they share lives in whatever commands are assigned.
            get { return this._commandCollection["FindTextCommand"]; }
            set { SetCommandValue(value, "FindTextCommand"); }
        }

        /// <summary>
        /// for find next string substring
        /// </summary>
        public ICommand FindNextTextCommand
        {
            get { return this._commandCollection["FindNextTextCommand"]; }
            set { SetCommandValue(value, "FindNextTextCommand"); }
        }

        /// <summary>
        /// for find previous string substring
        /// </summary>
        public ICommand FindPreviousTextCommand
        {
            get { return this._commandCollection["FindPreviousTextCommand"]; }
            set { SetCommandValue(value, "FindPreviousTextCommand"); }
        }
        #endregion

        #region Internal Methods
        /// <summary>
        /// Only entries deriving from CommandBase are notified. Other ICommand implementations and
        /// null entries are skipped silently.
        /// </summary>
        internal void RaiseCanExecuteChanged()
        {
            // A handler that assigns a command property not set before adds a key while this loop
            // runs. The dictionary then throws InvalidOperationException on the next step.
            foreach (var commandPair in this._commandCollection)
                if (commandPair.Value is CommandBase)
                    ((CommandBase)commandPair.Value).RaiseCanExecuteChanged();
        }
        #endregion
        /// <summary>
        /// Add-or-replace, so each property holds at most one command and reassigning overwrites
        /// the previous one.
        /// </summary>
        private void SetCommandValue(ICommand value, string propertyName)
        {
            if (!this._commandCollection.ContainsKey(propertyName))
                this._commandCollection.Add(propertyName, value);
            else
                this._commandCollection[propertyName] = value;
        }

        #region Freezable Methods
        /// <summary>
        /// Returning this makes any copy the Freezable machinery creates the same object. The
        /// dictionary is not a dependency property, so a separate instance would not carry the
        /// commands anyway.
        /// </summary>
        protected override Freezable CreateInstanceCore()
        {
            return this;
        }
        #endregion
    }
}
