using System.ComponentModel;
using GarteTo.Reporting.DOM.Design;
using GarteTo.Framework.Localization;
using GarteTo.Framework.Serialization;

namespace GarteTo.Reporting.DOM
{
	/// <summary>
	/// Base class describing regular bands in both DataReport and SimpleReport.
	/// </summary>
	public class RegularBandBase : BandBase, IRegularBand
	{
		private bool newPageBefore = false;
		private bool newPageAfter = false;
		private bool newColumnBefore = false;
		private bool newColumnAfter = false;

		#region internal bool SydeBySide
		/// <summary>
		/// The check is true for a SideBySide band itself or for any band nested under one, however
		/// deep, because it repeats up the parent chain.
		/// </summary>
		internal bool SydeBySide
		{
			get
			{
				// The parent is read without a null check, and IsSubclassOf excludes the type
				// itself, so a parent whose exact type is RegularBandBase stops the walk.
				return this.GetType() == typeof(SideBySide) ||
					(this.Parent.GetType().IsSubclassOf(typeof(RegularBandBase))
					&& ((RegularBandBase)(this.Parent)).SydeBySide);
			}
		}
		#endregion

		#region public bool NewPageBefore

		/// <summary>
		/// Indicates whether the band should be rendered on a new page.
		/// </summary>
		[ReportBindable]
		[LocalizableDescription("Reporting.Descriptions", "RegularBandBase.NewPageBefore", "Indicates whether the band should be rendered on a new page.")]
		[Category("Render")]
		[XSerializable()]
		[DefaultValue( false )]
		public bool NewPageBefore
		{
			get
			{
				// A locked layout forces every page and column break to read false, while the
				// stored value is kept and comes back once the lock is lifted.
				if ( LayoutIsLocked )
				{
					return false;
				}
				return newPageBefore;
			}

			set
			{
				// The setter stores the value even when the layout is locked, so a value set while
				// locked is only hidden by the getter and is not lost.
				newPageBefore = value;
			}
		}
		#endregion
        #region public bool NewPageAfter

        /// <summary>
        /// Indicates whether a new page should be inserted after the band's content.
        /// </summary>
        [Category("Render")]
        [ReportBindable]
        [LocalizableDescription( "Reporting.Descriptions", "RegularBandBase.NewPageAfter", "Indicates whether a new page should be inserted after the band's content.")]
        [XSerializable()]
        [DefaultValue( false )]
        public bool NewPageAfter
        {
            get
            {
                // Same lock rule as NewPageBefore: while the layout is locked no page break is
                // reported after the band.
                if( LayoutIsLocked )
                {
                    return false;
                }

                return newPageAfter;
            }
            set
            {
                newPageAfter = value;
            }
        }
        #endregion
        #region public bool NewColumnBefore
        /// <summary>
        /// Indicates whether a new column should be started for the band's content rendering.
        /// </summary>
        [Category("Render")]
        [ReportBindable]
        [LocalizableDescription("Reporting.Descriptions", "RegularBandBase.NewColumnBefore", "Indicates whether a new column should be started for the band's content rendering.")]
        [XSerializable()]
        [DefaultValue(false)]
        public bool NewColumnBefore
        {
            get
            {
                // While the layout is locked no column break is reported before the band, whatever
                // was set.
                if (LayoutIsLocked)
                {
                    return false;
                }
                return newColumnBefore;
            }
            set
            {
                newColumnBefore = value;
            }
        }
        #endregion
        #region public bool NewColumnAfter
        /// <summary>
        /// Indicates whether a new column should be inserted after the band's content.
        /// </summary>
        [Category("Render")]
        [ReportBindable]
        [LocalizableDescription("Reporting.Descriptions", "RegularBandBase.NewColumnAfter", "Indicates whether a new column should be inserted after the band's content.")]
        [XSerializable()]
        [DefaultValue(false)]
        public bool NewColumnAfter
        {
            get
            {
                // While the layout is locked this reads false, but the stored flag is still the
                // one that gets serialized.
                if (LayoutIsLocked)
                {
                    return false;
                }
                return newColumnAfter;
            }
            set
            {
                newColumnAfter = value;
            }
        }
        #endregion
  
		#region public override bool IsValidChild(ReportControl c)
		/// <summary>
		/// Test an other report element can be added like a child
		/// </summary>
		/// <param name="c">Child report control</param>
		/// <returns>true if child can be added to this element, else false</returns>
		public override bool IsValidChild(ReportControl c)
		{
			// Only visual controls and cross bands may be children, so attempts to nest other
			// kinds of control in a regular band are refused.
			return (((c is VisualControl) || (c is CrossBand)));
		}

		#endregion
	}
}
