namespace Cyrevik.V8x1C.Samples {
	using System.Windows.Forms;

	/// <summary>
	///   Утилиты.
	/// </summary>
	public static class Utils {

		/// <summary>
		///   Показывает диалог, содержащий определенный контрол.
		/// </summary>
		/// <param name="windowCaption">Заголовок окна.</param>
		/// <param name="control">Элемент управления.</param>
		/// <returns>
		///   Результат работы диалога.
		/// </returns>
		public static DialogResult ShowDialog(string windowCaption, Control control) {
			using (Form form = new Form()) {
				// Owning the dialog by the currently active form keeps it above that form and
				// gives it the same icon; with no active form it stays unowned.
				if (Form.ActiveForm != null) {
					form.Owner = Form.ActiveForm;
					form.Icon = Form.ActiveForm.Icon;
				}
				form.Text = windowCaption;
				// The window's client area takes the control's size before docking, so the
				// control's design size sets the window size.
				form.ClientSize = control.Size;
				control.Dock = DockStyle.Fill;
				form.Controls.Add(control);
				form.StartPosition = FormStartPosition.CenterScreen;
				return form.ShowDialog();
			}
		}

		/// <summary>
		///   Показывает диалог с кнопками OK и Cancel, содержащий определенный контрол.
		/// </summary>
		/// <param name="windowCaption">Заголовок окна.</param>
		/// <param name="control">Элемент управления.</param>
		/// <returns>
		///   Результат работы диалога.
		/// </returns>
		public static DialogResult ShowOKCancelDialog(string windowCaption, Control control) {
			return ShowOKCancelDialog(windowCaption, control, false);
		}

		/// <summary>
		///   Показывает диалог с кнопками OK и Cancel, содержащий определенный контрол.
		/// </summary>
		/// <param name="windowCaption">Заголовок окна.</param>
		/// <param name="control">Элемент управления.</param>
		/// <param name="fixedBorder">Если <c>true</c>, диалогу будет назначен статический фиксированный бордюр.</param>
		/// <returns>
		///   Результат работы диалога.
		/// </returns>
		public static DialogResult ShowOKCancelDialog(string windowCaption, Control control, bool fixedBorder) {
			// Disposing the form ends the dialog; the caller still owns the child control and
			// disposes it itself.
			using (DialogForm form = new DialogForm()) {
				form.Text = windowCaption;
				form.ChildControl = control;
				if (fixedBorder) {
					// A fixed border with no maximize button stops the user from resizing a dialog
					// whose control has a set width.
					form.FormBorderStyle = FormBorderStyle.FixedDialog;
					form.MaximizeBox = false;
				}
				return form.ShowDialog();
			}
		}
	}
}
