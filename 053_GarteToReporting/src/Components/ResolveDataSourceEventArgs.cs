using System;

namespace GarteTo.Reporting.Components 
{
    /// <summary>
    /// Arguments for resolving a DataSource. Used by an ResolveDataSource event.
    /// </summary>
    public class ResolveDataSourceEventArgs : EventArgs 
    {
        /// <summary>
        /// Handlers replace this value to supply the data source; the name stays fixed.
        /// </summary>
        private object dataSource;
        private string dataSourceName;
        
        /// <summary>
        /// Instantiates a new ArgumensArguments.
        /// </summary>
        public ResolveDataSourceEventArgs(string dataSourceName, object dataSource) 
        {
            // The name identifies which data source is asked for and cannot be changed by
            // handlers.
            this.dataSourceName = dataSourceName;
            this.dataSource = dataSource;
        }

        /// <summary>
        /// Indicates datasource.
        /// </summary>
        public object DataSource 
        {
            get { return dataSource; }
            set { dataSource = value; }
        }

        /// <summary>
        /// Contains a name of data source.
        /// </summary>
        public string DataSourceName 
        {
            get { return dataSourceName; }
        }
    }
}
