/*
 * A report data source bound to one KRUG-2000 table, plus the property-grid editor that changes
 * it. The table is identified by a numeric TableId, and TableName is kept alongside it for
 * display. The editor opens KrugTableEditorForm, writes the chosen id and name straight into the
 * data source and drops its cached DataTable. GetDataNavigator then refills the cache. It fetches
 * full table data whenever KrugGlobal.RenderingData is set; otherwise it fetches only the table
 * structure, once, and reuses it.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

using GarteTo.Framework;
using GarteTo.Framework.Windows.Forms.Design;
using GarteTo.Reporting.Data;

namespace GarteTo.Reporting.Krug.Data
{
    /// <summary>
    /// / Represents data source for KRUG-2000 data base
    /// </summary>
    [GarteTo.Framework.Localization.LocalizableItemName("Common.Dialogs", "KrugTableDataSource", "Krug2000. Table")]
    public class KrugTableDataSource : KrugDocumentDataSource
    {
        #region properties

        /// <summary>
        /// / Name of table
        /// </summary>
        [Framework.Serialization.XSerializable]
        [Category("Main")]
        [PropertyOrder(1)]
        [Editor(typeof(KrugTableEditor), typeof(UITypeEditor))]
        [GarteTo.Framework.Localization.LocalizableDescription("Reporting.Descriptions", "KrugTableDataSource.TableName", "Determines the name of table of KRUG-2000 data base, that will be used.")]
        public string TableName { get; set; } = "Входная аналоговая";

        /// <summary>
        /// / Table index
        /// </summary>
        [Framework.Serialization.XSerializable]
        [Browsable(false)]
        public uint TableId { get; set; } = 131073u;

        #endregion

        #region Internal

        /// <summary>
        /// Clones hold the same reference. When it is null, the next GetDataNavigator call outside
        /// rendering fetches the structure again.
        /// </summary>
        protected DataTable Table;    // Cached table

        internal void RefreshTable()
        {
            // Clear empties the DataTable object itself, so a clone holding the same reference
            // also sees it emptied. Setting the field to null forces a refetch.
            if (Table != null)
            {
                Table.Clear();
                Table = null;
            }
        }
        #endregion

        #region Overrides of DataSource

        public override DataNavigator GetDataNavigator()
        {
            // While rendering, data is fetched on every call regardless of the cache. At design
            // time the structure is fetched only when nothing is cached, and a table left over
            // from an earlier render is reused as it is.
            if (KrugGlobal.RenderingData)
                Table = KrugDataBase.GetTable(TableId);
            else if (Table == null)
                Table = KrugDataBase.GetTableStructure(TableId); // If no data has been got, then get it

            return new DataTableDataNavigator(Table);
        }

        public override object Clone()
        {
            var source = new KrugTableDataSource();
            source.Name = Name;
            source.TableId = TableId;
            source.TableName = TableName;
            // Only the reference is copied, so the clone and the original share one DataTable
            // until either of them replaces it.
            source.Table = Table;
            return source;
        }

        #endregion
    }

    [ExcludeDocumentation]
    internal class KrugTableEditor : UITypeEditor
    {
        #region Overrides of UITypeEditor

        /// <summary>
        /// / Edit value of property
        /// </summary>
        /// <param name="context">Descriptor context</param>
        /// <param name="provider">Provider</param>
        /// <param name="value">Value to edit</param>
        /// <returns>Link</returns>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // Editing happens only when the grid supplies an instance and an editor service. The
            // service is only checked for presence; the dialog itself is shown modally.
            if (context != null &&
                context.Instance != null &&
                provider != null)
            {
                edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
                if (edSvc != null)
                {
                    var table = context.Instance as KrugTableDataSource;
                    if (table != null)
                    {
                        // The current TableId is passed in so the tree opens at the table already
                        // chosen.
                        using (var dialog = new KrugTableEditorForm(table.TableId))
                        {
                            dialog.ShowDialog();
                            // Any Result other than Cancel applies the choice. The id and name are
                            // written together so they stay matched, and RefreshTable discards
                            // data cached for the old table.
                            if (dialog.Result != DialogResult.Cancel)
                            {
                                table.TableId = dialog.TableId;
                                table.TableName = dialog.TableName;
                                table.RefreshTable();
                            }
                        }
                    }
                }
            }
            // The incoming value is returned unchanged; the new TableName has already been stored
            // on the instance by the assignment above.
            return value;
        }

        /// <summary>
        /// / Gets the editor style
        /// </summary>
        /// <param name="context">Context</param>
        /// <returns>Dropdown editor or base</returns>
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            // When there is an instance, the grid shows a drop-down button that opens this editor;
            // otherwise the base style is used.
            if (context != null && context.Instance != null)
                return UITypeEditorEditStyle.DropDown;
            return base.GetEditStyle(context);
        }

        #endregion

        #region data;

        /// <summary>
        /// / Services for size control
        /// </summary>
        private IWindowsFormsEditorService edSvc = null;

        #endregion
    }

}
