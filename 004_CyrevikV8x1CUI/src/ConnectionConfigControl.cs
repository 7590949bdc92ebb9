/*
 * Edits connection settings: whether the database is local (File) or on a server, the server name,
 * and a text box that holds either the file path or the database name. All reads and writes go
 * through one ConnectionSettings instance. The getter copies the form into it, and the setter
 * loads the form from it. When the type radio button is switched, the text box's current value is
 * saved in the settings field for the old type and the value for the new type is loaded, so one
 * text box serves both fields.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Cyrevik.V8x1C.Routines;

namespace Cyrevik.V8x1C.UI
{
    public class ConnectionConfigControl : UserControl
    {
        private TextBox txtBoxServer;
        private Label lblServer;
        private Button btnSelectDir;
        private TextBox txtBoxSource;
        private Label lblSource;
        private RadioButton rdBtnServerType;
        private Label label4;
        private RadioButton rdBtnFileType;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The same object is returned by the getter and changed in place, so callers holding a
        /// reference see later edits.
        /// </summary>
        private ConnectionSettings _connectionSettings = new ConnectionSettings();

        public ConnectionConfigControl()
        {
            InitializeComponent();
            // Runs before the handler is attached. FormatSourceType reads the ConnectionSettings
            // getter, which writes the default File state from the form into the settings.
            FormatSourceType();
            
            rdBtnFileType.CheckedChanged += rdBtnFileType_CheckedChanged;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.txtBoxServer = new System.Windows.Forms.TextBox();
            this.lblServer = new System.Windows.Forms.Label();
            this.btnSelectDir = new System.Windows.Forms.Button();
            this.txtBoxSource = new System.Windows.Forms.TextBox();
            this.lblSource = new System.Windows.Forms.Label();
            this.rdBtnServerType = new System.Windows.Forms.RadioButton();
            this.label4 = new System.Windows.Forms.Label();
            this.rdBtnFileType = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // txtBoxServer
            // 
            this.txtBoxServer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtBoxServer.Location = new System.Drawing.Point(6, 97);
            this.txtBoxServer.Name = "txtBoxServer";
            this.txtBoxServer.Size = new System.Drawing.Size(359, 20);
            this.txtBoxServer.TabIndex = 2;
            // 
            // lblServer
            // 
            this.lblServer.AutoSize = true;
            this.lblServer.Location = new System.Drawing.Point(3, 81);
            this.lblServer.Name = "lblServer";
            this.lblServer.Size = new System.Drawing.Size(77, 13);
            this.lblServer.TabIndex = 21;
            this.lblServer.Text = "Имя сервера:";
            // 
            // btnSelectDir
            // 
            this.btnSelectDir.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSelectDir.Location = new System.Drawing.Point(371, 138);
            this.btnSelectDir.Name = "btnSelectDir";
            this.btnSelectDir.Size = new System.Drawing.Size(26, 23);
            this.btnSelectDir.TabIndex = 4;
            this.btnSelectDir.Text = "...";
            this.btnSelectDir.UseVisualStyleBackColor = true;
            this.btnSelectDir.Click += new System.EventHandler(this.btnSelectDir_Click);
            // 
            // txtBoxSource
            // 
            this.txtBoxSource.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtBoxSource.Location = new System.Drawing.Point(6, 140);
            this.txtBoxSource.Name = "txtBoxSource";
            this.txtBoxSource.Size = new System.Drawing.Size(359, 20);
            this.txtBoxSource.TabIndex = 3;
            // 
            // lblSource
            // 
            this.lblSource.AutoSize = true;
            this.lblSource.Location = new System.Drawing.Point(3, 123);
            this.lblSource.Name = "lblSource";
            this.lblSource.Size = new System.Drawing.Size(70, 13);
            this.lblSource.TabIndex = 18;
            this.lblSource.Text = "Путь к базе:";
            // 
            // rdBtnServerType
            // 
            this.rdBtnServerType.AutoSize = true;
            this.rdBtnServerType.Location = new System.Drawing.Point(11, 51);
            this.rdBtnServerType.Name = "rdBtnServerType";
            this.rdBtnServerType.Size = new System.Drawing.Size(148, 17);
            this.rdBtnServerType.TabIndex = 1;
            this.rdBtnServerType.Text = "Сервер 1С:Предприятие";
            this.rdBtnServerType.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(3, 3);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(226, 13);
            this.label4.TabIndex = 16;
            this.label4.Text = "Тип расположения информационной базы:";
            // 
            // rdBtnFileType
            // 
            this.rdBtnFileType.AutoSize = true;
            this.rdBtnFileType.Checked = true;
            this.rdBtnFileType.Location = new System.Drawing.Point(11, 26);
            this.rdBtnFileType.Name = "rdBtnFileType";
            this.rdBtnFileType.Size = new System.Drawing.Size(325, 17);
            this.rdBtnFileType.TabIndex = 0;
            this.rdBtnFileType.TabStop = true;
            this.rdBtnFileType.Text = "На данном компьютере или компьютере в локальной сети";
            this.rdBtnFileType.UseVisualStyleBackColor = true;
            // 
            // ConnectionConfigControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.txtBoxServer);
            this.Controls.Add(this.lblServer);
            this.Controls.Add(this.btnSelectDir);
            this.Controls.Add(this.txtBoxSource);
            this.Controls.Add(this.lblSource);
            this.Controls.Add(this.rdBtnServerType);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.rdBtnFileType);
            this.Name = "ConnectionConfigControl";
            this.Size = new System.Drawing.Size(403, 167);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        [Browsable(false)]
        public ConnectionSettings ConnectionSettings
        {
            // The server name is always copied, even in File mode. Only one of File and Base is
            // updated from the text box, chosen by the radio button.
            get
            {
                _connectionSettings.ConnectionType = rdBtnFileType.Checked
                    ? ConnectionType.File
                    : ConnectionType.Server;
                
                _connectionSettings.Server = txtBoxServer.Text;
                
                if (_connectionSettings.ConnectionType == ConnectionType.File)
                {
                    _connectionSettings.File = txtBoxSource.Text;
                }
                else
                {
                    _connectionSettings.Base = txtBoxSource.Text;
                }
                
                return _connectionSettings;
            }
            set
            {
                // Stores the caller's instance itself, which later edits change.
                _connectionSettings = value;
                
                // Detached while the radio buttons are set. Otherwise the swap in
                // rdBtnFileType_CheckedChanged would write the old text box value into File or
                // Base and replace the text just loaded. If ConnectionType is neither value, no
                // radio button is changed.
                rdBtnFileType.CheckedChanged -= rdBtnFileType_CheckedChanged;
                try
                {
                    txtBoxServer.Text = value.Server;

                    switch (value.ConnectionType)
                    {
                        case ConnectionType.File:
                            txtBoxSource.Text = value.File;
                            rdBtnFileType.Checked = true; break; 
                        case ConnectionType.Server:
                            txtBoxSource.Text = value.Base;
                            rdBtnServerType.Checked = true; break;
                    }
                }
                finally
                {
                    rdBtnFileType.CheckedChanged += rdBtnFileType_CheckedChanged;
                    FormatSourceType();
                }
            }
        }

        /// <summary>
        /// The radio buttons share one parent, so checking either one toggles rdBtnFileType and
        /// fires this handler. The text box still shows the value for the old type, so it is saved
        /// there before the new type's value is loaded.
        /// </summary>
        private void rdBtnFileType_CheckedChanged(object sender, EventArgs e)
        {
            if (rdBtnFileType.Checked)
            {
                _connectionSettings.Base = txtBoxSource.Text;
                txtBoxSource.Text = _connectionSettings.File;
            }
            else
            {
                _connectionSettings.File = txtBoxSource.Text;
                txtBoxSource.Text = _connectionSettings.Base;
            }
            FormatSourceType();
        }

        private void FormatSourceType()
        {
            // Reading ConnectionSettings here also copies the text box into File or Base as a side
            // effect.
            var isServer = ConnectionSettings.ConnectionType == ConnectionType.Server;

            lblSource.Text = isServer ? "Имя базы" : "Путь к базе:";
            txtBoxServer.Visible = lblServer.Visible = isServer;
            btnSelectDir.Enabled = btnSelectDir.Visible =  !isServer;
        }

        private void btnSelectDir_Click(object sender, EventArgs e)
        {
            var dlg = new FolderBrowserDialog();
            dlg.Description = @"Выберите путь к базе";
            dlg.ShowNewFolderButton = false;

            if (!string.IsNullOrEmpty(txtBoxSource.Text))
            {
                // Any exception from an unusable path is swallowed, and the dialog then opens at
                // its default location.
                try
                {
                    dlg.SelectedPath = txtBoxSource.Text;
                }
                catch { }
            }
            
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                txtBoxSource.Text = dlg.SelectedPath;
            }
        }
    }
}
