using System.ComponentModel;

namespace GarteTo.ReportingServices.Viewer.WPF
{
    /// <summary>
    /// Data context of a custom export button: whether its export is running, which the button's busy
    /// animation is bound to.
    /// </summary>
    public class CustomFilterState : INotifyPropertyChanged
    {
        private bool _processingExport;

        public bool ProcessingExport
        {
            get { return _processingExport; }
            set
            {
                _processingExport = value;
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs("ProcessingExport"));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
