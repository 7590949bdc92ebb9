using System;
using System.Data.Common;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using Language = GarteTo.Framework.Localization.Language;

namespace GarteTo.Reporting.Data.Design
{
	/// <summary>
	/// Every key of a connection string builder in a property grid, with the resulting connection
	/// string as the caller's delegate shows it (a password masked, for one).
	/// </summary>
	internal class ModernConnectionStringAdvancedSettingsForm : KryptonForm
	{
		/// <summary>
		/// Turns the builder into the shown string; the caller decides what is masked. It must not
		/// be null once a builder is set.
		/// </summary>
		private Func<DbConnectionStringBuilder, string> _preview;
		private DbConnectionStringBuilder _connectionStringBuilder;

		public ModernConnectionStringAdvancedSettingsForm(Func<DbConnectionStringBuilder, string> preview)
		{
			_preview = preview;
			InitializeComponent();
			this.Text = Language.CurrentLanguage.GetString("GarteTo.Reporting.Designer.ConnectionStringBuilder", "AdvancedCaption", "Advanced properties");
			this.okButton.Values.Text = Language.CurrentLanguage.GetString("Common.Dialogs", "OK", "OK");
			this.cancelButton.Values.Text = Language.CurrentLanguage.GetString("Common.Dialogs", "Cancel", "Cancel");
		}

		/// <summary>
		/// Gets or sets the builder edited in the grid.
		/// </summary>
		public DbConnectionStringBuilder ConnectionStringBuilder
		{
			get { return _connectionStringBuilder; }
			set
			{
				// The grid edits this builder in place; a caller wanting Cancel to discard edits
				// passes a copy.
				_connectionStringBuilder = value;
				propertyGrid.SelectedObject = value;
				UpdatePreview();
			}
		}

		private void UpdatePreview()
		{
			// Without a builder the preview is empty and the delegate is not called.
			previewTextBox.Text = _connectionStringBuilder == null ? string.Empty : _preview(_connectionStringBuilder);
		}

		private void propertyGrid_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
		{
			// Every grid edit recomputes the preview.
			UpdatePreview();
		}

		#region Windows Form Designer generated code

		private PropertyGrid propertyGrid;
		private KryptonTextBox previewTextBox;
		private FlowLayoutPanel buttonsPanel;
		private KryptonButton okButton;
		private KryptonButton cancelButton;

		private void InitializeComponent()
		{
			this.propertyGrid = new PropertyGrid();
			this.previewTextBox = new KryptonTextBox();
			this.buttonsPanel = new FlowLayoutPanel();
			this.okButton = new KryptonButton();
			this.cancelButton = new KryptonButton();
			this.buttonsPanel.SuspendLayout();
			this.SuspendLayout();
			this.propertyGrid.Dock = DockStyle.Fill;
			this.propertyGrid.Name = "propertyGrid";
			this.propertyGrid.ToolbarVisible = false;
			this.propertyGrid.PropertyValueChanged += new PropertyValueChangedEventHandler(this.propertyGrid_PropertyValueChanged);
			this.previewTextBox.Dock = DockStyle.Bottom;
			this.previewTextBox.Name = "previewTextBox";
			this.previewTextBox.ReadOnly = true;
			this.buttonsPanel.Dock = DockStyle.Bottom;
			this.buttonsPanel.FlowDirection = FlowDirection.RightToLeft;
			this.buttonsPanel.Height = 40;
			this.buttonsPanel.Name = "buttonsPanel";
			this.cancelButton.DialogResult = DialogResult.Cancel;
			this.cancelButton.MinimumSize = new Size(90, 28);
			this.cancelButton.Name = "cancelButton";
			this.okButton.DialogResult = DialogResult.OK;
			this.okButton.MinimumSize = new Size(90, 28);
			this.okButton.Name = "okButton";
			this.buttonsPanel.Controls.Add(this.cancelButton);
			this.buttonsPanel.Controls.Add(this.okButton);
			this.AcceptButton = this.okButton;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new Size(420, 480);
			this.Controls.Add(this.propertyGrid);
			this.Controls.Add(this.previewTextBox);
			this.Controls.Add(this.buttonsPanel);
			this.MinimizeBox = false;
			this.Name = "ModernConnectionStringAdvancedSettingsForm";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.buttonsPanel.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
