/*
 * Base class for the read-only property descriptors of DataCubeRowView. CreateProperties builds
 * the full column set for a DataCubeView: two caption columns and fact columns come first,
 * followed by a Child column that is always present. The caption and child descriptors each read
 * their value from the row in GetValue.
 */
using System;
using System.ComponentModel;

namespace GarteTo.Olap
{
    internal abstract class ViewPropertyDescriptor : PropertyDescriptor
    {
        #region Constructors

        /// <summary>
        /// Passes an empty attribute array, so these descriptors carry no metadata of their own.
        /// </summary>
        public ViewPropertyDescriptor(string name)
            : base(name, new Attribute[]{})
        {
        }
        
        #endregion
        
        #region Overrides
                
        public override Type ComponentType
        {
            get 
            {
                return typeof(DataCubeRowView);
            }
        }
        
        public override bool IsReadOnly
        {
            get
            {
                // Matches SetValue below, which throws instead of storing a value.
                return true;
            }
        }
        
        public override bool CanResetValue(object component)
        {
            return false;
        }

        public override void ResetValue(object component)
        {
        }

        public override void SetValue(object component, object value)
        {
            throw new NotImplementedException(); 
        }

        public override bool ShouldSerializeValue(object component)
        {
            return false;
        }
        #endregion

        #region Static Methods
        public static PropertyDescriptorCollection CreateProperties(DataCubeView view)
        {
            PropertyDescriptorCollection properties = new PropertyDescriptorCollection(new PropertyDescriptor[]{});
            // Without a cube or a dimension, only the Child property is produced.
            if (view.DataCube != null && view.Dimension != null)
            {
                string name = view.Dimension.Caption;
                
                // Two caption columns read the same row Caption. One is named after the dimension;
                // the other uses the fixed name GenericCaption.
                properties.Add(new CaptionPropertyDescriptor(name));
                properties.Add(new CaptionPropertyDescriptor("GenericCaption"));
          
                if (view.DataCube.Facts.Count > 0)
                {
                    // GenericFact is added only when facts exist and takes its argument from the
                    // first fact's caption. Each fact then also gets its own column in the loop
                    // below.
                    properties.Add(new FactPropertyDescriptor("GenericFact", view.DataCube.Facts[0].Caption));
                }

                foreach (Field fact in view.DataCube.Facts)
                {
                    properties.Add(new FactPropertyDescriptor(fact.Caption, fact.Caption));
                }
            }
            // Added in every case, after all caption and fact columns.
            properties.Add(new ChildViewPropertyDescriptor("Child"));
            return properties;
        }
        #endregion
    }
}
