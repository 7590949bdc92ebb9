using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GarteTo.Framework.Localization;

namespace GarteTo.Framework.Windows.Forms
{
	/// <summary>
	/// Hosts an editor control in a drop-down with an optional close button. Closing with the
	/// button or Enter keeps the edit; Escape cancels it.
	/// </summary>
	[ToolboxItem(false)]
	public class FormControl : UserControl, IFormControl
	{
		/// <summary>
		/// Provides the data of the <see cref="Closed"/> event; Cancel is true when the edit is dropped.
		/// </summary>
		public class CloseEventArgs : CancelEventArgs
		{
			/// <summary>
			/// Initializes a new instance of the <see cref="CloseEventArgs"/> class.
			/// </summary>
			public CloseEventArgs(bool cancel)
				: base(cancel)
			{
			}
		}

		/// <summary>
		/// Represents the method that handles the <see cref="Closed"/> event.
		/// </summary>
		public delegate void CloseEventHandler(object sender, CloseEventArgs e);

		private Control control;
		private Button closeButton;
		private bool showCloseButton = true;

		/// <summary>
		/// Occurs when the user closes the control.
		/// </summary>
		public new event CloseEventHandler Closed;

		/// <summary>
		/// Initializes a new instance of the <see cref="FormControl"/> class that hosts the control.
		/// </summary>
		public FormControl(Control control)
		{
			if (control == null)
				throw ExceptionBuilder.ArgumentNull("control");
			this.control = control;

			closeButton = new Button();
			closeButton.Text = Language.CurrentLanguage.GetString("Common.Dialogs", "OK", "OK");
			closeButton.Dock = DockStyle.Bottom;
			closeButton.Click += new EventHandler(CloseButtonClick);

			control.Dock = DockStyle.Fill;
			Controls.Add(control);
			Controls.Add(closeButton);
			Size = new Size(control.Width, control.Height + closeButton.Height);
		}

		/// <summary>
		/// Gets the hosted control.
		/// </summary>
		public Control Control
		{
			get { return control; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether the close button is shown.
		/// </summary>
		public bool ShowCloseButton
		{
			get { return showCloseButton; }
			set
			{
				showCloseButton = value;
				ChangeVisibleCloseButton();
			}
		}

		/// <summary>
		/// Updates the close button to match <see cref="ShowCloseButton"/>.
		/// </summary>
		public void ChangeVisibleCloseButton()
		{
			closeButton.Visible = showCloseButton;
		}

		/// <summary>
		/// Raises the <see cref="Closed"/> event.
		/// </summary>
		protected virtual void OnClosed(CloseEventArgs e)
		{
			if (Closed != null)
				Closed(this, e);
		}

		private void CloseButtonClick(object sender, EventArgs e)
		{
			OnClosed(new CloseEventArgs(false));
		}

		/// <exclude/>
		protected override bool ProcessDialogKey(Keys keyData)
		{
			if (keyData == Keys.Escape)
			{
				OnClosed(new CloseEventArgs(true));
				return true;
			}
			if (keyData == Keys.Enter)
			{
				OnClosed(new CloseEventArgs(false));
				return true;
			}
			return base.ProcessDialogKey(keyData);
		}
	}
}
