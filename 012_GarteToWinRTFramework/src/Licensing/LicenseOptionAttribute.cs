/*
 * A class-level attribute naming the license option a type needs. ValidateLicense reads the first
 * such attribute, and a null or empty option skips the license check.
 */
using System;

namespace GarteTo.WinRT.Framework.Licensing
{
    [AttributeUsage(AttributeTargets.Class)]
    public class LicenseOptionAttribute : Attribute
    {
        readonly string option;

        public LicenseOptionAttribute(string option)
        {
            this.option = option;
        }

        public string Option
        {
            get { return option; }
        }        
    }
}
