/*
 * Builds a three-page table wizard on top of WizardForm. The constructor fills one TableWizardData
 * from the designer's measure unit and current page, then passes that same object to the data
 * source, layout and sorting pages, so every page reads and writes shared state. WizardData
 * exposes that object, and the order of the Pages.Add calls is the order that Next and Back
 * follow.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using GarteTo.Framework.Localization;
using GarteTo.Framework.Utilities;

namespace GarteTo.Reporting.Designer.Wizard
{
    public class AddTableWizardForm : WizardForm
    {
        /// <summary>
        /// Holds the state shared by every page. If it is replaced through WizardData after
        /// construction, the pages still hold the original instance they were built with.
        /// </summary>
        private TableWizardData _wizardData;

        private IContainer components;

        public TableWizardData WizardData
        {
            get { return _wizardData; }
            set { _wizardData = value; }
        }

        /// <summary>
        /// <RU>
        /// <para>Конструктор.</para>
        /// <para>Основной конструктор.</para>
        /// </RU>
        /// </summary>
        /// <param name="reportDesignerService">
        /// <RU>Designer Service</RU>
        /// </param>
        public AddTableWizardForm(IReportDesignerService reportDesignerService)
            : this(reportDesignerService, string.Empty)
        {
        }

        /// <summary>
        /// <RU>
        /// <para>Конструктор.</para>
        /// <para>Основной конструктор.</para>
        /// </RU>
        /// </summary>
        /// <param name="reportDesignerService">
        /// <RU>Designer Service</RU>
        /// </param>
        /// <param name="dataSource">
        /// <RU>Источник данных.</RU>
        /// </param>
        public AddTableWizardForm(IReportDesignerService reportDesignerService, string dataSource)
        {
            InitializeComponent();

            // The base constructor has already called this override, but that happened before the
            // InitializeComponent call just above reset Text to "AddTableWizardForm", so the title
            // has to be localized again.
            Localize();

            _wizardData = new TableWizardData();
            _wizardData.DataSource = dataSource;
            _wizardData.MeasureUnit = reportDesignerService.MeasureUnit;
            _wizardData.LeftIndent = reportDesignerService.CurrentPage.Margins.Left;
            // This is the usable width between the margins. For example, a page 210 wide with
            // margins of 20 on the left and 10 on the right gives a LeftIndent of 20 and a
            // PageWidth of 180.
            _wizardData.PageWidth = reportDesignerService.CurrentPage.Size.Width -
                reportDesignerService.CurrentPage.Margins.Left - reportDesignerService.CurrentPage.Margins.Right;

            // Each page gets its own CompositeDataSourceManager built from the same designer
            // DataSourceManager and Document, while all three share _wizardData.
            Pages.Add(new DataSourceWizardPage(_wizardData, new GarteTo.Reporting.Rendering.CompositeDataSourceManager(reportDesignerService.DataSourceManager, reportDesignerService.Document)));
            Pages.Add(new LayoutWizardPage(_wizardData, new GarteTo.Reporting.Rendering.CompositeDataSourceManager(reportDesignerService.DataSourceManager, reportDesignerService.Document)));
            Pages.Add(new SortingWizardPage(_wizardData, new GarteTo.Reporting.Rendering.CompositeDataSourceManager(reportDesignerService.DataSourceManager, reportDesignerService.Document)));
        }

        /// <summary>
        /// The icon is set before base.OnLoad raises Load, and Load is where the base form
        /// activates the first page.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            FormsHelper.TrySetDesignerIcon(this);
            base.OnLoad(e);
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
        }

        /// <summary>
        /// <RU>
        /// <para>Локализация компонентов.</para>
        /// </RU>
        /// </summary>
        public override void Localize()
        {
            // This uses the same resource group as the base button texts. base.Localize then sets
            // the Back, Next, Finish and Cancel captions.
            Text = Language.CurrentLanguage.GetString("GarteTo.Reporting.Designer.Wizard", "AddTableWizardForm.Text", "Table Wizard");
            base.Localize();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            // 
            // AddTableWizardForm
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(594, 372);
            Name = "AddTableWizardForm";
            Text = "AddTableWizardForm";
            ResumeLayout(false);
        }
    }
}
