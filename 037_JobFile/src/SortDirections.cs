/*
 * Tracks a sort direction for each card column. Choosing a column flips its direction and returns
 * every other column to ascending. Its property names match JobSortProperty values, the same six
 * that CardCollection.Sort turns into comparers.
 */
using System.ComponentModel;

namespace JobFile
{
    /// <summary>
    /// Because this is a struct, ToggleDirection and MakeAllAscending change only the variable they
    /// are called on; calling them on a copy leaves the original as it was. A default value has
    /// every column ascending, since Ascending is the enum's zero value.
    /// </summary>
    public struct SortDirections
    {
        public ListSortDirection UserCode { get; set; }
        public ListSortDirection BatchNumber { get; set; }
        public ListSortDirection CardNumber { get; set; }
        public ListSortDirection CodeType { get; set; }
        public ListSortDirection UserName { get; set; }
        public ListSortDirection InElevatorFile { get; set; }

        /// <summary>
        /// The new direction is computed before MakeAllAscending resets every column, then written
        /// back; in the reverse order the result would always be Descending. Example: with UserCode
        /// and BatchNumber both Descending, toggling UserCode leaves both Ascending. An unknown
        /// field changes nothing.
        /// </summary>
        public void ToggleDirection(JobSortProperty field)
        {
            ListSortDirection direction;
            switch (field)
            {
                case JobSortProperty.UserCode:
                    direction = ToggleDirection(UserCode);
                    MakeAllAscending();
                    UserCode = direction;
                    break;

                case JobSortProperty.BatchNumber:
                    direction = ToggleDirection(BatchNumber);
                    MakeAllAscending();
                    BatchNumber = direction;
                    break;

                case JobSortProperty.CardNumber:
                    direction = ToggleDirection(CardNumber);
                    MakeAllAscending();
                    CardNumber = direction;
                    break;

                case JobSortProperty.CodeType:
                    direction = ToggleDirection(CodeType);
                    MakeAllAscending();
                    CodeType = direction;
                    break;

                case JobSortProperty.UserName:
                    direction = ToggleDirection(UserName);
                    MakeAllAscending();
                    UserName = direction;
                    break;

                case JobSortProperty.InElevatorFile:
                    direction = ToggleDirection(InElevatorFile);
                    MakeAllAscending();
                    InElevatorFile = direction;
                    break;
            }
        }

        public void MakeAllAscending()
        {
            UserCode = ListSortDirection.Ascending;
            BatchNumber = ListSortDirection.Ascending;
            CardNumber = ListSortDirection.Ascending;
            CodeType = ListSortDirection.Ascending;
            UserName = ListSortDirection.Ascending;
            InElevatorFile = ListSortDirection.Ascending;
        }

        private ListSortDirection ToggleDirection(ListSortDirection direction)
        {
            return (direction == ListSortDirection.Ascending) ? ListSortDirection.Descending : ListSortDirection.Ascending;
        }
    }
}
