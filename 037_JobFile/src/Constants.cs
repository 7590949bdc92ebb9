/*
 * Declares the sort keys for card lists, numbered with a gap at 3, and a two-value option set.
 */
namespace JobFile
{
    public enum JobSortProperty
    {
        UserCode = 0,
        BatchNumber = 1,
        CardNumber = 2,
        CodeType = 4,
        UserName = 5,
        InElevatorFile = 6,
        Invalid = -1
    }

    public enum SecureFreeOptions
    {
        Secure,
        All
    }
}
