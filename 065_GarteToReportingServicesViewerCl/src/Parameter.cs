/*
 * Holds a name paired with an untyped value, neither one checked.
 */
using System;

namespace GarteTo.ReportingServices.Viewer.Client
{
    public class Parameter
    {
        public String Name { get; set; }
        public object Value { get; set; }
    }
}
