/*
 * Maps string keys to MetricList values, filled either through the untyped TryAddObject or by
 * implicit conversion from a StringVectorListDictionary. Both routes turn each VectorList into a
 * new MetricList.
 */
using System.Collections.Generic;
using GarteTo.Framework.Serialization;


namespace GarteTo.Reporting.DOM.Wrappers
{
    public class StringMetricListDictionary : Dictionary<string, MetricList>, ILegacyDictionary
    {
        #region ILegacyDictionary members

        public bool TryAddObject(object key, object value)
        {
            string keyStr = key as string;
            VectorList vectorList = value as VectorList;

            // A value that is not a VectorList, including null, is refused before any conversion.
            if (vectorList is VectorList == false)
            {
                return false;
            }

            // The conversion always builds a new list, so metrics is never null here, and only a
            // null or non-string key leads to false.
            MetricList metrics = (MetricList)vectorList;

            if (keyStr != null && metrics != null)
            {
                // On a duplicate key, Add throws ArgumentException instead of returning false.
                Add(keyStr, metrics);
                return true;
            }

            return false;
        }

        #endregion

        #region Implicit convertion operators

        public static implicit operator StringMetricListDictionary(StringVectorListDictionary dictionary)
        {
            StringMetricListDictionary result = new StringMetricListDictionary();
            foreach (KeyValuePair<string, VectorList> pair in dictionary)
            {
                result.Add(pair.Key, pair.Value);
            }

            return result;
        }

        #endregion
    }

}
