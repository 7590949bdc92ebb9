using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GarteTo.Reporting.Rendering;
using GarteTo.Reporting.DOM;
using GarteTo.Framework.Localization;

namespace GarteTo.Reporting.Designer
{
    /// <summary>
    /// Represents the tree that displayes the data sources.
    /// </summary>
    /// <remarks>
    /// See <see cref="DataSourceManager"/>, <see cref="CompositeDataSourceManager"/>, <see cref="DesignerDataSourcesGrid"/>.
    /// </remarks>
    [ToolboxItem(true)]
    [ToolboxBitmap(typeof(DesignerDataSourcesTree))]
    public class DesignerDataSourcesTree : DesignerToolControl
    {
        private ImageList imageList;

        #region Components
        private DataSourcesControl dataSourcesControl;
        private LocalizationProvider lp;
        private System.ComponentModel.IContainer components;
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="DesignerDataSourcesTree"/> class.
        /// </summary>
        public DesignerDataSourcesTree()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// Releases the unmanaged resources used by the <see cref="DesignerDataSourcesTree"/> and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">
        /// true to release both managed and unmanaged resources; 
        /// false to release only unmanaged resources.
        /// </param>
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
            this.components = new System.ComponentModel.Container();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.dataSourcesControl = new DataSourcesControl();
            this.lp = new GarteTo.Framework.Localization.LocalizationProvider(this.components);
            this.SuspendLayout();
            this.imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageList.ImageSize = new System.Drawing.Size(16, 16);
            this.lp.SetLocalization(this.imageList, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[0]));
            this.imageList.TransparentColor = System.Drawing.Color.Magenta;

            this.dataSourcesControl.AutoScroll = true;
            this.dataSourcesControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lp.SetLocalization(this.dataSourcesControl, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[0]));
            this.dataSourcesControl.Location = new System.Drawing.Point(0, 0);
            this.dataSourcesControl.Manager = null;
            this.dataSourcesControl.MinimumSize = new System.Drawing.Size(300, 300);
            this.dataSourcesControl.Name = "dataSourcesControl";
            this.dataSourcesControl.Page = null;
            this.dataSourcesControl.Size = new System.Drawing.Size(300, 300);
            this.dataSourcesControl.TabIndex = 0;
            this.lp.SetLocalization(this.lp, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[0]));
            this.AutoScroll = true;
            this.Controls.Add(this.dataSourcesControl);
            this.lp.SetLocalization(this, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[0]));
            this.MinimumSize = new System.Drawing.Size(230, 250);
            this.Name = "DesignerDataSourcesTree";
            this.Size = new System.Drawing.Size(230, 251);
            this.VisibleChanged += new EventHandler(DesignerDataSourcesTree_VisibleChanged);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Initializes the tree.
        /// </summary>
        private void Init()
        {
            // At construction time there is usually no Designer yet, so this call normally does
            // nothing until the control becomes visible.
            InitTreeView(null);
        }

        /// <summary>
        /// Initialize the <see cref="TreeView"/> control. 
        /// </summary>
        /// <param name="band">
        /// The <see cref="ReportBand"/> which should be used building the tree.
        /// </param>
        private void InitTreeView(DataBandBase band)
        {
            // The tree is rebuilt with a fresh manager that combines the designer's sources with
            // the document's own.
            if (Designer != null && Designer.Document != null)
            {
                dataSourcesControl.Manager = new CompositeDataSourceManager(
                    Designer.DataSourceManager, Designer.Document);
                dataSourcesControl.Page = Designer.CurrentPage;
                dataSourcesControl.Build(band);
            }
        }

        /// <summary>
        /// Returns the band used to build the tree.
        /// </summary>
        /// <returns>Always null.</returns>
        private DataBandBase FindBand()
        {
            return null;
        }

        /// <summary>
        /// The update tool method.
        /// </summary>
        /// <param name="args"><see cref="DesignerToolArgs"/> that informs what properies has been changed.</param>
        public override void UpdateTool(DesignerToolArgs args)
        {
            // The tree is rebuilt only while visible. Hidden panels are refreshed by the
            // VisibleChanged handler when they are shown.
            if (args.Init || args.DocumentChanged || args.SelectionChange)
            {
                if (Visible)
                    InitTreeView(FindBand());
            }
        }

        private void DesignerDataSourcesTree_VisibleChanged(object sender, EventArgs e)
        {
            // Becoming visible forces a full rebuild, because updates were skipped while hidden.
            if (Visible)
            {
                DesignerToolArgs args = new DesignerToolArgs();
                args.Init = true;
                args.DocumentChanged = true;
                UpdateTool(args);
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            lp.Localize();
        }
    }
}
