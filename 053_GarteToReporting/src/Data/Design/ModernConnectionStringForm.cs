using System;
using System.ComponentModel;
using System.Data.Common;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using GarteTo.Framework.Utilities;
using GarteTo.Framework.Windows.Forms;
using GarteTo.Reporting.Designer.RibbonUI.Controls;
using Language = GarteTo.Framework.Localization.Language;

namespace GarteTo.Reporting.Data.Design
{
	/// <summary>
	/// Connection form of a database client: a field for each of the main keys of the client's
	/// connection string builder (server, database, login), the whole connection string, the
	/// advanced settings and a connection test.
	/// </summary>
	internal class ModernConnectionStringForm : KryptonForm, IConnectionStringEditorForm
	{
		private const string SectionName = "GarteTo.Reporting.Designer.ConnectionStringBuilder";

		private DbConnectionStringBuilder _connectionStringBuilder;
		private Func<string, string> _testConnection;
		private string[] _keys;
		private KryptonTextBox[] _fields;
		/// <summary>
		/// Set while the fields are filled from the builder, so their TextChanged handlers do not
		/// write back to it.
		/// </summary>
		private bool _updatingUIControls;

		/// <summary>
		/// Creates the form over a builder of the client; keys holding "Password" are masked.
		/// </summary>
		public ModernConnectionStringForm(string clientName, DbConnectionStringBuilder connectionStringBuilder, Func<string, string> testConnection, params string[] keys)
		{
			_connectionStringBuilder = connectionStringBuilder;
			_testConnection = testConnection;
			// The keys must be set before InitializeComponent, which builds a label and a field
			// per key in this order.
			_keys = keys;
			InitializeComponent();
			this.Text = string.Format(Language.CurrentLanguage.GetString(SectionName, "Caption", "{0} connection"), clientName);
			UpdateUIControls();
		}

		/// <summary>
		/// Gets and sets the connection string; the builder parses the value, so the fields show
		/// its parsed form.
		/// </summary>
		public string ConnectionString
		{
			// Returns the unmasked string; only the text box shows the masked one.
			get { return _connectionStringBuilder.ConnectionString; }
			set
			{
				// A malformed string throws from the builder before any field changes.
				_connectionStringBuilder.ConnectionString = value;
				UpdateUIControls();
			}
		}

		public Form GetForm()
		{
			return this;
		}

		private void UpdateUIControls()
		{
			_updatingUIControls = true;
			for (int i = 0; i < _keys.Length; i++)
			{
				object value;
				// A missing key leaves value null, which shows as an empty field.
				_connectionStringBuilder.TryGetValue(_keys[i], out value);
				_fields[i].Text = (value ?? string.Empty).ToString();
			}
			connectionStringTextBox.Text = HidePassword(_connectionStringBuilder);
			_updatingUIControls = false;
		}

		private void field_TextChanged(object sender, EventArgs e)
		{
			if (_updatingUIControls)
				return;
			// _fields and _keys share indexes, so the sender's position names its key.
			int index = Array.IndexOf(_fields, sender);
			// An empty field drops its key, so the client's default applies.
			if (_fields[index].Text.Length == 0)
				_connectionStringBuilder.Remove(_keys[index]);
			else
				_connectionStringBuilder[_keys[index]] = _fields[index].Text;
			connectionStringTextBox.Text = HidePassword(_connectionStringBuilder);
		}

		/// <summary>
		/// The connection string as shown: the password masked on a copy of the builder.
		/// </summary>
		private static string HidePassword(DbConnectionStringBuilder builder)
		{
			// The copy has the builder's own type so it parses keys the same way; the type needs a
			// public parameterless constructor. Masking only on the copy keeps the real password
			// in the builder.
			DbConnectionStringBuilder copy = (DbConnectionStringBuilder)Activator.CreateInstance(builder.GetType());
			copy.ConnectionString = builder.ConnectionString;
			object password;
			// Only a non-empty value under the key "Password" is masked; a builder using another
			// key name shows its password as it is.
			if (copy.TryGetValue("Password", out password) && password != null && password.ToString().Length > 0)
				copy["Password"] = TextUtilities.HidePassword(password.ToString());
			return copy.ConnectionString;
		}

