using System;
using System.Data;
using System.Xml.XPath;
using GarteTo.Framework;

namespace GarteTo.Reporting.Data.Groupping
{
    /// <summary>
    /// Implements data navigator for objects of type <see cref="Group"/>.
    /// Unpacks values if the group is an ElementsGroup.
    /// </summary>
    [ExcludeDocumentationAttribute]
    internal class GroupDataNavigator : ListNavigator
    {
        /// <summary>
        /// True only for ElementsGroup, whose items are Element wrappers that must be unwrapped to
        /// the raw record.
        /// </summary>
        private bool unpack;
        
        public GroupDataNavigator(Group group)
            : base(group.Items)
        {
            this.unpack = group is ElementsGroup;
        }

        public override object Current
        {
            get
            {
                if (base.Current == null)
                    return null;
                // A null item is passed through, so it does not fail the cast to Element.
                return unpack ? ((Element)base.Current).Value : base.Current;
            }
        }

        public override object FirstRecord
        {
            get
            {
                // There is no null check here, unlike Current.
                return unpack ? ((Element)base.FirstRecord).Value : base.FirstRecord;
            }
        }

        /// <summary>
        /// Gets navigator for the specified field that represents record in the
        /// data source.
        /// </summary>
        /// <param name="name">Field name in the data source.</param>
        /// <returns>Navigator for the specified field or null.</returns>
        public override DataNavigator GetFieldNavigator(string name)
        {
            if (ValidRecord != null)
            {
                try
                {
                    // The order of checks matters: DataRowView is tested before DataRow, and a
                    // Group is replaced by its first record before the XPath and reflection
                    // lookups.
                    object current = ValidRecord;

                    // DataRowView
                    if (current is DataRowView)
                        return GetFieldNavigatorByDataRowView(name, (DataRowView)current);

                    // DataRow
                    if (current is DataRow)
                        return GetFieldNavigatorByDataRow(name, (DataRow)current);

                    if (current is Group)
                        current = ((Group)current).FirstRecord;

                    // XPath
                    if (current is System.Xml.XPath.XPathNavigator)
                        return XPathNodeDataNavigator.GetRecordFieldValue((XPathNavigator)current, name);

                    // other fields
                    return CreateNavigator(GetRecordFieldValue(name, current));
                }
                catch (Exception e)
                {
                    // Any failure during lookup is rethrown as a data-source-empty error that
                    // names the field and keeps the cause.
                    throw ReportingExceptionBuilder.DataSourceEmpty(name, e);
                }
            }
            else
            {
                throw ReportingExceptionBuilder.DataSourceEmpty(name, null);
            }
        }

        /// <summary>
        /// Gets navigator for the specified field that represents record in the
        /// <see cref="DataRowView">DataRowView</see>.
        /// </summary>
        /// <param name="name">Field name in the data source.</param>
        /// <param name="row">DataRowView instance.</param>
        /// <returns>Navigator for the specified field or null.</returns>        
        private static DataNavigator GetFieldNavigatorByDataRowView(string name, DataRowView row)
        {
            // data relation
            DataRelation relation = row.Row.Table.ChildRelations[name];
            // A child relation with this name takes priority over a column of the same name.
            if (relation != null)
                return CreateNavigator(row.CreateChildView(relation));

            // data column
            try
            {
                return new DataFieldNavigator(row.Row, name, row[name]);
            }
            catch (ArgumentException e)
            {
                GarteTo.Framework.Logging.Logger.WriteDebug("Error creating data field navigator " + e);
                // An unknown column yields an empty navigator, not an error, so the report shows
                // nothing for it.
                return new NullNavigator();
            }
        }

        /// <summary>
        /// Gets navigator for the specified field that represents record in the
        /// <see cref="DataRow">DataRow</see>.
        /// </summary>
        /// <param name="name">Field name in the data source.</param>
        /// <param name="row">DataRow instance.</param>
        /// <returns>Navigator for the specified field or null.</returns>
        private static DataNavigator GetFieldNavigatorByDataRow(string name, DataRow row)
        {
            // data relation
            DataRelation relation = row.Table.ChildRelations[name];
            // Child rows come as an array, unlike the DataRowView path, which yields a child view.
            if (relation != null)
                return CreateNavigator(row.GetChildRows(relation));

            // data column
            try
            {
                // The value is read here, so an unknown column throws ArgumentException and falls
                // through to the empty navigator.
                return new DataFieldNavigator(row, name, row[name]);
            }
            catch (ArgumentException e)
            {
                GarteTo.Framework.Logging.Logger.WriteDebug("Error creating data field navigator " + e);
                return new NullNavigator();
            }
        }
    }
}
