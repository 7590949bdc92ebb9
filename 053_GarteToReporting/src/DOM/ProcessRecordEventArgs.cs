using System;
using System.Collections.Generic;

namespace GarteTo.Reporting.DOM
{
    /// <summary>
    /// Класс для хранения аргументов события обработки записи данных.
    /// </summary>
    public class ProcessRecordEventArgs : System.EventArgs
    {
        /// <summary>
        /// Sort, totals and groups are copied from the band once in the constructor, so later
        /// reassignment of the band's properties is not seen here.
        /// </summary>
        private DataBandSortCollection sort;
        private DataBandTotalCollection totals;
        private List<GroupBand> groups;
        /// <summary>
        /// Starts as true, so a handler that leaves it untouched keeps the record passed through.
        /// </summary>
        private bool passBy = true;

        /// <summary>
        /// Создает объект типа ProcessRecordEventArgs для заданной DataBand.
        /// </summary>
        /// <param name="band">
        /// DataBand для которой будет создан экземпляр 
        /// класса ProcessRecordEventArgs.
        /// </param>
        public ProcessRecordEventArgs(DataBand band)
        {
            sort = band.Sort;
            totals = band.Totals;
            // Shares the band's own group list rather than a copy, so changes made through Groups
            // reach the band.
            groups = band.groups;
        }

        /// <summary>
        /// Признак того, нужно ли пропустить строку данных. 
        /// По умолчанию - true.
        /// </summary>
        public bool PassBy
        {
            get { return passBy; }
            set { passBy = value; }
        }

        /// <summary>
        /// Настройка сортировки выполняемая текущим DataBand.
        /// </summary>
        public DataBandSortCollection Sort
        {
            get { return sort; }
        }

        /// <summary>
        /// Настройка промежуточных итогов, выполняемая текущим DataBand.
        /// </summary>
        public DataBandTotalCollection Totals
        {
            get { return totals; }
            // Unlike Sort and Groups, totals can be replaced by a handler; the band is not updated
            // by this setter.
            set { totals = value; }
        }

        /// <summary>
        /// Группа, в которой находится текущая запись.
        /// </summary>
        public List<GroupBand> Groups
        {
            get { return groups; }
        }
    }
}