		private void advancedButton_Click(object sender, EventArgs e)
		{
			// The advanced form edits a copy, so Cancel leaves the current settings untouched.
			DbConnectionStringBuilder copy = (DbConnectionStringBuilder)Activator.CreateInstance(_connectionStringBuilder.GetType());
			// Copied through the connection string, so the copy shares no state with the builder.
			copy.ConnectionString = _connectionStringBuilder.ConnectionString;
			using (ModernConnectionStringAdvancedSettingsForm advancedForm = new ModernConnectionStringAdvancedSettingsForm(HidePassword))
			{
				advancedForm.ConnectionStringBuilder = copy;
				if (advancedForm.ShowDialog(this) == DialogResult.OK)
					this.ConnectionString = advancedForm.ConnectionStringBuilder.ConnectionString;
			}
		}

		private void testConnectionButton_Click(object sender, EventArgs e)
		{
			// Read here on the UI thread; the worker sees only this string.
			string connectionString = this.ConnectionString;
			ModernTimeConsumingOperationForm progressForm = new ModernTimeConsumingOperationForm();
			// Runs off the UI thread inside the progress form; it reads only the copied string.
			progressForm.DoWork += delegate(object s, DoWorkEventArgs args) { args.Result = _testConnection(connectionString); };
			progressForm.Message = Language.CurrentLanguage.GetString(SectionName, "Cheking connection string", "Checking your settings...\nPlease, wait.");
			// The result is shown only when the progress form ends with OK.
			if (progressForm.ShowDialog(this) == DialogResult.OK)
			{
				string result = (string)progressForm.Result;
				string caption = Language.CurrentLanguage.GetString("Common.Strings", "TestConnection", "Test connection");
				// A null or empty result means the connection worked; any other text is the error
				// to show.
				if (String.IsNullOrEmpty(result))
					FrameworkFormFactory.Factory.ShowMessage(Language.CurrentLanguage.GetString("Common.Strings", "ConnectedSuccessfully", "Connected successfully."),
						caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
				else
					FrameworkFormFactory.Factory.ShowMessage(String.Format("{0}\n{1}", Language.CurrentLanguage.GetString("Common.Strings", "ConnectionError", "Connection error:"), result),
						caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		#region Windows Form Designer generated code

		private TableLayoutPanel fieldsPanel;
		private FlowLayoutPanel buttonsPanel;
		private KryptonTextBox connectionStringTextBox;
		private KryptonButton advancedButton;
		private KryptonButton testConnectionButton;
		private KryptonButton okButton;
		private KryptonButton cancelButton;

		/// <summary>
		/// The height allows a 32-pixel row per key, plus the connection string and button rows,
		/// plus 60 pixels, e.g. 3 keys give 32 × 5 + 60 = 220.
		/// </summary>
		private void InitializeComponent()
		{
			this.fieldsPanel = new TableLayoutPanel();
			this.buttonsPanel = new FlowLayoutPanel();
			this.connectionStringTextBox = new KryptonTextBox();
			this.advancedButton = new KryptonButton();
			this.testConnectionButton = new KryptonButton();
			this.okButton = new KryptonButton();
			this.cancelButton = new KryptonButton();
			this.fieldsPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// fieldsPanel: a label and a text box for each key, then the connection string and
			// the buttons.
			// 
			this.fieldsPanel.ColumnCount = 2;
			this.fieldsPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 130F));
			this.fieldsPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this.fieldsPanel.Dock = DockStyle.Fill;
			this.fieldsPanel.Padding = new Padding(10);
			this.fieldsPanel.Name = "fieldsPanel";
			_fields = new KryptonTextBox[_keys.Length];
			for (int i = 0; i < _keys.Length; i++)
			{
				KryptonLabel label = new KryptonLabel();
				label.Anchor = AnchorStyles.Left;
				label.AutoSize = true;
				label.Values.Text = Language.CurrentLanguage.GetString(SectionName, _keys[i], _keys[i]) + ":";
				_fields[i] = new KryptonTextBox();
				_fields[i].Anchor = AnchorStyles.Left | AnchorStyles.Right;
				_fields[i].Name = _keys[i];
				_fields[i].UseSystemPasswordChar = _keys[i].IndexOf("Password", StringComparison.OrdinalIgnoreCase) >= 0;
				_fields[i].TextChanged += new EventHandler(this.field_TextChanged);
				this.fieldsPanel.Controls.Add(label, 0, i);
				this.fieldsPanel.Controls.Add(_fields[i], 1, i);
			}
			// 
			// connectionStringTextBox
			// 
			this.connectionStringTextBox.Anchor = AnchorStyles.Left | AnchorStyles.Right;
			this.connectionStringTextBox.Name = "connectionStringTextBox";
			this.connectionStringTextBox.ReadOnly = true;
			this.fieldsPanel.Controls.Add(this.connectionStringTextBox, 0, _keys.Length);
			this.fieldsPanel.SetColumnSpan(this.connectionStringTextBox, 2);
			// 
			// advancedButton, testConnectionButton
			// 
			this.advancedButton.MinimumSize = new Size(90, 28);
			this.advancedButton.Name = "advancedButton";
			this.advancedButton.Values.Text = Language.CurrentLanguage.GetString(SectionName, "Advanced", "Advanced...");
			this.advancedButton.Click += new EventHandler(this.advancedButton_Click);
			this.testConnectionButton.AutoSize = true;
			this.testConnectionButton.MinimumSize = new Size(120, 28);
			this.testConnectionButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.testConnectionButton.Name = "testConnectionButton";
			this.testConnectionButton.Values.Text = Language.CurrentLanguage.GetString(SectionName, "TestConnection", "Test Connection");
			this.testConnectionButton.Click += new EventHandler(this.testConnectionButton_Click);
			this.fieldsPanel.Controls.Add(this.advancedButton, 0, _keys.Length + 1);
			this.fieldsPanel.Controls.Add(this.testConnectionButton, 1, _keys.Length + 1);
			// 
			// buttonsPanel: OK and Cancel at the bottom right
			// 
			this.okButton.DialogResult = DialogResult.OK;
			this.okButton.MinimumSize = new Size(90, 28);
			this.okButton.Name = "okButton";
			this.okButton.Values.Text = Language.CurrentLanguage.GetString("Common.Dialogs", "OK", "OK");
			this.cancelButton.DialogResult = DialogResult.Cancel;
			this.cancelButton.MinimumSize = new Size(90, 28);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Values.Text = Language.CurrentLanguage.GetString("Common.Dialogs", "Cancel", "Cancel");
			this.buttonsPanel.Dock = DockStyle.Bottom;
			this.buttonsPanel.FlowDirection = FlowDirection.RightToLeft;
			this.buttonsPanel.Height = 40;
			this.buttonsPanel.Padding = new Padding(0, 0, 7, 0);
			this.buttonsPanel.Controls.Add(this.cancelButton);
			this.buttonsPanel.Controls.Add(this.okButton);
			// 
			// ModernConnectionStringForm
			// 
			this.AcceptButton = this.okButton;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new Size(460, 32 * (_keys.Length + 2) + 60);
			this.Controls.Add(this.fieldsPanel);
			this.Controls.Add(this.buttonsPanel);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ModernConnectionStringForm";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.fieldsPanel.ResumeLayout(false);
			this.fieldsPanel.PerformLayout();
			this.ResumeLayout(false);
		}

		#endregion
	}
}
