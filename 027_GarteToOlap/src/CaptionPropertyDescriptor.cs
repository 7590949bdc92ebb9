/*
 * A read-only property descriptor for row views. It exposes a DataCubeRowView's Caption as a
 * string.
 */
namespace GarteTo.Olap
{
    using System;
    internal class CaptionPropertyDescriptor : ViewPropertyDescriptor
    {
        #region Constructors

        public CaptionPropertyDescriptor(string name)
            : base(name)
        {
        }   
        #endregion

        #region Overrides
                
        public override Type PropertyType
        {
            get 
            {
                return typeof(string);
            }
        }

        public override object GetValue(object component)
        {
            DataCubeRowView row = component as DataCubeRowView;
            // Rejects components that are not DataCubeRowView, including null, by throwing the
            // cube-view error.
            if (row == null)
                throw OlapExceptionBuilder.DataCubeViewError();

            return row.Caption;
        }
        #endregion
    }
}
