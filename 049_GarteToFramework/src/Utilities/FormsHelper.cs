using System;
using System.Windows.Forms;
using GarteTo.Framework.Logging;

namespace GarteTo.Framework.Utilities
{
	/// <summary>
	/// Helpers for the forms of the designers.
	/// </summary>
	[ExcludeDocumentation]
	public static class FormsHelper
	{
		/// <summary>
		/// Gives the dialog the icon of the application's main form; the form keeps its own icon
		/// when there is none.
		/// </summary>
		public static void TrySetDesignerIcon(this Form form)
		{
			if (form == null)
				return;
			try
			{
				foreach (Form openForm in Application.OpenForms)
				{
					if (openForm != form && openForm.Icon != null)
					{
						form.Icon = openForm.Icon;
						return;
					}
				}
			}
			catch (Exception ex)
			{
				Logger.WriteDebug("Cannot set designer icon " + ex.ToString());
			}
		}

		/// <summary>
		/// Brings the application's main form to the front: the first open form of this thread, so
		/// that a splash shown by another thread is passed over.
		/// </summary>
		public static void ActivateApplication()
		{
			foreach (Form form in Application.OpenForms)
			{
				if (!form.InvokeRequired)
				{
					form.Activate();
					return;
				}
			}
		}

		/// <summary>
		/// Determines whether no other open form is of the form's type.
		/// </summary>
		public static bool IsOnlyFormOfType(Form form)
		{
			foreach (Form openForm in Application.OpenForms)
				if (openForm != form && openForm.GetType() == form.GetType())
					return false;
			return true;
		}

		/// <summary>
		/// Runs the method on the thread of the control, directly when already on it or when there
		/// is no control.
		/// </summary>
		public static object SmartInvoke(Control control, Delegate method, params object[] args)
		{
			if (method == null)
				throw ExceptionBuilder.ArgumentNull("method");
			if (control != null && control.InvokeRequired)
				return control.Invoke(method, args);
			return method.DynamicInvoke(args);
		}
	}
}
