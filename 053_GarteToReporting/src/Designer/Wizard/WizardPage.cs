using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace GarteTo.Reporting.Designer.Wizard
{
	/// <summary>
	/// Handles a wizard page going to another page; setting Cancel keeps the wizard where it is.
	/// </summary>
	public delegate void WizardPageEventHandler(object sender, WizardPageEventArgs e);

	/// <summary>
	/// A page of a <see cref="WizardForm"/>: the form tells it when it becomes active and when
	/// Next, Back, Finish or Cancel is pressed, and the page chooses the buttons shown.
	/// </summary>
	[ToolboxItem(false)]
	public class WizardPage : UserControl
	{
		private ToolTip toolTip = new ToolTip();

		/// <summary>
		/// Occurs when the page becomes the active page.
		/// </summary>
		public event CancelEventHandler SetActive;

		/// <summary>
		/// Occurs when Next is pressed on the page.
		/// </summary>
		public event WizardPageEventHandler WizardNext;

		/// <summary>
		/// Occurs when Back is pressed on the page.
		/// </summary>
		public event WizardPageEventHandler WizardBack;

		/// <summary>
		/// Occurs when Finish is pressed on the page.
		/// </summary>
		public event CancelEventHandler WizardFinish;

		/// <summary>
		/// Occurs when the wizard is about to be cancelled.
		/// </summary>
		public event CancelEventHandler QueryCancel;

		/// <summary>
		/// Gets the tool tip of the page's controls.
		/// </summary>
		protected ToolTip ToolTipControl
		{
			get { return toolTip; }
		}

		/// <summary>
		/// Shows the buttons of the wizard form the page is on.
		/// </summary>
		protected void SetWizardButtons(WizardButtons buttons)
		{
			WizardForm form = FindForm() as WizardForm;
			if (form != null)
				form.SetWizardButtons(buttons);
		}

		internal void OnSetActive(CancelEventArgs e)
		{
			if (SetActive != null)
				SetActive(this, e);
		}

		internal void OnWizardNext(WizardPageEventArgs e)
		{
			if (WizardNext != null)
				WizardNext(this, e);
		}

		internal void OnWizardBack(WizardPageEventArgs e)
		{
			if (WizardBack != null)
				WizardBack(this, e);
		}

		internal void OnWizardFinish(CancelEventArgs e)
		{
			if (WizardFinish != null)
				WizardFinish(this, e);
		}

		internal void OnQueryCancel(CancelEventArgs e)
		{
			if (QueryCancel != null)
				QueryCancel(this, e);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				toolTip.Dispose();
			base.Dispose(disposing);
		}
	}
}
