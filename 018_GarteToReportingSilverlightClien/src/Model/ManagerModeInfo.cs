/*
 * Carries a chosen Mode and its untyped parameter together with the current report name, its
 * parameter dictionary and a regeneration flag, with no logic of its own.
 */
using System.Collections.Generic;

namespace GarteTo.Reporting.Silverlight.Client.Model
{
    class ManagerModeInfo
    {
        public Mode Mode { get; set; }
        /// <summary>
        /// Typed as object, so code reading it must cast it back to its actual type.
        /// </summary>
        public object ModeParameter { get; set; }
        
        public Dictionary<string, object> CurrentParameters { get; set; }
        public string CurrentReportName { get; set; }
        public bool IsRegenarated { get; set; }
    }

    enum Mode
    {
        /// <summary>
        /// As the first member, None is the default Mode of a newly created ManagerModeInfo.
        /// </summary>
        None,
        RenderDocument,
        Export,
        LoadPage,
        Search
    }
}
