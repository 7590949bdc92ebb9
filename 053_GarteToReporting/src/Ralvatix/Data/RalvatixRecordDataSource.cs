/*
 * Exposes a single record of a Ralvatix table as a report data source and provides the
 * property-grid editor for choosing that record. RecordId selects the row and is edited through
 * RalvatixRecordEditor. GetDataNavigator builds and caches Table from the table's structure. Only
 * when RalvatixGlobal.RenderingData is set does it add the one row whose record id matches. The
 * editor talks to the source through IRalvatixRecordEditor to learn the table and current id and
 * to store the new id.
 */
using System;
using System.ComponentModel;
using GarteTo.Framework.Serialization;
using GarteTo.Reporting.Data;
using GarteTo.Framework;
using GarteTo.Framework.Localization;
using GarteTo.Framework.Windows.Forms.Design;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using RalvatixRecordEditorForm = GarteTo.Reporting.Krug.Data.KrugRecordEditorForm;

namespace GarteTo.Reporting.Ralvatix.Data
{
    /// <summary>
    /// Представляет источник данных самописца Ralvatix2000.
    /// </summary>
    [LocalizableItemNameAttribute("Common.Dialogs", "RalvatixRecordDataSource", "Ralvatix2000. Record")]
    public class RalvatixRecordDataSource : RalvatixTableDataSource, IRalvatixRecordEditor
    {
        /// <summary>
        /// Установка или получение ID записи таблицы сервера SK-Delta.
        /// </summary>
        [XSerializable]
        [Category("Main")]
        [PropertyOrder(2)]
        [Editor(typeof(RalvatixRecordEditor), typeof(UITypeEditor))]
        [DefaultValue(1)]
        [LocalizableDescription("Reporting.Descriptions", "RalvatixRecordDataSource.RecordId", "RecordId")]
        public uint RecordId { get; set; }

        /// <summary>
        /// Возвращает объект навигации по данным источника данных.
        /// </summary>
        public override DataNavigator GetDataNavigator()
        {
            // Table is built only once; later calls reuse it as built, whatever RecordId is by
            // then.
            if (Table == null)
            {
                Table = RalvatixDataBase.GetTableStructure(TableId);
                // Outside rendering the navigator sees only the columns; during rendering the full
                // table is loaded and the matching row's values are copied into the structure,
                // giving a one-row table.
                if (RalvatixGlobal.RenderingData)
                {
                    var fullTable = RalvatixDataBase.GetTable(TableId);
                    Table.Rows.Add(fullTable.GetRowByRecordId(RecordId).ItemArray);
                }
            }
            return new DataTableDataNavigator(Table);
        }

        /// <summary>
        /// Returns the Id of the table associated with the property.
        /// </summary>
        /// <param name="propertyName">The name of property.</param>
        public uint GetTableId(string propertyName)
        {
            // The property name is ignored, since this source has one table and one record id, so
            // every property maps to them.
            return TableId;
        }

        /// <summary>
        /// Gets RecordId of the RalvatixRecordDataSource.
        /// </summary>
        /// <param name="propertyName">The name of property.</param>
        public uint GetRecordId(string propertyName)
        {
            return RecordId;
        }

        /// <summary>
        /// Sets the recordId of the record to the datasource. Заполняет свойство RecordId.
        /// </summary>
        /// <param name="propertyName">Имя свойства.</param>
        /// <param name="recordId">Значение свойства RecordId.</param>
        public void SetRecordId(string propertyName, uint recordId)
        {
            // Only assigns RecordId; a Table already built by GetDataNavigator keeps the row it
            // was built with.
            RecordId = recordId;
        }

        /// <summary>
        /// Создание копии объекта.
        /// </summary>
        public override object Clone()
        {
            // The clone carries over the current Table value by assignment, so if a table was
            // already built, its GetDataNavigator reuses it instead of rebuilding.
            RalvatixRecordDataSource dataSource = new RalvatixRecordDataSource
                                                  {
                                                      Name = Name,
                                                      TableId = TableId,
                                                      RecordId = RecordId,
                                                      TableName = TableName,
                                                      Table = Table
                                                  };
            return dataSource;
        }
    }

    [ExcludeDocumentation]
    class RalvatixRecordEditor : UITypeEditor
    {
        /// <summary>
        /// Editor service from the current EditValue call; it is only checked for null before the
        /// dialog is shown.
        /// </summary>
        private IWindowsFormsEditorService edSvc;

        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            // Reports drop-down style only when an instance is being edited, though EditValue
            // itself opens a modal form.
            if (context != null && context.Instance != null)
            {
                return UITypeEditorEditStyle.DropDown;
            }
            return base.GetEditStyle(context);
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            if (context != null && context.Instance != null && provider != null)
            {
                edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
                if (edSvc != null)
                {
                    // Works with any instance implementing IRalvatixRecordEditor, passing the
                    // edited property's name to each interface method.
                    IRalvatixRecordEditor record = context.Instance as IRalvatixRecordEditor;
                    if (record != null && context.PropertyDescriptor != null)
                    {
                        var table = RalvatixDataBase.GetTable(record.GetTableId(context.PropertyDescriptor.Name));
                        if (table != null)
                        {
                            // The form is the Krug record editor under a local alias; it receives
                            // the full table and the current record id.
                            using (var form = new RalvatixRecordEditorForm(table, record.GetRecordId(context.PropertyDescriptor.Name)))
                            {
                                form.ShowDialog();
                                // Any result other than Cancel stores the chosen id through
                                // SetRecordId; the method then returns the unchanged value, so the
                                // new id reaches the object only through that call.
                                if (form.Result != System.Windows.Forms.DialogResult.Cancel)
                                {
                                    record.SetRecordId(context.PropertyDescriptor.Name, form.SelectedId);
                                }
                            }
                        }
                        else
                        {
                            // A table id that loads as null is treated as no table chosen, so the
                            // user is asked to choose a table first.
                            System.Windows.Forms.MessageBox.Show("Выберите таблицу.");
                        }
                    }
                }
            }

            return value;
        }
    }
}
