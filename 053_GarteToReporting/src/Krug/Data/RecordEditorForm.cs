/*
 * Two helpers for picking KRUG-2000 records. KrugRecordEditorForm shows a given DataTable in a
 * read-only grid and preselects the row whose first column equals the id passed in. After the user
 * confirms, it exposes that row's first-column value as SelectedId. RecordIdTypeConverter turns a
 * uint property into a fixed drop-down of two values and passes null through without converting
 * it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace GarteTo.Reporting.Krug.Data
{
    public class KrugRecordEditorForm : Form
    {
        /// <summary>
        ///     / Last selected id
        /// </summary>
        private readonly uint m_SelectedId;

        /// <summary>
        ///     / Data table
        /// </summary>
        private readonly DataTable m_Table;

        public KrugRecordEditorForm(DataTable table, uint selectedId)
        {
            InitializeComponent();
            m_Table = table;
            m_SelectedId = selectedId;
        }

        public uint SelectedId
        {
            get
            {
                // The first column of the current row is taken as the record id; with no current
                // cell the result is 0.
                if (DataGrid.CurrentCell != null)
                    return Convert.ToUInt32(DataGrid.Rows[DataGrid.CurrentCell.RowIndex].Cells[0].Value);
                return 0;
            }
        }

        private void KrugRecordEditorForm_Shown(object sender, EventArgs e)
        {
            // The grid is bound on Shown, and then each row's first cell is compared with the
            // remembered id. For example, id 7 makes the row whose first cell holds 7 current, and
            // the loop stops at the first match.
            DataGrid.DataSource = m_Table;
            foreach (DataGridViewRow row in DataGrid.Rows)
                if (Convert.ToUInt32(row.Cells[0].Value) == m_SelectedId)
                {
                    DataGrid.CurrentCell = row.Cells[0];
                    break;
                }

            // When no row matched, the first row becomes current so that OK can succeed. An empty
            // table leaves CurrentCell null.
            if (DataGrid.CurrentCell == null && DataGrid.Rows.Count > 0)
                DataGrid.CurrentCell = DataGrid.Rows[0].Cells[0];
        }

        private void ButtonOk_Click(object sender, EventArgs e)
        {
            // Without a current cell SelectedId would be 0, so confirming is refused and the
            // dialog stays open.
            if (DataGrid.CurrentCell == null)
            {
                MessageBox.Show("Выберите запись.");
                return;
            }

            // Callers read Result, so it is set before Close.
            Result = DialogResult.OK;
            Close();
        }

        private void ButtonCancel_Click(object sender, EventArgs e)
        {
            Result = DialogResult.Cancel;
            Close();
        }

        #region dialog result;

        /// <summary>
        ///     / Dialog result
        /// </summary>
        public DialogResult Result { get; private set; }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        ///     / Required designer variable
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private Panel panel1;
        private DataGridView DataGrid;
        private Button ButtonCancel;
        private Button ButtonOk;

        /// <summary>
        ///     / Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
                if (components != null)
                    components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        ///     / Required method for Designer support - do not modify
        ///     / the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            panel1 = new Panel();
            ButtonCancel = new Button();
            ButtonOk = new Button();
            DataGrid = new DataGridView();
            panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)DataGrid).BeginInit();
            SuspendLayout();
            // 
            // panel1
            // 
            panel1.Controls.Add(ButtonCancel);
            panel1.Controls.Add(ButtonOk);
            panel1.Dock = DockStyle.Bottom;
            panel1.Location = new System.Drawing.Point(0, 542);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(964, 49);
            panel1.TabIndex = 1;
            // 
            // ButtonCancel
            // 
            ButtonCancel.DialogResult = DialogResult.Cancel;
            ButtonCancel.Location = new System.Drawing.Point(663, 13);
            ButtonCancel.Name = "ButtonCancel";
            ButtonCancel.Size = new System.Drawing.Size(75, 23);
            ButtonCancel.TabIndex = 1;
            ButtonCancel.Text = "Отмена";
            ButtonCancel.UseVisualStyleBackColor = true;
            ButtonCancel.Click += ButtonCancel_Click;
            // 
            // ButtonOk
            // 
            ButtonOk.Location = new System.Drawing.Point(210, 13);
            ButtonOk.Name = "ButtonOk";
            ButtonOk.Size = new System.Drawing.Size(75, 23);
            ButtonOk.TabIndex = 2;
            ButtonOk.Text = "Выбрать";
            ButtonOk.UseVisualStyleBackColor = true;
            ButtonOk.Click += ButtonOk_Click;
            // 
            // DataGrid
            // 
            DataGrid.AllowUserToAddRows = false;
            DataGrid.AllowUserToDeleteRows = false;
            DataGrid.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            DataGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            DataGrid.Dock = DockStyle.Fill;
            DataGrid.Location = new System.Drawing.Point(0, 0);
            DataGrid.Name = "DataGrid";
            DataGrid.ReadOnly = true;
            DataGrid.RowHeadersVisible = false;
            DataGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            DataGrid.Size = new System.Drawing.Size(964, 542);
            DataGrid.TabIndex = 2;
            // 
            // KrugRecordAtributeEditorForm
            // 
            AcceptButton = ButtonOk;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = ButtonCancel;
            ClientSize = new System.Drawing.Size(964, 591);
            Controls.Add(DataGrid);
            Controls.Add(panel1);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Name = "KrugRecordAtributeEditorForm";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Выбор записи";
            Shown += KrugRecordEditorForm_Shown;
            panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)DataGrid).EndInit();
            ResumeLayout(false);
        }

        #endregion
    }

    /// <summary>
    /// Offers exactly the values 0x1 and 0x2. Because the list is exclusive, the property grid
    /// shows them as a fixed drop-down list.
    /// </summary>
    internal class RecordIdTypeConverter : UInt32Converter
    {
        #region Overrides of TypeConverter

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return true;
        }

        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            // A null value is returned as null instead of being passed to the base
            // UInt32Converter.
            return value != null ? base.ConvertFrom(context, culture, value) : null;
        }

        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            // Like ConvertFrom, a null value comes back as null rather than going to the base
            // converter.
            return value != null ? base.ConvertTo(context, culture, value, destinationType) : null;
        }

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            return new StandardValuesCollection(new List<uint>() { 0x1, 0x2 });
        }

        #endregion
    }
}
