using System.ComponentModel;
using System.Data;
using System.Collections;

namespace GarteTo.Reporting.Data
{
    /// <summary>
    /// Provides navigation over <see cref="DataSet"/>.
    /// </summary>
    public class DataSetDataNavigator : SingleObjectDataNavigator
    {
        private DataSet dataSet;

        /// <summary>
        /// Constructs object instance.
        /// </summary>
        /// <param name="dataObject"><see cref="DataSet"/> to navigate.</param>
        public DataSetDataNavigator(object dataObject)
            : base(dataObject)
        {
            // Anything that is not a DataSet gives null here, and later calls on dataSet then
            // throw.
            dataSet = dataObject as DataSet;
            Reset();
        }

        /// <summary>
        /// Gets wrapped data object.
        /// </summary>
        public object DataSet
        {
            get
            {
                return dataSet;
            }
        }

        /// <summary>
        /// Fetches child navigators from wrapped data container.
        /// </summary>
        public override DataNavigator[] GetChildNavigators()
        {
            // One navigator per table in table order, each over the table's DefaultView so that
            // its filter and sort apply, and each named after the table.
            DataNavigator[] tableNavigators = new DataNavigator[dataSet.Tables.Count];
            for (int tableIndex = 0; tableIndex < dataSet.Tables.Count; tableIndex++)
            {
                tableNavigators[tableIndex] = new DataTableDataNavigator(dataSet.Tables[tableIndex].DefaultView);
                tableNavigators[tableIndex].Name = dataSet.Tables[tableIndex].TableName;
            }
            return tableNavigators;
        }

        /// <summary>
        /// Gets data field with the specified name.
        /// </summary>
        /// <param name="name">Table name in the data set.</param>
        public override DataNavigator GetFieldNavigator(string name)
        {
            // An unknown table name gives a null table, and what comes back depends on how
            // CreateNavigator handles null.
            return DataNavigator.CreateNavigator(this.dataSet.Tables[name]);
        }

        /// <summary>
        /// Gets IList object that represents referenced object.
        /// </summary>
        public override IList GetList()
        {
            // Uses the DataSet's IListSource view, which DataSet implements explicitly, hence the
            // cast.
            return ((IListSource)dataSet).GetList();
        }
    }
}
