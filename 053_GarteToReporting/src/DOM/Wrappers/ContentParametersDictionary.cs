/*
 * Names a dictionary type that maps integer keys to ContentParameters values, and adds no members.
 */
using System.Collections.Generic;

namespace GarteTo.Reporting.DOM.Wrappers
{
    public class ContentParametersDictionary : Dictionary<int, ContentParameters>
    {}
}
