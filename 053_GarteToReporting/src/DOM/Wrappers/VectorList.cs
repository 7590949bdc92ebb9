/*
 * Names a list of Vector values as its own type, and adds no members.
 */
using System.Collections.Generic;
using GarteTo.Framework.Drawing;

namespace GarteTo.Reporting.DOM.Wrappers
{
    public class VectorList : List<Vector>
    {}
}
