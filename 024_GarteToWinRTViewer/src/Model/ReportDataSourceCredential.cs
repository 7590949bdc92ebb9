using System.ComponentModel;

namespace GarteTo.WinRT.Viewer.Model
{
    /// <summary>
    /// Represents the credential of datasource in report.
    /// </summary>
    public class ReportDataSourceCredential : INotifyPropertyChanged
    {
        /// <summary>
        /// Datasource name.
        /// </summary>
        private string DataSourceNameField;

        /// <summary>
        /// Password for access to datasource.
        /// </summary>
        private string PasswordField;

        /// <summary>
        /// Username to access to datasource.
        /// </summary>
        private string UserNameField;

        /// <summary>
        /// Datasource name.
        /// </summary>
        public string DataSourceName
        {
            get
            {
                return this.DataSourceNameField;
            }
            set
            {
                // ReferenceEquals compares instances, not text. An equal string from a different
                // instance still raises PropertyChanged, while assigning the same instance, or
                // null over null, raises nothing.
                if ((object.ReferenceEquals(this.DataSourceNameField, value) != true))
                {
                    this.DataSourceNameField = value;
                    this.RaisePropertyChanged("DataSourceName");
                }
            }
        }

        /// <summary>
        /// Password for access to datasource.
        /// </summary>
        public string Password
        {
            get
            {
                return this.PasswordField;
            }
            set
            {
                // Same reference check as DataSourceName.
                if ((object.ReferenceEquals(this.PasswordField, value) != true))
                {
                    this.PasswordField = value;
                    this.RaisePropertyChanged("Password");
                }
            }
        }

        /// <summary>
        /// Username to access to datasource.
        /// </summary>
        public string UserName
        {
            get
            {
                return this.UserNameField;
            }
            set
            {
                // Same reference check as DataSourceName.
                if ((object.ReferenceEquals(this.UserNameField, value) != true))
                {
                    this.UserNameField = value;
                    this.RaisePropertyChanged("UserName");
                }
            }
        }

        /// <summary>
        /// Property changed event
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises when property got changed.
        /// </summary>
        /// <param name="propertyName">Name of changed property.</param>
        protected void RaisePropertyChanged(string propertyName)
        {
            // The handler is copied to a local, so a subscriber removed on another thread between
            // the null check and the call cannot cause a NullReferenceException.
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
