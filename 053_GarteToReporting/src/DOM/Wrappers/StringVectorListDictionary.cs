/*
 * Names a dictionary from string keys to VectorList values, and adds no members.
 */
using System.Collections.Generic;

namespace GarteTo.Reporting.DOM.Wrappers
{
    public class StringVectorListDictionary : Dictionary<string, VectorList>
    { }
}
