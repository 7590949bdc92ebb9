/*
 * A view bound to one row of another view. Its root and orthogonal items come from that row,
 * swapped when the two views use different primary dimensions.
 */
using GarteTo.Framework;

namespace GarteTo.Olap
{
    class RelatedDataCubeView: DataCubeView
    {
        DataCubeRowView parentRow;

        public RelatedDataCubeView(DataCubeRowView parentRow)
        {
            this.parentRow = parentRow;
        }

        public DataCubeRowView ParentRow
        {
            get { return parentRow; }
        }

        private FieldItem GetItem(bool orto)
        {
            // Because == binds tighter than ^, equal primary dimensions give Item for orto=false
            // and OrtogonalItem for orto=true, while differing dimensions reverse this.
            if (this.PrimaryDimension == ParentRow.View.PrimaryDimension ^ orto)
                return ParentRow.Item;
            return ParentRow.OrtogonalItem;
        }


        protected override FieldItem GetRootItem()
        {
            return GetItem(false);
        }

        protected override FieldItem GetOrtogonalItem()
        {
            return GetItem(true);
        }

        
    }
}
