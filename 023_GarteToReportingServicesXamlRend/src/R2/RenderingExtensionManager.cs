using GarteTo.ReportingServices.XamlRendering.Infrastructure;

namespace GarteTo.ReportingServices.XamlRendering.R2
{
    /// <summary>
    /// Класс, предназначенный для управлением расширениями.
    /// </summary>
    public class RenderingExtensionManager: IRenderingExtensionManager
    {
        /// <summary>
        /// Инициализирует расширения.
        /// </summary>
        public void Init()
        {
            // Registers the analyzer globally, so page break handling for this server version
            // follows R2PageBreakAnalyzer once Init has run.
            Analyzers.SetPageBreakAnalyzer(new R2PageBreakAnalyzer());
        }
    }
}
