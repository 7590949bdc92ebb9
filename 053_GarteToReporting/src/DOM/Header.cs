using System.Drawing.Design;
using System.ComponentModel;
using GarteTo.Framework.Serialization;
using GarteTo.Framework.Drawing;
using GarteTo.Reporting.DOM.Design;
using System.Drawing;
using GarteTo.Reporting.DOM.Wrappers;
using GarteTo.Reporting.DOM.Attributes;
using GarteTo.Framework;
using GarteTo.Framework.Localization;

namespace GarteTo.Reporting.DOM
{
    /// <summary>
    /// This section represents the page header section.
    /// </summary>
    [RibbonTreeImage("InsertHeader16")]
    [ToolboxImage(typeof(GarteTo.Reporting.DOM.Header))]
    public class Header : DetailBase
    {
        #region Constructors and initialization
        /// <summary>
        /// Initializes a new instance of Header class.
        /// </summary>
        public Header()
        {
            StyleName = "Header1";
        }

        #endregion Constructors and initialization

        #region IReportControl implementation

        /// <summary>
        /// Fixed ordering weight used when sibling bands are sorted; keep it consistent with the
        /// other band types.
        /// </summary>
        public override int SortPriority
        {            
            get 
            {
                return 100;
            }
        }

		/// <summary>
		/// Need to recalculate aggregates after all.
		/// </summary>
		public override bool ProcessAggregatesAfter
		{
			// Aggregates shown in a header come before the rows they summarize, so they are filled
			// in only after the data has been processed.
			get
			{
				return true;
			}
		}

        #endregion IReportControl implementation

        #region Rendering

        /// <summary>
        /// Lookups caption color for the section.
        /// </summary>
        /// <param name="index">One of the indeces (0..5) determines
        /// an alternative color for the section.</param>
        /// <returns>The section color.</returns>
        protected override Color GetSectionCaptionColor(int index)
        {
            // Index 0 gets the primary header color and every other index, 1 through 5, shares the
            // alternate color.
            if (index != 0)
            {
                return (GarteTo.Reporting.DOM.Design.ElementDesignerStyle.HeaderFillColor2); // Header
            }
            return (GarteTo.Reporting.DOM.Design.ElementDesignerStyle.HeaderFillColor1); // Header
        }
                
        /// <summary>
		/// Performes all postrendering actions
		/// </summary>
		protected override void UpdatePageArea() 
		{
			// Runs the base post-rendering first so RenderHeight is final before the metric is
			// recorded.
			base.UpdatePageArea ();
			
		    // this code is written because of multicolumn reports
            if ( Parent != null && Parent is DataBandBase ) 
		    {
                // Bottom is taken from the engine's used height after this band is placed, such as
                // 120 when the content so far ends at 120.
                RenderBottom = Engine.UsedHeight;
				Metric metric = new GarteTo.Reporting.DOM.Wrappers.Metric ( RenderBottom, RenderHeight );
				metric.RepeatEveryPage = repeatEveryPage;
				metric.RenderedAsRepeated = Engine.IsRenderingRepeatedBands;
			    // Stored under the parent band's name so column and page layout can look up where
			    // this header sits and whether it repeats.
			    Engine.ContentWrapper.AddHeaderMetric ( Parent.Name, metric );
             }
		} 
        
        #endregion Rendering

		#region Properties

		/// <summary>
		/// Read only when the header metric is recorded; setting it does not trigger a re-render.
		/// </summary>
		[XSerializable]
        [DefaultValue(false)]
        [Category("Render")]
        [LocalizableDescription("Reporting.Descriptions", "Header.RepeatEveryPage", "Indicates whether the band content should be repeated at the top of every page.")]        
		/// <summary>
		/// Gets or sets whether band content should be repeated at the top of every page.
		/// </summary>		
		public bool RepeatEveryPage 
		{
			get
			{
				return repeatEveryPage;
			}
			set
			{
				repeatEveryPage = value;
			}
		}

		private bool repeatEveryPage = false;

		/// <summary>
		/// Stored and serialized only; nothing here reads it during rendering.
		/// </summary>
		[XSerializable]
        [DefaultValue(false)]
        [Category("Render")]
        [LocalizableDescription("Reporting.Descriptions", "Header.RepeatEveryColumn", "Indicates sets where the band content should be repeated at the beginning of every column.")]        
		/// <summary>
		/// Gets or sets where the band content will be repeated at the beginning of every column.
		/// </summary>
		public bool RepeatEveryColumn 
		{
			get
			{
				return repeatEveryColumn;
			}
			set
			{
				repeatEveryColumn = value;
			}
		}

		private bool repeatEveryColumn = false;
        
        /// <summary>
        /// Returns true if a ReportControl of type type may have an instance as a child.
        /// </summary>				
        public override bool IsValidParent(ReportControl control)
        {
            // A header can be placed only inside a data band.
            return control is DataBandBase;
        }

		#endregion Properties
	}
}
