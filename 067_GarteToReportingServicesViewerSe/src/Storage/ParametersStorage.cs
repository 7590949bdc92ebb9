/*
 * Keeps the authentication cookie in the current ASP.NET session under one fixed key, so it
 * persists across requests of that session.
 */
using System.Web;
using GarteTo.ReportingServices.Viewer.Core;

namespace GarteTo.ReportingServices.Viewer.Server.Storage
{
    public class ParametersStorage : IParametersStorage
    {
        private static string _сookieSessionKey = @"PSRVAuthCookie";

        public virtual System.Net.Cookie AuthenticationCookie
        {
            // Assumes a current HTTP request; without a session, the getter returns null and the
            // setter drops the value.
            get
            {
                if (HttpContext.Current.Session != null)
                {
                    return HttpContext.Current.Session[_сookieSessionKey] as System.Net.Cookie;
                }
                return null;
            }
            set
            {
                if (HttpContext.Current.Session != null)
                {
                    HttpContext.Current.Session[_сookieSessionKey] = value;
                }
            }
        }
    }
}
