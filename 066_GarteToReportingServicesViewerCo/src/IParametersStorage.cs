/*
 * Holds the authentication cookie shared between the parts of the viewer that use it.
 */
using System.Net;

namespace GarteTo.ReportingServices.Viewer.Core
{
    public interface IParametersStorage
    {
        Cookie AuthenticationCookie { get; set; }
    }
}
