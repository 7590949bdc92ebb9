/*
 * Lists Metric values and converts implicitly from a VectorList, producing one Metric per Vector
 * in the same order.
 */
using System.Collections.Generic;

namespace GarteTo.Reporting.DOM.Wrappers
{
    public class MetricList : List<Metric>
    {
        #region Implicit convertion operators

        public static implicit operator MetricList(VectorList vectorList)
        {
            MetricList list = new MetricList();
            foreach (var item in vectorList)
            {
                // Each Vector passes through Metric's implicit operator here.
                list.Add(item);
            }

            return list;
        }

        #endregion
    }
}
