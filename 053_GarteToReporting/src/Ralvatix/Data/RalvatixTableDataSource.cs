using System.ComponentModel;
using System.Data;
using GarteTo.Framework;
using GarteTo.Framework.Localization;
using GarteTo.Framework.Serialization;
using GarteTo.Reporting.Data;

namespace GarteTo.Reporting.Ralvatix.Data
{
    /// <summary>
    /// Представляет источник данных таблицы базы Ralvatix2000.
    /// </summary>
    [LocalizableItemName("Common.Dialogs", "RalvatixTableDataSource", "Ralvatix2000. Table")]
    public class RalvatixTableDataSource : RalvatixDocumentDataSource
    {
        /// <summary>
        /// Имя таблицы.
        /// </summary>
        [XSerializable]
        [Category("Main")]
        [PropertyOrder(1)]
        [LocalizableDescription("Reporting.Descriptions", "RalvatixTableDataSource.TableName", "Determines the name of table of Ralvatix2000 data base, that will be used.")]
        public string TableName { get; set; } = "Входная аналоговая";

        /// <summary>
        /// Id таблицы.
        /// </summary>
        [XSerializable]
        [Browsable(false)]
        public uint TableId { get; set; } = 131073u;

        /// <summary>
        /// Holds the design-time structure across calls until RefreshTable drops it.
        /// </summary>
        protected DataTable Table;

        /// <summary>
        /// Clears the rows before dropping the reference; a copy made by Clone shares the table.
        /// </summary>
        internal void RefreshTable()
        {
            if (Table != null)
            {
                Table.Clear();
                Table = null;
            }
        }

        /// <summary>
        /// Возвращает объект навигации по данным источника данных.
        /// </summary>
        public override DataNavigator GetDataNavigator()
        {
            // While rendering the full table is read on every call; in the designer the structure
            // is loaded once.
            if (RalvatixGlobal.RenderingData)
                Table = RalvatixDataBase.GetTable(TableId);
            else if (Table == null)
                Table = RalvatixDataBase.GetTableStructure(TableId);

            return new DataTableDataNavigator(Table);
        }

        /// <summary>
        /// Создание копии объекта.
        /// </summary>
        public override object Clone()
        {
            return new RalvatixTableDataSource
                   {
                       Name = Name,
                       TableId = TableId,
                       TableName = TableName,
                       Table = Table
                   };
        }
    }
}
