/*
 * A read-only property descriptor that returns a new child view for each DataCubeRowView. It is
 * typed as IBindingList.
 */
using System;

namespace GarteTo.Olap
{
    using System.ComponentModel;
    internal class ChildViewPropertyDescriptor : ViewPropertyDescriptor
    {
        public ChildViewPropertyDescriptor(string name)
            : base(name)
        {
        }

        public override Type PropertyType
        {
            get
            {
                return typeof(IBindingList);
            }
        }

        public override object GetValue(object component)
        {
            DataCubeRowView row = component as DataCubeRowView;
            if (row == null)
                throw OlapExceptionBuilder.DataCubeViewError();

            // Creates the child view on every read, rather than caching one.
            return row.CreateChildView();
        }

    }
}
