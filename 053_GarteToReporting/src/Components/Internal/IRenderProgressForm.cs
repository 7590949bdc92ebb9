/*
 * Contract for a progress window used while a report renders: it starts rendering a template,
 * shows main and sub progress text, and raises a cancel event.
 */
using System;
using GarteTo.Framework.Windows.Forms;

namespace GarteTo.Reporting.Components.Internal
{
	public interface IRenderProgressForm : IFormBase, IDisposable
	{
		event EventHandler CancelClick;

		bool TopMost { get; set; }

		void StartRender(Reporting.Rendering.RenderEngine engine, GarteTo.Reporting.DOM.Document template);
		void UpdateProgress(string progressText, string subProgressText);

		/// <summary>
		/// Mirrors the Windows Forms members so updates can be marshaled onto the form's thread.
		/// </summary>
		bool InvokeRequired { get; }

		object Invoke(Delegate method);
		object Invoke(Delegate method, params object[] args);
	}
}
