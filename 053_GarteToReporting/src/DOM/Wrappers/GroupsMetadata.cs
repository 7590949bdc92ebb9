/*
 * Names a list of GroupInfo entries as its own type, and adds no members.
 */
using System.Collections.Generic;

namespace GarteTo.Reporting.DOM.Wrappers
{
    public class GroupsMetadata : List<GroupInfo>
    {}
}
