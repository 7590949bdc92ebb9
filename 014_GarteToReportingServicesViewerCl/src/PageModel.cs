/*
 * Chooses between a single-page layout and a continued layout of pages.
 */
using System;

namespace GarteTo.ReportingServices.Viewer.Client
{
    public enum PageModel
    {
        Single,
        Continued
    }
}
