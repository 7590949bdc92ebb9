/*
 * Dialog that lists each detected Reporting Services instance with a check box that starts ticked
 * when the extension assembly is present. On load it fills the list from the RsWatcher the caller
 * assigned. Apply Changes compares each box with the instance's current state, installs or
 * uninstalls through InstallerHelper, and records each success in the InventoryWatcher. The caller
 * must set Watcher and InventoryWatcher before showing the dialog, and must save the inventory
 * afterwards.
 */
namespace GarteTo.SSRS10Extension.Installer
{
	using System;
	using System.Windows.Forms;

	public class InstallWindow : Form
	{
		#region Private Fields

		private System.ComponentModel.IContainer components;
		private Button op_Install;
		private Button op_Exit;
		private Label label1;
		private ListView listView1;
		private ColumnHeader nameColumnHeader;
		private ColumnHeader versionColumnHeader;
		private ColumnHeader sqlPathColumnHeader;
		private ColumnHeader statusColumnHeader;

		#endregion

		#region Construct

		public InstallWindow()
		{
			InitializeComponent();
		}

		#endregion

		#region Public Properties

		public InstallModeEnum InstallMode { get; set; }

		public RsWatcher Watcher { get; set; }

		public InventoryWatcher InventoryWatcher { get; set; }

		#endregion

		/// <summary>
		/// Load handler; EndUpdate sits in finally so the list repaints even if building a row
		/// throws.
		/// </summary>
		private void OnStartingUp(object sender, EventArgs e)
		{
			listView1.Items.Clear();

			try
			{
				listView1.BeginUpdate();

				foreach (RsItem rsItem in Watcher.RsItems)
				{
					RsLitViewItem lvi = new RsLitViewItem
					                    {
					                    	Text = rsItem.InstanceName,
					                    	Checked = rsItem.IsExtensionInstalled,
					                    	RsItem = rsItem
					                    };
					// The sub-items are added as status, version, path, which matches the column
					// order name, status, version, SQL path set in InitializeComponent.
					lvi.SubItems.Add(new ListViewItem.ListViewSubItem {Text = rsItem.InstallStatus.ToString()});
					lvi.SubItems.Add(new ListViewItem.ListViewSubItem {Text = rsItem.Version.ToString()});
					lvi.SubItems.Add(new ListViewItem.ListViewSubItem {Text = rsItem.SqlPath});

					listView1.Items.Add(lvi);
				}
			}
			finally
			{
				listView1.EndUpdate();
			}
		}

		#region Private Methods

		private void op_Exit_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.OK;
			Close();
		}

		private void op_Install_Click(object sender, EventArgs e)
		{
			InstallerHelper installerHelper = new InstallerHelper(InventoryWatcher.AssemblyPath);

			// The cast holds because OnStartingUp adds only RsLitViewItem rows.
			foreach (RsLitViewItem item in listView1.Items)
			{
				if (item.Checked)
				{
					// A checked row is installed only when its assembly is missing or its config
					// is Corrupted, so an intact installation is left untouched.
					if (!item.RsItem.IsExtensionInstalled || item.RsItem.InstallStatus == ExtensionStatusEnum.Corrupted)
					{
						if (installerHelper.Install(item.RsItem))
						{
							InventoryWatcher.SetInstallFlag(item.RsItem);
						}
					}
				}
				else
				{
					// An unchecked row is uninstalled only if its rendering assembly is currently
					// present.
					if (item.RsItem.IsExtensionInstalled)
					{
						if (installerHelper.Uninstall(item.RsItem))
						{
							InventoryWatcher.SetUninstallFlag(item.RsItem);
						}
					}
				}
			}
			// This message appears whatever the per-row results were; a failed row just leaves its
			// inventory flag unchanged.
			MessageBox.Show("Installation successfully completed.\r\n\r\nYou have to restart SSRS to apply the changes.");
			op_Exit_Click(this, EventArgs.Empty);
		}

		#endregion

		#region Service Code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			op_Install = new Button();
			op_Exit = new Button();
			label1 = new Label();
			listView1 = new ListView();
			nameColumnHeader = new ColumnHeader();
			versionColumnHeader = new ColumnHeader();
			sqlPathColumnHeader = new ColumnHeader();
			statusColumnHeader = new ColumnHeader();
			SuspendLayout();

			op_Install.Location = new System.Drawing.Point(540, 355);
			op_Install.Name = "op_Install";
			op_Install.Size = new System.Drawing.Size(105, 23);
			op_Install.TabIndex = 0;
			op_Install.Text = "Apply Changes";
			op_Install.UseVisualStyleBackColor = true;
			op_Install.Click += op_Install_Click;

			op_Exit.Location = new System.Drawing.Point(459, 355);
			op_Exit.Name = "op_Exit";
			op_Exit.Size = new System.Drawing.Size(75, 23);
			op_Exit.TabIndex = 1;
			op_Exit.Text = "Cancel";
			op_Exit.UseVisualStyleBackColor = true;
			op_Exit.Click += op_Exit_Click;

			label1.AutoSize = true;
			label1.Location = new System.Drawing.Point(13, 21);
			label1.Name = "label1";
			label1.Size = new System.Drawing.Size(417, 13);
			label1.TabIndex = 3;
			label1.Text = "Select the Reporting Service instances to install or uninstall XAML rendering extension";

			listView1.CheckBoxes = true;
			listView1.Columns.AddRange(new ColumnHeader[] {nameColumnHeader, statusColumnHeader, versionColumnHeader, sqlPathColumnHeader});
			listView1.Location = new System.Drawing.Point(16, 38);
			listView1.Name = "listView1";
			listView1.Size = new System.Drawing.Size(629, 311);
			listView1.TabIndex = 4;
			listView1.UseCompatibleStateImageBehavior = false;
			listView1.View = View.Details;

			nameColumnHeader.Text = "Reporting Server Instance Name";
			nameColumnHeader.Width = 193;
			versionColumnHeader.Text = "Version";
			versionColumnHeader.Width = 87;
			sqlPathColumnHeader.Text = "SQL Path";
			sqlPathColumnHeader.Width = 344;
			statusColumnHeader.Text = "Status";
			statusColumnHeader.Width = 122;

			AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			ClientSize = new System.Drawing.Size(657, 390);
			Controls.Add(listView1);
			Controls.Add(label1);
			Controls.Add(op_Exit);
			Controls.Add(op_Install);
			Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (204)));
			FormBorderStyle = FormBorderStyle.FixedDialog;
			Name = "InstallWindow";
			StartPosition = FormStartPosition.CenterScreen;
			Text = "GarteTo XAML Rendering Extension Installer";
			Load += OnStartingUp;
			ResumeLayout(false);
			PerformLayout();
		}

		#endregion

		#endregion
	}
}
