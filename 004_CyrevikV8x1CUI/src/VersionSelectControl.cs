/*
 * Offers the choices V8_0, V8_1 and V8_2 as three radio buttons. Each button's Tag holds its
 * version, and its text comes from the enum member's Description attribute. SetEnabledVersions
 * limits which buttons can be chosen and checks the first allowed one. SelectedVersion reads or
 * sets the choice. SelectedVersionChanged is raised once each time a button becomes checked.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

using Cyrevik.V8x1C.Routines;

namespace Cyrevik.V8x1C.UI
{
    public class VersionSelectControl : UserControl
    {
        private TableLayoutPanel tableLayoutPanel1;
        private RadioButton rdBtnV82;
        private RadioButton rdBtnV81;
        private RadioButton rdBtnV80;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Fixed order 8.0, 8.1, 8.2. This is the order used for lookups and for picking the first
        /// allowed version.
        /// </summary>
        private readonly RadioButton[] _allButtons;

        public VersionSelectControl()
        {
            InitializeComponent();

            rdBtnV80.Tag = V8Version.V8_0;
            rdBtnV81.Tag = V8Version.V8_1;
            rdBtnV82.Tag = V8Version.V8_2;

            _allButtons = new RadioButton[] { rdBtnV80, rdBtnV81, rdBtnV82 };

            foreach (RadioButton rdBtn in _allButtons)
            {
                V8Version version = (V8Version) rdBtn.Tag;
                // Every V8Version member used here must carry a DescriptionAttribute. Otherwise
                // descAttr is null and the next line throws.
                var descAttr = (DescriptionAttribute) Attribute.GetCustomAttribute(
                    version.GetType().GetMember(version.ToString())[0], typeof (DescriptionAttribute));
                rdBtn.Text = descAttr.Description;

                rdBtn.CheckedChanged += radioButton_CheckedChanged;
            }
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
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.rdBtnV80 = new System.Windows.Forms.RadioButton();
            this.rdBtnV81 = new System.Windows.Forms.RadioButton();
            this.rdBtnV82 = new System.Windows.Forms.RadioButton();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Controls.Add(this.rdBtnV82, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.rdBtnV81, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.rdBtnV80, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(212, 92);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // rdBtnV80
            // 
            this.rdBtnV80.AutoSize = true;
            this.rdBtnV80.Checked = true;
            this.rdBtnV80.Location = new System.Drawing.Point(3, 3);
            this.rdBtnV80.Name = "rdBtnV80";
            this.rdBtnV80.Size = new System.Drawing.Size(14, 13);
            this.rdBtnV80.TabIndex = 0;
            this.rdBtnV80.TabStop = true;
            this.rdBtnV80.UseVisualStyleBackColor = true;
            // 
            // rdBtnV81
            // 
            this.rdBtnV81.AutoSize = true;
            this.rdBtnV81.Location = new System.Drawing.Point(3, 33);
            this.rdBtnV81.Name = "rdBtnV81";
            this.rdBtnV81.Size = new System.Drawing.Size(14, 13);
            this.rdBtnV81.TabIndex = 1;
            this.rdBtnV81.TabStop = true;
            this.rdBtnV81.UseVisualStyleBackColor = true;
            // 
            // rdBtnV82
            // 
            this.rdBtnV82.AutoSize = true;
            this.rdBtnV82.Location = new System.Drawing.Point(3, 63);
            this.rdBtnV82.Name = "rdBtnV82";
            this.rdBtnV82.Size = new System.Drawing.Size(14, 13);
            this.rdBtnV82.TabIndex = 2;
            this.rdBtnV82.TabStop = true;
            this.rdBtnV82.UseVisualStyleBackColor = true;
            // 
            // VersionSelectControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "VersionSelectControl";
            this.Size = new System.Drawing.Size(212, 92);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        [Browsable(false)]
        public V8Version? SelectedVersion
        {
            // Returns the first button that is both checked and enabled, or null. For example, a
            // checked button that SetEnabledVersions has disabled counts as no selection.
            get
            {
                foreach (RadioButton rdBtn in _allButtons)
                {
                    if (rdBtn.Checked && rdBtn.Enabled)
                    {
                        return (V8Version) rdBtn.Tag;
                    }
                }
                return null;
            }
            set
            {
                // Buttons before the match are unchecked, and the match returns early. A null
                // value, or a version with no button, leaves every button unchecked.
                foreach (RadioButton rdBtn in _allButtons)
                {
                    if (value.HasValue && ((V8Version) rdBtn.Tag == value.Value))
                    {
                        rdBtn.Checked = true;
                        return;
                    }
                    rdBtn.Checked = false;
                }
            }
        }

        /// <summary>
        /// The button that gets checked follows the button order, not the array order. For example,
        /// {V8_2, V8_1} checks rdBtnV81 and enables rdBtnV82. A null array disables and unchecks
        /// all buttons.
        /// </summary>
        public void SetEnabledVersions(V8Version[] versions)
        {
            bool isChecked = false;
            foreach (RadioButton rdBtn in _allButtons)
            {
                var version = ((V8Version) rdBtn.Tag);
                if ((versions != null) && Array.IndexOf(versions, version) >= 0)
                {
                    if (!isChecked)
                    {
                        rdBtn.Checked = true;
                        isChecked = true;
                    }
                    rdBtn.Enabled = true;
                }
                else
                {
                    rdBtn.Enabled = false;
                    rdBtn.Checked = false;
                }
            }
        }

        /// <summary>
        /// Only enables the buttons. The checked state stays as it is, so after
        /// SetEnabledVersions(null) no button is checked.
        /// </summary>
        public void ResetEnabledVersions()
        {
            foreach (var rdBtn in _allButtons)
            {
                rdBtn.Enabled = true;
            }
        }

        private EventHandler _versionChangedEventHandler;

        public event EventHandler SelectedVersionChanged
        {
            add { _versionChangedEventHandler += value; }
            remove { _versionChangedEventHandler -= value; }
        }

        private void radioButton_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton rdBtn = (RadioButton) sender;
            // Both the button losing its check and the one gaining it raise CheckedChanged.
            // Handling only the checked one raises the event once per change, and unchecking every
            // button raises none.
            if (rdBtn.Checked)
            {
                if (_versionChangedEventHandler != null)
                {
                    _versionChangedEventHandler(this, EventArgs.Empty);
                }
            }
        }
    }
}
