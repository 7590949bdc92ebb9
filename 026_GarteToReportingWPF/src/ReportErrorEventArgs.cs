using System;

namespace GarteTo.Reporting.WPF
{
	/// <summary>
	/// Çíà÷åíèÿ àðãóìåíòîâ, ïåðåäàâàåìûõ â îáðàáîò÷èêè ñîáûòèé <see cref="ReportViewer.ReportError"/>.
	/// </summary>
    public class ReportErrorEventArgs : EventArgs
    {
        /// <summary>
        /// Exception-îáúåêò, ïîðîæä¸ííûé âíóòðåííåé îøèáêîé WPF-ïðåäñòàâëåíèÿ âüþåðà îò÷¸òà.
        /// </summary>
        public Exception Exception { get; set; }
		
		/// <summary>
		/// Internal view state passed with the error; not visible to host handlers outside the
		/// assembly.
		/// </summary>
		internal ViewModel ViewModel { get; set; }

        /// <summary>
        /// Ôëàã, èíèöèèðóåìûé AutoWPFPrintPreview. Åñëè ñîáûòèå PreviewError
        /// áûëî îáðàáîòàíî, âêëþ÷èòå ôëàã, ÷òîáû îñòàíîâèòü äàëüíåéøóþ
        /// îáðàáîòêó. Ïî óìîë÷àíèþ, äàëüíåéøàÿ îáðàáîòêà ïðîäîëæàåòñÿ
        /// (ñîáûòèå //PreviewError//).
        /// </summary>
        /// <value><b>true</b> åñëè ñîáûòèå áûëî îáðàáîòàíî, <b>false</b> åñëè n âûçîâ //PreviewError// ïðîäîëæàåòñÿ äàëüøå.</value>
        public bool Handled { get; set; }
    }
}
