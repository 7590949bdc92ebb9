using System;

namespace GarteTo.Reporting.WPF
{
    /// <summary>
    /// Çíà÷åíèÿ àðãóìåíòîâ, ïåðåäàâàåìûõ â îáðàáîò÷èêè ñîáûòèé <see cref="ReportViewer.HyperlinkClick"/>.
    /// </summary>
    public class ReportHyperlinkEventArgs : EventArgs
    {
        /// <summary>
        /// Hyperlink is the raw element Tag; in-report targets start with '#' and are handled by
        /// the viewer unless Handled is set.
        /// </summary>
        public ReportHyperlinkEventArgs(string hyperlink)
        {
            this.Hyperlink = hyperlink;
        }

        /// <summary>
        /// Ãèïåðññûëêà, íà êîòîðóþ þçåð êëèêíóë â îòêðûòîì îò÷¸òå.
        /// </summary>
        public string Hyperlink { get; private set;}

        /// <summary>
        /// Ôëàã, èíèöèèðóåìûé GarteTo.Reporting.WPF. Åñëè ñîáûòèå 
        /// HyperlinkClick áûëî ïåðåõâà÷åíî, âêëþ÷èòå ýòîò ôëàã, ÷òîáû
        /// îñòàíîâèòü äàëüíåéøóþ äåÿòåëüíîñòü. Ïî óìîë÷àíèþ, App ïðîäîëæàåò
        /// êîíòðîëèðîâàòü ñíà÷àëà ïåðåõîä üóöû (ñîáûòèå //HyperlinkClick//).
        /// </summary>
        /// <value><b>true</b> åñëè ñîáûòèå áûëî îáðàáîòàíî, <b>false</b> åñëè n âûçîâ //HyperlinkClick// ïðîäîëæàåòñÿ äàëüøå.</value>
        public bool Handled { get; set; }
    }
}
