/*
 * A page-range picker: the user either keeps "All" selected or types a range, and PageRange
 * reports an empty string for "All" and the typed text otherwise. Typing in the box switches the
 * selection to "Pages", and localized texts are applied when the control loads.
 */
using System;
using System.Drawing.Design;
using System.ComponentModel;
using System.Windows.Forms;
using GarteTo.Framework.Localization;

#pragma warning disable 1591

namespace GarteTo.Reporting.Export
{
    [ToolboxItem(false)]
    public partial class PageRangeControl : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="T:PageRangeControl"/> class.
        /// </summary>
        public PageRangeControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Gets or sets the page range.
        /// </summary>
        [DefaultValue("")]
        public string PageRange
        {
            get
            {
                // An empty string stands for every page, whatever text remains in the box.
                if (allRadioButton.Checked)
                {
                    return string.Empty;
                }
                else
                {
                    return pageRangeTextBox.Text;
                }
            }
            set
            {
                // When this changes the text, the TextChanged handler runs and selects the "Pages"
                // option.
                pageRangeTextBox.Text = value;
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            // Runs before base.OnLoad, so Load handlers already see localized texts.
            lp.Localize();
            base.OnLoad(e);
        }

        private void pageRangeTextBox_TextChanged(object sender, EventArgs e)
        {
            pagesRadioButton.Checked = true;
        }
    }
}

#pragma warning restore 1591
