/*
 * A typed list of NestedField built on CollectionBase, with an indexer that casts stored items
 * back to NestedField.
 */
using System.Collections.Generic;
using System.Collections;

namespace GarteTo.Reporting.Data.Olap
{
    public class NestedFieldCollection :CollectionBase
    {
        public NestedField this[int index]
        {
            get
            {
                return (NestedField)this.List[index];
            }
        }

        public void Add(NestedField value)
        {
            this.List.Add(value);
        }
    }
}
