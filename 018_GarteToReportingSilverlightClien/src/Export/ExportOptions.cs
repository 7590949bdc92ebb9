/*
 * Turns export settings into a key-value dictionary whose only entry here is the page range.
 * Subclasses add their own entries by overriding GetOptionsDictionary.
 */
using System;
using System.Collections.Generic;

namespace GarteTo.Reporting.Silverlight.Client.Export
{
    public class ExportOptions
    {
        public string PagesRange { get; set; }

        public virtual Dictionary<string, object> GetOptionsDictionary()
        {
            Dictionary<string, object> result = new Dictionary<string, object>();
            // A null range is written back as empty, so the property changes as a side effect and
            // "Pages" is never null.
            if (String.IsNullOrEmpty(this.PagesRange))
            {
                this.PagesRange = string.Empty;
            }

            result.Add("Pages", PagesRange);
            return result;
        }

    }
}
