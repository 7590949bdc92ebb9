/*
 * A modal settings dialog that lets the user choose one of eight Krypton palette modes with radio
 * buttons and holds the choice in DesignerPaletteMode. A caller sets DesignerPaletteMode before
 * showing the form. On Load, UpdateRadioButtons checks the matching radio, and that radio's
 * CheckedChanged handler writes the value back. Each handler writes only when its own button
 * becomes checked, so a button being unchecked never overwrites the choice. Localize runs once at
 * construction and replaces the designer texts with strings for the current language. Nothing here
 * applies the palette; the mode is only stored in the property.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Ribbon;
using ComponentFactory.Krypton.Toolkit;
using ComponentFactory.Krypton.Docking;
using GarteTo.Framework.Windows.Forms;
using GarteTo.Framework.Localization;

namespace GarteTo.Reporting.Designer.RibbonUI.Forms
{
	public class PaletteSettings : KryptonForm, IPaletteSettings, IFormBase, ILocalize
	{
		private System.ComponentModel.IContainer components;
		private KryptonPanel kryptonPanel1;
		private KryptonButton _closeButton;
		private KryptonRadioButton radio2010Black;
		private KryptonRadioButton radio2010Silver;
		private KryptonRadioButton radio2010Blue;
		private KryptonRadioButton radio2007Black;
		private KryptonRadioButton radio2007Silver;
		private KryptonRadioButton radio2007Blue;
		private KryptonRadioButton radioOffice2003;
		private KryptonRadioButton radioSystem;
    private LocalizationProvider lp;
    /// <summary>
    /// Backing field for DesignerPaletteMode. The designer checks radio2010Blue before its
    /// CheckedChanged handler is attached, so no event fires then, and this field keeps the enum's
    /// default value until a caller sets it.
    /// </summary>
    private PaletteModeManager _paletteMode;

		public PaletteSettings() {
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
      // Must follow InitializeComponent, because Localize writes to the controls that
      // InitializeComponent creates.
      Localize();
		}

    public PaletteModeManager DesignerPaletteMode
    {
      get { return _paletteMode; }
      set { _paletteMode = value; }
    }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// components owns the localization provider lp, so disposing it also releases lp.
			if( disposing && (components != null) ) 
				components.Dispose();
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			this.kryptonPanel1 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
			this._closeButton = new ComponentFactory.Krypton.Toolkit.KryptonButton();
			this.radio2010Black = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
			this.radio2010Silver = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
			this.radio2010Blue = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
			this.radio2007Black = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
			this.radio2007Silver = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
			this.radio2007Blue = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
			this.radioOffice2003 = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
			this.radioSystem = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
			this.lp = new GarteTo.Framework.Localization.LocalizationProvider(this.components);
			((System.ComponentModel.ISupportInitialize)(this.kryptonPanel1)).BeginInit();
			this.kryptonPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// kryptonPanel1
			// 
			this.kryptonPanel1.Controls.Add(this._closeButton);
			this.kryptonPanel1.Controls.Add(this.radio2010Black);
			this.kryptonPanel1.Controls.Add(this.radio2010Silver);
			this.kryptonPanel1.Controls.Add(this.radio2010Blue);
			this.kryptonPanel1.Controls.Add(this.radio2007Black);
			this.kryptonPanel1.Controls.Add(this.radio2007Silver);
			this.kryptonPanel1.Controls.Add(this.radio2007Blue);
			this.kryptonPanel1.Controls.Add(this.radioOffice2003);
			this.kryptonPanel1.Controls.Add(this.radioSystem);
			this.kryptonPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.lp.SetLocalization(this.kryptonPanel1, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[0]));
			this.kryptonPanel1.Location = new System.Drawing.Point(0, 0);
			this.kryptonPanel1.Name = "kryptonPanel1";
			this.kryptonPanel1.Size = new System.Drawing.Size(340, 170);
			this.kryptonPanel1.TabIndex = 1;
			// 
			// _closeButton
			// 
			this._closeButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this._closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this._closeButton.Location = new System.Drawing.Point(240, 133);
			this._closeButton.Name = "_closeButton";
			this._closeButton.Size = new System.Drawing.Size(90, 28);
			this._closeButton.TabIndex = 11;
			this._closeButton.Values.Text = "&Close";
			this._closeButton.Click += new System.EventHandler(this._closeButton_Click);
			// 
			// radio2010Black
			// 
			this.radio2010Black.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.ItalicControl;
      this.lp.SetLocalization(this.radio2010Black, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[0]));
			this.radio2010Black.Location = new System.Drawing.Point(14, 65);
			this.radio2010Black.Name = "radio2010Black";
			this.radio2010Black.Size = new System.Drawing.Size(116, 19);
			this.radio2010Black.TabIndex = 2;
			this.radio2010Black.Values.Text = "Office 2010 - Black";
			this.radio2010Black.CheckedChanged += new System.EventHandler(this.radio2010Black_CheckedChanged);
			// 
			// radio2010Silver
			// 
			this.radio2010Silver.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.ItalicControl;
      this.lp.SetLocalization(this.radio2010Silver, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[0]));
			this.radio2010Silver.Location = new System.Drawing.Point(14, 40);
			this.radio2010Silver.Name = "radio2010Silver";
			this.radio2010Silver.Size = new System.Drawing.Size(117, 19);
			this.radio2010Silver.TabIndex = 1;
			this.radio2010Silver.Values.Text = "Office 2010 - Silver";
			this.radio2010Silver.CheckedChanged += new System.EventHandler(this.radio2010Silver_CheckedChanged);
			// 
			// radio2010Blue
			// 
			this.radio2010Blue.Checked = true;
			this.radio2010Blue.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.ItalicControl;
      this.lp.SetLocalization(this.radio2010Blue, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[0]));
			this.radio2010Blue.Location = new System.Drawing.Point(14, 15);
			this.radio2010Blue.Name = "radio2010Blue";
			this.radio2010Blue.Size = new System.Drawing.Size(112, 19);
			this.radio2010Blue.TabIndex = 0;
			this.radio2010Blue.Values.Text = "Office 2010 - Blue";
			this.radio2010Blue.CheckedChanged += new System.EventHandler(this.radio2010Blue_CheckedChanged);
			// 
			// radio2007Black
			// 
			this.radio2007Black.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.ItalicControl;
      this.lp.SetLocalization(this.radio2007Black, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[0]));
			this.radio2007Black.Location = new System.Drawing.Point(191, 65);
			this.radio2007Black.Name = "radio2007Black";
			this.radio2007Black.Size = new System.Drawing.Size(116, 19);
			this.radio2007Black.TabIndex = 5;
			this.radio2007Black.Values.Text = "Office 2007 - Black";
			this.radio2007Black.CheckedChanged += new System.EventHandler(this.radio2007Black_CheckedChanged);
			// 
			// radio2007Silver
			// 
			this.radio2007Silver.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.ItalicControl;
      this.lp.SetLocalization(this.radio2007Silver, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[0]));
			this.radio2007Silver.Location = new System.Drawing.Point(191, 40);
			this.radio2007Silver.Name = "radio2007Silver";
			this.radio2007Silver.Size = new System.Drawing.Size(117, 19);
			this.radio2007Silver.TabIndex = 4;
			this.radio2007Silver.Values.Text = "Office 2007 - Silver";
			this.radio2007Silver.CheckedChanged += new System.EventHandler(this.radio2007Silver_CheckedChanged);
			// 
			// radio2007Blue
			// 
			this.radio2007Blue.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.ItalicControl;
      this.lp.SetLocalization(this.radio2007Blue, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[0]));
			this.radio2007Blue.Location = new System.Drawing.Point(191, 15);
			this.radio2007Blue.Name = "radio2007Blue";
			this.radio2007Blue.Size = new System.Drawing.Size(112, 19);
			this.radio2007Blue.TabIndex = 3;
			this.radio2007Blue.Values.Text = "Office 2007 - Blue";
			this.radio2007Blue.CheckedChanged += new System.EventHandler(this.radio2007Blue_CheckedChanged);
			// 
			// radioOffice2003
			// 
			this.radioOffice2003.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.ItalicControl;
      this.lp.SetLocalization(this.radioOffice2003, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[0]));
			this.radioOffice2003.Location = new System.Drawing.Point(14, 101);
			this.radioOffice2003.Name = "radioOffice2003";
			this.radioOffice2003.Size = new System.Drawing.Size(79, 19);
			this.radioOffice2003.TabIndex = 9;
			this.radioOffice2003.Values.Text = "Office 2003";
			this.radioOffice2003.CheckedChanged += new System.EventHandler(this.radioOffice2003_CheckedChanged);
			// 
			// radioSystem
			// 
			this.radioSystem.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.ItalicControl;
      this.lp.SetLocalization(this.radioSystem, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[0]));
			this.radioSystem.Location = new System.Drawing.Point(191, 101);
			this.radioSystem.Name = "radioSystem";
			this.radioSystem.Size = new System.Drawing.Size(58, 19);
			this.radioSystem.TabIndex = 10;
			this.radioSystem.Values.Text = "System";
			this.radioSystem.CheckedChanged += new System.EventHandler(this.radioSystem_CheckedChanged);
			// 
			// lp
			// 
      this.lp.SetLocalization(this.lp, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[0]));
			// 
			// PaletteSettings
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this._closeButton;
			this.ClientSize = new System.Drawing.Size(382, 170);
			this.Controls.Add(this.kryptonPanel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
      this.lp.SetLocalization(this, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[0]));
			this.Name = "PaletteSettings";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "PaletteSettings";
			this.Load += new System.EventHandler(this.PaletteSettings_Load);
			((System.ComponentModel.ISupportInitialize)(this.kryptonPanel1)).EndInit();
			this.kryptonPanel1.ResumeLayout(false);
			this.kryptonPanel1.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

    #region IFormBase
    /// <summary>
    /// These explicit implementations forward to the Form methods, so code holding only an
    /// IFormBase reference can show and close this dialog.
    /// </summary>
    DialogResult IFormBase.ShowDialog()
    {
      return this.ShowDialog();
    }

    DialogResult IFormBase.ShowDialog(IWin32Window owner)
    {
      return this.ShowDialog(owner);
    }

    void IFormBase.Show()
    {
      this.Show();
    }

    void IFormBase.Show(IWin32Window owner)
    {
      this.Show(owner);
    }

    void IFormBase.Close()
    {
      this.Close();
    }
    #endregion

    private void PaletteSettings_Load(object sender, EventArgs e)
    {
      // Runs when the form is first shown, so DesignerPaletteMode must already be set by then for
      // the right radio to appear checked.
      UpdateRadioButtons();
    }

    private void radio2010Blue_CheckedChanged(object sender, EventArgs e)
    {
      // A button that becomes unchecked also raises CheckedChanged; this test keeps that event
      // from changing the mode.
      if (radio2010Blue.Checked)
        DesignerPaletteMode = PaletteModeManager.Office2010Blue;
    }

    private void radio2010Silver_CheckedChanged(object sender, EventArgs e)
    {
      if (radio2010Silver.Checked)
        DesignerPaletteMode = PaletteModeManager.Office2010Silver;
    }

    private void radio2010Black_CheckedChanged(object sender, EventArgs e)
    {
      if (radio2010Black.Checked)
        DesignerPaletteMode = PaletteModeManager.Office2010Black;
    }

		private void radio2007Blue_CheckedChanged(object sender, EventArgs e)
		{
			if (radio2007Blue.Checked)
        DesignerPaletteMode = PaletteModeManager.Office2007Blue;
		}

		private void radio2007Silver_CheckedChanged(object sender, EventArgs e)
		{
      if (radio2007Silver.Checked)
        DesignerPaletteMode = PaletteModeManager.Office2007Silver;
		}

		private void radio2007Black_CheckedChanged(object sender, EventArgs e)
		{
      if (radio2007Black.Checked)
				DesignerPaletteMode = PaletteModeManager.Office2007Black;
		}

		private void radioOffice2003_CheckedChanged(object sender, EventArgs e)
		{
      if (radioOffice2003.Checked)
				DesignerPaletteMode = PaletteModeManager.ProfessionalOffice2003;
		}

		private void radioSystem_CheckedChanged(object sender, EventArgs e)
		{
      if (radioSystem.Checked)
				DesignerPaletteMode = PaletteModeManager.ProfessionalSystem;
		}

    private void UpdateRadioButtons()
    {
      // Checking a radio raises its handler, which writes the same mode back. If the matching
      // radio is already checked, as radio2010Blue is from the designer, no event fires and the
      // property stays as it is.
      switch (DesignerPaletteMode)
      {
          case PaletteModeManager.Office2010Blue:
          radio2010Blue.Checked = true;
          break;
          case PaletteModeManager.Office2010Silver:
          radio2010Silver.Checked = true;
          break;
          case PaletteModeManager.Office2010Black:
          radio2010Black.Checked = true;
          break;
        case PaletteModeManager.Office2007Blue:
          radio2007Blue.Checked = true;
          break;
        case PaletteModeManager.Office2007Silver:
          radio2007Silver.Checked = true;
          break;
        case PaletteModeManager.Office2007Black:
          radio2007Black.Checked = true;
          break;
        case PaletteModeManager.ProfessionalOffice2003:
          radioOffice2003.Checked = true;
          break;
        case PaletteModeManager.ProfessionalSystem:
          radioSystem.Checked = true;
          break;
        // An unrecognised mode checks radio2007Blue. Its handler then sets DesignerPaletteMode to
        // Office2007Blue, so the unknown value is replaced.
        default:
          radio2007Blue.Checked = true;
          break;
      }
    }

    /// <summary>
    /// _closeButton also has DialogResult Cancel and is the form's CancelButton, so a modal
    /// ShowDialog returns Cancel. Close here also ends a modeless Show.
    /// </summary>
    private void _closeButton_Click(object sender, EventArgs e)
    {
      this.Close();
    }

    #region ILocalize Members

    /// <summary>
    /// Each GetString call takes a section, a key and a fallback text. The fallback is used when
    /// the current language has no entry, which keeps the English labels.
    /// </summary>
    public void Localize()
    {
      this.radio2010Black.Values.Text = Language.CurrentLanguage.GetString("Ribbon.PaletteSettings", "radio2010Black", "Office 2010 - Black");
      this.radio2010Silver.Values.Text = Language.CurrentLanguage.GetString("Ribbon.PaletteSettings", "radio2010Silver", "Office 2010 - Silver");
      this.radio2010Blue.Values.Text = Language.CurrentLanguage.GetString("Ribbon.PaletteSettings", "radio2010Blue", "Office 2010 - Blue");
      this.radio2007Black.Values.Text = Language.CurrentLanguage.GetString("Ribbon.PaletteSettings", "radio2007Black", "Office 2007 - Black");
      this.radio2007Silver.Values.Text = Language.CurrentLanguage.GetString("Ribbon.PaletteSettings", "radio2007Silver", "Office 2007 - Silver");
      this.radio2007Blue.Values.Text = Language.CurrentLanguage.GetString("Ribbon.PaletteSettings", "radio2007Blue", "Office 2007 - Blue");
      this.radioOffice2003.Values.Text = Language.CurrentLanguage.GetString("Ribbon.PaletteSettings", "radioOffice2003", "Office 2003");
      this.radioSystem.Values.Text = Language.CurrentLanguage.GetString("Ribbon.PaletteSettings", "radioSystem", "System");
      this.Text = Language.CurrentLanguage.GetString("Ribbon.PaletteSettings", "PaletteSettingsFormTitle", "Palette Settings");
      // The Close caption comes from the shared Common.Dialogs section, not this form's own
      // section.
      this._closeButton.Text = Language.CurrentLanguage.GetString("Common.Dialogs", "Close", "&Close");
    }

    #endregion
	}
}
