/*
 * Lets the user pick one row of a given DataTable and one ERvFloatAtributes value. The constructor
 * only stores the table and the initial id and attribute. They are bound to the grid and combo box
 * when the form is shown. After the dialog closes, the choice is read back through SelectedId and
 * SelectedAtribute, with Result set by the buttons.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using GarteTo.Framework.Localization;

namespace GarteTo.Reporting.Ralvatix.Data
{
    public class RalvatixRecordAtributeEditorForm : Form
    {
        /// <summary>
        /// Исходная таблица.
        /// </summary>
        private readonly DataTable m_Table;

        /// <summary>
        /// Id выделенной записи.
        /// </summary>
        private readonly uint m_SelectedId;

        /// <summary>
        /// Initial attribute for the combo box, applied in the Shown handler once the combo is
        /// bound.
        /// </summary>
        private ERvFloatAtributes m_SelectedAtribute;

        public RalvatixRecordAtributeEditorForm(DataTable table, uint selectedId, ERvFloatAtributes selectedAtribute)
        {
            this.InitializeComponent();
            this.m_Table = table;
            this.m_SelectedId = selectedId;
            m_SelectedAtribute = selectedAtribute;
        }

        /// <summary>
        /// Получает результат работы формы.
        /// </summary>
        public DialogResult Result { get; private set; }

        /// <summary>
        /// Получает Id выбранной записи.
        /// </summary>
        public uint SelectedId
        {
            get
            {
                // Reads column 0 of the row holding the current cell, so the table's first column
                // must hold the record id; with no current cell, as with an empty table, it
                // returns 0.
                if (this.DataGrid.CurrentCell != null)
                {
                    return Convert.ToUInt32(this.DataGrid.Rows[this.DataGrid.CurrentCell.RowIndex].Cells[0].Value);
                }
                return 0;
            }
        }

        public ERvFloatAtributes SelectedAtribute
        {
            // This works because ValueMember is the dictionary Key, so SelectedValue is the enum
            // value itself; with nothing selected the cast of null throws.
            get { return (ERvFloatAtributes) AtributeComboBox.SelectedValue; }
        }

        /// <summary>
        /// Обработчик события Shown.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RalvatixRecordEditorForm_Shown(object sender, EventArgs e)
        {
            // Grid rows exist only after the table is bound, so the search for the stored id has
            // to follow the DataSource assignment.
            this.DataGrid.DataSource = this.m_Table;
            foreach (DataGridViewRow row in this.DataGrid.Rows)
            {
                if (Convert.ToUInt32(row.Cells[0].Value) == this.m_SelectedId)
                {
                    this.DataGrid.CurrentCell = row.Cells[0];
                    break;
                }
            }
            // If no row matched the stored id, the first row is made current so OK can proceed;
            // with zero rows the current cell stays null.
            if (this.DataGrid.CurrentCell == null && this.DataGrid.Rows.Count > 0)
            {
                this.DataGrid.CurrentCell = this.DataGrid.Rows[0].Cells[0];
            }

            var atributes = new Dictionary<ERvFloatAtributes, string>();
            foreach (ERvFloatAtributes att in Enum.GetValues(typeof(ERvFloatAtributes)))
            {
                // Builds the lookup key as the enum type name, a dot and the member name, the same
                // format LocalaziableEnumTypeConverter uses. Each item is shown as its number, a
                // dash and the text; for example, a member with value 3 is listed as "3 - "
                // followed by that text.
                var langKey = string.Format("{0}.{1}", typeof(ERvFloatAtributes).Name, att);
                var localizedValue = Language.CurrentLanguage.GetString(LocalaziableEnumTypeConverter.SectionName, langKey, att.ToString());
                atributes.Add(att, string.Format("{0} - {1}", (int)att, localizedValue));
            }

            // A BindingSource over the dictionary exposes its KeyValuePair entries, which is why
            // Key and Value work as value and display members.
            AtributeComboBox.DataSource = new BindingSource(atributes, string.Empty);
            AtributeComboBox.ValueMember = "Key";
            AtributeComboBox.DisplayMember = "Value";
            AtributeComboBox.SelectedValue = m_SelectedAtribute;
        }

        /// <summary>
        /// Обработчик нажатия кнопки ОК.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonOk_Click(object sender, EventArgs e)
        {
            // OK is refused while no row is current, so an OK result always comes with a current
            // row behind SelectedId.
            if (this.DataGrid.CurrentCell == null)
            {
                System.Windows.Forms.MessageBox.Show("Выберите запись.");
                return;
            }
            this.Result = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Обработчик нажатия кнопки Cancel.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonCancel_Click(object sender, EventArgs e)
        {
            this.Result = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
		
        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.ButtonCancel = new System.Windows.Forms.Button();
            this.ButtonOk = new System.Windows.Forms.Button();
            this.DataGrid = new System.Windows.Forms.DataGridView();
            this.AtributeComboBox = new System.Windows.Forms.ComboBox();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DataGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.AtributeComboBox);
            this.panel1.Controls.Add(this.ButtonCancel);
            this.panel1.Controls.Add(this.ButtonOk);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 542);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(964, 49);
            this.panel1.TabIndex = 1;
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.ButtonCancel.Location = new System.Drawing.Point(663, 13);
            this.ButtonCancel.Name = "ButtonCancel";
            this.ButtonCancel.Size = new System.Drawing.Size(75, 23);
            this.ButtonCancel.TabIndex = 1;
            this.ButtonCancel.Text = "Отмена";
            this.ButtonCancel.UseVisualStyleBackColor = true;
            this.ButtonCancel.Click += new System.EventHandler(this.ButtonCancel_Click);
            // 
            // ButtonOk
            // 
            this.ButtonOk.Location = new System.Drawing.Point(210, 13);
            this.ButtonOk.Name = "ButtonOk";
            this.ButtonOk.Size = new System.Drawing.Size(75, 23);
            this.ButtonOk.TabIndex = 2;
            this.ButtonOk.Text = "Выбрать";
            this.ButtonOk.UseVisualStyleBackColor = true;
            this.ButtonOk.Click += new System.EventHandler(this.ButtonOk_Click);
            // 
            // DataGrid
            // 
            this.DataGrid.AllowUserToAddRows = false;
            this.DataGrid.AllowUserToDeleteRows = false;
            this.DataGrid.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.DataGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DataGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DataGrid.Location = new System.Drawing.Point(0, 0);
            this.DataGrid.Name = "DataGrid";
            this.DataGrid.ReadOnly = true;
            this.DataGrid.RowHeadersVisible = false;
            this.DataGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.DataGrid.Size = new System.Drawing.Size(964, 542);
            this.DataGrid.TabIndex = 2;
            // 
            // AtributeComboBox
            // 
            this.AtributeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.AtributeComboBox.FormattingEnabled = true;
            this.AtributeComboBox.Location = new System.Drawing.Point(355, 13);
            this.AtributeComboBox.Name = "AtributeComboBox";
            this.AtributeComboBox.Size = new System.Drawing.Size(246, 21);
            this.AtributeComboBox.TabIndex = 3;
            // 
            // RalvatixRecordAtributeEditorForm
            // 
            this.AcceptButton = this.ButtonOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.ButtonCancel;
            this.ClientSize = new System.Drawing.Size(964, 591);
            this.Controls.Add(this.DataGrid);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "RalvatixRecordAtributeEditorForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Выбор записи и атрибута";
            this.Shown += new System.EventHandler(this.RalvatixRecordEditorForm_Shown);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DataGrid)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        #region Controls
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.DataGridView DataGrid;
        private System.Windows.Forms.Button ButtonCancel;
        private System.Windows.Forms.Button ButtonOk;
        private ComboBox AtributeComboBox;
        #endregion
    }
}
