/*
 * Adapts a DataBand to IDataLayout by copying its sort entries, totals and group bands into new
 * lists when constructed, so later changes to the band's collections do not appear in Sorting,
 * Aggregates or Groups. PassBy answers from the current Args, so Args must be assigned before
 * PassBy is called.
 */
using System;
using System.Collections.Generic;
using GarteTo.Reporting.Data.Groupping;

namespace GarteTo.Reporting.DOM
{
    class DataBandDataLayout : IDataLayout
    {
        private DataBand band;
        private ProcessRecordEventArgs args;
        private IList<ISortDescription> sorting;
        private IList<IGroupDescription> groups;
        private IList<GarteTo.Reporting.Data.Groupping.IAggregateDescription> aggregates;

        /// <summary>
        /// Each band collection is copied item by item, giving this layout its own lists rather
        /// than the band's.
        /// </summary>
        public DataBandDataLayout(DataBand band)
        {
            this.band = band;

            this.sorting = new List<ISortDescription>();
            foreach (DataBandSort item in band.Sort)
            {
                sorting.Add(item);
            }

            aggregates = new List<IAggregateDescription>();
            foreach (DataBandTotal total in band.Totals)
            {
                aggregates.Add(total);
            }

            groups = new List<IGroupDescription>();
            foreach (GroupBand groupBand in band.groups)
            {
                groups.Add(groupBand);
            }
        }

        public DataBand Band
        {
            get { return band; }
        }

        public ProcessRecordEventArgs Args
        {
            get { return args; }
            set { this.args = value; }
        }


        #region IDataLayout Members

        /// <summary>
        /// The element argument is ignored; the answer is the PassBy flag of whatever Args was last
        /// assigned.
        /// </summary>
        public bool PassBy(object element)
        {
            return args.PassBy;
        }

        public IList<ISortDescription> Sorting
        {
            get { return sorting; }
        }

        public IList<IGroupDescription> Groups
        {
            get { return groups; }
        }

        public IList<IAggregateDescription> Aggregates
        {
            get { return aggregates; }
        }
        #endregion
    }
}
