using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GarteTo.Framework.Localization;

namespace GarteTo.Reporting.Export.Rtf
{
    /// <summary>
    /// Options of the RTF filter: the pages, the layout accuracy, the JPEG quality of the pictures
    /// and whether the file is opened after the export. The values reach the filter only when the
    /// dialog closes with OK.
    /// </summary>
    internal class RtfOptionsDialog : Form
    {
        private readonly RtfExportFilter filter;
        private readonly PageRangeControl pageRangeControl = new PageRangeControl();
        private readonly NumericUpDown accuracyUpDown = new NumericUpDown();
        private readonly NumericUpDown qualityUpDown = new NumericUpDown();
        private readonly CheckBox openAfterCheckBox = new CheckBox();
        private readonly Button okButton = new Button();
        private readonly Button cancelButton = new Button();
        private readonly List<Control[]> options = new List<Control[]>();

        public RtfOptionsDialog(RtfExportFilter filter)
        {
            this.filter = filter;
            Text = Language.CurrentLanguage.GetString("Reporting.Export.Rtf.RtfOptionsDialog", "Title", "RTF export options");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(300, 200);

            // Fixed size, because OnLoad lays the options out from its bottom edge, which is 8 +
            // 110 = 118.
            pageRangeControl.AutoSize = false;
            pageRangeControl.Location = new Point(8, 8);
            pageRangeControl.Size = new Size(284, 110);
            Controls.Add(pageRangeControl);

            accuracyUpDown.DecimalPlaces = 1;
            accuracyUpDown.Maximum = 1000;
            // The range is 0 to 1000 with one decimal, and a filter accuracy outside it makes this
            // line throw.
            accuracyUpDown.Value = (decimal) filter.Accuracy;
            AddOption(Language.CurrentLanguage.GetString("Reporting.Export.Rtf.RtfOptionsDialog", "Accuracy", "Accuracy"), accuracyUpDown);
            qualityUpDown.Minimum = 1;
            qualityUpDown.Maximum = 100;
            // Clamped, so any stored quality fits the 1 to 100 range instead of throwing.
            qualityUpDown.Value = Math.Max(1, Math.Min(100, filter.JpegQuality));
            AddOption(Language.CurrentLanguage.GetString("Reporting.Export.Rtf.RtfOptionsDialog", "ImageQuality", "Image quality"), qualityUpDown);

            openAfterCheckBox.Text = Language.CurrentLanguage.GetString("Reporting.Export.DefaultOptionDialog", "OpenAfterExport", "Open after export");
            openAfterCheckBox.Checked = filter.OpenAfter;
            openAfterCheckBox.AutoSize = true;
            Controls.Add(openAfterCheckBox);

            okButton.Text = "OK";
            okButton.DialogResult = DialogResult.OK;
            Controls.Add(okButton);
            cancelButton.Text = Language.CurrentLanguage.GetString("Reporting.Export.DefaultOptionDialog", "Cancel", "Cancel");
            cancelButton.DialogResult = DialogResult.Cancel;
            Controls.Add(cancelButton);
            AcceptButton = okButton;
            CancelButton = cancelButton;
        }

        /// <summary>
        /// Lays the options out below the page range control.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // With the page range control ending at 118, the options go at 126 and 154, each label
            // 3 lower to line up with its up-down text. The check box goes at 182, the buttons at
            // 214, and the client height becomes 246.
            int top = pageRangeControl.Bottom + 8;
            foreach (Control[] option in options)
            {
                option[0].Location = new Point(8, top + 3);
                option[1].Location = new Point(160, top);
                top += 28;
            }
            openAfterCheckBox.Location = new Point(8, top);
            top += 32;
            okButton.Location = new Point(136, top);
            cancelButton.Location = new Point(216, top);
            ClientSize = new Size(300, top + 32);
        }

        private void AddOption(string text, NumericUpDown upDown)
        {
            Label label = new Label();
            label.Text = text;
            label.AutoSize = true;
            Controls.Add(label);
            upDown.Width = 132;
            Controls.Add(upDown);
            // Kept as label and up-down pairs in call order, which is the order OnLoad stacks them
            // in.
            options.Add(new Control[] {label, upDown});
        }

        /// <summary>
        /// A page range that is not numbers and ranges keeps the dialog open.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // The base runs first, so FormClosing handlers run before any option is read.
            base.OnFormClosing(e);
            // Any result but OK, including the close box, leaves the filter unchanged.
            if (DialogResult != DialogResult.OK)
                return;
            try
            {
                // The page range is written first. When it does not parse, the dialog stays open
                // and none of the other options reach the filter.
                filter.PagesRange = pageRangeControl.PageRange;
            }
            catch (FormatException ex)
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                e.Cancel = true;
                return;
            }
            filter.Accuracy = (float) accuracyUpDown.Value;
            filter.JpegQuality = (int) qualityUpDown.Value;
            filter.OpenAfter = openAfterCheckBox.Checked;
        }
    }
}
