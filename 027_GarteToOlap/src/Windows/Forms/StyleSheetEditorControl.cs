/*
 * Edits a style sheet with a preview, a list of its properties and a property grid. The disabled
 * StyleSheetViewer shows the sheet. The list holds each browsable property under a localized name,
 * and the grid edits the value of the selected entry. Assigning StyleSheet stores an XML
 * round-trip copy and rebuilds the list. Each grid edit makes the viewer refresh.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using GarteTo.Framework.Localization;
using GarteTo.Framework.Serialization;
using GarteTo.Framework.Windows.Forms;

namespace GarteTo.Olap.Windows.Forms
{
	/// <summary>
	/// Editor control for a style sheet.
	/// </summary>
	internal class StyleSheetEditorControl : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Panel panel1;
		private GarteTo.Framework.Windows.Forms.LocalizablePropertyGrid propertyGrid;
		private Panel panel2;
		private StyleSheetViewer styleSheetViewer1;
		private ListBox propertiesListBox;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// List entry pairing a display name with a property value; ToString supplies the text the
		/// list box shows.
		/// </summary>
		private class Property
		{

			private string name;
			private object value;

			public string Name
			{
				get { return name; }
			}
			public object Value
			{
				get { return value; }
			}
			public Property(string name, object value)
			{
				this.name = name;
				this.value = value;
			}
			public override string ToString()
			{
				return Name;
			}
			
		}



		public StyleSheetEditorControl()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Must follow InitializeComponent, because Init reads the style sheet from the viewer
			// created there.
			Init();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.panel1 = new System.Windows.Forms.Panel();
            this.propertyGrid = new GarteTo.Framework.Windows.Forms.LocalizablePropertyGrid();
            this.propertiesListBox = new System.Windows.Forms.ListBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.styleSheetViewer1 = new GarteTo.Olap.Windows.Forms.StyleSheetViewer();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            //
            // panel1
            //
            this.panel1.Controls.Add(this.propertyGrid);
            this.panel1.Controls.Add(this.propertiesListBox);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel1.Location = new System.Drawing.Point(328, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(264, 336);
            this.panel1.TabIndex = 0;
            //
            // propertyGrid
            //
            this.propertyGrid.CommandsVisibleIfAvailable = true;
            this.propertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.propertyGrid.LargeButtons = false;
            this.propertyGrid.LineColor = System.Drawing.SystemColors.ScrollBar;
            this.propertyGrid.Location = new System.Drawing.Point(0, 134);
            this.propertyGrid.Name = "propertyGrid";
            this.propertyGrid.Size = new System.Drawing.Size(264, 202);
            this.propertyGrid.TabIndex = 2;
            this.propertyGrid.Text = "propertyGrid1";
            this.propertyGrid.ViewBackColor = System.Drawing.SystemColors.Window;
            this.propertyGrid.ViewForeColor = System.Drawing.SystemColors.WindowText;
            this.propertyGrid.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.propertyGrid_PropertyValueChanged);
            //
            // propertiesListBox
            //
            this.propertiesListBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.propertiesListBox.Location = new System.Drawing.Point(0, 0);
            this.propertiesListBox.Name = "propertiesListBox";
            this.propertiesListBox.Size = new System.Drawing.Size(264, 134);
            this.propertiesListBox.TabIndex = 1;
            this.propertiesListBox.SelectedIndexChanged += new System.EventHandler(this.propertiesListBox_SelectedIndexChanged);
            //
            // panel2
            //
            this.panel2.Controls.Add(this.styleSheetViewer1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(328, 336);
            this.panel2.TabIndex = 3;
            //
            // StyleSheetViewer
            //
            this.styleSheetViewer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.styleSheetViewer1.Enabled = false;
            this.styleSheetViewer1.Location = new System.Drawing.Point(0, 0);
            this.styleSheetViewer1.Name = "styleSheetViewer1";
            this.styleSheetViewer1.Size = new System.Drawing.Size(328, 336);
            this.styleSheetViewer1.TabIndex = 0;
            //
            // StyleSheetEditorControl
            //
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Name = "StyleSheetEditorControl";
            this.Size = new System.Drawing.Size(592, 336);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion


		public StyleSheet StyleSheet
		{

			get
			{
				return styleSheetViewer1.StyleSheet;
			}
			// Stores a copy rather than value itself: the sheet is wrapped in a DataCubeSettings,
			// written to XML and read back, so edits change only the copy.
			set
			{
				// copy
				StringBuilder sb = new StringBuilder();

				DataCubeSettings settings = new DataCubeSettings();
				settings.StyleSheet = value;
				XSerializationManager.Write(settings, new StringWriter(sb));
				settings.StyleSheet = null;
				settings = (DataCubeSettings) XSerializationManager.Read(new StringReader(sb.ToString()));
					

				styleSheetViewer1.StyleSheet = settings.StyleSheet;
				// The list is rebuilt because the property values now belong to the new copy.
				Init();
			}
		}

		public void AutoFormat()
		{

			using (AutoFormatDialog dlg = new AutoFormatDialog())
			{

				// Only OK replaces the sheet, and it goes through the setter, so the dialog's
				// sheet is copied too.
				if (dlg.ShowDialog() == DialogResult.OK)
				{
					this.StyleSheet = dlg.StyleSheet;
				}
			}
		}

		private void Init()
		{

			propertiesListBox.Items.Clear();

			PropertyDescriptorCollection props = 
				TypeDescriptor.GetProperties(this.StyleSheet);

			foreach (PropertyDescriptor prop in props)
			{
				// Properties not marked browsable are left out of the list.
				if (prop.IsBrowsable)
				{
					// The name is looked up by property name; the value is read once here, and the
					// grid later edits this stored object.
					propertiesListBox.Items.Add(new Property(

						Language.CurrentLanguage.GetString("Olap.Windows.Forms.DataCubeWizard", prop.Name, prop.Name),
						prop.GetValue(this.StyleSheet)));
				}
			}
	
			// Sorting after the items are added orders them by display name; selecting index 0
			// raises SelectedIndexChanged, which loads the grid.
			propertiesListBox.Sorted = true;
			propertiesListBox.SelectedIndex = 0;
		}

		private void propertiesListBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// SelectedIndex is -1 when nothing is selected, and then the grid is cleared.
			if (propertiesListBox.SelectedIndex >= 0)
				propertyGrid.SelectedObject = 	
					((Property) propertiesListBox.Items[propertiesListBox.SelectedIndex]).Value;
			else
				propertyGrid.SelectedObject = null;
		}

		private void propertyGrid_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
		{
			// Redraws the preview after each edit so it matches the changed values.
			styleSheetViewer1.UpdateStyleSheet();
		}

		protected override void OnLoad(System.EventArgs e)
		{
			base.OnLoad(e);
		}
	}
}
