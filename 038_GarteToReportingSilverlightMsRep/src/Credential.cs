/*
 * Plain data holder pairing a data source name with the user name and password to use for it.
 */
using System;

namespace GarteTo.Reporting.Silverlight.MsReporting.Client
{
    public class Credential
    {
        public String DataSourceName { get; set; }
        public String UserName { get; set; }
        public String Password { get; set; }
    }
}
