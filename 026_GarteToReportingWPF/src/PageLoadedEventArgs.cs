using System;
using System.Windows;
using GarteTo.Reporting.WPF.Model;

namespace GarteTo.Reporting.WPF
{
	/// <summary>
	/// Çíà÷åíèÿ àðãóìåíòîâ, ïåðåäàâàåìûõ â îáðàáîò÷èêè ñîáûòèé <see cref="ReportViewer.PageLoaded"/>.
	/// </summary>
	public class PageLoadedEventArgs : EventArgs
	{
		/// <summary>
		/// Äîêóìåíò, ñîäåðæàùèé çàãðóæåííóþ ñòðàíèöó.
		/// </summary>
		public Document Document { get; set; }

		/// <summary>
		/// Ïîðÿäêîâûé íîìåð ñòðàíèöû.
		/// </summary>
		public int PageNumber { get; set; }

		/// <summary>
		/// XAML-ðàçìåòêà äëÿ çàãðóæåííîé ñòðàíèöû.
		/// </summary>
		public string Xaml { get; set; }
	}
}
