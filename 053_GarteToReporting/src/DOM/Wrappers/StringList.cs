/*
 * Names a list of strings as its own type, and adds no members.
 */
using System.Collections.Generic;

namespace GarteTo.Reporting.DOM.Wrappers
{
    public class StringList : List<string>
    { }
}
