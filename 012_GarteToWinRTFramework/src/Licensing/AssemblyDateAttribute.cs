/*
 * An assembly-level attribute that parses its date string once with the invariant culture.
 * GarteToLicense.IsExpire compares this build date with a license's expiration date.
 */
using System;
using System.Globalization;
namespace GarteTo.WinRT.Framework.Licensing
{
    [AttributeUsage(AttributeTargets.Assembly)]
    public class AssemblyDateAttribute : Attribute
    {
        readonly DateTime date;

        public AssemblyDateAttribute(string date)
        {
            this.date = DateTime.Parse(date, CultureInfo.InvariantCulture);
        }
        public DateTime Date
        {
            get { return date; }
        }
    }
}
