/*
 * Holds a group's name and its offset as a plain mutable pair, without any validation.
 */
namespace GarteTo.Reporting.DOM.Wrappers
{
    public class GroupInfo
    {
        private double _groupOffset;
        private string _groupName;

        public double GroupOffset { get { return _groupOffset; } set { _groupOffset = value; } }
        public string GroupName { get {return _groupName;} set {_groupName = value;} }
    }
}
