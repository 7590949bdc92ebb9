/*
 * Edits an ODBC connection string held in a single OdbcConnectionStringBuilder. The user either
 * picks a data source name and enters a user name and password, or types or builds a raw
 * connection string. A background worker fills the data source name list after construction. Each
 * control's TextChanged handler writes into the builder and then refreshes the other controls, and
 * two flags stop those refreshes from feeding back into each other. Callers assign
 * ConnectionString, show the form and read ConnectionString back. Test Connection runs a check
 * inside a progress dialog and reports any error text it returns.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Data.Odbc;
using System.ComponentModel;
using System.Collections.Generic;
using GarteTo.Framework;
using GarteTo.Framework.Localization;
using GarteTo.Framework.Windows.Forms;
using GarteTo.Framework.Utilities;
using Language = GarteTo.Framework.Localization.Language;
using GarteTo.Reporting.Designer.RibbonUI.Controls;
using ComponentFactory.Krypton.Toolkit;
using System.Drawing.Design;

namespace GarteTo.Reporting.Data.Design
{
    /// <summary>
    /// ODBC Connection Form. Mostly just lets user choose a data source name and login info.
    /// </summary>
    internal class ModernODBCConnectionForm : KryptonForm, IConnectionStringEditorForm
    {
        #region Fields
        /// <summary>
        /// True only while UpdateConnectionStringField writes the connection string box. That write
        /// raises connectionStringTextBox_TextChanged, and this flag makes its UpdateUIControls
        /// call return early instead of rewriting the name and login fields.
        /// </summary>
        bool _updatingConnectionString = false;
        /// <summary>
        /// True only while UpdateUIControls writes the name, user and password controls. Their
        /// TextChanged handlers still store the values in the builder, but
        /// UpdateConnectionStringField returns early, so the connection string box is not rewritten
        /// halfway through.
        /// </summary>
        bool _updatingUIControls = false;

        /// <summary>
        /// Holds the dialog's current state; the ConnectionString property reads and writes it
        /// directly.
        /// </summary>
        OdbcConnectionStringBuilder _connectionStringBuilder = new OdbcConnectionStringBuilder();
        /// <summary>
        /// Fetches data source names off the UI thread; its handlers are attached in
        /// InitListUpdaters.
        /// </summary>
        BackgroundWorker _lookForDataSourceNames = new BackgroundWorker();

        #endregion

        /// <summary>
        /// InitListUpdaters must run before StartLacatingServers, or RunWorkerAsync starts with no
        /// DoWork handler and no completion handler.
        /// </summary>
        public ModernODBCConnectionForm()
        {
            InitializeComponent();
            Localize();

            InitListUpdaters();

            StartLacatingServers();
            // Enables one of the two input panels to match the designer default, where the data
            // source name option is checked.
            UpdateDataSourceGroup();
        }

        protected override void OnShown(EventArgs e)
        {
            // A string assigned before showing selects the raw string option; its CheckedChanged
            // handler then disables the data source name panel.
            if (!String.IsNullOrEmpty(this.ConnectionString))
            {
                this.useConnectionStringRadioButton.Checked = true;
            }

            base.OnShown(e);
        }

        private void Localize()
        {
            var sectionName = "GarteTo.Reporting.Designer.ODBCConnectionBuilder";
            // Replaces the designer texts with strings looked up in this section; OK and Cancel
            // come from the Common.Dialogs section instead.
            this.Text = Language.CurrentLanguage.GetString(sectionName, "Caption", "ODBC connection");

            this.advancedButton.Values.Text = Language.CurrentLanguage.GetString(sectionName, "Advanced", "Advanced...");
            this.buildButton.Values.Text = Language.CurrentLanguage.GetString(sectionName, "Build", "Build...");
            this.datasourceNameRadioButton.Values.Text = Language.CurrentLanguage.GetString(sectionName, "UseDataSourceName", "Use user or system data source name:");
            this.useConnectionStringRadioButton.Values.Text = Language.CurrentLanguage.GetString(sectionName, "UseConnectionString", "Use connection string:");
            this.refreshButton.Values.Text = Language.CurrentLanguage.GetString(sectionName, "Refresh", "Refresh");
            this.connectToADatabaseGroupBox.Values.Heading = Language.CurrentLanguage.GetString(sectionName, "DataSourceSpecification", "Data source specification");
            this.userNameLabel.Values.Text = Language.CurrentLanguage.GetString(sectionName, "UserName", "User name:");
            this.passwordLabel.Values.Text = Language.CurrentLanguage.GetString(sectionName, "Password", "Password:");
            this.testConnectionButton.Values.Text = Language.CurrentLanguage.GetString(sectionName, "TestConnection", "Test Connection");
            this.topMessage.Values.Text = Language.CurrentLanguage.GetString(sectionName, "TopMessage", "Enter information to connect to the selected data source.");
            this.loginInformationGroupBox.Values.Heading = Language.CurrentLanguage.GetString(sectionName, "LoginInformation", "Login information");
            this.cancelButton.Values.Text = Language.CurrentLanguage.GetString("Common.Dialogs", "Cancel", "Cancel");
            this.okButton.Values.Text = Language.CurrentLanguage.GetString("Common.Dialogs", "OK", "OK");
        }

        #region Initializing server lists
        private void InitListUpdaters()
        {
            this._lookForDataSourceNames.DoWork += new DoWorkEventHandler(lookForServers_DoWork);
            this._lookForDataSourceNames.RunWorkerCompleted += new RunWorkerCompletedEventHandler(lookForServers_RunWorkerCompleted);
        }

        private void StartLacatingServers()
        {
            // Puts the combo box in loading mode and disables Refresh until the completion handler
            // undoes both.
            this.databaseNameComboBox.LoadingContentMode = true;
            this.refreshButton.Enabled = false;

            this._lookForDataSourceNames.RunWorkerAsync();
        }

        private void lookForServers_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread and touches no controls; the list reaches the completion
            // handler through e.Result.
            e.Result = ODBCSystemUtils.GetDataSourcesNames();
        }

        private void lookForServers_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.refreshButton.Enabled = true;
            // Refresh is re-enabled in every case, but names are added only when the form is
            // visible at completion; otherwise they are dropped and the combo box keeps
            // LoadingContentMode set.
            if (this.Visible)
            {
                var servers = e.Result as List<string>;
                // BeginUpdate and CompleteUpdate bracket the additions so the list is filled in
                // one pass.
                this.databaseNameComboBox.BeginUpdate();
                this.databaseNameComboBox.LoadingContentMode = false;
                foreach (var item in servers)
                {
                    this.databaseNameComboBox.Items.Add(item);
                }

                this.databaseNameComboBox.ResetDropDown();
                this.databaseNameComboBox.CompleteUpdate();
            }
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets and sets the connection string for the builder.
        /// </summary>
        public string ConnectionString
        {
            get
            {
                return _connectionStringBuilder.ConnectionString;
            }
            // Parsing the value into the builder comes first; then both refresh methods copy it
            // out to the name, login and string controls.
            set
            {
                _connectionStringBuilder.ConnectionString = value;
                UpdateUIControls();
                UpdateConnectionStringField();
            }
        }
        #endregion

        #region Actions

        private void buildButton_Click(object sender, EventArgs e)
        {
            // Opens the ODBC editor with this form's handle as owner and routes its result through
            // the setter, so every control is refreshed.
            this.ConnectionString = ODBCSystemUtils.EditConnectionString(this.Handle, this._connectionStringBuilder.ConnectionString);
        }

        private void advancedButton_Click(object sender, EventArgs e)
        {
            // The advanced form edits a copy, so Cancel leaves the dialog's builder untouched.
            var builderCopy = new OdbcConnectionStringBuilder(this._connectionStringBuilder.ToString());
            var advancedForm = new ModernConnectionStringAdvancedSettingsForm((connectionStringBuilder) =>
            {
                // Builds the text the advanced form displays: a further copy with PWD passed
                // through TextUtilities.HidePassword, so the builder being edited keeps the real
                // password.
                var csb = new OdbcConnectionStringBuilder((connectionStringBuilder as OdbcConnectionStringBuilder).ConnectionString);
                if (csb.ContainsKey("PWD"))
                {
                    csb["PWD"] = TextUtilities.HidePassword((string)csb["PWD"]);
                }
                return csb.ConnectionString;
            });
            advancedForm.Owner = this;
            advancedForm.ConnectionStringBuilder = builderCopy;
            if (advancedForm.ShowDialog() == DialogResult.OK)
            {
                // Only OK copies the edited string back; it then runs the same two refreshes the
                // ConnectionString setter runs.
                this._connectionStringBuilder.ConnectionString = (advancedForm.ConnectionStringBuilder as OdbcConnectionStringBuilder).ToString();
                UpdateUIControls();
                UpdateConnectionStringField();
            }
        }

        private void datasourceNameRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            UpdateDataSourceGroup();
        }

        private void useConnectionStringRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            UpdateDataSourceGroup();
        }

        private void UpdateDataSourceGroup()
        {
            // The panels are mutually exclusive and follow the data source name option alone; both
            // radio handlers call this.
            this.databaseNamePanel.Enabled = datasourceNameRadioButton.Checked;
            this.connectionStringPanel.Enabled = !datasourceNameRadioButton.Checked;
        }

        private void UpdateConnectionStringField()
        {
            // Skipped while UpdateUIControls runs; see _updatingUIControls.
            if (_updatingUIControls) return;

            _updatingConnectionString = true;
            this.connectionStringTextBox.Text = this._connectionStringBuilder.ConnectionString;
            _updatingConnectionString = false;
        }

        private void UpdateUIControls()
        {
            if (_updatingConnectionString) return;

            _updatingUIControls = true;
            // Setting Text raises databaseNameComboBox_TextChanged, which stores the same name
            // back in the builder without touching the string box.
            this.databaseNameComboBox.Text = this._connectionStringBuilder.Dsn;

            object uid;
            // TryGetValue leaves the value null when the key is absent, and the null-coalescing
            // step below turns that into empty text. For example, "DSN=Sales" yields empty user
            // and password boxes.
            this._connectionStringBuilder.TryGetValue("UID", out uid);

            object pwd;
            this._connectionStringBuilder.TryGetValue("PWD", out pwd);

            this.userNameTextBox.Text = (uid ?? String.Empty).ToString();
            this.passwordTextBox.Text = (pwd ?? String.Empty).ToString();

            _updatingUIControls = false;
        }
        #endregion

        #region Update builder from UI changes

        private void databaseNameComboBox_TextChanged(object sender, EventArgs e)
        {
            // Stores the typed or chosen name as the builder's Dsn, then mirrors the new string
            // into the string box.
            this._connectionStringBuilder.Dsn = this.databaseNameComboBox.Text;
            UpdateConnectionStringField();
        }

        private void connectionStringTextBox_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Text that does not parse yet, such as "DSN='Sales" with an unclosed quote,
                // throws ArgumentException. The builder and the other fields then keep their last
                // parsed values until the text becomes valid.
                this._connectionStringBuilder.ConnectionString = this.connectionStringTextBox.Text;
                this.UpdateUIControls();
            }
            catch (ArgumentException)
            {
                //Handle partial connection strings
            }
        }

        private void userNameTextBox_TextChanged(object sender, EventArgs e)
        {
            // An edited user name goes straight into the UID key, and the string box is refreshed.
            this._connectionStringBuilder["UID"] = this.userNameTextBox.Text;
            UpdateConnectionStringField();
        }

        private void passwordTextBox_TextChanged(object sender, EventArgs e)
        {
            // An edited password goes into the PWD key in plain form; only the advanced form's
            // display hides it.
            this._connectionStringBuilder["PWD"] = this.passwordTextBox.Text;
            UpdateConnectionStringField();
        }
        #endregion

        #region Testing a connection

        private void progressForm_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs inside the progress dialog and tests the builder's string as it stood when the
            // button was clicked.
            e.Result = ODBCSystemUtils.TestConnectionString(this._connectionStringBuilder.ToString());
        }

        private void testConnectionButton_Click(object sender, EventArgs e)
        {
            var progressForm = new ModernTimeConsumingOperationForm();
            progressForm.DoWork += new EventHandler<DoWorkEventArgs>(progressForm_DoWork);
            progressForm.Message = Language.CurrentLanguage.GetString("GarteTo.Reporting.Designer.ODBCConnectionBuilder", "Cheking connection string", "Checking your settings...\nPlease, wait.");
            // A result is read only if the progress dialog closes with OK. A null or empty string
            // means the connection succeeded; any other text is shown after the localized error
            // caption.
            if (progressForm.ShowDialog() == DialogResult.OK)
            {
                string result = (string)progressForm.Result;
                if (String.IsNullOrEmpty(result))
                {
                    FrameworkFormFactory.Factory.ShowMessage(Language.CurrentLanguage.GetString("Common.Strings", "ConnectedSuccessfully", "Connected successfully."),
                                                             Language.CurrentLanguage.GetString("Common.Strings", "TestConnection", "Test connection"),
                                                             MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    FrameworkFormFactory.Factory.ShowMessage(String.Format("{0}\n{1}", Language.CurrentLanguage.GetString("Common.Strings", "ConnectionError", "Cannection error:"), result),
                                                             Language.CurrentLanguage.GetString("Common.Strings", "TestConnection", "Test connection"),
                                                             MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
        #endregion

        /// <summary>
        /// Lets callers that only know IConnectionStringEditorForm show or own this dialog as a
        /// Form.
        /// </summary>
        public Form GetForm()
        {
            return this;
        }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;
        private KryptonButton advancedButton;
        private KryptonTextBox connectionStringTextBox;
        private KryptonButton buildButton;
        private TableLayoutPanel connectionStringPanel;
        private LoadableCombobox databaseNameComboBox;
        private KryptonRadioButton datasourceNameRadioButton;
        private KryptonRadioButton useConnectionStringRadioButton;
        private TableLayoutPanel databaseNamePanel;
        private KryptonButton refreshButton;
        private TableLayoutPanel tableLayoutPanel6;
        private KryptonGroupBox connectToADatabaseGroupBox;
        private TableLayoutPanel sqlAuthenticationPanel;
        private KryptonLabel userNameLabel;
        private KryptonLabel passwordLabel;
        private KryptonTextBox userNameTextBox;
        private KryptonTextBox passwordTextBox;
        private TableLayoutPanel tableLayoutPanel1;
        private KryptonButton testConnectionButton;
        private KryptonButton cancelButton;
        private KryptonButton okButton;
        private TableLayoutPanel tableLayoutPanel2;
        private KryptonLabel topMessage;
        private KryptonGroupBox loginInformationGroupBox;
        private TableLayoutPanel tableLayoutPanel4;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wires the handlers above: every TextChanged and Click handler used
        /// here is attached in this method, and the data source name option starts checked.
        /// </summary>
        private void InitializeComponent()
        {
            this.advancedButton = new KryptonButton();
            this.connectionStringTextBox = new KryptonTextBox();
            this.buildButton = new KryptonButton();
            this.connectionStringPanel = new TableLayoutPanel();
            this.databaseNameComboBox = new LoadableCombobox();
            this.datasourceNameRadioButton = new KryptonRadioButton();
            this.useConnectionStringRadioButton = new KryptonRadioButton();
            this.databaseNamePanel = new TableLayoutPanel();
            this.refreshButton = new KryptonButton();
            this.tableLayoutPanel6 = new TableLayoutPanel();
            this.connectToADatabaseGroupBox = new KryptonGroupBox();
            this.sqlAuthenticationPanel = new TableLayoutPanel();
            this.userNameLabel = new KryptonLabel();
            this.passwordLabel = new KryptonLabel();
            this.userNameTextBox = new KryptonTextBox();
            this.passwordTextBox = new KryptonTextBox();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.testConnectionButton = new KryptonButton();
            this.cancelButton = new KryptonButton();
            this.okButton = new KryptonButton();
            this.tableLayoutPanel2 = new TableLayoutPanel();
            this.topMessage = new KryptonLabel();
            this.loginInformationGroupBox = new KryptonGroupBox();
            this.tableLayoutPanel4 = new TableLayoutPanel();
            this.connectionStringPanel.SuspendLayout();
            ((ISupportInitialize)(this.databaseNameComboBox)).BeginInit();
            this.databaseNamePanel.SuspendLayout();
            this.tableLayoutPanel6.SuspendLayout();
            ((ISupportInitialize)(this.connectToADatabaseGroupBox)).BeginInit();
            ((ISupportInitialize)(this.connectToADatabaseGroupBox.Panel)).BeginInit();
            this.connectToADatabaseGroupBox.Panel.SuspendLayout();
            this.connectToADatabaseGroupBox.SuspendLayout();
            this.sqlAuthenticationPanel.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((ISupportInitialize)(this.loginInformationGroupBox)).BeginInit();
            ((ISupportInitialize)(this.loginInformationGroupBox.Panel)).BeginInit();
            this.loginInformationGroupBox.Panel.SuspendLayout();
            this.loginInformationGroupBox.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // advancedButton
            // 
            this.advancedButton.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.advancedButton.AutoSize = true;
            this.advancedButton.Location = new Point(349, 344);
            this.advancedButton.MinimumSize = new Size(90, 28);
            this.advancedButton.Name = "advancedButton";
            this.advancedButton.Size = new Size(90, 28);
            this.advancedButton.TabIndex = 4;
            this.advancedButton.Values.Text = "Advanced...";
            this.advancedButton.Click += new EventHandler(this.advancedButton_Click);
            // 
            // connectionStringTextBox
            // 
            this.connectionStringTextBox.Anchor = ((AnchorStyles)((AnchorStyles.Left | AnchorStyles.Right)));
            this.connectionStringTextBox.Location = new Point(13, 8);
            this.connectionStringTextBox.Name = "connectionStringTextBox";
            this.connectionStringTextBox.Size = new Size(294, 20);
            this.connectionStringTextBox.TabIndex = 0;
            this.connectionStringTextBox.TextChanged += new EventHandler(this.connectionStringTextBox_TextChanged);
            // 
            // buildButton
            // 
            this.buildButton.AutoSize = true;
            this.buildButton.Location = new Point(313, 3);
            this.buildButton.MinimumSize = new Size(80, 28);
            this.buildButton.Name = "buildButton";
            this.buildButton.Size = new Size(80, 28);
            this.buildButton.TabIndex = 1;
            this.buildButton.Values.Text = "Build...";
            this.buildButton.Click += new EventHandler(this.buildButton_Click);
            // 
            // connectionStringPanel
            // 
            this.connectionStringPanel.AutoSize = true;
            this.connectionStringPanel.ColumnCount = 2;
            this.connectionStringPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.connectionStringPanel.ColumnStyles.Add(new ColumnStyle());
            this.connectionStringPanel.Controls.Add(this.connectionStringTextBox, 0, 0);
            this.connectionStringPanel.Controls.Add(this.buildButton, 1, 0);
            this.connectionStringPanel.Dock = DockStyle.Fill;
            this.connectionStringPanel.Location = new Point(13, 105);
            this.connectionStringPanel.Name = "connectionStringPanel";
            this.connectionStringPanel.Padding = new Padding(10, 0, 10, 0);
            this.connectionStringPanel.RowCount = 1;
            this.connectionStringPanel.RowStyles.Add(new RowStyle());
            this.connectionStringPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 36F));
            this.connectionStringPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 36F));
            this.connectionStringPanel.Size = new Size(406, 36);
            this.connectionStringPanel.TabIndex = 3;
            // 
            // databaseNameComboBox
            // 
            this.databaseNameComboBox.Anchor = ((AnchorStyles)((AnchorStyles.Left | AnchorStyles.Right)));
            this.databaseNameComboBox.DropDownWidth = 409;
            this.databaseNameComboBox.LoadingContentMode = false;
            this.databaseNameComboBox.Location = new Point(13, 6);
            this.databaseNameComboBox.Name = "databaseNameComboBox";
            this.databaseNameComboBox.Size = new Size(294, 21);
            this.databaseNameComboBox.TabIndex = 0;
            this.databaseNameComboBox.TextChanged += new EventHandler(this.databaseNameComboBox_TextChanged);
            // 
            // datasourceNameRadioButton
            // 
            this.datasourceNameRadioButton.Checked = true;
            this.datasourceNameRadioButton.Location = new Point(13, 13);
            this.datasourceNameRadioButton.Name = "datasourceNameRadioButton";
            this.datasourceNameRadioButton.Size = new Size(228, 20);
            this.datasourceNameRadioButton.TabIndex = 0;
            this.datasourceNameRadioButton.Values.Text = "Use user or system data source name:";
            this.datasourceNameRadioButton.CheckedChanged += new EventHandler(this.datasourceNameRadioButton_CheckedChanged);
            // 
            // useConnectionStringRadioButton
            // 
            this.useConnectionStringRadioButton.Location = new Point(13, 79);
            this.useConnectionStringRadioButton.Name = "useConnectionStringRadioButton";
            this.useConnectionStringRadioButton.Size = new Size(144, 20);
            this.useConnectionStringRadioButton.TabIndex = 1;
            this.useConnectionStringRadioButton.Values.Text = "Use connection string:";
            this.useConnectionStringRadioButton.CheckedChanged += new EventHandler(this.useConnectionStringRadioButton_CheckedChanged);
            // 
            // databaseNamePanel
            // 
            this.databaseNamePanel.ColumnCount = 2;
            this.databaseNamePanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.databaseNamePanel.ColumnStyles.Add(new ColumnStyle());
            this.databaseNamePanel.Controls.Add(this.refreshButton, 1, 0);
            this.databaseNamePanel.Controls.Add(this.databaseNameComboBox, 0, 0);
            this.databaseNamePanel.Dock = DockStyle.Fill;
            this.databaseNamePanel.Location = new Point(13, 39);
            this.databaseNamePanel.Name = "databaseNamePanel";
            this.databaseNamePanel.Padding = new Padding(10, 0, 10, 0);
            this.databaseNamePanel.RowCount = 1;
            this.databaseNamePanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.databaseNamePanel.Size = new Size(406, 34);
            this.databaseNamePanel.TabIndex = 2;
            // 
            // refreshButton
            // 
            this.refreshButton.AutoSize = true;
            this.refreshButton.Location = new Point(313, 3);
            this.refreshButton.MinimumSize = new Size(80, 28);
            this.refreshButton.Name = "refreshButton";
            this.refreshButton.Size = new Size(80, 28);
            this.refreshButton.TabIndex = 5;
            this.refreshButton.Values.Text = "Refresh";
            // 
            // tableLayoutPanel6
            // 
            this.tableLayoutPanel6.AutoSize = true;
            this.tableLayoutPanel6.ColumnCount = 1;
            this.tableLayoutPanel6.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel6.Controls.Add(this.datasourceNameRadioButton, 0, 0);
            this.tableLayoutPanel6.Controls.Add(this.useConnectionStringRadioButton, 0, 2);
            this.tableLayoutPanel6.Controls.Add(this.databaseNamePanel, 0, 1);
            this.tableLayoutPanel6.Controls.Add(this.connectionStringPanel, 0, 3);
            this.tableLayoutPanel6.Dock = DockStyle.Fill;
            this.tableLayoutPanel6.Location = new Point(0, 0);
            this.tableLayoutPanel6.Name = "tableLayoutPanel6";
            this.tableLayoutPanel6.Padding = new Padding(10);
            this.tableLayoutPanel6.RowCount = 4;
            this.tableLayoutPanel6.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel6.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel6.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel6.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel6.Size = new Size(432, 154);
            this.tableLayoutPanel6.TabIndex = 0;
            // 
            // connectToADatabaseGroupBox
            // 
            this.connectToADatabaseGroupBox.AutoSize = true;
            this.connectToADatabaseGroupBox.CaptionStyle = LabelStyle.NormalControl;
            this.connectToADatabaseGroupBox.Dock = DockStyle.Fill;
            this.connectToADatabaseGroupBox.GroupBackStyle = (PaletteBackStyle)13;
            this.connectToADatabaseGroupBox.Location = new Point(3, 49);
            this.connectToADatabaseGroupBox.Name = "connectToADatabaseGroupBox";
            this.connectToADatabaseGroupBox.Panel.Controls.Add(this.tableLayoutPanel6);
            this.connectToADatabaseGroupBox.Size = new Size(436, 176);
            this.connectToADatabaseGroupBox.TabIndex = 3;
            this.connectToADatabaseGroupBox.Values.Heading = "Data source specification";
            // 
            // sqlAuthenticationPanel
            // 
            this.sqlAuthenticationPanel.AutoSize = true;
            this.sqlAuthenticationPanel.ColumnCount = 2;
            this.sqlAuthenticationPanel.ColumnStyles.Add(new ColumnStyle());
            this.sqlAuthenticationPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.sqlAuthenticationPanel.Controls.Add(this.userNameLabel, 0, 0);
            this.sqlAuthenticationPanel.Controls.Add(this.passwordLabel, 0, 1);
            this.sqlAuthenticationPanel.Controls.Add(this.userNameTextBox, 1, 0);
            this.sqlAuthenticationPanel.Controls.Add(this.passwordTextBox, 1, 1);
            this.sqlAuthenticationPanel.Dock = DockStyle.Fill;
            this.sqlAuthenticationPanel.Location = new Point(3, 3);
            this.sqlAuthenticationPanel.Name = "sqlAuthenticationPanel";
            this.sqlAuthenticationPanel.Padding = new Padding(10, 0, 10, 5);
            this.sqlAuthenticationPanel.RowCount = 3;
            this.sqlAuthenticationPanel.RowStyles.Add(new RowStyle());
            this.sqlAuthenticationPanel.RowStyles.Add(new RowStyle());
            this.sqlAuthenticationPanel.RowStyles.Add(new RowStyle());
            this.sqlAuthenticationPanel.Size = new Size(406, 59);
            this.sqlAuthenticationPanel.TabIndex = 2;
            // 
            // userNameLabel
            // 
            this.userNameLabel.Location = new Point(13, 3);
            this.userNameLabel.Name = "userNameLabel";
            this.userNameLabel.Size = new Size(71, 20);
            this.userNameLabel.TabIndex = 0;
            this.userNameLabel.Values.Text = "User name:";
            // 
            // passwordLabel
            // 
            this.passwordLabel.Location = new Point(13, 29);
            this.passwordLabel.Name = "passwordLabel";
            this.passwordLabel.Size = new Size(65, 20);
            this.passwordLabel.TabIndex = 1;
            this.passwordLabel.Values.Text = "Password:";
            // 
            // userNameTextBox
            // 
            this.userNameTextBox.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.userNameTextBox.Location = new Point(90, 3);
            this.userNameTextBox.Name = "userNameTextBox";
            this.userNameTextBox.Size = new Size(303, 20);
            this.userNameTextBox.TabIndex = 3;
            this.userNameTextBox.TextChanged += new EventHandler(this.userNameTextBox_TextChanged);
            // 
            // passwordTextBox
            // 
            this.passwordTextBox.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.passwordTextBox.Location = new Point(90, 29);
            this.passwordTextBox.Name = "passwordTextBox";
            this.passwordTextBox.PasswordChar = '●';
            this.passwordTextBox.Size = new Size(303, 20);
            this.passwordTextBox.TabIndex = 4;
            this.passwordTextBox.TextChanged += new EventHandler(this.passwordTextBox_TextChanged);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.testConnectionButton, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.cancelButton, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.okButton, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 0);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Location = new Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.Padding = new Padding(10);
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 34F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new Size(468, 464);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // testConnectionButton
            // 
            this.testConnectionButton.AutoSize = true;
            this.testConnectionButton.Location = new Point(13, 423);
            this.testConnectionButton.MinimumSize = new Size(150, 28);
            this.testConnectionButton.Name = "testConnectionButton";
            this.testConnectionButton.Size = new Size(150, 28);
            this.testConnectionButton.TabIndex = 1;
            this.testConnectionButton.Values.Text = "Test Connection";
            this.testConnectionButton.Click += new EventHandler(this.testConnectionButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.cancelButton.AutoSize = true;
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Location = new Point(365, 423);
            this.cancelButton.MinimumSize = new Size(90, 28);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new Size(90, 28);
            this.cancelButton.TabIndex = 2;
            this.cancelButton.Values.Text = "Cancel";
            // 
            // okButton
            // 
            this.okButton.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.okButton.AutoSize = true;
            this.okButton.DialogResult = DialogResult.OK;
            this.okButton.Location = new Point(269, 423);
            this.okButton.MinimumSize = new Size(90, 28);
            this.okButton.Name = "okButton";
            this.okButton.Size = new Size(90, 28);
            this.okButton.TabIndex = 0;
            this.okButton.Values.Text = "OK";
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.AutoSize = true;
            this.tableLayoutPanel2.ColumnCount = 1;
            this.tableLayoutPanel1.SetColumnSpan(this.tableLayoutPanel2, 3);
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel2.Controls.Add(this.topMessage, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.loginInformationGroupBox, 0, 3);
            this.tableLayoutPanel2.Controls.Add(this.connectToADatabaseGroupBox, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.advancedButton, 0, 5);
            this.tableLayoutPanel2.Dock = DockStyle.Fill;
            this.tableLayoutPanel2.Location = new Point(13, 13);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 6;
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel2.Size = new Size(442, 404);
            this.tableLayoutPanel2.TabIndex = 3;
            // 
            // topMessage
            // 
            this.topMessage.Location = new Point(3, 3);
            this.topMessage.Name = "topMessage";
            this.topMessage.Size = new Size(321, 20);
            this.topMessage.TabIndex = 0;
            this.topMessage.Values.Text = "Enter information to connect to the selected data source.";
            // 
            // loginInformationGroupBox
            // 
            this.loginInformationGroupBox.AutoSize = true;
            this.loginInformationGroupBox.CaptionStyle = LabelStyle.NormalControl;
            this.loginInformationGroupBox.Dock = DockStyle.Fill;
            this.loginInformationGroupBox.GroupBackStyle = (PaletteBackStyle)13;
            this.loginInformationGroupBox.Location = new Point(3, 231);
            this.loginInformationGroupBox.Name = "loginInformationGroupBox";
            this.loginInformationGroupBox.Panel.Controls.Add(this.tableLayoutPanel4);
            this.loginInformationGroupBox.Panel.Padding = new Padding(10);
            this.loginInformationGroupBox.Size = new Size(436, 107);
            this.loginInformationGroupBox.TabIndex = 2;
            this.loginInformationGroupBox.Values.Heading = "Login information";
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.AutoSize = true;
            this.tableLayoutPanel4.ColumnCount = 1;
            this.tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanel4.Controls.Add(this.sqlAuthenticationPanel, 0, 2);
            this.tableLayoutPanel4.Dock = DockStyle.Fill;
            this.tableLayoutPanel4.Location = new Point(10, 10);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 3;
            this.tableLayoutPanel4.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel4.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel4.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel4.Size = new Size(412, 65);
            this.tableLayoutPanel4.TabIndex = 0;
            // 
            // ModernODBCConnectionForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.ClientSize = new Size(468, 464);
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ModernODBCConnectionForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "ODBC connection";
            this.connectionStringPanel.ResumeLayout(false);
            this.connectionStringPanel.PerformLayout();
            ((ISupportInitialize)(this.databaseNameComboBox)).EndInit();
            this.databaseNamePanel.ResumeLayout(false);
            this.databaseNamePanel.PerformLayout();
            this.tableLayoutPanel6.ResumeLayout(false);
            this.tableLayoutPanel6.PerformLayout();
            ((ISupportInitialize)(this.connectToADatabaseGroupBox.Panel)).EndInit();
            this.connectToADatabaseGroupBox.Panel.ResumeLayout(false);
            this.connectToADatabaseGroupBox.Panel.PerformLayout();
            ((ISupportInitialize)(this.connectToADatabaseGroupBox)).EndInit();
            this.connectToADatabaseGroupBox.ResumeLayout(false);
            this.sqlAuthenticationPanel.ResumeLayout(false);
            this.sqlAuthenticationPanel.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            ((ISupportInitialize)(this.loginInformationGroupBox.Panel)).EndInit();
            this.loginInformationGroupBox.Panel.ResumeLayout(false);
            this.loginInformationGroupBox.Panel.PerformLayout();
            ((ISupportInitialize)(this.loginInformationGroupBox)).EndInit();
            this.loginInformationGroupBox.ResumeLayout(false);
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
