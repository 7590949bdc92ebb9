using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace GarteTo.Olap
{
    /// <summary>
    /// DataCubeRowView togather with FieldItem is a path to fact
    /// </summary>
    public class DataCubeRowView : ICustomTypeDescriptor
    {
        private FieldItem     item;
        private FieldItem     ortogonalItem;
        private DataCubeView  view;

        /// <summary>
        /// No argument is checked here; item must be non-null before Caption is read, and view
        /// before GetFactValue or CreateChildView.
        /// </summary>
        public DataCubeRowView(DataCubeView view, FieldItem item, FieldItem ortogonalItem)
        {
            this.item = item;
            this.ortogonalItem = ortogonalItem;
            this.view = view;
        }

        /// <summary>
        /// Current FieldItem in DataCubeView
        /// </summary>
        public FieldItem Item
        {
            get
            {
                return item;
            }
        }

        /// <summary>
        /// The FieldItem is perpendicular to the current FieldItem <see cref="Item" />
        /// </summary>
        public FieldItem OrtogonalItem
        {
            get
            {
                return ortogonalItem;
            }
        }

        /// <summary>
        /// DataCubeView of this view
        /// </summary>
        public DataCubeView View
        {
            get
            {
                return view;
            }
        }

        /// <summary>
        /// Current FieldItem's caption
        /// </summary>
        public string Caption
        {
            get
            {
                // A null item value makes this throw.
                return this.item.Value.ToString();
            }
        }

        /// <summary>
        /// Get fact value by passing current FieldItem and FactItem as pair 
        /// to PivotTable to return the value in DataCubeView
        /// </summary>
        public double GetFactValue(string fact)
        {
            DataCube dataCube = this.view.DataCube;
            // An unknown fact name is handled by the Facts indexer, not here.
            Field factField = dataCube.Facts[fact];
            // The pivot table takes the Y item first, so the two items are swapped depending on
            // which dimension is primary.
            if (view.PrimaryDimension == ViewDimension.X)
                return view.DataCube.PivotTable.GetFactValue(this.OrtogonalItem, this.item, factField);
            else
                return view.DataCube.PivotTable.GetFactValue(this.item, this.OrtogonalItem, factField);
        }

        public DataCubeView CreateChildView()
        {
            RelatedDataCubeView rView = new RelatedDataCubeView(this);
            rView.DataCube = this.view.DataCube;
            rView.PrimaryDimension = this.view.PrimaryDimension;
            // The child view goes one dimension level deeper than this row's view and shares the
            // same cube and primary dimension.
            rView.dimensionIndex = view.dimensionIndex + 1;
            return rView;
        }
        
        TypeConverter ICustomTypeDescriptor.GetConverter()
        {
            return TypeDescriptor.GetConverter(this, true);
        }

        EventDescriptorCollection ICustomTypeDescriptor.GetEvents(Attribute[] attributes)
        {
            return TypeDescriptor.GetEvents(this, attributes, true);
        }

        EventDescriptorCollection ICustomTypeDescriptor.GetEvents()
        {
            return TypeDescriptor.GetEvents(this, new Attribute[0], true);
        }

        String ICustomTypeDescriptor.GetComponentName()
        {
            return TypeDescriptor.GetComponentName(this, true);
        }

        object ICustomTypeDescriptor.GetPropertyOwner(PropertyDescriptor pd)
        {
            // Returning null means property descriptors get no owner object from this row.
            return null;
        }

        AttributeCollection ICustomTypeDescriptor.GetAttributes()
        {
            return TypeDescriptor.GetAttributes(this, true);
        }

        /// <summary>
        /// The attribute filter is ignored; both overloads return the view's item properties so
        /// binding sees the same columns for every row.
        /// </summary>
        PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties(Attribute[] attributes)
        {
            return view.GetItemProperties();
        }

        PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties()
        {
            return view.GetItemProperties();
        }

        object ICustomTypeDescriptor.GetEditor(Type editorBaseType)
        {
            return TypeDescriptor.GetEditor(this, editorBaseType, true);
        }

        PropertyDescriptor ICustomTypeDescriptor.GetDefaultProperty()
        {
            return TypeDescriptor.GetDefaultProperty(this, true);
        }

        EventDescriptor ICustomTypeDescriptor.GetDefaultEvent()
        {
            return TypeDescriptor.GetDefaultEvent(this, true);
        }

        String ICustomTypeDescriptor.GetClassName()
        {
            return TypeDescriptor.GetClassName(this, true);
        }

        /// <summary>
        /// Hide the anticipated Item.ToString() for debugging purposes under VisualStudio
        /// </summary>
        /// <returns>Caption</returns>
        public override string ToString()
        {
            return this.Caption;
        }
    }
}
