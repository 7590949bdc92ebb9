using System;
using GarteTo.Framework.Logging;
using GarteTo.Reporting.Rendering;

namespace GarteTo.Reporting.Components
{
	/// <summary>
	/// The render site of ReportSlot.Prepare: the rendered document goes to the slot; errors follow
	/// the slot's ExceptionMode (Ignore drops them, Warning logs them and goes on, Fail stops).
	/// </summary>
	public class ReportSlotRenderSite : IRenderSite
	{
		private ReportSlot slot;
		private ExceptionMode exceptionMode = ExceptionMode.Warning;

		/// <summary>
		/// Initializes a render site for a slot.
		/// </summary>
		public ReportSlotRenderSite(ReportSlot slot)
		{
			this.slot = slot;
		}

		/// <summary>
		/// Gets or sets how rendering errors are treated.
		/// </summary>
		public ExceptionMode ExceptionMode
		{
			get { return exceptionMode; }
			set { exceptionMode = value; }
		}

		/// <summary>Occurs when the rendering is to be canceled.</summary>
		public event EventHandler CancelRender;

		/// <summary>Cancels the rendering.</summary>
		public void Cancel()
		{
			if (CancelRender != null)
				CancelRender(this, EventArgs.Empty);
		}

		void IRenderSite.ProgressStart()
		{
		}

		void IRenderSite.ProgressEnd()
		{
		}

		void IRenderSite.ShowProgress(string state, string subState)
		{
		}

		void IRenderSite.ShowError(Exception e)
		{
			Logger.WriteDebug("Rendering failed " + e);
			slot.OnRenderingError(new RenderingErrorEventArgs(e));
		}

		void IRenderSite.DocumentCompleted(GarteTo.Reporting.DOM.Document document)
		{
			slot.Document = document != null && document.Pages.Count > 0 ? document : null;
			slot.OnRenderCompleted();
		}

		void IRenderSite.NotifyCancelRendering()
		{
			slot.OnRenderCanceled(EventArgs.Empty);
		}

		void IRenderSite.HandleException(Exception e)
		{
			if (exceptionMode == ExceptionMode.Ignore)
				return;
			if (exceptionMode == ExceptionMode.Warning)
			{
				Logger.WriteDebug("Rendering error " + e);
				return;
			}
			throw e;
		}

		bool IRenderSite.HandleRenderingException(Exception e)
		{
			RenderingErrorEventArgs args = new RenderingErrorEventArgs(e);
			slot.OnRenderingError(args);
			return args.Handled;
		}
	}
}
